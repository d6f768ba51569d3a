/*
 * Portfolio optimisation is checked first through a direct call of Module1.solve_quadprog, then
 * through PortfolioOptimizationForm, opened from the Portfolio menu on generated series. The
 * form's results are read from its private fields weights, rPortSD, portReturnPercentage and
 * indexmin, and from its dataGridViewEstimated grid. Grid edits re-run the optimisation, so those
 * fields are read again after each edit. Message boxes raised along the way are counted with
 * CountMessages.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public unsafe class OptimizationTests : FormTests
{
	/// <summary>
	/// Every array is pinned so solve_quadprog gets raw pointers. G, CE and CI go in as arrays of
	/// row pointers and must each have exactly two rows, one per variable. One equality is passed,
	/// and the number of inequalities is the length of CI's rows.
	/// </summary>
	private static double Solve(double[][] G, double[] g0, double[][] CE, double[] ce0, double[][] CI, double[] ci0, double[] x)
	{
		fixed (double* g00 = g0, ce00 = ce0, ci00 = ci0, px = x)
		fixed (double* g1 = G[0], g2 = G[1], e1 = CE[0], e2 = CE[1], i1 = CI[0], i2 = CI[1])
		{
			// The arrays of row pointers are pinned as well, which gives the double** arguments.
			double*[] gRows = { g1, g2 }, eRows = { e1, e2 }, iRows = { i1, i2 };
			fixed (double** pg = gRows, pe = eRows, pi = iRows)
			{
				return Module1.solve_quadprog(pg, g00, 2, pe, ce00, 1, pi, ci00, CI[0].Length, px);
			}
		}
	}

	[Fact]
	public void SolveQuadprogFindsTheKnownMinimumAndRefusesAnInfeasibleProblem()
	{
		// min 2x1² - 2x1x2 + 2x2² + 6x1, x1 + x2 = 3, x1, x2 >= 0, x1 + x2 >= 2: x = (1, 2), cost 12
		double[] x = new double[2];
		// ce0 = -3 encodes x1 + x2 - 3 = 0, and ci0 = 0, 0, -2 encodes x1 >= 0, x2 >= 0 and x1 +
		// x2 - 2 >= 0. At (1, 2) the cost is 2 - 4 + 8 + 6 = 12.
		double cost = Solve(new[] { new double[] { 4, -2 }, new double[] { -2, 4 } }, new double[] { 6, 0 }, new[] { new double[] { 1 }, new double[] { 1 } }, new double[] { -3 }, new[] { new double[] { 1, 0, 1 }, new double[] { 0, 1, 1 } }, new double[] { 0, 0, -2 }, x);
		Assert.Equal(12, cost, 9);
		Assert.Equal(1, x[0], 9);
		Assert.Equal(2, x[1], 9);
		// x1 + x2 = 1 with x1 >= 0.7 and x2 >= 0.5
		cost = Solve(new[] { new double[] { 1, 0 }, new double[] { 0, 1 } }, new double[] { 0, 0 }, new[] { new double[] { 1 }, new double[] { 1 } }, new double[] { -1 }, new[] { new double[] { 1, 0 }, new double[] { 0, 1 } }, new double[] { -0.7, -0.5 }, x);
		// x1 >= 0.7 and x2 >= 0.5 force a sum of at least 1.2, so x1 + x2 = 1 cannot hold and the
		// cost is positive infinity.
		Assert.True(double.IsPositiveInfinity(cost));
	}

	/// <summary>
	/// Three 300-day series with different growth, wave and phase, so their returns and
	/// correlations differ.
	/// </summary>
	private static MainForm WithThreeEquities()
	{
		MainForm main = TestSupport.NewMainForm();
		TestSupport.ImportFile(main, TestSupport.WriteSeries("AAA", 300, t => 100 * Math.Exp(0.001 * t) + 4 * Math.Sin(t / 3.0)));
		TestSupport.ImportFile(main, TestSupport.WriteSeries("BBB", 300, t => 50 * Math.Exp(0.0005 * t) + 2 * Math.Cos(t / 2.0)));
		TestSupport.ImportFile(main, TestSupport.WriteSeries("CCC", 300, t => 80 * Math.Exp(-0.0003 * t) + 3 * Math.Sin(t / 5.0 + 1)));
		main.Show();
		return main;
	}

	private static PortfolioOptimizationForm Open(MainForm main)
	{
		// Opening the form runs the optimisation at once; any messages it raises are counted and
		// ignored.
		TestSupport.CountMessages(() => main.PortfolioMenu.DropDownItems[1].PerformClick());
		return main.OptimizationView;
	}

	[Fact]
	public void FrontierOfThreeEquitiesHasValidWeightsAndRiskGrowingWithReturn()
	{
		using (MainForm main = WithThreeEquities())
		{
			PortfolioOptimizationForm form = Open(main);
			double[][] weights = TestSupport.Field<double[][]>(form, "weights");
			double[] sd = TestSupport.Field<double[]>(form, "rPortSD");
			double[] ret = TestSupport.Field<double[]>(form, "portReturnPercentage");
			int indexmin = TestSupport.Field<int>(form, "indexmin");
			// weights has one row per frontier point; null rows are skipped, and more than 100
			// rows must be filled.
			Assert.True(weights.Count(w => w != null) > 100);
			foreach (double[] w in weights.Where(w => w != null))
			{
				Assert.Equal(1, w.Sum(), 6);
				// Each weight lies between 0 and 1 within a 1e-9 tolerance, so no weight is
				// negative.
				Assert.All(w, v => Assert.InRange(v, -1e-9, 1 + 1e-9));
			}
			// Past indexmin, each point has a strictly higher return than the one before and a
			// standard deviation no lower.
			for (int t = indexmin + 1; t < sd.Length; t++)
			{
				Assert.True(ret[t] > ret[t - 1] && sd[t] >= sd[t - 1] - 1e-12);
			}
			DataGridView grid = TestSupport.Field<DataGridView>(form, "dataGridViewEstimated");
			// The grid's Weight column sums to one.
			Assert.Equal(1, grid.Rows.Cast<DataGridViewRow>().Sum(r => (double)r.Cells["Weight"].Value), 6);
		}
	}

	[Fact]
	public void UntickingAnEquityReoptimizesWithTheOthers()
	{
		using (MainForm main = WithThreeEquities())
		{
			PortfolioOptimizationForm form = Open(main);
			DataGridView grid = TestSupport.Field<DataGridView>(form, "dataGridViewEstimated");
			// Unticking row 1 re-optimises with the other two equities, sets that row's weight to
			// 0 and shrinks the correlation matrix to two columns.
			TestSupport.CountMessages(() => grid.Rows[1].Cells["Include"].Value = false);
			Assert.Equal(2, TestSupport.Field<double[][]>(form, "weights").First(w => w != null).Length);
			Assert.Equal(0d, grid.Rows[1].Cells["Weight"].Value);
			Assert.Equal(2, TestSupport.Field<DataGridView>(form, "correlationMatrixDataGridView").Columns.Count);
		}
	}

	/// <summary>
	/// Types text into a cell and ends the edit as Enter does; gives how many messages it raised.
	/// </summary>
	private static int Type(DataGridView grid, int row, string column, string text)
	{
		// The cell is made current, edited and marked dirty, so EndEdit commits and validates the
		// text as a keyboard edit would.
		grid.CurrentCell = grid.Rows[row].Cells[column];
		grid.BeginEdit(true);
		grid.EditingControl.Text = text;
		grid.NotifyCurrentCellDirty(true);
		return TestSupport.CountMessages(() => grid.EndEdit());
	}

	[Fact]
	public void TypedWeightsAreCheckedAndReadAsPercentages()
	{
		using (MainForm main = WithThreeEquities())
		{
			PortfolioOptimizationForm form = Open(main);
			DataGridView grid = TestSupport.Field<DataGridView>(form, "dataGridViewEstimated");
			double[][] frontier = TestSupport.Field<double[][]>(form, "weights");
			// Non-numeric text and 150% are each refused with one message. The cell then holds 1
			// and weights is still the same array, so no new optimisation ran.
			Assert.Equal(1, Type(grid, 0, "MaxWeight", "abc"));
			Assert.Equal(1, Type(grid, 0, "MaxWeight", "150%"));
			Assert.Equal(1d, grid.Rows[0].Cells["MaxWeight"].Value);
			Assert.Same(frontier, TestSupport.Field<double[][]>(form, "weights"));
			// Accepted values raise no message, and both 20% and a bare 30 are stored as
			// fractions, 0.2 and 0.3.
			Assert.Equal(0, Type(grid, 0, "MaxWeight", "20%"));
			Assert.Equal(0, Type(grid, 1, "MaxWeight", "30"));
			Assert.Equal(0.2, (double)grid.Rows[0].Cells["MaxWeight"].Value, 9);
			Assert.Equal(0.3, (double)grid.Rows[1].Cells["MaxWeight"].Value, 9);
			// Changing a limit clears the row's DefaultSettings flag.
			Assert.Equal(false, grid.Rows[1].Cells["DefaultSettings"].Value);
			// Every frontier point then keeps the first two weights under their caps.
			Assert.All(TestSupport.Field<double[][]>(form, "weights").Where(w => w != null), w => Assert.True(w[0] <= 0.2 + 1e-9 && w[1] <= 0.3 + 1e-9));
			// A minimum under the best equity's cap: every target return is still reachable.
			Assert.Equal(0, Type(grid, 0, "MinWeight", "10"));
			// Unlike the checks above, this reads every row of weights, so a null row would fail
			// it.
			Assert.All(TestSupport.Field<double[][]>(form, "weights"), w => Assert.True(w[0] >= 0.1 - 1e-9 && w[0] <= 0.2 + 1e-9));
		}
	}

	[Fact]
	public void WeightLimitOnFourEquitiesGivesWeightsOfZeroOrAtLeastTheLimit()
	{
		using (MainForm main = TestSupport.NewMainForm())
		{
			for (int k = 0; k < 4; k++)
			{
				// Four 120-day series whose growth, wave size and frequencies all depend on k.
				TestSupport.ImportFile(main, TestSupport.WriteSeries("W" + k, 120, t => 100 * Math.Exp(0.0004 * k * t) + (3 + k) * Math.Sin(t / (2.0 + k) + k) + 2 * Math.Cos(t * 0.7 * (k + 1))));
			}
			main.Show();
			PortfolioOptimizationForm form = Open(main);
			DataGridView grid = TestSupport.Field<DataGridView>(form, "dataGridViewEstimated");
			// A 10% weight limit is typed for row 0 and then applied to the whole column through
			// the menu handler.
			Type(grid, 0, "WeightLimit", "10%");
			TestSupport.CountMessages(() => TestSupport.Click(form, "applyToWholeColumnToolStripMenuItem_Click"));
			double[][] weights = TestSupport.Field<double[][]>(form, "weights");
			Assert.True(weights.Count(w => w != null) > 50);
			// Each weight is then either about zero or at least the 0.1 limit.
			Assert.All(weights.Where(w => w != null), w => Assert.All(w, v => Assert.True(v < 1e-9 || v > 0.1 - 1e-9)));
		}
	}

	[Fact]
	public void DeselectByModelOneUnticksAnEquityWithASellSignal()
	{
		using (MainForm main = WithThreeEquities())
		{
			// A falling fourth equity, at index 3, is added before the form opens.
			TestSupport.ImportFile(main, TestSupport.WriteSeries("FALL", 300, t => 400 - t));
			PortfolioOptimizationForm form = Open(main);
			DataGridView grid = TestSupport.Field<DataGridView>(form, "dataGridViewEstimated");
			// Deselecting by model 1 clears flag 3 and unticks row 3.
			TestSupport.CountMessages(() => TestSupport.Click(form, "deselectNoSignalsFromModel1_Click"));
			Assert.Equal(0, form.autoSelectFlags[3]);
			Assert.Equal(false, grid.Rows[3].Cells["Include"].Value);
		}
	}

	[Fact]
	public void StatisticalReturnsReachExpectedReturns()
	{
		using (MainForm main = WithThreeEquities())
		{
			PortfolioOptimizationForm form = Open(main);
			DataGridView grid = TestSupport.Field<DataGridView>(form, "dataGridViewEstimated");
			// Scan scores for the three equities are set directly before the scan is run.
			main.LastScanScores = new double[] { 0.3, 0.2, 0.1 };
			TestSupport.CountMessages(() => TestSupport.Click(form, "toolStripMenuItem_scan_Click"));
			TestSupport.CountMessages(() => TestSupport.Click(form, "toolStripMenuItem_statistical_Click"));
			double[] latest = new double[3];
			for (int i = 0; i < 3; i++)
			{
				// Called for its effect on ClassModel, whose GetSeriesB is then read for equity i.
				main.ModelSignals(18, i);
				double[] daily = main.ClassModel.GetSeriesB(main.SeriesLength(i), main.SeriesStart(i));
				latest[i] = daily[daily.Length - 1];
			}
			// The expected return compounds the latest daily value over 252 days: 0.001 gives
			// 1.001^252 - 1, about 0.286.
			Assert.Equal(Math.Pow(1 + latest[0], 252) - 1, (double)grid.Rows[0].Cells["ExpReturn"].Value, 9);
			// The frontier reaches the best daily return, not the yearly one.
			Assert.Equal(latest.Max(), TestSupport.Field<double[]>(form, "portReturnPercentage").Where(r => !double.IsNaN(r)).Max(), 9);
		}
	}
}
