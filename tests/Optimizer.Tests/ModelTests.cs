/*
 * Model signals are checked through MainForm.ModelSignals(model, equity), which gives 1 for buy
 * and -1 for sell, with a length equal to the series length less SeriesStart, plus two. The tests
 * cover trend direction, parameter ranges on the model holders, a BinaryFormatter round trip,
 * delay and start condition, removal of an equity, and the model chooser dialog.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;

public class ModelTests : FormTests
{
	[Fact]
	public void ModelsBuyOnARisingSeriesAndSellOnAFallingOneWithValuesInTheirRanges()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			TestSupport.ImportFile(main, TestSupport.WriteSeries("UP", 300, t => 100 + t));
			TestSupport.ImportFile(main, TestSupport.WriteSeries("DOWN", 300, t => 400 - t));
			// A sample of model numbers, each expected to follow the trend.
			foreach (int model in new int[] { 1, 11, 14, 15, 18 })
			{
				int[] up = main.ModelSignals(model, 0);
				int[] down = main.ModelSignals(model, 1);
				// The length is 300 - SeriesStart + 2; a start of 50 would give 252.
				Assert.Equal(300 - main.SeriesStart(0) + 2, up.Length);
				// The first two signals are skipped, and every later one must be a buy on the
				// rising series and a sell on the falling one.
				Assert.All(Module1.SliceInts(up, 2, up.Length - 2), s => Assert.Equal(1, s));
				Assert.All(Module1.SliceInts(down, 2, down.Length - 2), s => Assert.Equal(-1, s));
			}
			// Each value read at index 1 must lie within row 1 of the matching range table of its
			// holder.
			Assert.InRange(main.Stoch1.GetMaxValue(1, 0), main.Stoch1.Period1Ranges[1][0], main.Stoch1.Period1Ranges[1][1]);
			Assert.InRange(main.MedelskarIir.GetWeight(1, 0), main.MedelskarIir.FirstRanges[1][0], main.MedelskarIir.FirstRanges[1][1]);
			Assert.InRange(main.StopLoss.GetDmax(1, 2), main.StopLoss.Param3Rows[1][0], main.StopLoss.Param3Rows[1][1]);
			Assert.InRange(main.Combination.GetDmax(1, 4), main.Combination.d55_int[1][0], main.Combination.d55_int[1][1]);
		}
	}

	/// <summary>
	/// Serialises the holder to memory and deserialises it, giving a new object graph in the same
	/// way a save and load would.
	/// </summary>
	private static T Restored<T>(T holder)
	{
		BinaryFormatter formatter = new BinaryFormatter();
		using (MemoryStream stream = new MemoryStream())
		{
			formatter.Serialize(stream, holder);
			stream.Position = 0;
			return (T)formatter.Deserialize(stream);
		}
	}

	[Fact]
	public void SavedAndRestoredHoldersReadAndComputeAsBefore()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			TestSupport.ImportFile(main, TestSupport.WriteSeries("WAVE", 300, t => 100 + t + 5 * Math.Sin(t / 4.0)));
			int n = main.SeriesLength(0), t0 = main.SeriesStart(0);
			int[] regression = main.ModelSignals(9, 0);
			int[] classification = main.ModelSignals(18, 0);
			main.Regression2 = Restored(main.Regression2);
			main.ClassModel = Restored(main.ClassModel);
			// The restored holders must still give arrays of n - t0 + 2 entries and the same
			// signals as before, so nothing they depend on was lost in serialisation.
			Assert.Equal(n - t0 + 2, main.Regression2.ReadIndices(n).Length);
			Assert.Equal(n - t0 + 2, main.ClassModel.GetSeriesB(n, t0).Length);
			Assert.Equal(regression, main.ModelSignals(9, 0));
			Assert.Equal(classification, main.ModelSignals(18, 0));
		}
	}

	[Fact]
	public void DelayAndStartConditionShiftTheFirstSignal()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			TestSupport.ImportFile(main, TestSupport.WriteSeries("DOWN", 300, t => 400 - t));
			// On the falling series, with the start condition on and a delay of 3, the signals
			// open with five buys before the first sell.
			main.settings.start_condition[0] = true;
			main.Stoch1.delay[0] = 3;
			int[] signals = main.ModelSignals(1, 0);
			Assert.Equal(new int[] { 1, 1, 1, 1, 1, -1 }, Module1.SliceInts(signals, 0, 6));
			main.settings.start_condition[0] = false;
			// Without the start condition, the very first signal is already the sell.
			Assert.Equal(-1, main.ModelSignals(1, 0)[0]);
		}
	}

	[Fact]
	public void RemovingTheMiddleEquityKeepsEveryHolderInStep()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			// Lengths 200, 300 and 400; the middle equity is removed below.
			foreach (int count in new int[] { 200, 300, 400 })
			{
				TestSupport.ImportFile(main, TestSupport.WriteSeries("N" + count, count, t => 100 + t));
			}
			main.EquityGrid.CurrentCell = main.EquityGrid.Rows[1].Cells[0];
			main.EquityMenu.DropDownItems[1].PerformClick();
			for (int model = 1; model <= 18; model++)
			{
				// The former third equity, now at index 1, gives 400 - 100 + 2 = 302 signals, and
				// the first gives 200 - 50 + 2 = 152. This shows that every holder dropped the
				// middle entry.
				Assert.Equal(400 - 100 + 2, main.ModelSignals(model, 1).Length);
				Assert.Equal(200 - 50 + 2, main.ModelSignals(model, 0).Length);
			}
		}
	}

	[Fact]
	public void ChooseModelsStoresTheChoiceForOneEquityOrForAll()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			TestSupport.ImportFile(main, TestSupport.WriteSeries("A", 50, t => 100 + t));
			TestSupport.ImportFile(main, TestSupport.WriteSeries("B", 50, t => 100 + t));
			main.ModelsMenu.DropDownItems[0].PerformClick();
			Optimizer.ModelChooserForm chooser = main.ModelChooserView;
			Assert.Equal(18, chooser.model0ComboBox.Items.Count);
			// The chooser shows equity B, whose top model minus one is the selected index, since
			// combo indices start at 0.
			Assert.Equal(main.settings.model_0[1] - 1, chooser.model0ComboBox.SelectedIndex);
			// Index 17 is model 18 and index 14 is model 15.
			chooser.model0ComboBox.SelectedIndex = 17;
			chooser.model3ComboBox.SelectedIndex = 14;
			TestSupport.Click(chooser, "models_ok_button_Click");
			Assert.Equal(new int[] { 2, 18 }, main.settings.model_0);
			// Only B changes, to top model 18 and third active model 15; A keeps the defaults.
			Assert.Equal(new int[] { 1, 2, 15, 4, 5 }, main.settings.models[1]);
			Assert.Equal(new int[] { 1, 2, 3, 4, 5 }, main.settings.models[0]);
			main.ModelsMenu.DropDownItems[0].PerformClick();
			// Index 9 is model 10; with the all box ticked, every equity gets both the list and
			// the top model.
			chooser.model1ComboBox.SelectedIndex = 9;
			chooser.allModelsCheckBox.Checked = true;
			TestSupport.Click(chooser, "models_ok_button_Click");
			Assert.Equal(new int[] { 18, 18 }, main.settings.model_0);
			Assert.Equal(new int[] { 10, 2, 15, 4, 5 }, main.settings.models[0]);
			Assert.False(chooser.Visible);
		}
	}
}
