/*
 * Checks the market scan: ranking by the weighted total, non-zero scores for a short history,
 * relative normalization of each factor, checking and saving the scan settings, the report of a
 * failed scan, and the refusal to scan a single equity. Unless a test asks otherwise, each one
 * imports three series of 400 days. FLAT swings around 100, UP grows about 0.2% a day and DOWN
 * falls about 0.1% a day. The scan runs while TestSupport.WaitFor pumps events until the form is
 * enabled. Results are read from public members or, through reflection, from private fields such
 * as the factor arrays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Xunit;

public class ScanTests : FormTests
{
	/// <summary>
	/// Unlike the options tests, no grid row is made current here.
	/// </summary>
	private static MainForm WithThreeEquities(int count = 400)
	{
		MainForm main = TestSupport.NewMainForm();
		TestSupport.ImportFile(main, TestSupport.WriteSeries("FLAT", count, t => 100 + 5 * Math.Sin(t / 7.0)));
		TestSupport.ImportFile(main, TestSupport.WriteSeries("UP", count, t => 100 * Math.Exp(0.002 * t) + 3 * Math.Sin(t / 5.0)));
		TestSupport.ImportFile(main, TestSupport.WriteSeries("DOWN", count, t => 100 * Math.Exp(-0.001 * t) + 2 * Math.Cos(t / 3.0)));
		main.Show();
		return main;
	}

	private static MarketScanForm OpenAndScan(MainForm main)
	{
		// Opening the scan can show message boxes, which are closed without checking them; only
		// the single-equity test counts them.
		TestSupport.CountMessages(() => main.PortfolioMenu.DropDownItems[0].PerformClick());
		MarketScanForm scan = main.ScanView;
		TestSupport.CountMessages(() => TestSupport.Click(scan, "start_scan_button_Click"));
		// Waits up to 30 seconds for both scores and an enabled form, and the test fails if they
		// are not there by then.
		TestSupport.WaitFor(() => scan.totalScores != null && scan.Enabled);
		return scan;
	}

	[Fact]
	public void ScanRanksEquitiesByTheWeightedTotal()
	{
		using (MainForm main = WithThreeEquities())
		{
			// Only the third weight counts, so the order comes from that one factor: UP, then
			// FLAT, then DOWN.
			main.settings.weight_scan = new int[] { 0, 0, 100, 0, 0, 0, 0, 0, 0 };
			MarketScanForm scan = OpenAndScan(main);
			DataGridView table = TestSupport.Field<DataGridView>(scan, "final_result_table");
			Assert.Equal(new object[] { "UP", "FLAT", "DOWN" }, new object[] { table.Rows[0].Cells[0].Value, table.Rows[1].Cells[0].Value, table.Rows[2].Cells[0].Value });
			// Scores keep import order, so index 1 is UP and index 2 is DOWN, on opposite sides of
			// zero.
			Assert.True(scan.totalScores[1] > 0 && scan.totalScores[2] < 0);
			scan.Close();
			// Closing the scan hands its scores to MainForm and clears ScanView.
			Assert.Null(main.ScanView);
			Assert.Equal(scan.totalScores, main.LastScanScores);
		}
	}

	[Fact]
	public void ScanOfAHistoryAsLongAsTheLongRangeGivesNonZeroScores()
	{
		using (MainForm main = WithThreeEquities(110))
		{
			MarketScanForm scan = OpenAndScan(main);
			// At 110 days even the standard deviation factor must be non-zero for each equity.
			Assert.All(TestSupport.Field<double[]>(scan, "std_array"), v => Assert.NotEqual(0d, v));
			Assert.All(scan.totalScores, v => Assert.NotEqual(0d, v));
		}
	}

	[Fact]
	public void RelativeNormalizationGivesEachFactorMeanZero()
	{
		using (MainForm main = WithThreeEquities())
		{
			// Setting 2 selects relative normalization. Across the three equities, each factor
			// must then have mean 0 and standard deviation 1, to 9 decimal places.
			main.settings.normalization_factors = 2;
			MarketScanForm scan = OpenAndScan(main);
			foreach (string factor in new string[] { "rsic_result", "std_array", "vol_array", "bcoef_array", "hurst_array", "class_array" })
			{
				double[] values = TestSupport.Field<double[]>(scan, factor);
				Assert.Equal(0d, Module1.Mean(values), 9);
				Assert.Equal(1d, Module1.StandardDeviation(values, 1), 9);
			}
		}
	}

	[Fact]
	public void ValidatorRefusesANonIntegerAndSaveSettingsStoresTheChanges()
	{
		using (MainForm main = WithThreeEquities())
		{
			TestSupport.CountMessages(() => main.PortfolioMenu.DropDownItems[0].PerformClick());
			MarketScanForm scan = main.ScanView;
			int before = scan.shortTermRange;
			TestSupport.Field<TextBox>(scan, "short_term_time_textBox").Text = "ten";
			// The validator is called directly with a new CancelEventArgs; a non-integer brings
			// one message and leaves shortTermRange unchanged.
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(scan, "short_term_time_textBox_Validating", new CancelEventArgs())));
			Assert.Equal(before, scan.shortTermRange);
			TestSupport.Field<TextBox>(scan, "short_term_time_textBox").Text = "12";
			TestSupport.Click(scan, "short_term_time_textBox_Validating", new CancelEventArgs());
			TestSupport.Field<TextBox>(scan, "hurst_textBox").Text = "15";
			TestSupport.Click(scan, "hurst_textBox_Validating", new CancelEventArgs());
			// The one-month radio is saved as horizon 2.
			scan.oneMonthRadio.Checked = true;
			TestSupport.Click(scan, "save_button_Click");
			Assert.Equal(12, main.settings.short_term_time);
			// The hurst box sets weight_scan[7].
			Assert.Equal(15, main.settings.weight_scan[7]);
			Assert.Equal(2, main.settings.market_scan_trading_horizon);
		}
	}

	[Fact]
	public void AScanThatFailsIsReportedAndRanksNothing()
	{
		using (MainForm main = WithThreeEquities(80))
		{
			TestSupport.CountMessages(() => main.PortfolioMenu.DropDownItems[0].PerformClick());
			MarketScanForm scan = main.ScanView;
			// The first scan over 80 days shows no message and leaves non-zero scores for all
			// three equities.
			Assert.Empty(ScanMessages(scan));
			Assert.All(scan.totalScores, v => Assert.NotEqual(0d, v));
			// Too short a history for the network's time range.
			scan.settings[3] = 10;
			Assert.StartsWith("The scan failed", Assert.Single(ScanMessages(scan)));
			// A failed scan leaves the result table empty.
			Assert.Equal(0, TestSupport.Field<DataGridView>(scan, "final_result_table").Rows.Count);
		}
	}

	/// <summary>
	/// Starts a scan and waits for its end; gives the texts of the message boxes it showed.
	/// </summary>
	private static List<string> ScanMessages(MarketScanForm scan)
	{
		List<string> messages = new List<string>();
		TestSupport.Answer(delegate(Form form)
		{
			// Other forms, the scan form among them, are left alone.
			if (form.GetType().Name != "MessageBoxForm")
			{
				return false;
			}
			// The text comes from the box's private field msgbox_text, read before Close.
			messages.Add(TestSupport.Field<string>(form, "msgbox_text"));
			form.Close();
			return true;
		}, delegate
		{
			TestSupport.Click(scan, "start_scan_button_Click");
			// Waiting inside the action keeps the timer answering message boxes for the whole
			// scan.
			TestSupport.WaitFor(() => scan.Enabled);
		});
		return messages;
	}

	[Fact]
	public void ScanOfOneEquityIsRefused()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			TestSupport.ImportFile(main, TestSupport.WriteSeries("ONE", 100, t => 100 + t));
			// A single equity is not enough to scan: opening the scan shows one message and no
			// scan view is made.
			Assert.Equal(1, TestSupport.CountMessages(() => main.PortfolioMenu.DropDownItems[0].PerformClick()));
			Assert.Null(main.ScanView);
		}
	}
}
