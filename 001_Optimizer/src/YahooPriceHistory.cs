internal class YahooPriceHistory {
	public System.DateTime[] Dates;
	public double[] Closes;
	public string[] Keys;
	public string[] Labels;
	public bool HasData;

	private string infoText;
	private string statusText;
	private string historyCsv;
	private string quoteCsv;
	private System.DateTime[] downloadedDates;
	private double[] downloadedCloses;

	public YahooPriceHistory() 
	{
		this.Dates = new System.DateTime[0];
		this.Closes = new double[0];
		this.downloadedDates = new System.DateTime[0];
		this.downloadedCloses = new double[0];
		this.Labels = new string[1];
		this.Keys = new string[1];
		this.historyCsv = "";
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
		requestStream = httpWebRequest.GetRequestStream();
		requestStream.Write(array, 0, num);
		requestStream.Close();
		httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
		text2 = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		regex = new System.Text.RegularExpressions.Regex(">[a-z,A-Z,0-9,=,\\/,\\+]+<");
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
	public void DownloadHistory(string symbol, string startYear, string startMonth, string startDay, string endYear, string endMonth, string endDay) 
	{
		System.Net.HttpWebRequest httpWebRequest = null;
		System.Net.HttpWebResponse httpWebResponse = null;
		System.IO.StreamReader streamReader = null;
		string text = null;
		int num = int.Parse(startMonth);
		num--;
		int num2 = num;
		startMonth = num2.ToString();
		if (startMonth.Length == 1) 
		{
			startMonth = "0" + startMonth;
		}
		num = int.Parse(endMonth);
		num--;
		int num3 = num;
		endMonth = num3.ToString();
		if (endMonth.Length == 1) 
		{
			endMonth = "0" + endMonth;
		}
		string[] array = new string[15];
		array[0] = "http://ichart.yahoo.com/table.csv?s=";
		array[1] = symbol;
		array[2] = "&a=";
		array[3] = startMonth;
		array[4] = "&b=";
		array[5] = startDay;
		array[6] = "&c=";
		array[7] = startYear;
		array[8] = "&d=";
		array[9] = endMonth;
		array[10] = "&e=";
		array[11] = endDay;
		array[12] = "&f=";
		array[13] = endYear;
		array[14] = "&g=d&ignore=.csv";
		httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(string.Concat(array));
		httpWebRequest.Method = "GET";
		httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
		httpWebRequest.Referer = "http://uk.finance.yahoo.com/q/hp?s=" + symbol + "&b=" + startDay + "&a=" + startMonth + "&c=" + startYear + "&e=" + endDay + "&d=" + endMonth + "&f=" + endYear + "&g=d";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.KeepAlive = true;
		httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		text = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		this.historyCsv = text;
	}
	public void DownloadQuote(string symbol) 
	{
		System.Net.HttpWebRequest httpWebRequest = null;
		System.Net.HttpWebResponse httpWebResponse = null;
		System.IO.StreamReader streamReader = null;
		streamReader = null;
		string text = null;
		httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://download.finance.yahoo.com/d/quotes.csv?s=" + symbol + "&f=sl1d1t1c1ohgv&e=.csv");
		httpWebRequest.Method = "GET";
		httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
		httpWebRequest.Referer = "http://uk.finance.yahoo.com/q?s=" + symbol.ToLower();
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.KeepAlive = true;
		httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		text = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		this.quoteCsv = text;
	}
	public void AppendLatestQuote() 
	{
		System.Globalization.CultureInfo cultureInfo = null;
		System.Globalization.NumberFormatInfo numberFormat = null;
		cultureInfo = new System.Globalization.CultureInfo("sv-SE", false);
		numberFormat = cultureInfo.NumberFormat;
		numberFormat.NumberDecimalSeparator = ".";
		System.Text.RegularExpressions.Regex regex = null;
		System.Text.RegularExpressions.Regex regex2 = null;
		System.Text.RegularExpressions.Match match = null;
		System.Text.RegularExpressions.Match match2 = null;
		string text = null;
		regex = null;
		regex2 = null;
		match = null;
		match2 = null;
		text = null;
		regex = new System.Text.RegularExpressions.Regex("\",[0-9\\.]+,\"");
		regex2 = new System.Text.RegularExpressions.Regex("\\d{1,2}/\\d{1,2}/\\d{4}");
		match = regex.Match(this.quoteCsv);
		match2 = regex2.Match(this.quoteCsv);
		text = match.Value;
		text = text.Replace("\"", "");
		text = text.Replace(",", "");
		// The quote's date is month/day/year, as the invariant culture reads it.
		System.DateTime dateTime = System.DateTime.Parse(match2.Value, System.Globalization.CultureInfo.InvariantCulture);
		if (dateTime >= this.Dates[this.Dates.Length - 1]) 
		{
			double num = double.Parse(text, numberFormat);
			if (dateTime > this.Dates[this.Dates.Length - 1]) 
			{
				System.Array.Resize<System.DateTime>(ref this.Dates, this.Dates.Length + 1);
				System.Array.Resize<double>(ref this.Closes, this.Closes.Length + 1);
			}
			this.Dates[this.Dates.Length - 1] = dateTime;
			this.Closes[this.Closes.Length - 1] = num;
		}
	}
	public void ParseHistory() 
	{
		System.Globalization.CultureInfo cultureInfo = null;
		System.Globalization.NumberFormatInfo numberFormat = null;
		cultureInfo = new System.Globalization.CultureInfo("en-US", false);
		numberFormat = cultureInfo.NumberFormat;
		numberFormat.NumberDecimalSeparator = ".";
		System.Text.RegularExpressions.Regex regex = null;
		System.Text.RegularExpressions.Regex regex2 = null;
		System.Text.RegularExpressions.MatchCollection matchCollection = null;
		System.Text.RegularExpressions.MatchCollection matchCollection2 = null;
		bool flag = false;
		regex = null;
		regex2 = null;
		matchCollection = null;
		matchCollection2 = null;
		System.Text.RegularExpressions.Regex regex3 = null;
		string text = null;
		regex = new System.Text.RegularExpressions.Regex("[0-9\\.]+..\n");
		regex2 = new System.Text.RegularExpressions.Regex("\\d{1,2}-\\S{3}-\\d{1,2}");
		matchCollection = regex.Matches(this.historyCsv);
		matchCollection2 = regex2.Matches(this.historyCsv);
		flag = false;
		if (matchCollection2.Count == 0 && matchCollection.Count != 0) 
		{
			regex3 = new System.Text.RegularExpressions.Regex("\\d{4}-\\d{2}-\\d{2}");
			matchCollection2 = regex3.Matches(this.historyCsv);
			flag = true;
		}
		int count = System.Math.Min(matchCollection.Count, matchCollection2.Count);
		System.Array.Resize<System.DateTime>(ref this.downloadedDates, count);
		System.Array.Resize<double>(ref this.downloadedCloses, count);
		for (int i = 0; i < count; i++) 
		{
			text = matchCollection[i].Value;
			text = text.Replace("\n", "");
			this.downloadedCloses[i] = double.Parse(text, numberFormat);
			if (!flag) 
			{
				this.downloadedDates[i] = System.DateTime.ParseExact(matchCollection2[i].Value, "d-MMM-yy", cultureInfo);
			}
			else 
			{
				this.downloadedDates[i] = System.DateTime.ParseExact(matchCollection2[i].Value, "yyyy-MM-dd", cultureInfo);
			}
		}
		System.Array.Reverse(this.downloadedCloses);
		System.Array.Reverse(this.downloadedDates);
	}
	public void RemoveWeekends()
	{
		double[] array = this.Closes;
		System.DateTime[] array2 = this.Dates;
		int num = 0;
		for (int i = 0; i < array.Length; i++) 
		{
			if (array2[i].DayOfWeek != System.DayOfWeek.Saturday && array2[i].DayOfWeek != System.DayOfWeek.Sunday) 
			{
				this.Dates[num] = array2[i];
				this.Closes[num] = array[i];
				num++;
			}
		}
		System.Array.Resize<System.DateTime>(ref this.Dates, num);
		System.Array.Resize<double>(ref this.Closes, num);
	}
	public void MergeHistory()
	{
		double[] array = null;
		int num = this.Closes.Length;
		if (num == 0) 
		{
			System.Array.Resize<double>(ref this.Closes, this.downloadedCloses.Length);
			System.Array.Resize<System.DateTime>(ref this.Dates, this.downloadedDates.Length);
			this.downloadedCloses.CopyTo(this.Closes, 0);
			this.downloadedDates.CopyTo(this.Dates, 0);
		}
		else 
		{
			System.DateTime[] array2 = null;
			int num2 = this.downloadedCloses.Length;
			array2 = new System.DateTime[num + num2 - 1];
			array = new double[num + num2 - 1];
			this.downloadedCloses.CopyTo(array, 0);
			this.Closes.CopyTo(array, num2 - 1);
			this.downloadedDates.CopyTo(array2, 0);
			this.Dates.CopyTo(array2, num2 - 1);
			System.Array.Resize<double>(ref this.Closes, array.Length);
			System.Array.Resize<System.DateTime>(ref this.Dates, array2.Length);
			array.CopyTo(this.Closes, 0);
			array2.CopyTo(this.Dates, 0);
		}
	}

	public string GetSummaryForSymbol(string symbol) 
	{
		System.Net.HttpWebRequest httpWebRequest = null;
		System.IO.StreamReader streamReader = null;
		System.Net.HttpWebResponse httpWebResponse = null;
		streamReader = null;
		string text = null;
		System.Text.RegularExpressions.Regex regex = null;
		string text2 = null;
		System.Text.RegularExpressions.Match match = null;
		httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://finance.yahoo.com/q?s=" + symbol);
		httpWebRequest.Method = "GET";
		httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.KeepAlive = true;
		httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		text = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		regex = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(symbol.ToUpper()) + ":.+-\\sYahoo!");
		match = regex.Match(text);
		text2 = match.Value;
		text2 = text2.Replace("- Yahoo!", "");
		int num = text2.IndexOf("Summary for");
		if (num < 0) 
		{
			return "";
		}
		text2 = text2.Remove(0, num);
		text2 = text2.Replace("Summary for", "");
		text2 = text2.Trim();
		return text2;
	}
}
