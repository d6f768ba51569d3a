/*
 * MainForm's back test: the models' signals for an equity over its last days, the equity curve
 * of each (starting at 1, gaining the price change on the days in the buy state, paying the
 * brokerage fee at each change of state) beside buy and hold, shown in Back Testing Results.
 * Models > Back Test… chooses the models with ModelInclusionForm; the options' Execute tests the
 * equity's own models.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

/// <summary>
/// One back test of an equity: per model (in Models' order) its curve, return, trades and daily
/// signals over Dates.
/// </summary>
public class BackTestRun
{
	public int Equity;
	public int[] Models;
	public DateTime[] Dates;
	public double[] Prices;
	public double[] BuyAndHold;
	public double[][] Curves;
	public double[] Returns;
	public int[] Trades;
	public int[][] Signals;
	public bool Cancelled;
}

public partial class MainForm
{
	public ModelInclusionForm ModelInclusionView;
	public BackTestResultsForm BackTestView;
	public BackTestRun LastBackTest;
	private bool backTestCancelled;
	private int backTestEquity;

	private void InitializeBackTestMenu()
	{
		ModelsMenu.DropDownItems.Add("&Back Test...", null, new EventHandler(this.OnBackTestMenuClicked));
	}

	/// <summary>
	/// Model's signal for equity i on each of its prices: the start state before the model's first
	/// signal.
	/// </summary>
	private int[] DailySignals(int model, int i)
	{
		int[] signals = ModelSignals(model, i);
		int count = database_array.item[i].kursdata.Length;
		int first = count - SeriesLength(i) + SeriesStart(i) - 2;
		int[] daily = new int[count];
		for (int p = 0; p < count; p++)
		{
			daily[p] = p < first ? (settings.start_condition[i] ? 1 : -1) : signals[p - first];
		}
		return daily;
	}

	/// <summary>
	/// Back tests models on equity i over its last days prices; stops, marked Cancelled, when the
	/// results window's cancel was confirmed.
	/// </summary>
	public BackTestRun BackTest(int i, int[] models, int days)
	{
		double[] prices = EquityPrices(i);
		database equity = database_array.item[i];
		int count = Math.Min(days, prices.Length);
		int start = prices.Length - count;
		int period = !settings.forecasting_draw_period ? 1 : (settings.ForecastingHorizont == 0 ? 1 : (settings.ForecastingHorizont == 1 ? 5 : 21));
		double fee = settings.courtage[i] / 100d;
		BackTestRun run = new BackTestRun();
		run.Equity = i;
		run.Models = models;
		run.Dates = Module1.SliceDates(equity.dates, start, count);
		run.Prices = Module1.SliceDoubles(prices, start, count);
		run.BuyAndHold = Module1.ScaleArray(run.Prices, 1d / run.Prices[0]);
		run.Curves = new double[models.Length][];
		run.Returns = new double[models.Length];
		run.Trades = new int[models.Length];
		run.Signals = new int[models.Length][];
		for (int m = 0; m < models.Length; m++)
		{
			Application.DoEvents();
			if (backTestCancelled)
			{
				run.Cancelled = true;
				break;
			}
			int[] daily = DailySignals(models[m], i);
			double[] curve = new double[count];
			int[] signals = new int[count];
			int state = -1;
			double value = 1d;
			for (int k = 0; k < count; k++)
			{
				// The signal is updated once every trading period, and held in between.
				signals[k] = k % period == 0 ? daily[start + k] : signals[k - 1];
				if (k > 0 && signals[k - 1] == 1)
				{
					value = value * run.Prices[k] / run.Prices[k - 1];
				}
				if (signals[k] != state)
				{
					run.Trades[m]++;
					value = value * (1d - fee);
					state = signals[k];
				}
				curve[k] = value;
			}
			run.Curves[m] = curve;
			run.Signals[m] = signals;
			run.Returns[m] = curve[count - 1] - 1d;
		}
		return run;
	}

	/// <summary>
	/// A new Back Testing Results window for equity i, its Close off until the test has run.
	/// </summary>
	public BackTestResultsForm OpenBackTest(int i)
	{
		BackTestResultsForm view = new BackTestResultsForm();
		view._Deleted += new BackTestResultsForm.ResultsEventHandler(this.OnBackTestCancelled);
		view.ExportRequested += new BackTestResultsForm.ResultsEventHandler(this.OnExportSignalsRequested);
		view.CloseConfirmed += new BackTestResultsForm.ResultsEventHandler(this.OnBackTestClosed);
		view.SetTitle(database_array.item[i].name);
		view.CloseButton.Enabled = false;
		backTestCancelled = false;
		BackTestView = view;
		view.Show(this);
		return view;
	}

	/// <summary>
	/// Runs the back test into view and shows its curves and results.
	/// </summary>
	public BackTestRun RunBackTest(BackTestResultsForm view, int i, int[] models, int days)
	{
		BackTestRun run = BackTest(i, models, days);
		view.Tag = run;
		LastBackTest = run;
		string[] names = ModelNames();
		Color[] colours = new Color[] { Color.Blue, Color.Green, Color.Red, Color.DarkCyan, Color.Magenta, Color.DarkOrange, Color.Purple, Color.Brown, Color.Olive };
		double min = Module1.MinValueOf(run.BuyAndHold), max = Module1.MaxValueOf(run.BuyAndHold);
		for (int m = 0; m < models.Length && run.Curves[m] != null; m++)
		{
			min = Math.Min(min, Module1.MinValueOf(run.Curves[m]));
			max = Math.Max(max, Module1.MaxValueOf(run.Curves[m]));
		}
		double[] x = new double[run.Dates.Length];
		for (int k = 0; k < x.Length; k++)
		{
			x[k] = run.Dates[k].ToOADate();
		}
		view.ClearCurves();
		view.PlotCurve(x, run.BuyAndHold, "Price (normalized)", Color.Gray, System.Drawing.Drawing2D.DashStyle.Solid, 1f, min, max);
		StringBuilder text = new StringBuilder();
		for (int m = 0; m < models.Length && run.Curves[m] != null; m++)
		{
			view.PlotCurve(x, run.Curves[m], names[models[m] - 1], colours[m % colours.Length], System.Drawing.Drawing2D.DashStyle.Solid, 2f, min, max);
			text.AppendLine(names[models[m] - 1] + ": " + run.Returns[m].ToString("P2") + ", " + run.Trades[m] + " trades");
		}
		text.AppendLine("Buy and hold: " + (run.BuyAndHold[run.BuyAndHold.Length - 1] - 1d).ToString("P2"));
		if (run.Cancelled)
		{
			text.AppendLine("Back testing was cancelled.");
		}
		view.ResultsTextBox.Text = text.ToString();
		view.OptimizationLabel.Text = (SeriesLength(i) - SeriesStart(i)).ToString() + " days";
		view.HorizonLabel.Text = run.Dates.Length.ToString() + " days";
		view.CloseButton.Enabled = true;
		return run;
	}

	private void OnBackTestCancelled(object sender, EventArgs e)
	{
		backTestCancelled = true;
	}

	private void OnBackTestClosed(object sender, EventArgs e)
	{
		if (BackTestView == sender)
		{
			BackTestView = null;
		}
	}

	/// <summary>
	/// One line a day: the date, the price and each tested model's signal, Buy or Sell.
	/// </summary>
	public void ExportSignals(BackTestRun run, string path)
	{
		CultureInfo culture = new CultureInfo("en-US", false);
		string[] lines = new string[run.Dates.Length];
		for (int k = 0; k < lines.Length; k++)
		{
			StringBuilder line = new StringBuilder(run.Dates[k].ToString("M/dd/yyyy", culture) + "\t" + run.Prices[k].ToString(CultureInfo.InvariantCulture));
			for (int m = 0; m < run.Models.Length && run.Signals[m] != null; m++)
			{
				line.Append(run.Signals[m][k] == 1 ? "\tBuy" : "\tSell");
			}
			lines[k] = line.ToString();
		}
		File.WriteAllLines(path, lines);
	}

	private void OnExportSignalsRequested(object sender, EventArgs e)
	{
		BackTestRun run = ((Form)sender).Tag as BackTestRun;
		if (run == null)
		{
			return;
		}
		string path = AskSavePath("Export daily signals", TextFiles);
		if (path != null)
		{
			ExportSignals(run, path);
		}
	}

	private CheckBox[] InclusionBoxes()
	{
		ModelInclusionForm v = ModelInclusionView;
		return new CheckBox[] { v.St1CheckBox, v.St1bCheckBox, v.St2CheckBox, v.MskCheckBox, v.MomCheckBox, v.Rs1CheckBox, v.Rs2CheckBox, v.Rg1CheckBox, v.Rg2CheckBox, v.ParCheckBox, v.Ms2CheckBox, v.Mo2CheckBox, v.StrCheckBox, v.StlCheckBox, v.CombCheckBox, v.AnnCheckBox, v.Ann2CheckBox, v.ClassCheckBox };
	}

	private void OnBackTestMenuClicked(object sender, EventArgs e)
	{
		if (!EquitySelected())
		{
			return;
		}
		if (ModelInclusionView == null)
		{
			ModelInclusionView = new ModelInclusionForm();
			ModelInclusionView._Deleted += new ModelInclusionForm.ModelInclusionHandler(this.OnModelsIncluded);
		}
		backTestEquity = CurrentIndex;
		ModelInclusionView.selectedModels = settings.models[backTestEquity];
		if (!ModelInclusionView.Visible)
		{
			ModelInclusionView.Show(this);
		}
	}

	/// <summary>
	/// OK of Model Inclusion: the ticked models, numbered in its order, back tested.
	/// </summary>
	private void OnModelsIncluded(object sender, EventArgs e)
	{
		ModelInclusionView.Visible = false;
		CheckBox[] boxes = InclusionBoxes();
		System.Collections.Generic.List<int> models = new System.Collections.Generic.List<int>();
		for (int k = 0; k < boxes.Length; k++)
		{
			if (boxes[k].Checked)
			{
				models.Add(k + 1);
			}
		}
		AddBestModel(models);
		if (models.Count == 0)
		{
			MessageBox.Show("Choose at least one model!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		RunBackTest(OpenBackTest(backTestEquity), backTestEquity, models.ToArray(), BackTestDays);
	}

	/// <summary>
	/// The options' Execute: the equity's top model and five active models over DaysTextBox days.
	/// </summary>
	private void OnOptionsExecute(object sender, EventArgs e)
	{
		int days;
		if (!int.TryParse(OptionsView.DaysTextBox.Text, out days) || days < 2)
		{
			MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		int i = optionsEquity;
		System.Collections.Generic.List<int> models = new System.Collections.Generic.List<int>();
		models.Add(settings.model_0[i]);
		foreach (int model in settings.models[i])
		{
			if (!models.Contains(model))
			{
				models.Add(model);
			}
		}
		RunBackTest(OpenBackTest(i), i, models.ToArray(), days);
	}
}
