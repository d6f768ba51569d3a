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
            int[][] a1_int;
            int[][] a2_int;
            int[][] a3_int;
            int[][] a4_int;
            double[][] a5_double;
            a1_int = null; a3_int = null; a4_int = null; a2_int = null; a5_double = null;
            int[] a1, a2, a3;
            a1 = null; a2 = null; a3 = null;
            a1_int = new int[Period1Ranges.Length - 1][];
            Array.Copy(Period1Ranges, 0, a1_int, 0, i);
            Array.Copy(Period1Ranges, i + 1, a1_int, i, Period1Ranges.Length - i - 1);
            Period1Ranges = a1_int;
            a2_int = new int[Period2Ranges.Length - 1][];
            Array.Copy(Period2Ranges, 0, a2_int, 0, i);
            Array.Copy(Period2Ranges, i + 1, a2_int, i, Period2Ranges.Length - i - 1);
            Period2Ranges = a2_int;
            a3_int = new int[Limit1Ranges.Length - 1][];
            Array.Copy(Limit1Ranges, 0, a3_int, 0, i);
            Array.Copy(Limit1Ranges, i + 1, a3_int, i, Limit1Ranges.Length - i - 1);
            Limit1Ranges = a3_int;
            a4_int = new int[Limit2Ranges.Length - 1][];
            Array.Copy(Limit2Ranges, 0, a4_int, 0, i);
            Array.Copy(Limit2Ranges, i + 1, a4_int, i, Limit2Ranges.Length - i - 1);
            Limit2Ranges = a4_int;
            a5_double = new double[dmax.Length - 1][];
            Array.Copy(dmax, 0, a5_double, 0, i);
            Array.Copy(dmax, i + 1, a5_double, i, dmax.Length - i - 1);
            dmax = a5_double;
            a2 = new int[N.Length - 1];
            Array.Copy(N, 0, a2, 0, i);
            Array.Copy(N, i + 1, a2, i, N.Length - i - 1);
            N = a2;
            a1 = new int[t0.Length - 1];
            Array.Copy(t0, 0, a1, 0, i);
            Array.Copy(t0, i + 1, a1, i, t0.Length - i - 1);
            t0 = a1;
            a3 = new int[delay.Length - 1];
            Array.Copy(delay, 0, a3, 0, i);
            Array.Copy(delay, i + 1, a3, i, delay.Length - i - 1);
            delay = a3;
        }
        /// <summary>
        /// The count comes from Period1Ranges, and every parallel array grows by one. The new last
        /// series receives newly allocated rows filled from the defaults, N_def and t0_def.
        /// </summary>
        public void AddSeries()
        {
            int a1 = Period1Ranges.Length + 1;
            Array.Resize(ref Period1Ranges, a1);
            Array.Resize(ref Period2Ranges, a1);
            Array.Resize(ref Limit1Ranges, a1);
            Array.Resize(ref Limit2Ranges, a1);
            Array.Resize(ref dmax, a1);
            Array.Resize(ref N, a1);
            Array.Resize(ref t0, a1);
            Array.Resize(ref delay, a1);
            Period1Ranges[a1 - 1] = new int[2];
            Period2Ranges[a1 - 1] = new int[2];
            Limit1Ranges[a1 - 1] = new int[2];
            Limit2Ranges[a1 - 1] = new int[2];
            dmax[a1 - 1] = new double[4];
            Period1Ranges[a1 - 1][0] = Period1Default[0];
            Period1Ranges[a1 - 1][1] = Period1Default[1];
            Period2Ranges[a1 - 1][0] = Period2Default[0];
            Period2Ranges[a1 - 1][1] = Period2Default[1];
            Limit1Ranges[a1 - 1][0] = Limit1Default[0];
            Limit1Ranges[a1 - 1][1] = Limit1Default[1];
            Limit2Ranges[a1 - 1][0] = Limit2Default[0];
            Limit2Ranges[a1 - 1][1] = Limit2Default[1];
            dmax[a1 - 1][0] = dmax_def_0;
            dmax[a1 - 1][1] = dmax_def_1;
            dmax[a1 - 1][2] = dmax_def_2;
            dmax[a1 - 1][3] = dmax_def_3;
            N[a1 - 1] = N_def;
            t0[a1 - 1] = t0_def;
        }
        public int CurrentPeriod()
        {
            int result = N[M - 1];
            return result;
        }
        /// <summary>
        /// Reports M, the current series number, not the series count.
        /// </summary>
        public int SeriesCount()
        {
            int result = M;
            return result;
        }
        public int CurrentOffset()
        {
            int result = t0[M - 1];
            return result;
        }
        public double GetMaxValue(int i, int j)
        {
            double result = dmax[i][j];
            return result;
        }
        /// <summary>
        /// Returns the dmax array itself. AddSeries and RemoveSeries replace it, so a stored
        /// reference misses later changes.
        /// </summary>
        public double[][] GetMaxValues()
        {
            double[][] result = dmax;
            return result;
        }
        /// <summary>
        /// Start t0 - 2 and count N - t0 + 2 together reach N. With t0 = 5 and N = 60 they are 3
        /// and 57, using t0 of the current series.
        /// </summary>
        public int[] ReadIndices(int N)
        {
            int[] Xl = null;
            Xl = Module1.SliceIntsFromPointer(trend, t0[M - 1] - 2, N - t0[M - 1]+2);
            int[] result = Xl;
            return result;
        }
        /// <summary>
        /// N entries of PosSig are first copied into a fresh array, then cut with the start and
        /// count ReadIndices uses.
        /// </summary>
        public double[] ReadValues(int N)
        {
            double[] Xl = null;
            Xl = new double[N];
            Module1.CopyPointerToArrayLocked(PosSig, Xl, N);
            Xl = Module1.SliceDoubles(Xl, t0[M - 1] - 2, N - t0[M - 1] + 2);
            double[] result = Xl;
            return result;
        }
        public double[] ReadSignal(int N)
        {
            double[] Xl = null;
            Xl = new double[N];
            Module1.CopyPointerToArrayLocked(NegSig, Xl, N);
            Xl = Module1.SliceDoubles(Xl, t0[M - 1] - 2, N - t0[M - 1]+2);
            double[] result = Xl;
            return result;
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
