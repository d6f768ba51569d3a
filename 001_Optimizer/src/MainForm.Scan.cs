/*
 * MainForm's Portfolio menu and its Portfolio Scan: the equities' prices and dates handed to
 * MarketScanForm, the scan settings kept in settings, and the totals of the last completed scan
 * kept for the portfolio optimization.
 */
using System;
using System.Windows.Forms;

public partial class MainForm
{
	public ToolStripMenuItem PortfolioMenu;
	public MarketScanForm ScanView;
	/// <summary>
	/// The weighted totals of the last completed scan, in the portfolio's order; null before.
	/// </summary>
	public double[] LastScanScores;

	private void InitializePortfolioMenu()
	{
		PortfolioMenu = new ToolStripMenuItem("&Portfolio");
		PortfolioMenu.DropDownItems.Add("Portfolio &Scan...", null, new EventHandler(this.OnPortfolioScanClicked));
		PortfolioMenu.DropDownItems.Add("Portfolio &Optimization...", null, new EventHandler(this.OnPortfolioOptimizationClicked));
		MainMenu.Items.Add(PortfolioMenu);
	}

	/// <summary>
	/// Copies of the equities' prices, and their dates as OLE day numbers.
	/// </summary>
	private void PortfolioSeries(out double[][] prices, out int[][] dates)
	{
		int count = database_array.item.Length;
		prices = new double[count][];
		dates = new int[count][];
		for (int i = 0; i < count; i++)
		{
			database equity = database_array.item[i];
			prices[i] = (double[])EquityPrices(i).Clone();
			dates[i] = new int[equity.dates.Length];
			for (int k = 0; k < equity.dates.Length; k++)
			{
				// ToOADate counts days from 30 December 1899, with the time of day as a fraction;
				// the int cast drops that fraction, so noon and midnight of one day give the same
				// number.
				dates[i][k] = (int)equity.dates[k].ToOADate();
			}
		}
	}

	private string[] Tickers()
	{
		string[] tickers = new string[database_array.item.Length];
		for (int i = 0; i < tickers.Length; i++)
		{
			tickers[i] = database_array.item[i].name_short;
		}
		return tickers;
	}

	/// <summary>
	/// A second click brings the open scan window to the front instead of making another, so at
	/// most one scan window is open through this menu.
	/// </summary>
	private void OnPortfolioScanClicked(object sender, EventArgs e)
	{
		if (ScanView != null)
		{
			ScanView.Activate();
			return;
		}
		double[][] prices;
		int[][] dates;
		// Each equity's prices and whole-day dates are copied, so the scan window works on its own
		// arrays rather than the portfolio's.
		PortfolioSeries(out prices, out dates);
		MarketScanForm scan = new MarketScanForm();
		scan.SetScoreData(prices, dates);
		// A negative result ends the scan: -1 means fewer than two equities, and any other
		// negative value means the equities share no common period.
		int aligned = scan.AlignSeries();
		if (aligned < 0)
		{
			scan.Dispose();
			MessageBox.Show(aligned == -1 ? "The scan needs at least two equities!" : "The equities have no common period!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		// ScanView and both handlers are set only after alignment succeeds, so a disposed form
		// never reaches OnScanClosed.
		ScanView = scan;
		scan._Deleted += new MarketScanForm.DeletedEventHandler(this.OnScanClosed);
		scan.SettingsSaved += new MarketScanForm.DeletedEventHandler(this.OnScanSettingsSaved);
		scan.Show(this);
		scan.ApplySettings(settings.weight_scan, settings.short_term_time, settings.medium_term_time, settings.long_term_time, settings.ann_time, settings.vol_time, settings.volfac_time, settings.cov_time, settings.maximize_vol, settings.maximize_cov, Tickers(), settings.normalization_factors, settings.market_scan_trading_horizon);
	}

	private void OnScanClosed(object sender, EventArgs e)
	{
		MarketScanForm scan = (MarketScanForm)sender;
		// A scan closed before any completed run leaves totalScores null, and the earlier
		// LastScanScores stay in place.
		if (scan.totalScores != null)
		{
			LastScanScores = scan.totalScores;
		}
		// ScanView is cleared only when the closing form is the one it holds.
		if (ScanView == scan)
		{
			ScanView = null;
		}
	}

	private void OnScanSettingsSaved(object sender, EventArgs e)
	{
		MarketScanForm scan = (MarketScanForm)sender;
		// The weights are cloned, so later edits in the scan form do not change the saved
		// settings.
		settings.weight_scan = (int[])scan.settings.Clone();
		settings.short_term_time = scan.shortTermRange;
		settings.medium_term_time = scan.mediumTermRange;
		settings.long_term_time = scan.longTermRange;
		settings.ann_time = scan.annTimeRange;
		settings.vol_time = scan.volatilityTimeRange;
		settings.volfac_time = scan.volFactorTimeRange;
		settings.cov_time = scan.betaTimeRange;
		settings.maximize_vol = scan.minimizeVolatility;
		settings.maximize_cov = scan.minimizeBeta;
		// The radios are stored as codes: none gives 0, absolute gives 1, and anything else gives
		// 2; the horizon below is coded the same way for one day, one week, and otherwise.
		settings.normalization_factors = scan.noNormalizationRadio.Checked ? 0 : (scan.absoluteNormalizationRadio.Checked ? 1 : 2);
		settings.market_scan_trading_horizon = scan.oneDayRadio.Checked ? 0 : (scan.oneWeekRadio.Checked ? 1 : 2);
	}
}
