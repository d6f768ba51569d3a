/*
 * Best-model searches and reports are checked on equities whose prices are a rising line plus a
 * sine wave with a different period for each equity. Searches are started from the Models menu and
 * confirmed in BestModelsForm, and their outcome is read back from settings. Each report is read
 * from the DataSource of the grid that is the report window's first control. A fresh BackTest over
 * all 18 models supplies the expected best model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class BestModelsTests : FormTests
{
	/// <summary>
	/// Equity k gets the sine divisor 6 + 3k, which is 6 for EQ0 and 9 for EQ1, so the series
	/// differ. The first row is made current so that single-equity actions below apply to EQ0.
	/// </summary>
	private static MainForm WithEquities(int count, int prices)
	{
		MainForm main = TestSupport.NewMainForm();
		for (int k = 0; k < count; k++)
		{
			// Each lambda captures its own copy of k, because a C# for-loop variable is shared by
			// every iteration.
			int phase = k;
			TestSupport.ImportFile(main, TestSupport.WriteSeries("EQ" + k, prices, t => 100 + 0.05 * t + 8 * Math.Sin(t / (6.0 + 3 * phase))));
		}
		main.Show();
		main.EquityGrid.CurrentCell = main.EquityGrid.Rows[0].Cells[0];
		return main;
	}

	[Fact]
	public void BestModelsStoresTheHighestResultAsTopModelAndFiveActiveOnes()
	{
		using (MainForm main = WithEquities(2, 300))
		{
			main.settings.absolute_returns = true;
			main.ModelsMenu.DropDownItems[2].PerformClick();
			BestModelsForm view = main.BestModelsView;
			view.SelectBestModelsRadio.Checked = true;
			view.ApplyToAllCheckBox.Checked = false;
			view.ShowReportCheckBox.Checked = true;
			TestSupport.Click(view, "OkButton_Click");
			BackTestRun run = main.BackTest(0, Enumerable.Range(1, 18).ToArray(), main.BackTestDays);
			// Model numbers start at 1, so the highest return at index 4 of Returns means model 5.
			int best = Array.IndexOf(run.Returns, run.Returns.Max()) + 1;
			Assert.Equal(best, main.settings.model_0[0]);
			// The active list holds five distinct models, headed by the best one.
			Assert.Equal(5, main.settings.models[0].Distinct().Count());
			Assert.Equal(best, main.settings.models[0][0]);
			// With Apply to all unticked, EQ1 keeps the default list 1 to 5.
			Assert.Equal(new int[] { 1, 2, 3, 4, 5 }, main.settings.models[1]);
			Assert.Equal(0, main.settings.best_models_dialog_choice);
			List<ReportRows.BestModels> rows = (List<ReportRows.BestModels>)((DataGridView)main.ReportView.Controls[0]).DataSource;
			Assert.Equal("EQ0", rows.Single().Name);
			Assert.Equal(main.ModelNames()[best - 1], rows[0].TopmodelName);
		}
	}

	[Fact]
	public void CancelledSearchLeavesTheSettingsAsTheyWere()
	{
		using (MainForm main = WithEquities(2, 200))
		{
			main.ModelsMenu.DropDownItems[2].PerformClick();
			BestModelsForm view = main.BestModelsView;
			view.ShowReportCheckBox.Checked = false;
			TestSupport.Click(view, "OkButton_Click");
			// These copies are taken after a first search has finished. The second search is
			// cancelled and must leave the settings equal to them.
			int[] top = (int[])main.settings.model_0.Clone();
			int[][] active = main.settings.models.Select(models => (int[])models.Clone()).ToArray();
			int days = main.BackTestDays;
			// model_0[0] is set to 7 both in the settings and in the copy, so any result written
			// by the cancelled search would show.
			main.settings.model_0[0] = 7;
			top[0] = 7;
			// Cancel is pressed as soon as the waiting window becomes visible, which stops the
			// search while it is running.
			main.WaitingView.VisibleChanged += delegate
			{
				if (main.WaitingView.Visible)
				{
					TestSupport.Click(main.WaitingView, "CancelButton_Click");
				}
			};
			main.ModelsMenu.DropDownItems[2].PerformClick();
			view.SelectBestPeriodRadio.Checked = true;
			view.ApplyToAllCheckBox.Checked = true;
			TestSupport.Click(view, "OkButton_Click");
			Assert.Equal(top, main.settings.model_0);
			Assert.Equal(active, main.settings.models);
			// The best-period choice must also leave the back-test day count as it was.
			Assert.Equal(days, main.BackTestDays);
			Assert.False(main.WaitingView.Visible);
		}
	}

	[Fact]
	public void ReportRowsCarryEachEquitysNamesResultsAndSignals()
	{
		using (MainForm main = WithEquities(2, 200))
		{
			// EQ1 gets models 6 to 10, so the first model in its row is model 6, at index 5 in
			// ModelNames.
			main.settings.models[1] = new int[] { 6, 7, 8, 9, 10 };
			main.ModelsMenu.DropDownItems[3].PerformClick();
			List<ReportRows.Report> rows = (List<ReportRows.Report>)((DataGridView)main.ReportView.Controls[0]).DataSource;
			Assert.Equal(new[] { "EQ0", "EQ1" }, rows.Select(row => row.EquityName));
			Assert.Equal(main.ModelNames()[5], rows[1].Model1Name);
			BackTestRun run = main.BackTest(1, new int[] { 6 }, main.BackTestDays);
			// The result text is the back-test return formatted with P2; 0.1234 gives 12.34
			// followed by a percent sign.
			Assert.Equal(run.Returns[0].ToString("P2"), rows[1].Model1Result);
			// The prediction comes from the last signal: 1 gives Buy and any other value gives
			// Sell.
			Assert.Equal(run.Signals[0].Last() == 1 ? "Buy" : "Sell", rows[1].Model1Pred);
			Assert.Contains(rows[1].Classification, new[] { "Up", "Down" });
			// Item 4 opens the complete report, with one row per equity.
			main.ModelsMenu.DropDownItems[4].PerformClick();
			List<ReportRows.ReportComplete> complete = (List<ReportRows.ReportComplete>)((DataGridView)main.ReportView.Controls[0]).DataSource;
			Assert.Equal(2, complete.Count);
			Assert.All(complete, row => Assert.EndsWith("%", row.classResult));
		}
	}

	[Fact]
	public void ModelInclusionsBestOptionAddsTheBestModel()
	{
		using (MainForm main = WithEquities(1, 300))
		{
			main.settings.absolute_returns = true;
			main.ModelsMenu.DropDownItems[1].PerformClick();
			ModelInclusionForm inclusion = main.ModelInclusionView;
			inclusion.BestCheckBox.Checked = true;
			inclusion.CurrentSettingsRadio.Checked = true;
			TestSupport.Click(inclusion, "ok_button_Click");
			BackTestRun all = main.BackTest(0, Enumerable.Range(1, 18).ToArray(), main.BackTestDays);
			// With only Best ticked and the current settings chosen, the back-test runs just the
			// single model with the highest return.
			Assert.Equal(new int[] { Array.IndexOf(all.Returns, all.Returns.Max()) + 1 }, main.LastBackTest.Models);
		}
	}
}
