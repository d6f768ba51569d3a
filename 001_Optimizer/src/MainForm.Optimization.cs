/*
 * MainForm's Portfolio Optimization: the equities handed to PortfolioOptimizationForm, and the
 * answers to its events: which equities the models keep (deselect by model 1 or by the top
 * model), the classification's yearly returns (statistical) and the last scan's scores (scan).
 */
using System;
using System.Windows.Forms;

public partial class MainForm
{
	/// <summary>
	/// Fewer prices than this are too short a history for a signal or a classification.
	/// </summary>
	public const int MinimumSignalHistory = 30;
	public PortfolioOptimizationForm OptimizationView;

	private void OnPortfolioOptimizationClicked(object sender, EventArgs e)
	{
		if (OptimizationView != null)
		{
			OptimizationView.Activate();
			return;
		}
		int count = database_array.item.Length;
		double[][] prices = new double[count][];
		DateTime[][] dates = new DateTime[count][];
		for (int i = 0; i < count; i++)
		{
			prices[i] = (double[])EquityPrices(i).Clone();
			dates[i] = (DateTime[])database_array.item[i].dates.Clone();
		}
		PortfolioOptimizationForm optimization = new PortfolioOptimizationForm();
		optimization.SetPortfolioData(prices, dates, Tickers(), settings, 4);
		optimization._Deleted += new PortfolioOptimizationForm.PortfolioEventHandler(this.OnOptimizationClosed);
		optimization.DeselectStarting += new PortfolioOptimizationForm.PortfolioEventHandler(this.OnDeselectByFirstModel);
		optimization.DeselectTopStarting += new PortfolioOptimizationForm.PortfolioEventHandler(this.OnDeselectByTopModel);
		optimization.StatisticalStarting += new PortfolioOptimizationForm.PortfolioEventHandler(this.OnStatisticalReturnsRequested);
		optimization.ScanStarting += new PortfolioOptimizationForm.PortfolioEventHandler(this.OnScanReturnsRequested);
		OptimizationView = optimization;
		optimization.Show(this);
	}

	private void OnOptimizationClosed(object sender, EventArgs e)
	{
		if (OptimizationView == sender)
		{
			OptimizationView = null;
		}
	}

	/// <summary>
	/// 1 when model's latest signal for each equity is buy, 0 when sell, -1 when its history is
	/// too short; model gives the number for equity i.
	/// </summary>
	private int[] LatestSignals(Func<int, int> model)
	{
		int[] flags = new int[database_array.item.Length];
		for (int i = 0; i < flags.Length; i++)
		{
			if (database_array.item[i].kursdata.Length < MinimumSignalHistory)
			{
				flags[i] = -1;
				continue;
			}
			int[] signals = ModelSignals(model(i), i);
			flags[i] = signals[signals.Length - 1] == 1 ? 1 : 0;
		}
		return flags;
	}

	private void OnDeselectByFirstModel(object sender, EventArgs e)
	{
		((PortfolioOptimizationForm)sender).autoSelectFlags = LatestSignals(i => settings.models[i][0]);
	}

	private void OnDeselectByTopModel(object sender, EventArgs e)
	{
		((PortfolioOptimizationForm)sender).autoSelectFlags = LatestSignals(i => settings.model_0[i]);
	}

	/// <summary>
	/// Each equity's expected return from its classification model, as a yearly percentage; [0]
	/// is -1 when some equity's history is too short.
	/// </summary>
	private void OnStatisticalReturnsRequested(object sender, EventArgs e)
	{
		double[] returns = new double[database_array.item.Length];
		for (int i = 0; i < returns.Length; i++)
		{
			if (database_array.item[i].kursdata.Length < MinimumSignalHistory)
			{
				returns = new double[] { -1D };
				break;
			}
			ModelSignals(18, i);
			double[] daily = ClassModel.GetSeriesB(SeriesLength(i), SeriesStart(i));
			returns[i] = 100D * (Math.Pow(1D + daily[daily.Length - 1], 252D) - 1D);
		}
		((PortfolioOptimizationForm)sender).statisticalReturns = returns;
	}

	/// <summary>
	/// The weighted totals of the last completed Portfolio Scan, or a message when there is none
	/// for the current equities.
	/// </summary>
	private void OnScanReturnsRequested(object sender, EventArgs e)
	{
		double[] scores = ScanView != null && ScanView.totalScores != null ? ScanView.totalScores : LastScanScores;
		if (scores == null || scores.Length != database_array.item.Length)
		{
			MessageBox.Show("Run a Portfolio Scan of the equities first!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return;
		}
		((PortfolioOptimizationForm)sender).scanReturns = scores;
	}
}
