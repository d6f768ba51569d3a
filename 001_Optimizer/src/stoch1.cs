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
            int[][] remainingPeriod1Ranges = new int[Period1Ranges.Length - 1][];
            Array.Copy(Period1Ranges, 0, remainingPeriod1Ranges, 0, i);
            Array.Copy(Period1Ranges, i + 1, remainingPeriod1Ranges, i, Period1Ranges.Length - i - 1);
            Period1Ranges = remainingPeriod1Ranges;
            int[][] remainingPeriod2Ranges = new int[Period2Ranges.Length - 1][];
            Array.Copy(Period2Ranges, 0, remainingPeriod2Ranges, 0, i);
            Array.Copy(Period2Ranges, i + 1, remainingPeriod2Ranges, i, Period2Ranges.Length - i - 1);
            Period2Ranges = remainingPeriod2Ranges;
            double[][] remainingLimit1Ranges = new double[Limit1Ranges.Length - 1][];
            Array.Copy(Limit1Ranges, 0, remainingLimit1Ranges, 0, i);
            Array.Copy(Limit1Ranges, i + 1, remainingLimit1Ranges, i, Limit1Ranges.Length - i - 1);
            Limit1Ranges = remainingLimit1Ranges;
            double[][] remainingLimit2Ranges = new double[Limit2Ranges.Length - 1][];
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
        /// Grows every parallel array by one, taking the count from Period1Ranges. The new last
        /// slot gets freshly allocated rows filled from the defaults, so later edits to that series
        /// never reach the default arrays.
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
            Limit1Ranges[count - 1] = new double[2];
            Limit2Ranges[count - 1] = new double[2];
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
        /// Returns M, the current series number, not the length of the per-series arrays.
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
        /// Returns the dmax array itself. AddSeries and RemoveSeries replace it, so a reference
        /// kept by the caller does not see later adds and removes.
        /// </summary>
        public double[][] GetMaxValues()
        {
            return dmax;
        }
        /// <summary>
        /// The start t0 - 2 and the count N - t0 + 2 always add up to N. For t0 = 10 and N = 100
        /// that gives start 8 and count 92, with t0 taken from the current series.
        /// </summary>
        public int[] ReadIndices(int N)
        {
            return Module1.SliceIntsFromPointer(trend, t0[M - 1] - 2, N - t0[M - 1] + 2);
        }
        /// <summary>
        /// First copies N entries of PosSig into a new array, then cuts it with the same start and
        /// count as ReadIndices.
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
            values = Module1.SliceDoubles(values, t0[M - 1] - 2, N - t0[M - 1] + 2);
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
