/*
 * The scan itself and the time-range validators. main_background runs on the worker thread and
 * fills the nine factor arrays, one slot per equity in ticker order, as fractions: the short,
 * medium and long trends (mean daily return over their ranges), the ANN forecast, the volatility,
 * the volatility factor, the beta coefficient, the Hurst exponent and the classification's
 * expected return per day, then normalizes them as the radios say.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

public partial class MarketScanForm
{
    /// <summary>
    /// Raised by "Save Settings"; the owner reads the weights, ranges, flags and radios.
    /// </summary>
    public event DeletedEventHandler SettingsSaved
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            settingsSaved = (DeletedEventHandler)Delegate.Combine(settingsSaved, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            settingsSaved = (DeletedEventHandler)Delegate.Remove(settingsSaved, value);
        }
    }

    /// <summary>
    /// The mean daily return of the last range days of prices, or of all of them where range
    /// reaches back to the first price.
    /// </summary>
    private static double Trend(double[] prices, int range)
    {
        int start = Math.Max(prices.Length - range - 1, 0);
        return Module1.Mean(Module1.PercentChanges(Module1.SliceDoubles(prices, start, prices.Length - start)));
    }

    private void main_background(BackgroundWorker worker, DoWorkEventArgs e)
    {
        int count = priceSeries.Length;
        int length = priceSeries[0].Length;
        int horizonDays = oneDayRadio.Checked ? 1 : (oneWeekRadio.Checked ? 5 : 21);
        double volatilitySign = minimizeVolatility ? 1d : -1d;
        double betaSign = minimizeBeta ? 1d : -1d;
        double[] betas = null;
        if (length >= 64 && count >= 2)
        {
            betas = Module1.ComputeCorrelationNormalized(priceSeries, betaTimeRange);
        }
        global::settings options = new global::settings();
        options.AddModel(new int[5]);
        classmodel classification = new classmodel(length, 2, 2, 0);
        // The network is made only where its factor is weighted: a short history leaves it no
        // time range.
        neural network = null;
        if (settings[3] != 0)
        {
            network = new neural(annTimeRange, 1, 0, 2);
            network.SetDefaults(annTimeRange, 2);
            network.AddEntry();
        }
        for (int i = 0; i < count; i++)
        {
            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            worker.ReportProgress(100 * i / count, "Scanning " + tickers[i] + " (" + (i + 1) + " of " + count + ")");
            double[] prices = priceSeries[i];
            rsic_result[i] = Trend(prices, shortTermRange);
            mm_array[i] = Trend(prices, mediumTermRange);
            std_array[i] = Trend(prices, longTermRange);
            vol_array[i] = volatilitySign * Module1.ComputeAnnualizedVolatility(prices, volatilityTimeRange);
            vol1_array[i] = Module1.ComputeAnnualizedVolatility(prices, volFactorTimeRange) / Module1.ComputeAnnualizedVolatility(prices, volatilityTimeRange) - 1d;
            bcoef_array[i] = betas == null ? 0d : betaSign * betas[i];
            hurst_array[i] = length <= 256 ? 0d : Module1.ComputeHurstEstimate(Module1.PercentChanges(prices));
            double[] dates = new double[length];
            for (int k = 0; k < length; k++)
            {
                dates[k] = dateSeries[i][k];
            }
            double[] window = Module1.CreateSignVector(length, true);
            // The classification's expected return per day, from a trailing window ten times the
            // horizon.
            int span = Math.Min(10 * horizonDays, length - 1);
            classification.Calculate(prices, dates, window, new int[] { length, 2, span, horizonDays }, DateTime.FromOADate(dateSeries[i][length - 1]).ToShortDateString(), false, 0d, false, false);
            double[] expected = classification.GetSeriesB(length, 2);
            class_array[i] = expected[expected.Length - 1];
            ann_array[i] = 0d;
            if (settings[3] != 0)
            {
                // The network's latest signal over its time range, as that many mean absolute
                // daily changes.
                network.Calculate(Module1.SliceDoubles(prices, length - annTimeRange, annTimeRange), Module1.SliceDoubles(dates, length - annTimeRange, annTimeRange), Module1.SliceDoubles(window, 0, annTimeRange), options, 0);
                int[] signals = network.GetIntSeries(annTimeRange);
                ann_array[i] = signals[signals.Length - 1] * Module1.Mean(Module1.AbsoluteValues(Module1.PercentChanges(Module1.SliceDoubles(prices, length - annTimeRange, annTimeRange))));
            }
        }
        double[][] factors = new double[][] { rsic_result, mm_array, std_array, ann_array, vol_array, vol1_array, bcoef_array, hurst_array, class_array };
        foreach (double[] factor in factors)
        {
            if (relativeNormalizationRadio.Checked)
            {
                // Mean 0 and standard deviation 1 over the equities.
                double mean = Module1.Mean(factor);
                double deviation = Module1.StandardDeviation(factor, 1);
                for (int i = 0; i < count; i++)
                {
                    factor[i] = deviation > 0d ? (factor[i] - mean) / deviation : 0d;
                }
            }
            else if (absoluteNormalizationRadio.Checked)
            {
                // Each factor over its largest absolute value, so all lie between -1 and 1.
                double largest = Module1.MaxValueOf(Module1.AbsoluteValues(factor));
                for (int i = 0; i < count; i++)
                {
                    factor[i] = largest > 0d ? factor[i] / largest : 0d;
                }
            }
        }
        worker.ReportProgress(100, "Done");
    }

    #region Validation Of Time Ranges
    /// <summary>
    /// Each time-range box parses its text into its range field. On a parse failure the field
    /// keeps its previous value and focus returns to the box, as the weight boxes do.
    /// </summary>
    private void ValidateRange(TextBox box, ref int range)
    {
        try
        {
            range = Int32.Parse(box.Text);
        }
        catch (Exception)
        {
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = box;
        }
    }

    private void short_term_time_textBox_Validating(object sender, CancelEventArgs e)
    {
        ValidateRange(short_term_time_textBox, ref shortTermRange);
    }

    private void medium_term_time_textBox_Validating(object sender, CancelEventArgs e)
    {
        ValidateRange(medium_term_time_textBox, ref mediumTermRange);
    }

    private void long_term_time_textBox_Validating(object sender, CancelEventArgs e)
    {
        ValidateRange(long_term_time_textBox, ref longTermRange);
    }

    private void ann_time_textBox_Validating(object sender, CancelEventArgs e)
    {
        ValidateRange(ann_time_textBox, ref annTimeRange);
    }

    private void volatility_time_textBox_Validating(object sender, CancelEventArgs e)
    {
        ValidateRange(volatility_time_textBox, ref volatilityTimeRange);
    }

    private void short_term_volfac_time_textBox_Validating(object sender, CancelEventArgs e)
    {
        ValidateRange(short_term_volfac_time_textBox, ref volFactorTimeRange);
    }

    private void covariance_time_validating(object sender, CancelEventArgs e)
    {
        ValidateRange(covariance_time_textBox, ref betaTimeRange);
    }
    #endregion
}
