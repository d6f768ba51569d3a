/*
 * MainForm's downloads through AddEquityForm: the market lists read from lists.txt beside the
 * program into settings.master_list, the vendor download of the chosen equity, the Yahoo ticker
 * download and the multi download. The protocol key and the account field come from the
 * program's App.config.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

public partial class MainForm
{
	/// <summary>
	/// The 24-byte TripleDES key of the vendor protocol (App.config ProtocolKey).
	/// </summary>
	public byte[] ProtocolKey;
	/// <summary>
	/// The account field that every quote download sends (App.config Endpoint).
	/// </summary>
	public string Endpoint;
	public DownloadProgressForm DownloadProgressView;
	private bool downloadCancelled;

	private void LoadProtocolSettings()
	{
		Configuration config = ConfigurationManager.OpenExeConfiguration(typeof(MainForm).Assembly.Location);
		ProtocolKey = Convert.FromBase64String(config.AppSettings.Settings["ProtocolKey"].Value);
		Endpoint = config.AppSettings.Settings["Endpoint"].Value;
	}

	/// <summary>
	/// Reads lists.txt (market TAB sub category TAB ticker TAB name, one equity a line) into
	/// settings.master_list.
	/// </summary>
	public void ReadLists()
	{
		string path = Path.Combine(Path.GetDirectoryName(typeof(MainForm).Assembly.Location), "lists.txt");
		string[][] rows = File.ReadAllLines(path).Select(line => line.Split('\t')).Where(fields => fields.Length >= 4).ToArray();
		string[] markets = rows.Select(fields => fields[0]).Distinct().ToArray();
		settings.InitializeCountries(markets);
		foreach (string market in markets)
		{
			string[] subs = rows.Where(fields => fields[0] == market).Select(fields => fields[1]).Distinct().ToArray();
			settings.SetSublists(market, subs);
			for (int k = 0; k < subs.Length; k++)
			{
				string[][] items = rows.Where(fields => fields[0] == market && fields[1] == subs[k]).ToArray();
				settings.AddItems(market, k, items.Select(fields => fields[3]).ToArray(), items.Select(fields => fields[2]).ToArray());
			}
		}
	}

	private void HookAddEquityLists()
	{
		AddEquityView._form1addFavouritesCompanycomboSelectedIndexChanged += new AddEquityForm.ItemActionHandler(this.OnMarketChosen);
		AddEquityView._form1addFavouritesSubcategorycomboSelectedIndexChanged += new AddEquityForm.ItemActionHandler(this.OnSubCategoryChosen);
		AddEquityView._form1updateCountryClicked += new AddEquityForm.ItemActionHandler(this.OnUpdateMarketsClicked);
		AddEquityView._form1updateItemsClicked += new AddEquityForm.ItemActionHandler(this.OnUpdateItemsClicked);
		AddEquityView._form1multiClicked += new AddEquityForm.ItemActionHandler(this.OnMultiDownloadClicked);
		OnUpdateMarketsClicked(this, EventArgs.Empty);
	}

	private void OnUpdateMarketsClicked(object sender, EventArgs e)
	{
		ReadLists();
		AddEquityView.MarketComboBox.Items.Clear();
		AddEquityView.MarketComboBox.Items.AddRange(settings.GetCountryNames());
		AddEquityView.SubCategoryComboBox.Items.Clear();
		AddEquityView.ItemComboBox.Items.Clear();
	}

	private void OnUpdateItemsClicked(object sender, EventArgs e)
	{
		ReadLists();
		OnMarketChosen(sender, e);
	}

	private void OnMarketChosen(object sender, EventArgs e)
	{
		AddEquityView.SubCategoryComboBox.Items.Clear();
		AddEquityView.SubCategoryComboBox.Items.AddRange(settings.GetSublistNames(AddEquityView.MarketComboBox.Text));
		AddEquityView.ItemComboBox.Items.Clear();
	}

	private void OnSubCategoryChosen(object sender, EventArgs e)
	{
		AddEquityView.ItemComboBox.Items.Clear();
		AddEquityView.ItemComboBox.Items.AddRange(settings.GetLongNamesInSublist(AddEquityView.MarketComboBox.Text, AddEquityView.SubCategoryComboBox.SelectedIndex));
	}

	/// <summary>
	/// The Download button: the equity chosen in the lists, from the vendor.
	/// </summary>
	private void DownloadChosenEquity()
	{
		if (AddEquityView.ItemComboBox.SelectedIndex < 0)
		{
			MessageBox.Show("Select an equity to download first!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		string[] tickers = settings.GetShortNamesInSublist(AddEquityView.MarketComboBox.Text, AddEquityView.SubCategoryComboBox.SelectedIndex);
		database equity = DownloadEquity(tickers[AddEquityView.ItemComboBox.SelectedIndex]);
		if (equity != null)
		{
			AddEquity(equity);
		}
	}

	/// <summary>
	/// The whole price history of ticker from the vendor, with its company name (name) and
	/// country (company); null, after a message, when the download fails.
	/// </summary>
	internal database DownloadEquity(string ticker)
	{
		VelteRenClient client = new VelteRenClient();
		try
		{
			client.LoadQuotes(ticker, "1985", "01", "01", Endpoint, ProtocolKey);
			client.LoadCompanyInfo(ticker);
		}
		catch (Exception ex)
		{
			MessageBox.Show("The download of " + ticker + " failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return null;
		}
		database equity = new database();
		equity.name_short = ticker;
		equity.name = client.CompanyName;
		equity.company = client.Country;
		equity.kursdata = client.Prices;
		equity.dates = client.Dates;
		return equity;
	}

	/// <summary>
	/// The Yahoo ticker typed in AddEquityForm: its history up to today and latest quote, without
	/// weekends, named by its summary page.
	/// </summary>
	private void DownloadYahooTicker(string symbol)
	{
		YahooPriceHistory history = new YahooPriceHistory();
		DateTime today = DateTime.Today;
		database equity = new database();
		try
		{
			history.DownloadHistory(symbol, "1985", "1", "1", today.Year.ToString(), today.Month.ToString(), today.Day.ToString());
			history.ParseHistory();
			history.MergeHistory();
			history.DownloadQuote(symbol);
			history.AppendLatestQuote();
			history.RemoveWeekends();
			equity.name = history.GetSummaryForSymbol(symbol);
		}
		catch (Exception ex)
		{
			MessageBox.Show("The download of " + symbol + " failed:\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			return;
		}
		equity.name_short = symbol;
		equity.kursdata = history.Closes;
		equity.dates = history.Dates;
		AddEquity(equity);
	}

	/// <summary>
	/// Multi Download: the chosen sub category's equities to tick, then each ticked one from the
	/// vendor while the progress form shows which; its Cancel stops after the current one.
	/// </summary>
	private void OnMultiDownloadClicked(object sender, EventArgs e)
	{
		string market = AddEquityView.MarketComboBox.Text;
		int sub = AddEquityView.SubCategoryComboBox.SelectedIndex;
		string[] tickers = settings.GetShortNamesInSublist(market, sub);
		string[] names = settings.GetLongNamesInSublist(market, sub);
		List<string> chosen = new List<string>();
		using (MultiDownloadForm multi = new MultiDownloadForm())
		{
			for (int k = 0; k < tickers.Length; k++)
			{
				multi.EquityGrid.Rows.Add(false, tickers[k], names[k]);
			}
			if (multi.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			foreach (DataGridViewRow row in multi.EquityGrid.Rows)
			{
				if (true.Equals(row.Cells[0].Value))
				{
					chosen.Add((string)row.Cells[1].Value);
				}
			}
		}
		if (DownloadProgressView == null)
		{
			DownloadProgressView = new DownloadProgressForm();
			DownloadProgressView._Deleted += new DownloadProgressForm.DownloadDismissedHandler(this.OnDownloadCancelled);
		}
		downloadCancelled = false;
		DownloadProgressView.Show(this);
		foreach (string ticker in chosen)
		{
			if (downloadCancelled)
			{
				break;
			}
			DownloadProgressView.progressLabel.Text = "Downloading " + ticker + "...";
			Application.DoEvents();
			database equity = DownloadEquity(ticker);
			if (equity != null)
			{
				AddEquity(equity);
			}
			Application.DoEvents();
		}
		DownloadProgressView.Hide();
	}

	private void OnDownloadCancelled(object sender, EventArgs e)
	{
		downloadCancelled = true;
	}
}
