/*
 * Scores and ranks the equities of a portfolio. A caller first passes price and date series to
 * SetScoreData, then calls AlignSeries so every series covers the same sorted dates, then calls
 * ApplySettings to fix weights and time ranges and to allocate one result slot per equity. A scan
 * disables the form and hands work to the BackgroundWorker. The completion handler forms each
 * equity's weighted total, reorders every factor array by descending total, and fills the table,
 * optionally as differences from one chosen equity. The text boxes and combo boxes write back into
 * the shared settings and flags. The save button exports the sorted arrays as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

public partial class MarketScanForm : Form
{
    #region Variables
    /// <summary>
    /// Width of the result grid, captured in market_scan_Load and not read anywhere else in this
    /// class.
    /// </summary>
    int dataGridViewWidth;
    /// <summary>
    /// Set to 100 in market_scan_Load and used by ApplySettings to cap annTimeRange at length -
    /// barWidth + 1. Until Load has run it is 0, so the cap becomes length + 1.
    /// </summary>
    int barWidth;
    int barHeight;
    int print_margin;
    double viewwidth;
    double leftmargin;
    double stepratio;
    int nCharts;
    /// <summary>
    /// Three row numbers assigned in market_scan_Load.
    /// </summary>
    int[] label_rows;
    /// <summary>
    /// Per-equity factor results, one slot per equity, allocated in ApplySettings in ticker order.
    /// The completion handler reorders all of them in place by descending total score, so after a
    /// scan index i means rank i, not ticker i.
    /// </summary>
    double[] rsic_result;
    double[] mm_array;
    double[] std_array;
    double[] reg_array;
    double[] ann_array;
    double[] vol_array;
    double[] vol1_array;
    double[] bcoef_array;
    double[] hurst_array;
    double[] class_array;
    /// <summary>
    /// Copy of totalScores sorted in descending order once a scan completes. It stays null until
    /// then, and save_file_button_Click checks that.
    /// </summary>
    double[] sorted_result;
    /// <summary>
    /// Progress window created once in the constructor and reused for every scan. It is only shown
    /// when the ANN weight is nonzero, and closing it cancels the worker through pf_Deleted.
    /// </summary>
    ScanProgressForm pf;
    /// <summary>
    /// Ticker names in the same order as the rows of priceSeries. They also fill diff_comboBox, so
    /// a combo index is an original equity index.
    /// </summary>
    string[] tickers;
    string[] sorted_tickers;
    bool id;
    /// <summary>
    /// True only while ApplySettings refills diff_comboBox, so the SelectedIndexChanged raised by
    /// that refill does not start a rescan.
    /// </summary>
    bool setFactorValuesAbsolutely;
    #endregion
    #region Public Variables
    /// <summary>
    /// Nine integer weights used as percentages. 0 short, 1 medium and 2 long trend, 3 ANN, 4
    /// volatility, 5 volatility factor, 6 beta, 7 Hurst, 8 classification (expected returns).
    /// </summary>
    public int[] settings;
    /// <summary>
    /// Time ranges counted in rows of the aligned series. ApplySettings clamps them against the
    /// global length.
    /// </summary>
    public int shortTermRange;
    public int mediumTermRange;
    public int longTermRange;
    public int annTimeRange;
    public int volatilityTimeRange;
    public int volFactorTimeRange;
    public int betaTimeRange;
    /// <summary>
    /// Set to true when the matching combo box is at index 1 and to false at index 0. ApplySettings
    /// maps the flag back to the same indices.
    /// </summary>
    public bool minimizeVolatility;
    public bool minimizeBeta;
    /// <summary>
    /// One row per equity. The date values are OLE Automation date serials in ascending order, so
    /// index 0 is the earliest day.
    /// </summary>
    public double[][] priceSeries;
    public int[][] dateSeries;
    public double[] scores;
    /// <summary>
    /// Weighted total per equity in original ticker order. The completion handler rebuilds it on
    /// every completed scan.
    /// </summary>
    public double[] totalScores;
    #endregion
    #region Form-Specific Run-time Generated Events
    /// eventhandler delegate definition
    public delegate void DeletedEventHandler(object sender, EventArgs e);
    /// eventhandler delegate -linker
    public event DeletedEventHandler _Deleted;
    DeletedEventHandler settingsSaved;
    DeletedEventHandler scanStarted;
    /// calls eventhandler delegate method
    protected void OnDeleted(object sender, EventArgs e)
    {
        // Copying the delegate to a local means a subscriber removed between the null check and
        // the call cannot cause a null invocation.
        DeletedEventHandler handler = _Deleted;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    /// <summary>
    /// Raises settingsSaved with the same local-copy pattern. The save-settings button is its only
    /// caller.
    /// </summary>
    protected void OnSettingsSaved(object sender, EventArgs e)
    {
        DeletedEventHandler handler = settingsSaved;
        if (handler != null)
        {
            handler(sender, e);
        }
    }

    protected void OnScanStarted(object sender, EventArgs e)
    {
        DeletedEventHandler handler = scanStarted;
        if (handler != null)
        {
            handler(sender, e);
        }
    }
    #endregion
    public MarketScanForm()
    {
        InitializeComponent();
        // One progress form serves the form's whole lifetime. It is hidden after each scan rather
        // than disposed.
        pf = new ScanProgressForm();
    }

    /// <summary>
    /// Closes the form; market_scan_FormClosing raises _Deleted once.
    /// </summary>
    private void close_button_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void market_scan_FormClosing(object sender, FormClosingEventArgs e)
    {
        final_result_table.Rows.Clear();
        OnDeleted(this, new EventArgs());
    }

    /// <summary>
    /// Stores references, not copies. AlignSeries later resizes rows of these outer arrays in
    /// place, so the caller's jagged arrays see the end-trimmed rows.
    /// </summary>
    public void SetScoreData(double[][] merged_array_control, int[][] date_merged_arrray_control)
    {
        this.priceSeries = merged_array_control;
        this.dateSeries = date_merged_arrray_control;
    }

    /// <summary>
    /// Returns -1 for fewer than two equities, -2 when the series share no date window, and
    /// otherwise the count of distinct dates. On success every series holds exactly that many
    /// points on the same dates.
    /// </summary>
    public int AlignSeries()
    {
        //-----------------------------------
        //Adjustment of equities to ensure:
        //-Lower last dates are of equal length.
        //-higher first dates are of equal lenght.
        //Form is not sensitive to lower first dates and higher last dates.
        //-Dates missing in a series are interpolated.
        int j;
        int p;

        if (dateSeries.Length < 2)
        {
            return -1;
        }

        // lowest is the earliest last date across all series, which becomes the common end.
        int lowest = dateSeries[0][dateSeries[0].Length - 1];
        for (j = 1; j < dateSeries.Length; j++)
        {
            if (dateSeries[j][dateSeries[j].Length - 1] < lowest)
            {
                lowest = dateSeries[j][dateSeries[j].Length - 1];
            }
        }
        // highest is the latest first date across all series, which becomes the common start.
        int highest = dateSeries[0][0];
        for (j = 1; j < dateSeries.Length; j++)
        {
            if (dateSeries[j][0] > highest)
            {
                highest = dateSeries[j][0];
            }
        }
        // The latest start falls after the earliest end, so no date is covered by every series.
        if (highest > lowest)
        {
            return -2;
        }
        // Cuts each series at the common end. Because each series starts at or before highest, and
        // highest is at or before lowest, the first date past lowest is never at q = 0, so q - 1
        // is valid. Example: dates 10, 11, 13 with lowest 12 become 10, 11, 12, and the last price
        // is the mean of the prices at 11 and 13.
        for (int o = 0; o < priceSeries.Length; o++)
        {
            for (int q = 0; q < priceSeries[o].Length; q++)
            {
                if (dateSeries[o][q] > lowest)
                {
                    if (dateSeries[o][q - 1] != lowest)
                    {
                        priceSeries[o][q] = (priceSeries[o][q - 1] + priceSeries[o][q]) / 2;
                        dateSeries[o][q] = lowest;
                        Array.Resize(ref priceSeries[o], q + 1);
                        Array.Resize(ref dateSeries[o], q + 1);
                    }
                    else
                    {
                        // The previous point already sits on lowest, so only the later points are
                        // dropped.
                        Array.Resize(ref priceSeries[o], q);
                        Array.Resize(ref dateSeries[o], q);
                    }
                    break;
                }
            }
        }
        // Cuts each series at the common start into new arrays of the same capacity. A synthetic
        // point is only inserted when at least one earlier point was skipped, so the extra slot
        // always fits.
        double[][] mat = new double[priceSeries.Length][];
        int[][] dat = new int[dateSeries.Length][];
        int resize_length = 0;
        for (j = 0; j < priceSeries.Length; j++)
        {
            mat[j] = new double[priceSeries[j].Length];
            dat[j] = new int[dateSeries[j].Length];
            for (int q = 0; q < priceSeries[j].Length; q++)
            {
                if (dateSeries[j][q] >= highest)
                {
                    mat[j][resize_length] = priceSeries[j][q];
                    dat[j][resize_length] = dateSeries[j][q];
                    if (resize_length == 0)
                    {
                        // The first kept date lies past highest. The value just written moves to
                        // slot 1, and slot 0 takes highest with the mean of the neighbouring
                        // prices. Example: dates 3, 5, 6 with highest 4 become 4, 5, 6.
                        if (dateSeries[j][q] != highest)
                        {
                            mat[j][resize_length + 1] = mat[j][resize_length];
                            dat[j][resize_length + 1] = dat[j][resize_length];
                            mat[j][resize_length] = (priceSeries[j][q - 1] + priceSeries[j][q]) / 2;
                            dat[j][resize_length] = highest;
                            resize_length++;
                        }
                    }
                    resize_length++;
                }
            }
            Array.Resize(ref mat[j], resize_length);
            Array.Resize(ref dat[j], resize_length);
            resize_length = 0;
        }
        // Builds the sorted union of every date that remains. Duplicates are removed by a linear
        // scan over the dates gathered so far, which is quadratic in the total count.
        int totalLength = 0;
        for (p = 0; p < dat.Length; p++)
        {
            totalLength = totalLength + dat[p].Length;
        }
        int[] allDates = new int[totalLength];
        resize_length = 0;
        bool isthere = false;
        for (p = 0; p < dat.Length; p++)
        {
            for (int m = 0; m < dat[p].Length; m++)
            {
                for (int q = 0; q < resize_length; q++)
                {
                    if (dat[p][m] == allDates[q])
                    {
                        isthere = true;
                    }
                }
                if (isthere == false)
                {
                    allDates[resize_length] = dat[p][m];
                    resize_length = resize_length + 1;
                }
                isthere = false;
            }
        }

        Array.Resize(ref allDates, resize_length);

        Array.Sort(allDates);

        double[] temp_arr1 = new double[0];
        int[] temp_arr2 = new int[0];
        bool href = false;


        // For each series and each union date it lacks, the loop finds the first later date p and
        // inserts a point at p by straight-line interpolation between p-1 and p. Every series now
        // spans highest to lowest, so a missing date is always interior and p - 1 is valid.
        // Example: prices 10 at date 4 and 16 at date 7 give slope 2, constant 2, and 12 at date
        // 5.
        for (int q = 0; q < mat.Length; q++)
        {

            for (j = 0; j < allDates.Length; j++)
            {
                for (int m = 0; m < dat[q].Length; m++)
                {
                    if (dat[q][m] == allDates[j])
                    {
                        href = true;
                    }
                }
                if (href == false)
                {
                    for (p = 0; p < dat[q].Length; p++)
                    {
                        if (dat[q][p] > allDates[j])
                        {
                            double r1, r2;
                            int i1, i2;
                            r1 = (double)allDates[j];
                            i1 = dat[q][p - 1];
                            i2 = dat[q][p];
                            double sxy, sxx, slope, constant;
                            r2 = mat[q][p - 1];
                            sxy = mat[q][p];
                            slope = (sxy - r2) / (i2 - i1);
                            constant = sxy - slope * i2;
                            sxx = slope * r1 + constant;
                            // Grows the row by one through temporary arrays. The prefix is copied,
                            // the new point goes in at p, the suffix shifts right, and the result
                            // is copied back into the resized row.
                            Array.Resize(ref temp_arr1, mat[q].Length + 1);
                            Array.Resize(ref temp_arr2, dat[q].Length + 1);
                            Array.Copy(mat[q], 0, temp_arr1, 0, p);
                            Array.Copy(dat[q], 0, temp_arr2, 0, p);
                            temp_arr1[p] = sxx;
                            temp_arr2[p] = (int)r1;
                            Array.Copy(mat[q], p, temp_arr1, p + 1, mat[q].Length - p);
                            Array.Copy(dat[q], p, temp_arr2, p + 1, dat[q].Length - p);
                            Array.Resize(ref mat[q], temp_arr1.Length);
                            Array.Resize(ref dat[q], temp_arr2.Length);
                            Array.Copy(temp_arr1, mat[q], temp_arr1.Length);
                            Array.Copy(temp_arr2, dat[q], temp_arr2.Length);
                            break;
                        }
                    }
                }
                href = false;
            }
        }
        // Only the fields point to the fully aligned arrays. The caller's outer arrays keep the
        // rows from the end-trimming step alone.
        priceSeries = mat;
        dateSeries = dat;
        return allDates.Length;
    }

    //Run Analysis --------------------
    public void ApplySettings(int[] nweight, int short_time, int medium_time, int long_time, int ann_time, int vol_time, int volfac_time, int beta_time, bool volma, bool betama, string[] top, int normalization, int horizon)
    {
        // Constant true, compared against the minimize flags further down.
        bool ARTx = true;
        // Series 0's length serves as the global range, which holds for all equities only after
        // AlignSeries. The clamps run only when some range is too large, and they then also force
        // short < medium < long and volfac < vol. Example: length 200 with long 250, medium 220
        // and short 300 gives 200, 199 and 198.
        if ((short_time > priceSeries[0].Length) || (medium_time > priceSeries[0].Length) || (long_time > priceSeries[0].Length) || (ann_time > priceSeries[0].Length - barWidth + 1) || (vol_time > priceSeries[0].Length - 1) || (volfac_time > priceSeries[0].Length - 1) || (beta_time > priceSeries[0].Length))
        {
            MessageBox.Show("One or more time range settings were larger than the available global time range\nPlease check the adjustments made.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            if (vol_time > priceSeries[0].Length - 1)
                vol_time = priceSeries[0].Length - 1;
            if (volfac_time >= vol_time)
                volfac_time = vol_time - 1;
            if (ann_time > priceSeries[0].Length - barWidth + 1)
                ann_time = priceSeries[0].Length - barWidth + 1;
            if (long_time > priceSeries[0].Length)
                long_time = priceSeries[0].Length;
            if (medium_time >= long_time)
                medium_time = long_time - 1;
            if (short_time >= medium_time)
                short_time = medium_time - 1;
            if (beta_time > priceSeries[0].Length)
                beta_time = priceSeries[0].Length;
        }
        // Both warnings are informational only. The beta and Hurst weights are left as they are.
        if ((priceSeries[0].Length < 64) && nweight[6] != 0)
        {
            MessageBox.Show("Global time range shorter than 64 days\nBeta Coefficient is not available!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        if ((priceSeries[0].Length <= 256) && nweight[7] != 0)
        {
            MessageBox.Show("Global time range shorter than 257 days\nHurst Exponent estimation is not available!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        int equities = priceSeries.Length;
        equities_label.Text = equities.ToString();
        // The labels are taken from series 0, where index 0 is the earliest date and the last
        // index is the latest.
        DateTime finish = DateTime.FromOADate(dateSeries[0][0]);
        first_date_label.Text = finish.ToShortDateString();
        DateTime start = DateTime.FromOADate(dateSeries[0][dateSeries[0].Length - 1]);
        last_date_label.Text = start.ToShortDateString();
        int ydim = priceSeries[0].Length;
        global_time_range_label.Text = ydim.ToString();

        // Copies the weights, so later edits in the text boxes do not reach the caller's array.
        settings = new int[nweight.Length];
        Array.Copy(nweight, settings, nweight.Length);
        shortTermRange = short_time;
        mediumTermRange = medium_time;
        longTermRange = long_time;
        annTimeRange = ann_time;
        volatilityTimeRange = vol_time;
        volFactorTimeRange = volfac_time;
        betaTimeRange = beta_time;
        minimizeVolatility = volma;
        minimizeBeta = betama;
        tickers = top;
        // Setting SelectedIndex below raises SelectedIndexChanged. The flag keeps that event from
        // calling start, and it is cleared right after.
        setFactorValuesAbsolutely = true;

        diff_comboBox.Items.Clear();
        this.diff_comboBox.Items.AddRange(top);
        diff_comboBox.SelectedIndex = 0;
        setFactorValuesAbsolutely = false;
        // A horizon of 0 selects one day, 1 selects one week, and any other value selects one
        // month. Normalization maps 0, 1 and other values to none, absolute and relative in the
        // same way.
        if (horizon == 0)
        {
            oneDayRadio.Checked = true;
        }
        else if (horizon == 1)
        {
            oneWeekRadio.Checked = true;
        }
        else
        {
            oneMonthRadio.Checked = true;
        }
        if (normalization == 0)
        {
            noNormalizationRadio.Checked = true;
        }
        else if (normalization == 1)
        {
            absoluteNormalizationRadio.Checked = true;
        }
        else
        {
            relativeNormalizationRadio.Checked = true;
        }
        //Default settings
        int test_short_term_weight = settings[0];
        short_term_textBox.Text = test_short_term_weight.ToString();
        int test_medium_term_weight = settings[1];
        medium_term_textBox.Text = test_medium_term_weight.ToString();
        int test_long_term_weight = settings[2];
        long_term_textBox.Text = test_long_term_weight.ToString();
        int test_ann_weight = settings[3];
        ann_textBox.Text = test_ann_weight.ToString();
        int test_vol_weight = settings[4];
        volatility_textBox.Text = test_vol_weight.ToString();
        int test_vol1_weight = settings[5];
        short_term_volfac_textBox.Text = test_vol1_weight.ToString();
        int test_bcoef_weight = settings[6];
        covariance_textBox.Text = test_bcoef_weight.ToString();
        int test_hurst_weight = settings[7];
        hurst_textBox.Text = test_hurst_weight.ToString();
        int test_classification_weight = settings[8];
        classification_textBox.Text = test_classification_weight.ToString();
        //Default settings
        int test_reg_time = shortTermRange;
        short_term_time_textBox.Text = test_reg_time.ToString();
        int test_mm_time = mediumTermRange;
        medium_term_time_textBox.Text = test_mm_time.ToString();
        int test_long_time = longTermRange;
        long_term_time_textBox.Text = test_long_time.ToString();
        int test_n_time = annTimeRange;
        ann_time_textBox.Text = test_n_time.ToString();
        int test_vol_time = volatilityTimeRange;
        volatility_time_textBox.Text = test_vol_time.ToString();
        int test_vol1_time = volFactorTimeRange;
        short_term_volfac_time_textBox.Text = test_vol1_time.ToString();
        int test_bcoef_time = betaTimeRange;
        covariance_time_textBox.Text = test_bcoef_time.ToString();
        //Set Default Volatility Normalization
        if (minimizeVolatility == ARTx)
        {
            volatility_comboBox.SelectedIndex = 1;
        }
        else
        {
            volatility_comboBox.SelectedIndex = 0;
        }
        //Set Default Beta Coefficient Normalization
        if (minimizeBeta == ARTx)
        {
            covariance_comboBox.SelectedIndex = 1;
        }
        else
        {
            covariance_comboBox.SelectedIndex = 0;
        }

        // Fresh zero-filled arrays sized to the equity count. They discard any previous scan's
        // reordered results.
        rsic_result = new double[priceSeries.Length];
        mm_array = new double[priceSeries.Length];
        std_array = new double[priceSeries.Length];
        reg_array = new double[priceSeries.Length];
        ann_array = new double[priceSeries.Length];
        vol_array = new double[priceSeries.Length];
        vol1_array = new double[priceSeries.Length];
        bcoef_array = new double[priceSeries.Length];
        hurst_array = new double[priceSeries.Length];
        class_array = new double[priceSeries.Length];

        sorted_tickers = new string[priceSeries.Length];
        // Set here and not read anywhere else in this class.
        id = false;
    }
    #region GUI Details
    #region Always Executable

    private void start_scan_button_Click(object sender, EventArgs e)
    {
        // A scan started by the button passes true, so the availability warnings are shown. The
        // comparison combo passes false to skip them.
        start(true);
    }

    private void start(bool serial)
    {
        if (serial)
        {
            if (priceSeries[0].Length < 64 && (settings[6] != 0))
            {
                MessageBox.Show("Global time range shorter than 64 days\nBeta Coefficient is not available!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            if ((priceSeries[0].Length <= 256) && settings[7] != 0)
            {
                MessageBox.Show("Global time range shorter than 257 days\nHurst Exponent estimation is not available!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // A beta weight with fewer than two equities only triggers a message. The scan still
            // runs.
            if ((priceSeries.Length < 2) && settings[6] != 0)
            {
                MessageBox.Show("Number of equities are fewer than 1.\nThe Beta coefficient factor is not available!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        //show ProgressForm
        if (settings[3] != 0)
        {
            // The progress window is shown only when the ANN weight is nonzero. The completion
            // handler hides it in every case.
            pf.Visible = true;
        }

        // Disable the form while the operation is underway.
        this.Enabled = false;
        // With the form disabled, settings cannot change and no second RunWorkerAsync can start
        // while the worker is busy. Only the completion handler re-enables it.
        final_result_table.Rows.Clear();

        // Start the computation in the background.
        worker.RunWorkerAsync(serial);
    }
    #region Validation Of Settings
    /// <summary>
    /// Each weight box parses its text into a fixed settings slot. On a parse failure, including
    /// empty text, the slot keeps its previous value and focus returns to the box. e.Cancel is
    /// never set.
    /// </summary>
    private void short_term_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[0] = Int32.Parse(short_term_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = short_term_textBox;
        }
    }

    private void medium_term_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[1] = Int32.Parse(medium_term_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = medium_term_textBox;
        }
    }

    private void long_term_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[2] = Int32.Parse(long_term_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = long_term_textBox;
        }
    }

    /// <summary>
    /// The classification box writes slot 8, which is last in the weights array even though it
    /// appears fourth on screen and in the table.
    /// </summary>
    private void ACT_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[8] = Int32.Parse(classification_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = classification_textBox;
        }
    }

    private void ann_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            var temp_ann_weight = Int32.Parse(ann_textBox.Text);
            // Confirmation is asked only when the ANN weight goes from zero to positive. Yes
            // stores the value. No resets the box to "0" and leaves settings[3] at 0. Any other
            // change is stored directly.
            if (temp_ann_weight > 0 && settings[3] == 0)
            {
                var warning_message_text = "Do you want to include Neural Network results in your scan?\nNeural Network modeling can take a long time complete for all equities.";
                var warning_message_text_title = "Artificial Neural Network";
                var warning_message_buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
                var warning_message_stuff = System.Windows.Forms.MessageBox.Show(this, warning_message_text, warning_message_text_title, warning_message_buttons, System.Windows.Forms.MessageBoxIcon.Question);
                if (warning_message_stuff == System.Windows.Forms.DialogResult.Yes)
                {
                    settings[3] = temp_ann_weight;
                }
                if (warning_message_stuff == System.Windows.Forms.DialogResult.No)
                {
                    ann_textBox.Text = "0";
                }
            }
            else
            {
                settings[3] = temp_ann_weight;
            }

        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = ann_textBox;
        }
    }

    private void volatility_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[4] = Int32.Parse(volatility_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = volatility_textBox;
        }
    }

    private void short_term_volfac_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[5] = Int32.Parse(short_term_volfac_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = short_term_volfac_textBox;
        }
    }

    private void covariance_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[6] = Int32.Parse(covariance_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = covariance_textBox;
        }
    }

    private void hurst_textBox_Validating(object sender, CancelEventArgs e)
    {
        try
        {
            // Confirm that the value is an integer.
            settings[7] = Int32.Parse(hurst_textBox.Text);
        }
        catch (Exception)
        {
            // If not, warn and return focus to the text box.
            MessageBox.Show("Only integers allowed", "Illegal value", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            ActiveControl = hurst_textBox;
        }
    }
    #endregion
    private void save_button_Click(object sender, EventArgs e)
    {
        OnSettingsSaved(this, new EventArgs());
    }

    private void weight_adjust_Click(object sender, EventArgs e)
    {
        normalize_weights();
    }

    /// <summary>
    /// Divides each weight by the value Module1.SumInts returns for settings, scales by 100 and
    /// rounds half away from zero. Rounding can leave a sum that is not 100: if that value is the
    /// plain sum, weights 1, 1, 1 become 33 each, totalling 99. Weights that are all zero have
    /// nothing to scale and stay as they are.
    /// </summary>
    private void normalize_weights()
    {
        double[] temp_weights = new double[settings.Length];
        double temp_sum = Module1.SumInts(settings);
        if (temp_sum == 0)
        {
            return;
        }
        for (int i = 0; i < settings.Length; i++)
        {
            temp_weights[i] = ((double)settings[i] / (double)temp_sum);
            settings[i] = (int)Math.Round((temp_weights[i] * 100), MidpointRounding.AwayFromZero);
        }
        // Writes the scaled weights back into the boxes. A later Validating on any box will parse
        // them back into the same slots.
        int temp_short_term_weight = settings[0];
        short_term_textBox.Text = temp_short_term_weight.ToString();
        int temp_medium_term_weight = settings[1];
        medium_term_textBox.Text = temp_medium_term_weight.ToString();
        int temp_long_term_weight = settings[2];
        long_term_textBox.Text = temp_long_term_weight.ToString();
        int temp_acl_weight = settings[8];
        classification_textBox.Text = temp_acl_weight.ToString();
        int temp_ann_weight = settings[3];
        ann_textBox.Text = temp_ann_weight.ToString();
        int temp_volatility_weight = settings[4];
        volatility_textBox.Text = temp_volatility_weight.ToString();
        int temp_short_term_volfac_weight = settings[5];
        short_term_volfac_textBox.Text = temp_short_term_volfac_weight.ToString();
        int temp_covariance_weight = settings[6];
        covariance_textBox.Text = temp_covariance_weight.ToString();
        int temp_hurst_weight = settings[7];
        hurst_textBox.Text = temp_hurst_weight.ToString();
    }

    #region Volatility Normalization

    private void volatility_comboBox_SelectedValueChanged(object sender, EventArgs e)
    {
        if (volatility_comboBox.SelectedIndex == 0)
        {
            minimizeVolatility = false;
        }
        if (volatility_comboBox.SelectedIndex == 1)
        {
            minimizeVolatility = true;
        }
    }

    #endregion
    #region Beta Coefficient Normalization

    private void covariance_comboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (covariance_comboBox.SelectedIndex == 0)
        {
            minimizeBeta = false;
        }
        if (covariance_comboBox.SelectedIndex == 1)
        {
            minimizeBeta = true;
        }
    }
    #endregion
    #region Document I/O
    /// <summary>
    /// Runs on a worker thread, so work done from here must not touch controls directly. Progress
    /// text reaches the UI through ReportProgress and the ProgressChanged handler.
    /// </summary>
    private void background_doWork(object sender, DoWorkEventArgs e)
    {
        main_background(worker, e);
    }

    private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // A cancelled or failed scan skips scoring and leaves the table empty, because start
        // already cleared it; a failure is reported.
        if (e.Error != null)
        {
            MessageBox.Show("The scan failed:\n" + e.Error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else if (!e.Cancelled)
        {
            totalScores = new double[priceSeries.Length];
            sorted_result = new double[priceSeries.Length];
            for (int i = 0; i < (priceSeries.Length); i++)
            {
                // Weights act as percentages. Example: weights 50 and 50 on factors 0.02 and 0.04
                // give 0.01·0.02·50 + 0.01·0.04·50 = 0.03.
                totalScores[i] = (0.01 * rsic_result[i] * settings[0] +
                                  0.01 * mm_array[i] * settings[1] +
                                  0.01 * std_array[i] * settings[2] +
                                  0.01 * ann_array[i] * settings[3] +
                                  0.01 * vol_array[i] * settings[4] +
                                  0.01 * vol1_array[i] * settings[5] +
                                  0.01 * bcoef_array[i] * settings[6] +
                                  0.01 * hurst_array[i] * settings[7] +
                                  0.01 * class_array[i] * settings[8]);
            }
            // Original equity positions, carried through the same reordering so the comparison
            // equity can be found again.
            int[] labelsIndexes = new int[priceSeries.Length];
            for (int i = 0; i < priceSeries.Length; i++)
            {
                labelsIndexes[i] = i;
            }

            // Array.Sort(keys, items) reorders items to match the ascending keys but also sorts
            // the key array itself. That is why a fresh copy of totalScores is restored before
            // each call. Identical keys give the same permutation every time, so all arrays stay
            // row-aligned.
            Array.Copy(tickers, sorted_tickers, tickers.Length);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, sorted_tickers);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, rsic_result);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, mm_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, std_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, class_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, ann_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, vol_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, vol1_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, bcoef_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, hurst_array);
            Array.Copy(totalScores, sorted_result, priceSeries.Length);
            Array.Sort(sorted_result, labelsIndexes);
            // Reversal turns every array into descending total-score order, so row 0 holds the
            // best score.
            Array.Reverse(sorted_result);
            Array.Reverse(sorted_tickers);
            Array.Reverse(rsic_result);
            Array.Reverse(mm_array);
            Array.Reverse(std_array);
            Array.Reverse(class_array);
            Array.Reverse(ann_array);
            Array.Reverse(vol_array);
            Array.Reverse(vol1_array);
            Array.Reverse(bcoef_array);
            Array.Reverse(hurst_array);
            Array.Reverse(labelsIndexes);
            // selix is the rank of the equity chosen in diff_comboBox. Combo indices follow the
            // original ticker order, which is why labelsIndexes is searched. It stays 0 when
            // nothing matches.
            int selix = 0;
            for (int i = 0; i < priceSeries.Length; i++)
            {
                if (labelsIndexes[i] == diff_comboBox.SelectedIndex)
                {
                    selix = i;
                }
            }
            // Bolds the table columns whose weight is nonzero. The column order 2 to 10 maps to
            // settings 0, 1, 2, 8, 3, 4, 5, 6, 7.
            if (settings[0] == 0)
            {
                final_result_table.Columns[2].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[2].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[1] == 0)
            {
                final_result_table.Columns[3].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[3].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[2] == 0)
            {
                final_result_table.Columns[4].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[4].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[8] == 0)
            {
                final_result_table.Columns[5].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[5].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[3] == 0)
            {
                final_result_table.Columns[6].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[6].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[4] == 0)
            {
                final_result_table.Columns[7].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[7].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[5] == 0)
            {
                final_result_table.Columns[8].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[8].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[6] == 0)
            {
                final_result_table.Columns[9].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[9].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            if (settings[7] == 0)
            {
                final_result_table.Columns[10].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Regular);
            }
            else
            {
                final_result_table.Columns[10].DefaultCellStyle.Font = new Font(final_result_table.DefaultCellStyle.Font, FontStyle.Bold);
            }
            // Row cells follow the designer column order: ticker, total, then the factors in that
            // same column order. In comparison mode each value is minus the selected equity's
            // value. Example: score 0.05 against 0.03 shows 0.02, and the selected row shows
            // zeros.
            object[][] resultArray = new object[sorted_tickers.Length][];
            for (int i = 0; i < sorted_tickers.Length; i++)
            {
                resultArray[i] = new object[11];
                resultArray[i][0] = sorted_tickers[i];
                if (diff_checkBox.Checked)
                {
                    resultArray[i][1] = sorted_result[i] - sorted_result[selix];
                    resultArray[i][2] = rsic_result[i] - rsic_result[selix];
                    resultArray[i][3] = mm_array[i] - mm_array[selix];
                    resultArray[i][4] = std_array[i] - std_array[selix];
                    resultArray[i][5] = class_array[i] - class_array[selix];
                    resultArray[i][6] = ann_array[i] - ann_array[selix];
                    resultArray[i][7] = vol_array[i] - vol_array[selix];
                    resultArray[i][8] = vol1_array[i] - vol1_array[selix];
                    resultArray[i][9] = bcoef_array[i] - bcoef_array[selix];
                    resultArray[i][10] = hurst_array[i] - hurst_array[selix];
                }
                else
                {
                    resultArray[i][1] = sorted_result[i];
                    resultArray[i][2] = rsic_result[i];
                    resultArray[i][3] = mm_array[i];
                    resultArray[i][4] = std_array[i];
                    resultArray[i][5] = class_array[i];
                    resultArray[i][6] = ann_array[i];
                    resultArray[i][7] = vol_array[i];
                    resultArray[i][8] = vol1_array[i];
                    resultArray[i][9] = bcoef_array[i];
                    resultArray[i][10] = hurst_array[i];
                }
                final_result_table.Rows.Add(resultArray[i]);
            }
            // Moves the selection from the current cell to the compared equity's row.
            if (diff_checkBox.Checked)
            {
                final_result_table.CurrentCell.Selected = false;
                final_result_table.Rows[selix].Selected = true;
            }
        }
        // Enable the UserControl.
        this.Enabled = true;
        pf.Visible = false;
    }

    private void market_scan_Load(object sender, EventArgs e)
    {
        // Owner is dereferenced here, so the form must be shown with an owner. Example: owner at x
        // = 100, width 1200, form width 993 gives x = 100 + 103 = 203, kept between 0 and the
        // working-area width minus the form width.
        Point ownerlocation = this.Owner.Location;
        Rectangle ownerscreen = Screen.PrimaryScreen.WorkingArea;
        Point ownercenter = this.Owner.Location;
        Rectangle screen = Screen.PrimaryScreen.WorkingArea;
        Point loc = new Point(Math.Min(screen.Width - this.Width, Math.Max(0, ownercenter.X + (this.Owner.Width - this.Width) / 2)),
                              Math.Min(ownerscreen.Height - this.Height, Math.Max(0, ownerlocation.Y + (this.Owner.Height - this.Height) / 2)));
        Location = loc;

        //GUI Variables
        dataGridViewWidth = final_result_table.Width;
        // barWidth must be set before ApplySettings, which uses it to bound the ANN time range.
        barWidth = 100;
        barHeight = 450;
        print_margin = 5;
        viewwidth = 0.533333;
        leftmargin = 0.2;
        stepratio = 0.633333;
        nCharts = 3;
        label_rows = new int[nCharts];
        label_rows[0] = 12;
        label_rows[1] = 19;
        label_rows[2] = 1;

        final_result_table.Rows.Clear();
        // Subscribed once per Load. Dismissing the progress window requests cancellation of the
        // running scan.
        pf._Deleted += new ScanProgressForm.ScanDismissedHandler(pf_Deleted);
    }

    private void pf_Deleted(object sender, EventArgs e)
    {
        // CancelAsync only sets CancellationPending. The completion handler sees Cancelled only if
        // the work method checks that flag and sets e.Cancel.
        worker.CancelAsync();
    }

    private void background_doWorkReportProgress(object sender, ProgressChangedEventArgs e)
    {
        // Runs on the UI thread. UserState must be a string or the cast throws.
        pf.progressLabel.Text = (string)e.UserState;
    }

    private void save_file_button_Click(object sender, EventArgs e)
    {
        StreamWriter log;
        String str;
        string startPath = System.Windows.Forms.Application.StartupPath;
        String loc = null;
        // sorted_result is only assigned by the completion handler, so nothing is written before a
        // scan has finished.
        if (sorted_tickers != null && sorted_result != null)
        {
            if (saveFileDialog.ShowDialog() != DialogResult.Cancel)
            {
                loc = saveFileDialog.FileName;
                str = "";
                // Changes the process-wide current directory to the startup folder before the file
                // is opened.
                System.IO.Directory.SetCurrentDirectory(startPath);
                // Overwrites any existing file, writing Windows-1252 text.
                log = new StreamWriter(loc, false, System.Text.Encoding.GetEncoding(1252));

                // The header lists only factors with nonzero weight, in table column order. It
                // ends with "\n", while data rows are separated by "\r\n" and the last row has no
                // line break.
                str = "Equity" + "\t" + "Score" + "\t";
                if (settings[0] != 0)
                {
                    str = str + "Short Term" + "\t";
                }
                if (settings[1] != 0)
                {
                    str = str + "Medium Term" + "\t";
                }
                if (settings[2] != 0)
                {
                    str = str + "Long Term" + "\t";
                }
                if (settings[8] != 0)
                {
                    str = str + "Expected Returns" + "\t";
                }
                if (settings[3] != 0)
                {
                    str = str + "ANN (local)" + "\t";
                }
                if (settings[4] != 0)
                {
                    str = str + "Volatility" + "\t";
                }
                if (settings[5] != 0)
                {
                    str = str + "Vol. Fac." + "\t";
                }
                if (settings[6] != 0)
                {
                    str = str + "Beta Coefficient" + "\t";
                }
                if (settings[7] != 0)
                {
                    str = str + "Hurst Exponent";
                }
                str = str + "\n";

                for (int i = 0; i < priceSeries.Length; i++)
                {
                    str = str + sorted_tickers[i] + "\t";
                    // The total is rounded to 5 decimals and each factor to 6, half away from
                    // zero. ToString uses the current culture, so the decimal separator follows
                    // the locale.
                    double final_result_put = Math.Round(sorted_result[i], 5, MidpointRounding.AwayFromZero);
                    str = str + final_result_put.ToString() + "\t";

                    if (settings[0] != 0)
                    {
                        double short_term_put = Math.Round(rsic_result[i], 6, MidpointRounding.AwayFromZero);
                        str = str + short_term_put.ToString() + "\t";
                    }
                    if (settings[1] != 0)
                    {
                        double medium_term_put = Math.Round(mm_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + medium_term_put.ToString() + "\t";
                    }
                    if (settings[2] != 0)
                    {
                        double long_term_put = Math.Round(std_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + long_term_put.ToString() + "\t";
                    }
                    if (settings[8] != 0)
                    {
                        double cla_term_put = Math.Round(class_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + cla_term_put.ToString() + "\t";
                    }
                    if (settings[3] != 0)
                    {
                        double ann_put = Math.Round(ann_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + ann_put.ToString() + "\t";
                    }
                    if (settings[4] != 0)
                    {
                        double volatility_term_put = Math.Round(vol_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + volatility_term_put.ToString() + "\t";
                    }
                    if (settings[5] != 0)
                    {
                        double short_term_volfac_put = Math.Round(vol1_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + short_term_volfac_put.ToString() + "\t";
                    }
                    if (settings[6] != 0)
                    {
                        double covariance_term_put = Math.Round(bcoef_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + covariance_term_put.ToString() + "\t";
                    }
                    if (settings[7] != 0)
                    {
                        double hurst_term_put = Math.Round(hurst_array[i], 6, MidpointRounding.AwayFromZero);
                        str = str + hurst_term_put.ToString();
                    }
                    if (i < priceSeries.Length - 1)
                    {
                        str = str + "\r\n";
                    }

                    // Each row is written as soon as it is built, and the buffer is reset for the
                    // next equity.
                    log.Write(str);
                    str = "";
                }
                // Closing flushes the buffered text to disk.
                log.Close();
            }
        }
    }
    #endregion
    #endregion
    #endregion
    #region Test Functions

    /// <summary>
    /// Ticking the box only enables the combo. The table updates on the next scan or on a change of
    /// selection.
    /// </summary>
    private void diff_checkBox_CheckedChanged(object sender, EventArgs e)
    {
        if (diff_checkBox.Checked)
        {
            diff_comboBox.Enabled = true;
        }
        else
        {
            diff_comboBox.Enabled = false;
        }
    }

    private void diff_comboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Selecting another comparison equity reruns the whole scan without the availability
        // warnings. During ApplySettings the flag suppresses this.
        if (!setFactorValuesAbsolutely)
        {
            start(false);
        }
    }

    #endregion
}
