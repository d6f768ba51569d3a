internal class VelteRenClient {
	public System.DateTime[] Dates;
	public double[] Prices;
	public string[] Symbols;
	public string[] Currencies;
	public string[] Messages;
	public string[] Lines;
	public string CompanyName;
	public string Country;
	public bool IsDelayed;

	public VelteRenClient() 
	{
		this.Dates = new System.DateTime[0];
		this.Prices = new double[0];
		this.Currencies = new string[0];
		this.Symbols = new string[0];
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public bool IsUpdateAvailable(string userInfo, byte[] key)
	{
		System.Net.HttpWebRequest httpWebRequest = null;
		string text = null;
		System.Net.HttpWebResponse httpWebResponse = null;
		System.IO.StreamReader streamReader = null;
		System.IO.Stream requestStream = null;
		byte[] array = null;
		httpWebRequest = null;
		requestStream = null;
		httpWebResponse = null;
		streamReader = null;
		string text2 = null;
		System.Text.RegularExpressions.Regex regex = null;
		System.Text.RegularExpressions.MatchCollection matchCollection = null;
		text = null;
		text = "ui=ZZZ";
		text = text.Replace("ZZZ", Module1.EncryptStringTripleDes(userInfo, key));
		array = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		int num = text.Length;
		httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.vendor.example/Yahoo.asmx/eup");
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		httpWebRequest.ContentLength = (long)num;
		httpWebRequest.Accept = "*/*";
		httpWebRequest.Referer = "http://www.vendor.example/index.asmx?op=cup";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		httpWebRequest.Timeout = 16000;
		requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(array, 0, num);
		requestStream.Close();
		httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
		text2 = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		regex = new System.Text.RegularExpressions.Regex(">[a-z,A-Z,0-9,=,\\.\\,]+<");
		matchCollection = regex.Matches(text2);
		if (matchCollection.Count == 0) 
		{
			return false;
		}
		text = matchCollection[0].Value;
		text = text.Replace("<", "");
		text = text.Replace(">", "");
		text = Module1.DecryptStringTripleDes(text, key);
		text = text.Replace(" ", "");
		text = text.Replace(System.DateTime.Now.ToString("yyyy-MM-dd"), "");
		text = text.Replace(System.DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"), "");
		text = text.Replace(System.DateTime.Now.AddDays(1.0).ToString("yyyy-MM-dd"), "");
		bool result;
		if (text[0] == '1') 
		{
			result = false;
		} 
		else 
		{
			result = true;
		}
		return result;
	}
	public void LoadQuotes(string fieldA, string fieldB, string fieldC, string fieldD, string fieldE, byte[] key)
	{
		System.Net.HttpWebRequest httpWebRequest = null;
		string text = null;
		System.Net.HttpWebResponse httpWebResponse = null;
		System.IO.StreamReader streamReader = null;
		System.IO.Stream requestStream = null;
		byte[] array = null;
		httpWebRequest = null;
		requestStream = null;
		httpWebResponse = null;
		streamReader = null;
		text = null;
		text = "a=XXXXXX&b=YYYYYY&c=MMMMMM&d=DDDDDD&e=ZZZZZZ";
		text = text.Replace("XXXXXX", fieldA);
		text = text.Replace("YYYYYY", fieldB);
		text = text.Replace("MMMMMM", fieldC);
		text = text.Replace("DDDDDD", fieldD);
		text = text.Replace("ZZZZZZ", fieldE);
		array = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		int num = text.Length;
		httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.vendor.example/Yahoo.asmx/gp");
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		httpWebRequest.ContentLength = (long)num;
		httpWebRequest.Accept = "*/*";
		httpWebRequest.Referer = "http://www.vendor.example/Yahoo.asmx?op=gp";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(array, 0, num);
		requestStream.Close();
		httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		text = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		int num2 = text.IndexOf("<string xmlns=\"velteren\">");
		int num3 = text.IndexOf("</string>");
		text = text.Remove(num3);
		text = text.Remove(0, num2 + 25);
		text = Module1.DecryptStringTripleDes(text, key);
		int num4 = text.IndexOf("<kurs_str>");
		int num5 = text.IndexOf("</kurs_str>");
		int num6 = text.IndexOf("<date_str>");
		int num7 = text.IndexOf("</date_str>");
		int num8 = text.IndexOf("<ver>");
		int num9 = text.IndexOf("</ver>");
		string text2 = text.Remove(num5);
		text2 = text2.Remove(0, num4 + 10);
		string text3 = text.Remove(num7);
		text3 = text3.Remove(0, num6 + 10);
		string text4 = text.Remove(num9);
		text4 = text4.Remove(0, num8 + 5);
		System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US", false);
		System.Globalization.NumberFormatInfo numberFormat = cultureInfo.NumberFormat;
		numberFormat.NumberDecimalSeparator = ".";
		string[] array2 = text2.Split(new char[]
		{
			' '
		});
		string[] array3 = text3.Split(new char[]
		{
			' '
		});
		int count = System.Math.Min(array2.Length, array3.Length);
		System.Array.Resize<System.DateTime>(ref this.Dates, count);
		System.Array.Resize<double>(ref this.Prices, count);
		System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("sv-SE", false);
		for (int i = 0; i < count; i++)
		{
			this.Prices[i] = Module1.ParseInvariantDouble(array2[i]);
			this.Dates[i] = System.DateTime.Parse(array3[i], provider);
		}
		if (text4 == "u") 
		{
			this.IsDelayed = false;
			return;
		}
		this.IsDelayed = true;
	}
	public void LoadCompanyInfo(string shortName)
	{
		System.Net.HttpWebRequest httpWebRequest = null;
		string text = null;
		System.Net.HttpWebResponse httpWebResponse = null;
		System.IO.StreamReader streamReader = null;
		System.IO.Stream requestStream = null;
		byte[] array = null;
		httpWebRequest = null;
		requestStream = null;
		httpWebResponse = null;
		streamReader = null;
		string text2 = null;
		text = null;
		System.Text.RegularExpressions.Regex regex = null;
		string[] array2 = null;
		text = "name_short=" + shortName;
		array = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		int num = text.Length;
		httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.vendor.example/Yahoo.asmx/get_name_country");
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		httpWebRequest.ContentLength = (long)num;
		httpWebRequest.Accept = "*/*";
		httpWebRequest.Referer = "http://www.vendor.example/Yahoo.asmx?op=get_items";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(array, 0, num);
		requestStream.Close();
		httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
		text2 = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		int num2 = text2.IndexOf("<items_str>");
		int num3 = text2.IndexOf("</items_str>");
		text = text2.Remove(num3);
		text = text.Remove(0, num2 + 11);
		regex = new System.Text.RegularExpressions.Regex("--XX--");
		array2 = regex.Split(text);
		this.Country = array2[0];
		this.CompanyName = array2[1];
	}
}
