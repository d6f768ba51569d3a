/*
 * The optimization run and the handlers the designer wires: Optimize re-aligns when the Include
 * flags changed, runs Optimization with the progress dialog and draws the results; ScanWorker
 * solves each target return of its share with solve_quadprog; the grid, chart and menu handlers
 * re-optimize after a change. The owner answers the deselect, statistical and scan events.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public partial class PortfolioOptimizationForm
{
    /// <summary>
    /// Read right after the scan event: the owner's scan scores per stock index, or null when it
    /// has none.
    /// </summary>
    public double[] scanReturns;
    private bool optimizing;
    /// <summary>
    /// The Include flags (by stock index) of the alignment that aOpenPrices holds.
    /// </summary>
    private int[] alignedInclude;

    public event PortfolioEventHandler DeselectStarting
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            deselectStartingHandler = (PortfolioEventHandler)System.Delegate.Combine(deselectStartingHandler, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            deselectStartingHandler = (PortfolioEventHandler)System.Delegate.Remove(deselectStartingHandler, value);
        }
    }

    public event PortfolioEventHandler DeselectTopStarting
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            deselectTopStartingHandler = (PortfolioEventHandler)System.Delegate.Combine(deselectTopStartingHandler, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            deselectTopStartingHandler = (PortfolioEventHandler)System.Delegate.Remove(deselectTopStartingHandler, value);
        }
    }

    public event PortfolioEventHandler StatisticalStarting
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            statisticalStartingHandler = (PortfolioEventHandler)System.Delegate.Combine(statisticalStartingHandler, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            statisticalStartingHandler = (PortfolioEventHandler)System.Delegate.Remove(statisticalStartingHandler, value);
        }
    }

    public event PortfolioEventHandler ScanStarting
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            scanStartingHandler = (PortfolioEventHandler)System.Delegate.Combine(scanStartingHandler, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            scanStartingHandler = (PortfolioEventHandler)System.Delegate.Remove(scanStartingHandler, value);
        }
    }

    /// <summary>
    /// The plotted return of target t: times 100 in default and statistical modes, raw in scan
    /// mode, as DisplayEfficientFrontier plots it.
    /// </summary>
    private double FrontierY(int t)
    {
        return toolStripMenuItem_scan.Checked ? portReturnPercentage[t] : 100 * portReturnPercentage[t];
    }

    public void Optimize()
    {
        if (optimizing || checkBox_disableOptimization.Checked)
        {
            return;
        }
        int[] include = EvaluateInclude();
        if (alignedInclude == null || string.Join(",", include) != string.Join(",", alignedInclude))
        {
            if (!EvaluateInclude(include))
            {
                return;
            }
            alignedInclude = include;
        }
        optimizing = true;
        progressDialog.TaskProgressBar.Value = 0;
        progressDialog.Show(this);
        bool done = Optimization();
        progressDialog.Hide();
        optimizing = false;
        if (!done)
        {
            return;
        }
        DisplayEfficientFrontier();
        CalculateAndDisplayCorrelationMatrix();
        DisplayPrices();
        // The frontier's axes, auto-scaling being off.
        double xmin = double.MaxValue, xmax = double.MinValue, ymin = double.MaxValue, ymax = double.MinValue;
        for (int t = 0; t < rPortSD.Length; t++)
        {
            if (!double.IsInfinity(rPortSD[t]) && !double.IsNaN(rPortSD[t]))
            {
                xmin = Math.Min(xmin, 100 * rPortSD[t]);
                xmax = Math.Max(xmax, 100 * rPortSD[t]);
                ymin = Math.Min(ymin, FrontierY(t));
                ymax = Math.Max(ymax, FrontierY(t));
            }
        }
        if (xmin <= xmax)
        {
            ZedGraph.GraphPane pane = EfficientZedGraphControl.GraphPane;
            double xpad = Math.Max(0.05 * (xmax - xmin), 1e-6), ypad = Math.Max(0.05 * (ymax - ymin), 1e-6);
            pane.XAxis.Scale.Min = xmin - xpad;
            pane.XAxis.Scale.Max = xmax + xpad;
            pane.YAxis.Scale.Min = ymin - ypad;
            pane.YAxis.Scale.Max = ymax + ypad;
            DisplayWeights(indexmin);
            curveSelected = pane.AddCurve("", new double[] { 100 * rPortSD[indexmin] }, new double[] { FrontierY(indexmin) }, Color.Blue, ZedGraph.SymbolType.Circle);
            curveSelected.Line.IsVisible = false;
            curveSelected.Symbol.Fill = new ZedGraph.Fill(Color.Blue);
            toolTip.SetToolTip(EfficientZedGraphControl, constructPortfolioString(indexmin));
        }
        EfficientZedGraphControl.AxisChange();
        EfficientZedGraphControl.Invalidate();
    }

    /// <summary>
    /// The normalized prices of the included stocks over the global period, one colour each.
    /// </summary>
    private void DisplayPrices()
    {
        ZedGraph.GraphPane pane = PricesZedGraphControl.GraphPane;
        pane.CurveList.Clear();
        CreateColourCollection();
        double ymin = double.MaxValue, ymax = double.MinValue;
        for (int j = 0; j < aOpenPrices.Length; j++)
        {
            ZedGraph.PointPairList list = new ZedGraph.PointPairList();
            for (int d = 0; d < aOpenPrices[j].Length; d++)
            {
                double value = aOpenPrices[j][d] / aOpenPrices[j][0];
                list.Add(aSyncDates[d], value);
                ymin = Math.Min(ymin, value);
                ymax = Math.Max(ymax, value);
            }
            pane.AddCurve(aStockNames[stockidx[j]], list, (Color)colours[j % colours.Count], ZedGraph.SymbolType.None);
        }
        pane.XAxis.Scale.Min = aSyncDates[0];
        pane.XAxis.Scale.Max = aSyncDates[aSyncDates.Length - 1];
        pane.YAxis.Scale.Min = 0.95 * ymin;
        pane.YAxis.Scale.Max = 1.05 * ymax;
        time_period_label.Text = DateTime.FromOADate(aSyncDates[0]).ToShortDateString() + " - " + DateTime.FromOADate(aSyncDates[aSyncDates.Length - 1]).ToShortDateString();
        PricesZedGraphControl.AxisChange();
        PricesZedGraphControl.Invalidate();
    }

    /// <summary>
    /// Moves the frontier's marker to a chosen portfolio and shows its weights.
    /// </summary>
    private void SelectPortfolio(int nr, double x, double y)
    {
        DisplayWeights(nr);
        if (curveSelected != null)
        {
            curveSelected.Clear();
            curveSelected.AddPoint(x, y);
        }
        toolTip.SetToolTip(EfficientZedGraphControl, constructPortfolioString(nr));
        EfficientZedGraphControl.Invalidate();
    }

    private unsafe void EfficientZedGraphControl_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left || rPortSD == null || optimizing)
        {
            return;
        }
        double x, y;
        EfficientZedGraphControl.GraphPane.ReverseTransform(new PointF(e.X, e.Y), out x, out y);
        int nr = BinSearchClosestPointFromCursor_logret(&x, &y);
        SelectPortfolio(nr, x, y);
    }

    private unsafe bool EfficientZedGraphControl_MouseMoveEvent(ZedGraph.ZedGraphControl sender, MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left || rPortSD == null || optimizing)
        {
            return false;
        }
        double x, y;
        EfficientZedGraphControl.GraphPane.ReverseTransform(new PointF(e.X, e.Y), out x, out y);
        int nr = BinSearchClosestXValue(&x, &y);
        SelectPortfolio(nr, x, y);
        return true;
    }

    private static unsafe double** ToRowPointers(double[][] matrix)
    {
        double** rows = (double**)Module1.AllocateNativeArray((uint)(matrix.Length * sizeof(double*)));
        for (int i = 0; i < matrix.Length; i++)
        {
            rows[i] = (double*)Module1.AllocateNativeArray((uint)(matrix[i].Length * sizeof(double)));
            Module1.CopyArrayToPointer(matrix[i], rows[i]);
        }
        return rows;
    }

    private static unsafe void FreeRowPointers(double** rows, int count)
    {
        for (int i = 0; i < count; i++)
        {
            Module1.ReleaseNativeMemory(rows[i]);
        }
        Module1.ReleaseNativeMemory(rows);
    }

    /// <summary>
    /// The minimum-variance weights for target return target with ci0 as the bounds; null when no
    /// portfolio meets them. variance gets its variance.
    /// </summary>
    private unsafe double[] SolveTarget(double target, double[] ci0, out double variance)
    {
        int k = Cov_logret.Length;
        double[] x = new double[k];
        double[] g0 = Module1.CreateZeroVector(k);
        double[] ce0 = new double[] { -1D, -target };
        double** G = ToRowPointers(Cov_logret);
        double** CE = ToRowPointers(mu_logret);
        double** CI = ToRowPointers(constraintMatrix);
        double cost;
        fixed (double* pg0 = g0, pce0 = ce0, pci0 = ci0, px = x)
        {
            cost = Module1.solve_quadprog(G, pg0, k, CE, pce0, 2, CI, pci0, 2 * k, px);
        }
        FreeRowPointers(G, k);
        FreeRowPointers(CE, k);
        FreeRowPointers(CI, k);
        variance = Module1.ProjectVectorSum(x, Cov_logret);
        return double.IsInfinity(cost) ? null : x;
    }

    /// <summary>
    /// The best weights under the weight limits: a weight is either 0 or at least its limit, so a
    /// weight between the two is tried both ways, and the lower variance wins.
    /// </summary>
    private double[] SolveWithLimits(double target, double[] ci0, double[] limits, out double variance)
    {
        double[] x = SolveTarget(target, ci0, out variance);
        if (x == null)
        {
            return null;
        }
        int k = limits.Length;
        for (int j = 0; j < k; j++)
        {
            // Where the minimum already equals the limit, that branch has been taken.
            if (x[j] > 1e-9 && x[j] < limits[j] - 1e-9 && -ci0[j] < limits[j])
            {
                double[] zero = (double[])ci0.Clone();
                double[] above = (double[])ci0.Clone();
                zero[j] = 0D;
                zero[k + j] = 0D;
                above[j] = -Math.Max(limits[j], -ci0[j]);
                double varianceZero, varianceAbove = double.PositiveInfinity;
                double[] xZero = SolveWithLimits(target, zero, limits, out varianceZero);
                // The limit can only be met where the maximum allows it.
                double[] xAbove = -above[j] > ci0[k + j] + 1e-12 ? null : SolveWithLimits(target, above, limits, out varianceAbove);
                if (xAbove == null || (xZero != null && varianceZero <= varianceAbove))
                {
                    variance = varianceZero;
                    return xZero;
                }
                variance = varianceAbove;
                return xAbove;
            }
        }
        return x;
    }

    /// <summary>
    /// Solves each target of the worker's share: weights, standard deviation and return of the
    /// minimum-variance portfolio, or an infinite deviation and no weights when none exists.
    /// </summary>
    private void ScanWorker(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e, int[] targets)
    {
        double[] limits = new double[mu_geom.Length];
        foreach (System.Data.DataRow row in tmpTable.Rows)
        {
            int position = portidx[(int)row["PortfolioIndex"]];
            if (position >= 0)
            {
                limits[position] = (double)row["WeightLimit"];
            }
        }
        for (int i = 0; i < targets.Length; i++)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            int t = targets[i];
            double variance;
            double[] x = SolveWithLimits(meanPortfolioReturn[t], w_min, limits, out variance);
            weights[t] = x;
            if (x == null)
            {
                rPortSD[t] = double.PositiveInfinity;
                portReturnPercentage[t] = double.NaN;
            }
            else
            {
                rPortSD[t] = Math.Sqrt(variance);
                portReturnPercentage[t] = Module1.DotProduct(x, mu_geom);
            }
            worker.ReportProgress(100 * (i + 1) / targets.Length);
        }
    }

    /// <summary>
    /// A typed value reaches the cell as the number Mono parsed from it once CellValidating
    /// passed it, or as the DataError handler hands it on: it is read as CellValidating reads
    /// input, percent to fraction but for a scan-mode return; the row leaves its defaults and the
    /// portfolio is optimized again.
    /// </summary>
    private void dataGridViewEstimated_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        string column = dataGridViewEstimated.Columns[e.ColumnIndex].Name;
        DataGridViewCell cell = dataGridViewEstimated.Rows[e.RowIndex].Cells[e.ColumnIndex];
        if (cell.Value is double)
        {
            double value = (double)cell.Value;
            cell.Value = toolStripMenuItem_scan.Checked && column == "ExpReturn" ? value : 0.01 * value;
            dataGridViewEstimated.Rows[e.RowIndex].Cells["DefaultSettings"].Value = false;
            Optimize();
        }
    }

    /// <summary>
    /// Mono parses typed text with the converter of the double the cell held, so "20%" or "abc"
    /// fails there before CellValidating is raised: the edit ends with the old value, the form's
    /// checks run on the text, and a text they pass is taken as CellEndEdit takes a number.
    /// </summary>
    private void dataGridViewEstimated_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        Control editor = dataGridViewEstimated.EditingControl;
        if (editor == null || e.RowIndex < 0)
        {
            return;
        }
        string text = editor.Text;
        DataGridViewCellValidatingEventArgs check = (DataGridViewCellValidatingEventArgs)Activator.CreateInstance(typeof(DataGridViewCellValidatingEventArgs), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic, null, new object[] { e.ColumnIndex, e.RowIndex, text }, null);
        dataGridViewEstimated.CancelEdit();
        dataGridViewEstimated_CellValidating(sender, check);
        if (!check.Cancel)
        {
            dataGridViewEstimated.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Module1.ParseInvariantDouble(System.Text.RegularExpressions.Regex.Replace(text, @"\s", "").Replace("%", ""));
            dataGridViewEstimated_CellEndEdit(sender, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
        }
    }

    private void dataGridViewEstimated_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (bLoading || automatic_deselection_click || applyingToWholeColumn || dataGridViewEstimatedChanging || e.RowIndex < 0)
        {
            return;
        }
        DataGridViewRow row = dataGridViewEstimated.Rows[e.RowIndex];
        string column = dataGridViewEstimated.Columns[e.ColumnIndex].Name;
        if (column == "Include")
        {
            Optimize();
        }
        else if (column == "DefaultSettings" && true.Equals(row.Cells["DefaultSettings"].Value))
        {
            // That row's defaults, as "Apply to whole column" restores them.
            int stock = (int)row.Cells["PortfolioIndex"].Value;
            if (toolStripMenuItem_default.Checked)
                row.Cells["ExpReturn"].Value = Math.Pow((1D + dPortRetRaw[stock]), 252D) - 1D;
            else if (toolStripMenuItem_scan.Checked)
                row.Cells["ExpReturn"].Value = dPortCopyScanRet[stock];
            else
                row.Cells["ExpReturn"].Value = Math.Pow((1D + statisticalReturns[stock]), 252D) - 1D;
            row.Cells["StandardDev"].Value = dPortVolaRaw[stock] * Math.Sqrt(252D);
            row.Cells["MinWeight"].Value = 0D;
            row.Cells["MaxWeight"].Value = 1D;
            row.Cells["WeightLimit"].Value = 0D;
            Optimize();
        }
    }

    /// <summary>
    /// Expected returns from the owner's Portfolio Scan scores, as the statistical option takes
    /// the classification's.
    /// </summary>
    private void toolStripMenuItem_scan_Click(object sender, EventArgs e)
    {
        scanReturns = null;
        this.RaiseScanStarting(this, new EventArgs());
        if (scanReturns == null)
        {
            return;
        }
        dPortCopyScanRet = (double[])scanReturns.Clone();
        this.toolStripMenuItem_default.Checked = false;
        this.toolStripMenuItem_default.Enabled = true;
        this.toolStripMenuItem_statistical.Checked = false;
        this.toolStripMenuItem_statistical.Enabled = true;
        this.toolStripMenuItem_scan.Checked = true;
        this.toolStripMenuItem_scan.Enabled = false;
        DataGridViewCellStyle style_tmp = this.ExpReturn.DefaultCellStyle.Clone();
        style_tmp.Format = "N5";
        this.ExpReturn.DefaultCellStyle = style_tmp;
        for (int i = 0; i < aStockPrices.Length; i++)
        {
            dataGridViewEstimated.Rows[ReturnRow(i)].Cells["ExpReturn"].Value = dPortCopyScanRet[i];
        }
        dataGridViewEstimated.Refresh();
        this.EfficientZedGraphControl.GraphPane.YAxis.Title.Text = "Exp. Return (score/day)";
        this.ExpReturn.HeaderText = "Scan Score";
        this.Optimize();
    }
}
