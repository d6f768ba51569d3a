/*
 * Back-test checks run on one rising series, driven through MainForm's menus and dialogs and
 * through its BackTest, RunBackTest and ExportSignals calls. Each test builds its own form through
 * WithRisingEquity, so a setting changed in one test, such as the brokerage fee or a delay, does
 * not reach another.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class BackTestTests : FormTests
{
	/// <summary>
	/// Prices are 100 + t over 300 points, so any long position held on this series gains.
	/// </summary>
	private static MainForm WithRisingEquity()
	{
		MainForm main = TestSupport.NewMainForm();
		TestSupport.ImportFile(main, TestSupport.WriteSeries("UP", 300, t => 100 + t));
		main.Show();
		return main;
	}

	[Fact]
	public void ModelInclusionBackTestsTheTickedModels()
	{
		using (MainForm main = WithRisingEquity())
		{
			main.ModelsMenu.DropDownItems[1].PerformClick();
			ModelInclusionForm inclusion = main.ModelInclusionView;
			// The inclusion dialog opens on the equity's active model list, before the two boxes
			// are ticked.
			Assert.Equal(main.settings.models[0], inclusion.selectedModels);
			inclusion.St1CheckBox.Checked = true;
			inclusion.ClassCheckBox.Checked = true;
			TestSupport.Click(inclusion, "ok_button_Click");
			BackTestRun run = main.LastBackTest;
			// The run holds only the ticked models, 1 and 18, in that order.
			Assert.Equal(new int[] { 1, 18 }, run.Models);
			// The dialog's run spans 100 dates, while the direct calls in the other tests pass
			// 250.
			Assert.Equal(100, run.Dates.Length);
			Assert.True(run.Returns[0] > 0 && run.Curves[0].Last() > 1);
			Assert.Equal(1, run.Trades[0]);
			// Buy-and-hold ends at the ratio of the last price to the first, compared to nine
			// decimal places.
			Assert.Equal(run.Prices.Last() / run.Prices[0], run.BuyAndHold.Last(), 9);
			Assert.True(main.BackTestView.CloseButton.Enabled);
			Assert.Contains("1 trades", main.BackTestView.ResultsTextBox.Text);
		}
	}

	[Fact]
	public void BrokerageFeeLowersTheResultAndDelayShiftsTheFirstTrade()
	{
		using (MainForm main = WithRisingEquity())
		{
			// With the start condition off, the first buy falls after day 0, which the delay check
			// below relies on.
			main.settings.start_condition[0] = false;
			BackTestRun free = main.BackTest(0, new int[] { 1 }, 250);
			main.settings.courtage[0] = 1;
			BackTestRun paid = main.BackTest(0, new int[] { 1 }, 250);
			Assert.True(paid.Returns[0] < free.Returns[0]);
			// A delay of 4 on the Stoch1 holder moves the first buy four days later; a first buy
			// at index 10 would become 14.
			main.Stoch1.delay[0] = 4;
			BackTestRun delayed = main.BackTest(0, new int[] { 1 }, 250);
			int first = Array.IndexOf(free.Signals[0], 1);
			Assert.True(first > 0);
			Assert.Equal(first + 4, Array.IndexOf(delayed.Signals[0], 1));
		}
	}

	[Fact]
	public void ExportWritesOneLinePerDayWithEachModelsSignal()
	{
		using (MainForm main = WithRisingEquity())
		{
			main.settings.start_condition[0] = false;
			BackTestRun run = main.BackTest(0, new int[] { 1, 14 }, 250);
			string path = Path.GetTempFileName();
			main.ExportSignals(run, path);
			string[] lines = File.ReadAllLines(path);
			Assert.Equal(250, lines.Length);
			// Each line is tab separated: date, price, then one Buy or Sell column per model in
			// run order, so two models give four fields.
			Assert.Equal(new[] { "2/20/2008", "150", "Sell", "Sell" }, lines[0].Split('\t'));
			Assert.Equal(new[] { "Buy", "Buy" }, lines[249].Split('\t').Skip(2));
		}
	}

	[Fact]
	public void CancellingStopsTheRun()
	{
		using (MainForm main = WithRisingEquity())
		{
			BackTestResultsForm view = main.OpenBackTest(0);
			Assert.False(view.CloseButton.Enabled);
			// Cancel is pressed before RunBackTest starts; the run still reports Cancelled and
			// leaves every curve null.
			TestSupport.CountMessages(() => TestSupport.Click(view, "cancel_button_Click"));
			BackTestRun run = main.RunBackTest(view, 0, new int[] { 1, 2, 3 }, 100);
			Assert.True(run.Cancelled);
			Assert.All(run.Curves, curve => Assert.Null(curve));
		}
	}

	[Fact]
	public void OptionsExecuteTestsTheEquitysOwnModels()
	{
		using (MainForm main = WithRisingEquity())
		{
			main.MainMenu.Items[4].PerformClick();
			// A non-numeric day count raises exactly one message and starts no run.
			main.OptionsView.DaysTextBox.Text = "many";
			Assert.Equal(1, TestSupport.CountMessages(() => TestSupport.Click(main.OptionsView, "OnExecuteClicked")));
			Assert.Null(main.LastBackTest);
			main.OptionsView.DaysTextBox.Text = "50";
			TestSupport.Click(main.OptionsView, "OnExecuteClicked");
			// Execute tests the equity's own models, in the order shown, over the 50 days typed.
			Assert.Equal(new int[] { 2, 1, 3, 4, 5 }, main.LastBackTest.Models);
			Assert.Equal(50, main.LastBackTest.Dates.Length);
		}
	}
}
