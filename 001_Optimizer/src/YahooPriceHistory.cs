/// <summary>
/// Builds a daily close-price series for one symbol from Yahoo Finance CSV feeds and keeps it in
/// the public Dates and Closes arrays. DownloadHistory and DownloadQuote only fetch raw text into
/// private fields. ParseHistory turns the history CSV into a separate downloaded pair of arrays,
/// MergeHistory places that pair in front of the held series, AppendLatestQuote adds or replaces
/// the last day from the quote CSV, and RemoveWeekends drops Saturday and Sunday entries. A parse
/// therefore needs its download first, and a merge needs a parse. IsUpdateAvailable posts an
/// encrypted update query to the vendor service, and GetSummaryForSymbol scrapes a display name
/// from the quote page title.
/// </summary>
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

	/// <summary>
	/// Arrays start empty and historyCsv as an empty string, so parsing and merging work before any
	/// download; quoteCsv stays null until DownloadQuote runs.
	/// </summary>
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

	public bool IsUpdateAvailable(string userInfo, byte[] key)
	{
		string text = "ui=ZZZ";
		text = text.Replace("ZZZ", Module1.EncryptStringTripleDes(userInfo, key));
		byte[] body = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		int length = text.Length;
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.vendor.example/Yahoo.asmx/eup");
		httpWebRequest.Method = "POST";
		httpWebRequest.ContentType = "application/x-www-form-urlencoded";
		httpWebRequest.ContentLength = length;
		httpWebRequest.Accept = "*/*";
		httpWebRequest.Referer = "http://www.vendor.example/index.asmx?op=cup";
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
		// The reply token may contain letters, digits, '=', '/', '+' and ','; the first such run
		// between '>' and '<' is decrypted, and no run means false.
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(">[a-z,A-Z,0-9,=,\\/,\\+]+<");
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
		// Yesterday's, today's and tomorrow's dates are removed before the first character is
		// tested; any character but '1' reports an update. No timeout is set here, so the request
		// default applies.
		text = text.Replace(System.DateTime.Now.ToString("yyyy-MM-dd"), "");
		text = text.Replace(System.DateTime.Now.AddDays(-1.0).ToString("yyyy-MM-dd"), "");
		text = text.Replace(System.DateTime.Now.AddDays(1.0).ToString("yyyy-MM-dd"), "");
		return text[0] != '1';
	}
	public void DownloadHistory(string symbol, string startYear, string startMonth, string startDay, string endYear, string endMonth, string endDay) 
	{
		// Months are 0-based in the query.
		int month = int.Parse(startMonth);
		month--;
		startMonth = month.ToString();
		// Example: startMonth "3" becomes 2 and then "02", while "12" becomes "11" and needs no
		// padding; a non-integer string makes int.Parse throw.
		if (startMonth.Length == 1) 
		{
			startMonth = "0" + startMonth;
		}
		month = int.Parse(endMonth);
		month--;
		endMonth = month.ToString();
		if (endMonth.Length == 1) 
		{
			endMonth = "0" + endMonth;
		}
		string url = "http://ichart.yahoo.com/table.csv?s=" + symbol + "&a=" + startMonth + "&b=" + startDay + "&c=" + startYear + "&d=" + endMonth + "&e=" + endDay + "&f=" + endYear + "&g=d&ignore=.csv";
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
		httpWebRequest.Method = "GET";
		httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
		httpWebRequest.Referer = "http://uk.finance.yahoo.com/q/hp?s=" + symbol + "&b=" + startDay + "&a=" + startMonth + "&c=" + startYear + "&e=" + endDay + "&d=" + endMonth + "&f=" + endYear + "&g=d";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.KeepAlive = true;
		httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		// The whole CSV body is kept in historyCsv; nothing is parsed until ParseHistory runs.
		this.historyCsv = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
	}
	public void DownloadQuote(string symbol) 
	{
		// The raw reply is stored in quoteCsv for AppendLatestQuote to read.
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://download.finance.yahoo.com/d/quotes.csv?s=" + symbol + "&f=sl1d1t1c1ohgv&e=.csv");
		httpWebRequest.Method = "GET";
		httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
		httpWebRequest.Referer = "http://uk.finance.yahoo.com/q?s=" + symbol.ToLower();
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.KeepAlive = true;
		httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		this.quoteCsv = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
	}
	public void AppendLatestQuote() 
	{
		System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("sv-SE", false);
		System.Globalization.NumberFormatInfo numberFormat = cultureInfo.NumberFormat;
		// A culture built through the constructor is writable, so the decimal separator can be
		// forced to '.' for parsing the price.
		numberFormat.NumberDecimalSeparator = ".";
		// The price is the first number wrapped as ",<digits and dots>,", the first bare numeric
		// field after a quoted one, and its quotes and commas are stripped afterwards; the date is
		// the first m/d/yyyy run.
		System.Text.RegularExpressions.Regex priceRegex = new System.Text.RegularExpressions.Regex("\",[0-9\\.]+,\"");
		System.Text.RegularExpressions.Regex dateRegex = new System.Text.RegularExpressions.Regex("\\d{1,2}/\\d{1,2}/\\d{4}");
		System.Text.RegularExpressions.Match priceMatch = priceRegex.Match(this.quoteCsv);
		System.Text.RegularExpressions.Match dateMatch = dateRegex.Match(this.quoteCsv);
		string text = priceMatch.Value;
		text = text.Replace("\"", "");
		text = text.Replace(",", "");
		// The quote's date is month/day/year, as the invariant culture reads it.
		System.DateTime dateTime = System.DateTime.Parse(dateMatch.Value, System.Globalization.CultureInfo.InvariantCulture);
		// Dates must hold at least one entry. A quote older than the last held date is ignored;
		// with last held 5 March, a 5 March quote overwrites that close and an 8 March quote grows
		// both arrays by one and fills the new slot.
		if (dateTime >= this.Dates[this.Dates.Length - 1]) 
		{
			double price = double.Parse(text, numberFormat);
			if (dateTime > this.Dates[this.Dates.Length - 1]) 
			{
				System.Array.Resize<System.DateTime>(ref this.Dates, this.Dates.Length + 1);
				System.Array.Resize<double>(ref this.Closes, this.Closes.Length + 1);
			}
			this.Dates[this.Dates.Length - 1] = dateTime;
			this.Closes[this.Closes.Length - 1] = price;
		}
	}
	public void ParseHistory() 
	{
		System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US", false);
		System.Globalization.NumberFormatInfo numberFormat = cultureInfo.NumberFormat;
		numberFormat.NumberDecimalSeparator = ".";
		// A close is digits and dots, then any two characters, then a line break, so each match
		// comes from a row's end; only the newline is removed before parsing.
		System.Text.RegularExpressions.Regex closeRegex = new System.Text.RegularExpressions.Regex("[0-9\\.]+..\n");
		// Dates are first sought as d-MMM-yy, e.g. 5-Mar-10; only when none are found but closes
		// exist does the yyyy-MM-dd pattern take over.
		System.Text.RegularExpressions.Regex dateRegex = new System.Text.RegularExpressions.Regex("\\d{1,2}-\\S{3}-\\d{1,2}");
		System.Text.RegularExpressions.MatchCollection closeMatches = closeRegex.Matches(this.historyCsv);
		System.Text.RegularExpressions.MatchCollection dateMatches = dateRegex.Matches(this.historyCsv);
		bool isoDates = false;
		if (dateMatches.Count == 0 && closeMatches.Count != 0) 
		{
			System.Text.RegularExpressions.Regex isoDateRegex = new System.Text.RegularExpressions.Regex("\\d{4}-\\d{2}-\\d{2}");
			dateMatches = isoDateRegex.Matches(this.historyCsv);
			isoDates = true;
		}
		// Closes and dates are paired by position up to the shorter list; a CSV with no matches
		// yields empty downloaded arrays.
		int count = System.Math.Min(closeMatches.Count, dateMatches.Count);
		System.Array.Resize<System.DateTime>(ref this.downloadedDates, count);
		System.Array.Resize<double>(ref this.downloadedCloses, count);
		for (int i = 0; i < count; i++) 
		{
			string text = closeMatches[i].Value;
			text = text.Replace("\n", "");
			this.downloadedCloses[i] = double.Parse(text, numberFormat);
			if (!isoDates) 
			{
				this.downloadedDates[i] = System.DateTime.ParseExact(dateMatches[i].Value, "d-MMM-yy", cultureInfo);
			}
			else 
			{
				this.downloadedDates[i] = System.DateTime.ParseExact(dateMatches[i].Value, "yyyy-MM-dd", cultureInfo);
			}
		}
		// Reversing puts the first CSV row last, so rows listed newest first end up oldest first,
		// ready to go in front of the held series in MergeHistory.
		System.Array.Reverse(this.downloadedCloses);
		System.Array.Reverse(this.downloadedDates);
	}
	public void RemoveWeekends()
	{
		// Weekday entries are compacted to the front in order, then both arrays are cut to that
		// count; e.g. Fri, Sat, Mon becomes Fri, Mon. Dates and Closes must be the same length.
		int kept = 0;
		for (int i = 0; i < this.Closes.Length; i++) 
		{
			if (this.Dates[i].DayOfWeek != System.DayOfWeek.Saturday && this.Dates[i].DayOfWeek != System.DayOfWeek.Sunday) 
			{
				this.Dates[kept] = this.Dates[i];
				this.Closes[kept] = this.Closes[i];
				kept++;
			}
		}
		System.Array.Resize<System.DateTime>(ref this.Dates, kept);
		System.Array.Resize<double>(ref this.Closes, kept);
	}
	public void MergeHistory()
	{
		int heldCount = this.Closes.Length;
		if (heldCount == 0) 
		{
			System.Array.Resize<double>(ref this.Closes, this.downloadedCloses.Length);
			System.Array.Resize<System.DateTime>(ref this.Dates, this.downloadedDates.Length);
			this.downloadedCloses.CopyTo(this.Closes, 0);
			this.downloadedDates.CopyTo(this.Dates, 0);
		}
		else 
		{
			// The last downloaded day is the first held one, so it is overwritten by the held value.
			int downloadedCount = this.downloadedCloses.Length;
			// Example: 3 held and 4 downloaded give 6 slots; downloaded values fill 0 to 3, then
			// held values start at index 3. At least one downloaded entry is needed for this size
			// and offset to be valid.
			System.DateTime[] mergedDates = new System.DateTime[heldCount + downloadedCount - 1];
			double[] mergedCloses = new double[heldCount + downloadedCount - 1];
			this.downloadedCloses.CopyTo(mergedCloses, 0);
			this.Closes.CopyTo(mergedCloses, downloadedCount - 1);
			this.downloadedDates.CopyTo(mergedDates, 0);
			this.Dates.CopyTo(mergedDates, downloadedCount - 1);
			// Resizing and then copying replaces the field contents with the merged series.
			System.Array.Resize<double>(ref this.Closes, mergedCloses.Length);
			System.Array.Resize<System.DateTime>(ref this.Dates, mergedDates.Length);
			mergedCloses.CopyTo(this.Closes, 0);
			mergedDates.CopyTo(this.Dates, 0);
		}
	}

	public string GetSummaryForSymbol(string symbol) 
	{
		System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://finance.yahoo.com/q?s=" + symbol);
		httpWebRequest.Method = "GET";
		httpWebRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-shockwave-flash, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*";
		httpWebRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 2.0.50727)";
		httpWebRequest.ProtocolVersion = System.Net.HttpVersion.Version10;
		httpWebRequest.AllowAutoRedirect = true;
		httpWebRequest.KeepAlive = true;
		httpWebRequest.Credentials = System.Net.CredentialCache.DefaultCredentials;
		httpWebRequest.Headers.Add("Accept-Language:sv");
		System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
		System.IO.StreamReader streamReader = new System.IO.StreamReader(httpWebResponse.GetResponseStream(), System.Text.Encoding.GetEncoding(1252));
		string page = streamReader.ReadToEnd();
		streamReader.Close();
		httpWebResponse.Close();
		// The upper-cased symbol is escaped so dots or other regex characters in it match
		// literally; the pattern takes the rest of that line up to "- Yahoo!", e.g. "XYZ: Summary
		// for Some Name - Yahoo!".
		System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(System.Text.RegularExpressions.Regex.Escape(symbol.ToUpper()) + ":.+-\\sYahoo!");
		string title = regex.Match(page).Value;
		title = title.Replace("- Yahoo!", "");
		// Without "Summary for" in the match (including an empty value when nothing matched), the
		// result is an empty string; otherwise everything up to and including the phrase is
		// dropped and the rest trimmed, giving "Some Name".
		int summaryStart = title.IndexOf("Summary for");
		if (summaryStart < 0) 
		{
			return "";
		}
		title = title.Remove(0, summaryStart);
		title = title.Replace("Summary for", "");
		return title.Trim();
	}
}
