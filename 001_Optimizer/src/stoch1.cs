/*
 * Keeps a list of parameter series for the stochastic oscillator. Their data sits in eight
 * parallel per-series arrays. Three native buffers, sized at construction, hold the trend and the
 * two signal series that the Read methods return. SetDefaults has to run before AddSeries, which
 * appends a series copied from the defaults. RemoveSeries and MoveSeries drop or swap one position
 * in all eight arrays together. M is the 1-based number of the current series, and the period,
 * offset and Read methods all work on that series.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The three pointer fields are NonSerialized, so they are neither written nor restored along with
/// the rest of the object.
/// </summary>
[Serializable()]
unsafe public class stoch1
    {
        /// <summary>
        /// AddSeries copies these four values into the dmax row of each new series; they stay zero
        /// until SetDefaults runs.
        /// </summary>
        public double dmax_def_0;
        public double dmax_def_1;
        public double dmax_def_2;
        public double dmax_def_3;
        /// <summary>
        /// Each series has one two-entry range row here. Index i in these arrays and in dmax, N, t0
        /// and delay always belongs to the same series, because adding, removing and moving change
        /// all eight together.
        /// </summary>
        public int[][] Period1Ranges;
        public int[][] Period2Ranges;
        public double[][] Limit1Ranges;
        public double[][] Limit2Ranges;
        public int[] Period1Default;
        public int[] Period2Default;
        public double[] Limit1Default;
        public double[] Limit2Default;
        public string name_long;
        public string name_short;
        public string[] parameters;
        /// <summary>
        /// AddSeries only resizes this array, so a new series starts with 0 here.
        /// </summary>
        public int[] delay;
        int N_def;
        int t0_def;
        /// <summary>
        /// This 1-based number is turned into index M - 1 by CurrentPeriod, CurrentOffset,
        /// SetPeriod and the Read methods.
        /// </summary>
        int M;
        int[] N;
        int[] t0;
        int[] d11;
        int[] d22;
        double[] d33;
        double[] d44;

        double[][] dmax;
        /// <summary>
        /// Each buffer is allocated once in the constructor with N_def entries. A later SetDefaults
        /// changes N_def but not the size of these buffers.
        /// </summary>
        [NonSerialized]
        int* trend;
        [NonSerialized]
        double* PosSig;
        [NonSerialized]
        double* NegSig;

        /// <summary>
        /// Every per-series array starts empty, so the M-based methods index past the end until
        /// AddSeries has added at least M series. With N = 500, each buffer holds 500 entries.
        /// </summary>
        public stoch1(int N, int M, int signal, int th)
        {
            name_long = "Stochastic Oscillator 1";
            name_short = "Stoch1";
            N_def = N; t0_def = th;
            this.M = M;
            int max1 = 0;
            this.N = new int[max1];
            t0 = new int[max1];
            delay = new int[max1];
            Period1Ranges = new int[max1][];
            Period2Ranges = new int[max1][];
            Limit1Ranges = new double[max1][];
            Limit2Ranges = new double[max1][];
            dmax = new double[max1][];
            Period1Default = new int[2];
            Period2Default = new int[2];
            Limit1Default = new double[2];
            Limit2Default = new double[2];
            d11 = new int[1];
            d22 = new int[1];
            d33 = new double[1];
            d44 = new double[1];
            parameters = new string[4];
            Int32* trend1 = (Int32*)Module1.AllocateNativeArray((uint)(N_def * sizeof(Int32)));
            trend = trend1;
            double* PosSig1 = (double*)Module1.AllocateNativeArray((uint)(N_def * sizeof(double)));
            PosSig = PosSig1;
            double* NegSig1 = (double*)Module1.AllocateNativeArray((uint)(N_def * sizeof(double)));
            NegSig = NegSig1;
        }
        public void SetDefaults(int N, int t0)
        {
            this.N_def = N;this.t0_def = t0;
            dmax_def_0 = 1.0; dmax_def_1 = 15.0; dmax_def_2 = 24.6667; dmax_def_3 = 20.0;
            Period1Default[0] = 1; Period1Default[1] = 14;
            Period2Default[0] = 7; Period2Default[1] = 33;
            Limit1Default[0] = 6.0; Limit1Default[1] = 58.0;
            Limit2Default[0] = 20.0; Limit2Default[1] = 87.0;
            parameters[0] = "Stochastic Period Length";
            parameters[1] = "OptAMA Period Length";
            parameters[2] = "Stochastic Oscillator Limit";
            parameters[3] = "Limit for Sideway Trend";
        }
        /// <summary>
        /// i is 0-based. The method builds a one-shorter copy of each parallel array: the part
        /// before i, then the part after i shifted down by one. For three series and i = 1, entry 0
        /// stays and entry 2 moves to 1. With no series the new length is -1, so creating the array
        /// throws. M is left unchanged.
        /// </summary>
        public void RemoveSeries(int i)
        {
            int[][] a1_int;
            double[][] a2_double;
            int[][] a3_int;
            double[][] a4_double;
            double[][] a5_double;
            a1_int = null; a3_int = null; a4_double = null; a2_double = null; a5_double = null;
            int[] a1, a2, a3;
            a1 = null; a2 = null; a3 = null;
            a1_int = new int[Period1Ranges.Length - 1][];
            Array.Copy(Period1Ranges, 0, a1_int, 0, i);
            Array.Copy(Period1Ranges, i + 1, a1_int, i, Period1Ranges.Length - i - 1);
            Period1Ranges = a1_int;
            a3_int = new int[Period2Ranges.Length - 1][];
            Array.Copy(Period2Ranges, 0, a3_int, 0, i);
            Array.Copy(Period2Ranges, i + 1, a3_int, i, Period2Ranges.Length - i - 1);
            Period2Ranges = a3_int;
            a2_double = new double[Limit1Ranges.Length - 1][];
            Array.Copy(Limit1Ranges, 0, a2_double, 0, i);
            Array.Copy(Limit1Ranges, i + 1, a2_double, i, Limit1Ranges.Length - i - 1);
            Limit1Ranges = a2_double;
            a4_double = new double[Limit2Ranges.Length - 1][];
            Array.Copy(Limit2Ranges, 0, a4_double, 0, i);
            Array.Copy(Limit2Ranges, i + 1, a4_double, i, Limit2Ranges.Length - i - 1);
            Limit2Ranges = a4_double;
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
        /// Grows every parallel array by one, taking the count from Period1Ranges. The new last
        /// slot gets freshly allocated rows filled from the defaults, so later edits to that series
        /// never reach the default arrays.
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
            Limit1Ranges[a1 - 1] = new double[2];
            Limit2Ranges[a1 - 1] = new double[2];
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
        /// Returns M, the current series number, not the length of the per-series arrays.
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
        /// Returns the dmax array itself. AddSeries and RemoveSeries replace it, so a reference
        /// kept by the caller does not see later adds and removes.
        /// </summary>
        public double[][] GetMaxValues()
        {
            double[][] result = dmax;
            return result;
        }
        /// <summary>
        /// The start t0 - 2 and the count N - t0 + 2 always add up to N. For t0 = 10 and N = 100
        /// that gives start 8 and count 92, with t0 taken from the current series.
        /// </summary>
        public int[] ReadIndices(int N)
        {
            int[] Xl = null;
            Xl = Module1.SliceIntsFromPointer(trend, t0[M - 1] - 2, N - t0[M - 1] + 2);
            int[] result = Xl;
            return result;
        }
        /// <summary>
        /// First copies N entries of PosSig into a new array, then cuts it with the same start and
        /// count as ReadIndices.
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
            Xl = Module1.SliceDoubles(Xl, t0[M - 1] - 2, N - t0[M - 1] + 2);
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
        /// y is a 1-based series number, while GetMaxValue, SetMaxValue, RemoveSeries and
        /// MoveSeries take 0-based indices.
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
        /// Swaps positions i and j in all eight parallel arrays. M is not adjusted, so afterwards
        /// it names the same position, which now holds the other series.
        /// </summary>
        public void MoveSeries(int i, int j)
        {
            Module1.SwapIntRows(Period1Ranges, i, j);
            Module1.SwapIntRows(Period2Ranges, i, j);
            Module1.SwapDoubleRows(Limit1Ranges, i, j);
            Module1.SwapDoubleRows(Limit2Ranges, i, j);
            Module1.SwapDoubleRows(dmax, i, j);
            Module1.SwapInts(delay, i, j);
            Module1.SwapInts(N, i, j);
            Module1.SwapInts(t0, i, j);
        }

    /// <summary>
    /// Runs stoch1_func on the current series (M) with equity index's options: quotes, dates (OLE
    /// days) and window hold at least N entries. The values used go into the series' dmax row.
    /// </summary>
    public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
    {
        NativeStructOps text = new NativeStructOps();
        Module1.SetNativeString(options.window[index], &text);
        fixed (double* q = quotes, d = dates, w = window, r3 = Limit1Ranges[M - 1], r4 = Limit2Ranges[M - 1], m = dmax[M - 1])
        fixed (int* r1 = Period1Ranges[M - 1], r2 = Period2Ranges[M - 1])
        {
            Module1.stoch1_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], trend, r1, 2, r2, 2, r3, 2, r4, 2, PosSig, NegSig, m, m + 1, m + 2, m + 3);
        }
        NativeStructOps.Clear(&text);
    }
    }
