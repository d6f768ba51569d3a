/*
 * Keeps a list of parameter series for the regression forecast indicator. Their data sits in eight
 * parallel per-series arrays, with integer range pairs and a double dmax row. Three native
 * buffers, sized at construction and grown by SetDefaults for a longer series, hold the trend and
 * two signal series read back by the Read methods; the finalizer frees them. SetDefaults must run
 * before AddSeries appends a copy of the defaults. RemoveSeries and MoveSeries change one position
 * in every array together. M, counted from 1, selects the series used by the period, offset and
 * Read methods.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The native pointers are NonSerialized, so they are left out when the object is saved; a
/// restored instance allocates new buffers of the saved size.
/// </summary>
[Serializable()]
unsafe public class RegressionModel2
    {
        /// <summary>
        /// Each new dmax row is filled from these values, which are integers assigned to doubles,
        /// and which stay zero until SetDefaults runs.
        /// </summary>
        public double dmax_def_0;
        public double dmax_def_1;
        public double dmax_def_2;
        public double dmax_def_3;
        /// <summary>
        /// There is one two-entry integer row per series. An index i refers to the same series here
        /// and in dmax, N, t0 and delay, because every add, remove and move updates all eight
        /// arrays.
        /// </summary>
        public int[][] Period1Ranges;
        public int[][] Period2Ranges;
        public int[][] Limit1Ranges;
        public int[][] Limit2Ranges;
        public int[] Period1Default;
        public int[] Period2Default;
        public int[] Limit1Default;
        public int[] Limit2Default;
        public string name_long;
        public string name_short;
        public string[] parameters;
        /// <summary>
        /// This array is only resized by AddSeries, so a new series has 0 here.
        /// </summary>
        public int[] delay;
        int N_def;
        int t0_def;
        /// <summary>
        /// This number is 1-based, and index M - 1 is used by CurrentPeriod, CurrentOffset,
        /// SetPeriod and the Read methods.
        /// </summary>
        int M;
        int[] N;
        int[] t0;
        int[] d11;
        int[] d22;
        int[] d33;
        int[] d44;

        double[][] dmax;
        /// <summary>
        /// These buffers hold bufferLength entries: N_def in the constructor, reallocated when
        /// SetDefaults asks for a longer series.
        /// </summary>
        int bufferLength;
        [NonSerialized]
        double* PosSig;
        [NonSerialized]
        int* trend;
        [NonSerialized]
        double* NegSig;

        /// <summary>
        /// Starts with no series, so any M-based call fails with an index error until AddSeries has
        /// run at least M times. N = 1000 gives each buffer 1000 entries.
        /// </summary>
        public RegressionModel2(int N, int M, int signal, int th)
        {
            name_long = "Regression Modeling 2";
            name_short = "Regress2";
            N_def = N; t0_def = th;
            this.M = M;
            int max1 = 0;
            this.N = new int[max1];
            t0 = new int[max1];
            delay = new int[max1];
            Period1Ranges = new int[max1][];
            Period2Ranges = new int[max1][];
            Limit1Ranges = new int[max1][];
            Limit2Ranges = new int[max1][];
            dmax = new double[max1][];
            Period1Default = new int[2];
            Period2Default = new int[2];
            Limit1Default = new int[2];
            Limit2Default = new int[2];
            d11 = new int[1];
            d22 = new int[1];
            d33 = new int[1];
            d44 = new int[1];
            parameters = new string[4];
            Int32* trend1 = (Int32*)Module1.AllocateNativeArray((uint)(N_def * sizeof(Int32)));
            trend = trend1;
            double* PosSig1 = (double*)Module1.AllocateNativeArray((uint)(N_def * sizeof(double)));
            PosSig = PosSig1;
            double* NegSig1 = (double*)Module1.AllocateNativeArray((uint)(N_def * sizeof(double)));
            NegSig = NegSig1;
            bufferLength = N_def;
        }

        [System.Runtime.Serialization.OnDeserialized]
        void AllocateBuffers(System.Runtime.Serialization.StreamingContext context)
        {
            trend = (Int32*)Module1.AllocateNativeArray((uint)(bufferLength * sizeof(Int32)));
            PosSig = (double*)Module1.AllocateNativeArray((uint)(bufferLength * sizeof(double)));
            NegSig = (double*)Module1.AllocateNativeArray((uint)(bufferLength * sizeof(double)));
        }

        void ReleaseBuffers()
        {
            Module1.ReleaseNativeMemory(trend);
            Module1.ReleaseNativeMemory(PosSig);
            Module1.ReleaseNativeMemory(NegSig);
        }

        ~RegressionModel2()
        {
            ReleaseBuffers();
        }

        public void SetDefaults(int N, int t0)
        {
            if (N > bufferLength)
            {
                ReleaseBuffers();
                bufferLength = N;
                AllocateBuffers(new System.Runtime.Serialization.StreamingContext());
            }
            this.N_def = N;this.t0_def = t0;
            dmax_def_0 = 49; dmax_def_1 = 145; dmax_def_2 = 1; dmax_def_3 = 2;
            Period1Default[0] = 1; Period1Default[1] = 75;
            Period2Default[0] = 25; Period2Default[1] = 145;
            Limit1Default[0] = 1; Limit1Default[1] = 12;
            Limit2Default[0] = 1; Limit2Default[1] = 25;
            parameters[0] = "Hanning filtered Moving Average";
            parameters[1] = "Regression Data Length";
            parameters[2] = "Order of Regression Polynomial";
            parameters[3] = "Prediction Horizon";
        }
        /// <summary>
        /// Removes the entry at 0-based index i from each parallel array by copying the entries
        /// before i and after i into an array one shorter. For two series and i = 0, the old entry
        /// 1 becomes entry 0. An empty list gives length -1, so creating the array throws. M keeps
        /// its value.
        /// </summary>
        public void RemoveSeries(int i)
        {
            int[][] remainingPeriod1Ranges = new int[Period1Ranges.Length - 1][];
            Array.Copy(Period1Ranges, 0, remainingPeriod1Ranges, 0, i);
            Array.Copy(Period1Ranges, i + 1, remainingPeriod1Ranges, i, Period1Ranges.Length - i - 1);
            Period1Ranges = remainingPeriod1Ranges;
            int[][] remainingPeriod2Ranges = new int[Period2Ranges.Length - 1][];
            Array.Copy(Period2Ranges, 0, remainingPeriod2Ranges, 0, i);
            Array.Copy(Period2Ranges, i + 1, remainingPeriod2Ranges, i, Period2Ranges.Length - i - 1);
            Period2Ranges = remainingPeriod2Ranges;
            int[][] remainingLimit1Ranges = new int[Limit1Ranges.Length - 1][];
            Array.Copy(Limit1Ranges, 0, remainingLimit1Ranges, 0, i);
            Array.Copy(Limit1Ranges, i + 1, remainingLimit1Ranges, i, Limit1Ranges.Length - i - 1);
            Limit1Ranges = remainingLimit1Ranges;
            int[][] remainingLimit2Ranges = new int[Limit2Ranges.Length - 1][];
            Array.Copy(Limit2Ranges, 0, remainingLimit2Ranges, 0, i);
            Array.Copy(Limit2Ranges, i + 1, remainingLimit2Ranges, i, Limit2Ranges.Length - i - 1);
            Limit2Ranges = remainingLimit2Ranges;
            double[][] remainingDmax = new double[dmax.Length - 1][];
            Array.Copy(dmax, 0, remainingDmax, 0, i);
            Array.Copy(dmax, i + 1, remainingDmax, i, dmax.Length - i - 1);
            dmax = remainingDmax;
            int[] remainingN = new int[N.Length - 1];
            Array.Copy(N, 0, remainingN, 0, i);
            Array.Copy(N, i + 1, remainingN, i, N.Length - i - 1);
            N = remainingN;
            int[] remainingT0 = new int[t0.Length - 1];
            Array.Copy(t0, 0, remainingT0, 0, i);
            Array.Copy(t0, i + 1, remainingT0, i, t0.Length - i - 1);
            t0 = remainingT0;
            int[] remainingDelay = new int[delay.Length - 1];
            Array.Copy(delay, 0, remainingDelay, 0, i);
            Array.Copy(delay, i + 1, remainingDelay, i, delay.Length - i - 1);
            delay = remainingDelay;
        }
        /// <summary>
        /// The count comes from Period1Ranges, and every parallel array grows by one. The new last
        /// series receives newly allocated rows filled from the defaults, N_def and t0_def.
        /// </summary>
        public void AddSeries()
        {
            int count = Period1Ranges.Length + 1;
            Array.Resize(ref Period1Ranges, count);
            Array.Resize(ref Period2Ranges, count);
            Array.Resize(ref Limit1Ranges, count);
            Array.Resize(ref Limit2Ranges, count);
            Array.Resize(ref dmax, count);
            Array.Resize(ref N, count);
            Array.Resize(ref t0, count);
            Array.Resize(ref delay, count);
            Period1Ranges[count - 1] = new int[2];
            Period2Ranges[count - 1] = new int[2];
            Limit1Ranges[count - 1] = new int[2];
            Limit2Ranges[count - 1] = new int[2];
            dmax[count - 1] = new double[4];
            Period1Ranges[count - 1][0] = Period1Default[0];
            Period1Ranges[count - 1][1] = Period1Default[1];
            Period2Ranges[count - 1][0] = Period2Default[0];
            Period2Ranges[count - 1][1] = Period2Default[1];
            Limit1Ranges[count - 1][0] = Limit1Default[0];
            Limit1Ranges[count - 1][1] = Limit1Default[1];
            Limit2Ranges[count - 1][0] = Limit2Default[0];
            Limit2Ranges[count - 1][1] = Limit2Default[1];
            dmax[count - 1][0] = dmax_def_0;
            dmax[count - 1][1] = dmax_def_1;
            dmax[count - 1][2] = dmax_def_2;
            dmax[count - 1][3] = dmax_def_3;
            N[count - 1] = N_def;
            t0[count - 1] = t0_def;
        }
        public int CurrentPeriod()
        {
            return N[M - 1];
        }
        /// <summary>
        /// Reports M, the current series number, not the series count.
        /// </summary>
        public int SeriesCount()
        {
            return M;
        }
        public int CurrentOffset()
        {
            return t0[M - 1];
        }
        public double GetMaxValue(int i, int j)
        {
            return dmax[i][j];
        }
        /// <summary>
        /// Returns the dmax array itself. AddSeries and RemoveSeries replace it, so a stored
        /// reference misses later changes.
        /// </summary>
        public double[][] GetMaxValues()
        {
            return dmax;
        }
        /// <summary>
        /// Start t0 - 2 and count N - t0 + 2 together reach N. With t0 = 5 and N = 60 they are 3
        /// and 57, using t0 of the current series.
        /// </summary>
        public int[] ReadIndices(int N)
        {
            return Module1.SliceIntsFromPointer(trend, t0[M - 1] - 2, N - t0[M - 1]+2);
        }
        /// <summary>
        /// N entries of PosSig are first copied into a fresh array, then cut with the start and
        /// count ReadIndices uses.
        /// </summary>
        public double[] ReadValues(int N)
        {
            double[] values = new double[N];
            Module1.CopyPointerToArrayLocked(PosSig, values, N);
            values = Module1.SliceDoubles(values, t0[M - 1] - 2, N - t0[M - 1] + 2);
            return values;
        }
        public double[] ReadSignal(int N)
        {
            double[] values = new double[N];
            Module1.CopyPointerToArrayLocked(NegSig, values, N);
            values = Module1.SliceDoubles(values, t0[M - 1] - 2, N - t0[M - 1]+2);
            return values;
        }
        public void SetPeriod(int v)
        {
            N[M - 1] = v;
        }
        public void SetCurrentIndex(int M)
        {
            this.M = M;
        }
        /// <summary>
        /// y counts series from 1, whereas GetMaxValue, SetMaxValue, RemoveSeries and MoveSeries
        /// count from 0.
        /// </summary>
        public void SetOffset(int x, int y)
        {
            t0[y - 1] = x;
        }
        public void SetMaxValue(double x, int i, int j)
        {
            dmax[i][j] = x;
        }
        /// <summary>
        /// Swaps positions i and j in all eight arrays. M is unchanged, so it names the position
        /// rather than the series that moved.
        /// </summary>
        public void MoveSeries(int i, int j)
        {
            Module1.SwapIntRows(Period1Ranges, i, j);
            Module1.SwapIntRows(Period2Ranges, i, j);
            Module1.SwapIntRows(Limit1Ranges, i, j);
            Module1.SwapIntRows(Limit2Ranges, i, j);
            Module1.SwapDoubleRows(dmax, i, j);
            Module1.SwapInts(delay, i, j);
            Module1.SwapInts(N, i, j);
            Module1.SwapInts(t0, i, j);
        }

    /// <summary>
    /// Runs reg2_func on the current series (M) with equity index's options: quotes, dates (OLE
    /// days) and window hold at least N entries. The values used go into the series' dmax row.
    /// </summary>
    public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
    {
        NativeStructOps text = new NativeStructOps();
        Module1.SetNativeString(options.window[index], &text);
        fixed (double* q = quotes, d = dates, w = window, m = dmax[M - 1])
        fixed (int* r1 = Period1Ranges[M - 1], r2 = Period2Ranges[M - 1], r3 = Limit1Ranges[M - 1], r4 = Limit2Ranges[M - 1])
        {
            Module1.reg2_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], trend, r1, 2, r2, 2, r3, 2, r4, 2, PosSig, NegSig, m, m + 1, m + 2, m + 3);
        }
        NativeStructOps.Clear(&text);
    }
    }
