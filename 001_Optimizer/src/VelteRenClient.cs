/// <summary>
/// Talks to the vendor's web service. Each method builds a form-encoded POST body, sends it over
/// HTTP 1.0 with fixed browser-like headers, reads the whole reply and cuts the wanted text out by
/// string search or regex. IsUpdateAvailable and LoadQuotes pass a key to Module1's TripleDES
/// helpers, to encrypt the request value or decrypt the reply; LoadCompanyInfo works in plain text.
/// Results come back as a bool or land in public fields: LoadQuotes fills Dates, Prices and
/// IsDelayed, and LoadCompanyInfo fills Country and CompanyName.
/// </summary>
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

	/// <summary>
	/// Dates and Prices start as empty arrays rather than null, so callers can read Length before
	/// any load.
	/// </summary>
	public VelteRenClient() 
	{
		this.Dates = new System.DateTime[0];
		this.Prices = new double[0];
		this.Currencies = new string[0];
		this.Symbols = new string[0];
	}

	public bool IsUpdateAvailable(string userInfo, byte[] key)
	{
		string text = "ui=ZZZ";
		text = text.Replace("ZZZ", Module1.EncryptStringTripleDes(userInfo, key));
		byte[] body = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		int length = text.Length;
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.vendor.example/Yahoo.asmx/eup");
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		// ContentLength uses the character count; code page 1252 encodes every character as one
		// byte, so this equals body.Length.
		httpWebRequest.ContentLength = length;
		httpWebRequest.Accept = "*/*";
		httpWebRequest.Referer = "http://www.vendor.example/index.asmx?op=cup";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		// Unlike the other two requests here, this one sets a 16000 ms timeout, after which the
		// request call throws instead of waiting.
		httpWebRequest.Timeout = 16000;
		System.IO.Stream requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(body, 0, length);
		requestStream.Close();
		System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
		string response = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		// The first run of letters, digits, '=', '.' or ',' between '>' and '<' is taken as the
		// encrypted answer (commas in the class are literal); no such run means no update is
		// reported.
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(">[a-z,A-Z,0-9,=,\\.\\,]+<");
		System.Text.RegularExpressions.MatchCollection matchCollection = regex.Matches(response);
		if (matchCollection.Count == 0) 
		{
			return false;
		}
		text = matchCollection[0].Value;
		text = text.Replace("<", "");
		text = text.Replace(">", "");
		text = Module1.DecryptStringTripleDes(text, key);
		text = text.Replace(" ", "");
		// Today's, yesterday's and tomorrow's local dates in yyyy-MM-dd form are stripped so none
		// can sit at index 0; any first remaining character other than '1' reports an update.
		text = text.Replace(System.DateTime.Now.ToString("yyyy-MM-dd"), "");
		text = text.Replace(System.DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"), "");
		text = text.Replace(System.DateTime.Now.AddDays(1.0).ToString("yyyy-MM-dd"), "");
		return text[0] != '1';
	}
	public void LoadQuotes(string fieldA, string fieldB, string fieldC, string fieldD, string fieldE, byte[] key)
	{
		// Placeholders are replaced in order and values go in without URL-encoding, so a value
		// containing a later placeholder string would itself be rewritten by the next Replace.
		string text = "a=XXXXXX&b=YYYYYY&c=MMMMMM&d=DDDDDD&e=ZZZZZZ";
		text = text.Replace("XXXXXX", fieldA);
		text = text.Replace("YYYYYY", fieldB);
		text = text.Replace("MMMMMM", fieldC);
		text = text.Replace("DDDDDD", fieldD);
		text = text.Replace("ZZZZZZ", fieldE);
		byte[] body = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		int length = text.Length;
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.vendor.example/Yahoo.asmx/gp");
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		httpWebRequest.ContentLength = length;
		httpWebRequest.Accept = "*/*";
		httpWebRequest.Referer = "http://www.vendor.example/Yahoo.asmx?op=gp";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		System.IO.Stream requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(body, 0, length);
		requestStream.Close();
		System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		text = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		int stringStart = text.IndexOf("<string xmlns=\"velteren\">");
		int stringEnd = text.IndexOf("</string>");
		// The tail is cut before the head so stringStart still indexes the same text; what remains
		// is the string element's inner text, which is then decrypted.
		text = text.Remove(stringEnd);
		text = text.Remove(0, stringStart + "<string xmlns=\"velteren\">".Length);
		text = Module1.DecryptStringTripleDes(text, key);
		int pricesStart = text.IndexOf("<kurs_str>");
		int pricesEnd = text.IndexOf("</kurs_str>");
		int datesStart = text.IndexOf("<date_str>");
		int datesEnd = text.IndexOf("</date_str>");
		int versionStart = text.IndexOf("<ver>");
		int versionEnd = text.IndexOf("</ver>");
		// The same tail-then-head cut pulls out the space-separated prices, the space-separated
		// dates and the version flag from the decrypted payload.
		string pricesText = text.Remove(pricesEnd);
		pricesText = pricesText.Remove(0, pricesStart + "<kurs_str>".Length);
		string datesText = text.Remove(datesEnd);
		datesText = datesText.Remove(0, datesStart + "<date_str>".Length);
		string version = text.Remove(versionEnd);
		version = version.Remove(0, versionStart + "<ver>".Length);
		string[] priceTexts = pricesText.Split(' ');
		string[] dateTexts = datesText.Split(' ');
		// Entries are paired only up to the shorter list: 5 prices and 4 dates give 4 entries, and
		// both arrays are resized to that count and fully overwritten.
		int count = System.Math.Min(priceTexts.Length, dateTexts.Length);
		System.Array.Resize<System.DateTime>(ref this.Dates, count);
		System.Array.Resize<double>(ref this.Prices, count);
		System.Globalization.CultureInfo provider = new System.Globalization.CultureInfo("sv-SE", false);
		for (int i = 0; i < count; i++)
		{
			this.Prices[i] = Module1.ParseInvariantDouble(priceTexts[i]);
			// Prices go through Module1.ParseInvariantDouble, while dates are read with Swedish
			// culture rules.
			this.Dates[i] = System.DateTime.Parse(dateTexts[i], provider);
		}
		// Any version text other than exactly "u" marks the data as delayed.
		this.IsDelayed = version != "u";
	}
	public void LoadCompanyInfo(string shortName)
	{
		string text = "name_short=" + shortName;
		byte[] body = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		int length = text.Length;
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.vendor.example/Yahoo.asmx/get_name_country");
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		httpWebRequest.ContentLength = length;
		httpWebRequest.Accept = "*/*";
		httpWebRequest.Referer = "http://www.vendor.example/Yahoo.asmx?op=get_items";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		System.IO.Stream requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(body, 0, length);
		requestStream.Close();
		System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
		string response = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		int itemsStart = response.IndexOf("<items_str>");
		int itemsEnd = response.IndexOf("</items_str>");
		text = response.Remove(itemsEnd);
		// The items_str text is split on the literal separator --XX--, and the first piece becomes
		// Country and the second CompanyName; e.g. "Sweden--XX--Name" gives Sweden and Name.
		text = text.Remove(0, itemsStart + "<items_str>".Length);
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("--XX--");
		string[] items = regex.Split(text);
		this.Country = items[0];
		this.CompanyName = items[1];
	}
}
