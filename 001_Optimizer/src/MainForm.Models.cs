/*
 * MainForm's trading models: one holder of each model class, with one series per equity kept in
 * step with the equity list, the numbers 1-18 of DESIGN.md (ModelInclusionForm's order), the
 * signals of a model for an equity, and Models > Choose Models.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class MainForm
{
	/// <summary>
	/// The size of every holder's native buffers: an equity's series covers its last prices up
	/// to this many.
	/// </summary>
	public const int ModelBufferLength = 4096;
	public stoch1 Stoch1;
	public stoch1_inv Stoch1Inv;
	public stoch2 Stoch2;
	public medelskar Medelskar;
	public Optimizer.momentum Momentum;
	public RsiIndicator Rsi1;
	public Rsi2Indicator Rsi2;
	public RegressionIndicator Regression1;
	public RegressionModel2 Regression2;
	public parabolic Parabolic;
	public medelskar_iir MedelskarIir;
	public momentum_iir MomentumIir;
	public stochrsi StochRsi;
	public stoploss StopLoss;
	public combination Combination;
	public neural Neural;
	public neural_global NeuralGlobal;
	public classmodel ClassModel;
	public Optimizer.ModelChooserForm ModelChooserView;
	public ToolStripMenuItem ModelsMenu;

	private void InitializeModelsMenu()
	{
		ModelsMenu = new ToolStripMenuItem("&Models");
		ModelsMenu.DropDownItems.Add("&Choose Models...", null, new EventHandler(this.OnChooseModelsClicked));
		MainMenu.Items.Add(ModelsMenu);
	}

	/// <summary>
	/// New holders with one series for each equity of the portfolio, as after a load, with the
	/// kept delays.
	/// </summary>
	public void RebuildModels()
	{
		int n = ModelBufferLength;
		Stoch1 = new stoch1(n, 1, 0, 2);
		Stoch1Inv = new stoch1_inv(n, 1, 0, 2);
		Stoch2 = new stoch2(n, 1, 0, 2);
		Medelskar = new medelskar(n, 1, 0, 2);
		Momentum = new Optimizer.momentum(n, 1, 0, 2);
		Rsi1 = new RsiIndicator(n, 1, 0, 2);
		Rsi2 = new Rsi2Indicator(n, 1, 0, 2);
		Regression1 = new RegressionIndicator(n, 1, 0, 2);
		Regression2 = new RegressionModel2(n, 1, 0, 2);
		Parabolic = new parabolic(n, 1, 0, 2);
		MedelskarIir = new medelskar_iir(n, 1, 0, 2);
		MomentumIir = new momentum_iir(n, 1, 0, 2);
		StochRsi = new stochrsi(n, 1, 0, 2);
		StopLoss = new stoploss(n, 1, 0, 2);
		Combination = new combination(n, 1, 2, 0);
		Neural = new neural(n, 1, 0, 2);
		NeuralGlobal = new neural_global(n, 1, 0, 2);
		ClassModel = new classmodel(n, 2, 2, 0);
		for (int i = 0; i < database_array.item.Length; i++)
		{
			AddModelSeries(i);
		}
		if (keptDelays != null)
		{
			foreach (int[] delays in DelayArrays())
			{
				Array.Copy(keptDelays, delays, Math.Min(keptDelays.Length, delays.Length));
			}
			keptDelays = null;
		}
	}

	/// <summary>
	/// The number of prices that equity i's series covers: its last ones, up to the buffers' size.
	/// </summary>
	public int SeriesLength(int i)
	{
		return Math.Min(database_array.item[i].kursdata.Length, ModelBufferLength);
	}

	/// <summary>
	/// The first index of equity i's series with a signal of its own: a quarter of the series, at
	/// least 2 (the readers start at t0 - 2) and at most 100.
	/// </summary>
	public int SeriesStart(int i)
	{
		return Math.Max(2, Math.Min(100, SeriesLength(i) / 4));
	}

	/// <summary>
	/// Appends a series for equity i to every holder, sized to its prices.
	/// </summary>
	internal void AddModelSeries(int i)
	{
		int n = SeriesLength(i);
		int t0 = SeriesStart(i);
		Stoch1.SetDefaults(n, t0); Stoch1.AddSeries();
		Stoch1Inv.SetDefaults(n, t0); Stoch1Inv.AddEntry();
		Stoch2.SetDefaults(n, t0); Stoch2.AddEntry();
		Medelskar.SetDefaults(n, t0); Medelskar.Add();
		Momentum.ResetDefaults(n, t0); Momentum.AddModel();
		Rsi1.SetDefaults(n, t0); Rsi1.AddEntry();
		Rsi2.SetDefaults(n, t0); Rsi2.AddEntry();
		Regression1.SetDefaults(n, t0); Regression1.AddEntry();
		Regression2.SetDefaults(n, t0); Regression2.AddSeries();
		Parabolic.SetDefaults(n, t0); Parabolic.AddSeries();
		MedelskarIir.SetDefaults(n, t0); MedelskarIir.Add();
		MomentumIir.SetDefaults(n, t0); MomentumIir.AddEntry();
		StochRsi.SetDefaults(n, t0); StochRsi.AddEntry();
		StopLoss.SetDefaults(n, t0); StopLoss.AddRow();
		Combination.SetDefaults(n, t0); Combination.AddEntry();
		Neural.SetDefaults(n, t0); Neural.AddEntry();
	}

	internal void RemoveModelSeries(int i)
	{
		Stoch1.RemoveSeries(i);
		Stoch1Inv.RemoveAt(i);
		Stoch2.RemoveAt(i);
		Medelskar.RemoveAt(i);
		Momentum.RemoveModel(i);
		Rsi1.RemoveEntry(i);
		Rsi2.RemoveAt(i);
		Regression1.RemoveEntry(i);
		Regression2.RemoveSeries(i);
		Parabolic.RemoveSeries(i);
		MedelskarIir.RemoveAt(i);
		MomentumIir.RemoveEntry(i);
		StochRsi.RemoveEntry(i);
		StopLoss.RemoveRow(i);
		Combination.RemoveAt(i);
		Neural.RemoveEntry(i);
	}

	/// <summary>
	/// Makes equity i's series the current one of every holder (their M is 1-based).
	/// </summary>
	public void SelectModelSeries(int i)
	{
		Stoch1.SetCurrentIndex(i + 1);
		Stoch1Inv.SetActiveIndex(i + 1);
		Stoch2.SetActiveIndex(i + 1);
		Medelskar.SetSelectedIndex(i + 1);
		Momentum.SetSelectedIndex(i + 1);
		Rsi1.SetCurrentIndex(i + 1);
		Rsi2.SetActiveIndex(i + 1);
		Regression1.SetCurrentIndex(i + 1);
		Regression2.SetCurrentIndex(i + 1);
		Parabolic.SetCurrentIndex(i + 1);
		MedelskarIir.SetSelectedIndex(i + 1);
		MomentumIir.SetCurrentIndex(i + 1);
		StochRsi.SetCurrentIndex(i + 1);
		StopLoss.SetSelectedRow(i + 1);
		Combination.SetM(i + 1);
		Neural.SetCurrentIndex(i + 1);
	}

	/// <summary>
	/// The long names of models 1-18, in their numbers' order.
	/// </summary>
	public string[] ModelNames()
	{
		return new string[] { Stoch1.name_long, Stoch1Inv.name_long, Stoch2.name_long, Medelskar.name_long, Momentum.name_long, Rsi1.name_long, Rsi2.name_long, Regression1.name_long, Regression2.name_long, Parabolic.name_long, MedelskarIir.name_long, MomentumIir.name_long, StochRsi.name_long, StopLoss.name_long, Combination.name_long, Neural.name_long, NeuralGlobal.name_long, ClassModel.name_long };
	}

	/// <summary>
	/// The window weights of equity i's windowing over n prices.
	/// </summary>
	private double[] WindowWeights(int i, int n)
	{
		string name = settings.window[i];
		if (name == "rectangular")
		{
			return Module1.CreateSignVector(n, true);
		}
		if (name.ToLower().Contains("soft"))
		{
			return Module1.CombinedWindow(n);
		}
		return Module1.HannWindow(n);
	}

	/// <summary>
	/// Runs model number model (1-18) on equity i's series and returns its signals, 1 buy or -1
	/// sell, from series index t0 - 2 on (as the classes' readers give them): entry j belongs to
	/// the price at kursdata.Length - SeriesLength(i) + SeriesStart(i) - 2 + j.
	/// </summary>
	public int[] ModelSignals(int model, int i)
	{
		database equity = database_array.item[i];
		int n = SeriesLength(i);
		int t0 = SeriesStart(i);
		double[] quotes = Module1.SliceDoubles(EquityPrices(i), equity.kursdata.Length - n, n);
		double[] dates = new double[n];
		for (int k = 0; k < n; k++)
		{
			dates[k] = equity.dates[equity.dates.Length - n + k].ToOADate();
		}
		double[] window = WindowWeights(i, n);
		SelectModelSeries(i);
		switch (model)
		{
			case 1: Stoch1.Calculate(quotes, dates, window, settings, i); return Stoch1.ReadIndices(n);
			case 2: Stoch1Inv.Calculate(quotes, dates, window, settings, i); return Stoch1Inv.GetIntBuffer(n);
			case 3: Stoch2.Calculate(quotes, dates, window, settings, i); return Stoch2.GetIntBuffer(n);
			case 4: Medelskar.Calculate(quotes, dates, window, settings, i); return Medelskar.GetIndices(n);
			case 5: Momentum.Calculate(quotes, dates, window, settings, i); return Momentum.GetIntSeries(n);
			case 6: Rsi1.Calculate(quotes, dates, window, settings, i); return Rsi1.GetIndexSeries(n);
			case 7: Rsi2.Calculate(quotes, dates, window, settings, i); return Rsi2.GetIntBuffer(n);
			case 8: Regression1.Calculate(quotes, dates, window, settings, i); return Regression1.GetIndexSeries(n);
			case 9: Regression2.Calculate(quotes, dates, window, settings, i); return Regression2.ReadIndices(n);
			case 10: Parabolic.Calculate(quotes, dates, window, settings, i); return Parabolic.ReadIndices(n);
			case 11: MedelskarIir.Calculate(quotes, dates, window, settings, i); return MedelskarIir.GetIndices(n);
			case 12: MomentumIir.Calculate(quotes, dates, window, settings, i); return MomentumIir.GetIntSeries(n);
			case 13: StochRsi.Calculate(quotes, dates, window, settings, i); return StochRsi.GetIndexSeries(n);
			case 14: StopLoss.Calculate(quotes, dates, window, settings, i); return StopLoss.GetIndexSeries(n);
			case 15:
				Combination.dmax_st1 = Stoch1.GetMaxValues(); Combination.dmax_st1b = Stoch1Inv.GetMaxes();
				Combination.dmax_st2 = Stoch2.GetMaxes(); Combination.dmax_msk = Medelskar.GetWeights();
				Combination.dmax_mom = Momentum.GetMaxDelays(); Combination.dmax_rs1 = Rsi1.GetLevels();
				Combination.dmax_rs2 = Rsi2.GetMaxes(); Combination.dmax_rg1 = Regression1.GetLevels();
				Combination.dmax_rg2 = Regression2.GetMaxValues(); Combination.dmax_par = Parabolic.GetMaxValues();
				Combination.dmax_ms2 = MedelskarIir.GetWeights(); Combination.dmax_mo2 = MomentumIir.GetMaxValues();
				Combination.dmax_str = StochRsi.GetLevels(); Combination.dmax_stl = StopLoss.GetDmaxRows();
				Combination.Calculate(quotes, dates, window, settings, i);
				return Combination.GetT0Series(n);
			case 16: Neural.Calculate(quotes, dates, window, settings, i); return Neural.GetIntSeries(n);
			case 17: NeuralGlobal.Calculate(quotes, dates, window, settings, i, n, t0); return NeuralGlobal.GetIntSeries(n, t0);
			default:
				ClassModel.Calculate(quotes, dates, window, new int[] { n, t0, 20, settings.market_scan_trading_horizon }, equity.dates[equity.dates.Length - 1].ToShortDateString(), false, 0d, false, false);
				return ClassModel.GetIndexWindow(n, t0);
		}
	}

	private ComboBox[] ModelComboBoxes()
	{
		return new ComboBox[] { ModelChooserView.model0ComboBox, ModelChooserView.model1ComboBox, ModelChooserView.model2ComboBox, ModelChooserView.model3ComboBox, ModelChooserView.model4ComboBox, ModelChooserView.model5ComboBox };
	}

	private void OnChooseModelsClicked(object sender, EventArgs e)
	{
		int i = CurrentIndex;
		if (!EquitySelected())
		{
			return;
		}
		if (ModelChooserView == null)
		{
			ModelChooserView = new Optimizer.ModelChooserForm();
			foreach (ComboBox box in ModelComboBoxes())
			{
				box.Items.AddRange(ModelNames());
			}
			ModelChooserView._Deleted += new Optimizer.ModelChooserForm.ChooserEventHandler(this.OnModelsChosen);
		}
		ComboBox[] boxes = ModelComboBoxes();
		boxes[0].SelectedIndex = settings.model_0[i] - 1;
		for (int k = 1; k < boxes.Length; k++)
		{
			boxes[k].SelectedIndex = settings.models[i][k - 1] - 1;
		}
		if (!ModelChooserView.Visible)
		{
			ModelChooserView.Location = new Point(Location.X + 40, Location.Y + 40);
			ModelChooserView.Show(this);
		}
	}

	/// <summary>
	/// OK of Choose Models: the top model and the five active ones for the current equity, or for
	/// every equity with Apply to All.
	/// </summary>
	private void OnModelsChosen(object sender, EventArgs e)
	{
		ComboBox[] boxes = ModelComboBoxes();
		for (int i = 0; i < database_array.item.Length; i++)
		{
			if (i == CurrentIndex || ModelChooserView.allModelsCheckBox.Checked)
			{
				settings.model_0[i] = boxes[0].SelectedIndex + 1;
				for (int k = 1; k < boxes.Length; k++)
				{
					settings.models[i][k - 1] = boxes[k].SelectedIndex + 1;
				}
			}
		}
		ModelChooserView.Visible = false;
	}
}
