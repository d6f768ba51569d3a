/*
 * Keeps a list of parameter series for the parabolic stop-and-reverse indicator. Their data sits
 * in eight parallel per-series arrays. Period1 ranges are integer pairs, and the other three range
 * kinds are double pairs. Three native buffers, sized at construction, hold the trend and the two
 * signal series that the Read methods return. SetDefaults must come before AddSeries, which
 * appends a copy of the defaults. RemoveSeries and MoveSeries act on the same position in every
 * array. The 1-based M selects the series used by the period, offset and Read methods.
 */
using System;
using System.Windows.Forms;

/// <summary>
/// The pointer fields carry NonSerialized, so serialization neither saves nor restores them.
/// </summary>
[Serializable()]
unsafe public class parabolic
    {
        /// <summary>
        /// These values seed each new dmax row in AddSeries and are zero before SetDefaults.
        /// </summary>
        public double dmax_def_0;
        public double dmax_def_1;
        public double dmax_def_2;
        public double dmax_def_3;
        /// <summary>
        /// Range rows hold two entries per series. Position i here matches position i in dmax, N,
        /// t0 and delay, because add, remove and move always change the eight arrays together.
        /// </summary>
        public int[][] Period1Ranges;
        public double[][] Period2Ranges;
        public double[][] Limit1Ranges;
        public double[][] Limit2Ranges;
        public int[] Period1Default;
        public double[] Period2Default;
        public double[] Limit1Default;
        public double[] Limit2Default;
        public string name_long;
        public string name_short;
        public string[] parameters;
        /// <summary>
        /// AddSeries only resizes this array, so a newly added series holds 0 here.
        /// </summary>
        public int[] delay;
        int N_def;
        int t0_def;
        /// <summary>
        /// This 1-based number is read as index M - 1 by CurrentPeriod, CurrentOffset, SetPeriod
        /// and the three Read methods.
        /// </summary>
        int M;
        int[] N;
        int[] t0;
        int[] d11;
        double[] d22;
        double[] d33;
        double[] d44;

        double[][] dmax;
        /// <summary>
        /// Each buffer gets N_def entries, allocated only in the constructor. SetDefaults later
        /// changes N_def but does not resize these buffers.
        /// </summary>
        [NonSerialized]
        double* PosSig;
        [NonSerialized]
        double* NegSig;
        [NonSerialized]
        int* trend;

        /// <summary>
        /// All per-series arrays start with length zero, so the M-based methods index out of range
        /// until at least M series have been added. With N = 300, each of the three buffers has 300
        /// entries.
        /// </summary>
        public parabolic(int N, int M, int signal, int th)
        {
            name_long = "Parabolic SAR";
            name_short = "Parabolic";
            N_def = N; t0_def = th;
            this.M = M;
            int max1 = 0;
            this.N = new int[max1];
            t0 = new int[max1];
            delay = new int[max1];
            Period1Ranges = new int[max1][];
            Period2Ranges = new double[max1][];
            Limit1Ranges = new double[max1][];
            Limit2Ranges = new double[max1][];
            dmax = new double[max1][];
            Period1Default = new int[2];
            Period2Default = new double[2];
            Limit1Default = new double[2];
            Limit2Default = new double[2];
            d11 = new int[1];
            d22 = new double[1];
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
            dmax_def_0 = 6.0; dmax_def_1 = 0.001; dmax_def_2 = 0.01; dmax_def_3 = 0.01;
            Period1Default[0] = 1; Period1Default[1] = 30;
            Period2Default[0] = 0.001; Period2Default[1] = 0.04;
            Limit1Default[0] = 0.005; Limit1Default[1] = 0.04;
            Limit2Default[0] = 0.01; Limit2Default[1] = 0.3;
            parameters[0] = "OptAMA (adaptive MA)";
            parameters[1] = "Initial acceleration";
            parameters[2] = "Acceleration Step";
            parameters[3] = "Max Acceleration";
        }
        /// <summary>
        /// Takes a 0-based i and rebuilds each parallel array one shorter, copying the entries
        /// before i and then the entries after i shifted down. With four series and i = 3, entries
        /// 0 to 2 are kept and nothing is shifted. With no series, creating a length -1 array
        /// throws. M is not touched.
        /// </summary>
        public void RemoveSeries(int i)
        {
            int[][] remainingPeriod1Ranges = new int[Period1Ranges.Length - 1][];
            Array.Copy(Period1Ranges, 0, remainingPeriod1Ranges, 0, i);
            Array.Copy(Period1Ranges, i + 1, remainingPeriod1Ranges, i, Period1Ranges.Length - i - 1);
            Period1Ranges = remainingPeriod1Ranges;
            double[][] remainingPeriod2Ranges = new double[Period2Ranges.Length - 1][];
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
        /// The new count is Period1Ranges.Length + 1, and all eight arrays are resized to it. The
        /// new last series gets new two-entry rows and a four-entry dmax row copied from the
        /// defaults, so it shares no array with them.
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
            Period2Ranges[count - 1] = new double[2];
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
        /// Gives back M, the current series number, not how many series exist.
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
        /// Hands out the live dmax array. AddSeries and RemoveSeries swap in a new array, so a kept
        /// reference stops reflecting them.
        /// </summary>
        public double[][] GetMaxValues()
        {
            return dmax;
        }
        /// <summary>
        /// The start t0 - 2 plus the count N - t0 + 2 equals N. With t0 = 20 and N = 200, the start
        /// is 18 and the count 182, using the current series' t0.
        /// </summary>
        public int[] ReadIndices(int N)
        {
            return Module1.SliceIntsFromPointer(trend, t0[M - 1] - 2, N - t0[M - 1] + 2);
        }
        /// <summary>
        /// PosSig is first copied, N entries, into a new array, which is then cut with the same
        /// start and count as ReadIndices.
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
        /// The second argument is a 1-based series number, unlike the 0-based indices of
        /// GetMaxValue, SetMaxValue, RemoveSeries and MoveSeries.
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
        /// Exchanges positions i and j in all eight arrays at once. M still names the same
        /// position, which now holds the other series.
        /// </summary>
        public void MoveSeries(int i, int j)
        {
            Module1.SwapIntRows(Period1Ranges, i, j);
            Module1.SwapDoubleRows(Period2Ranges, i, j);
            Module1.SwapDoubleRows(Limit1Ranges, i, j);
            Module1.SwapDoubleRows(Limit2Ranges, i, j);
            Module1.SwapDoubleRows(dmax, i, j);
            Module1.SwapInts(delay, i, j);
            Module1.SwapInts(N, i, j);
            Module1.SwapInts(t0, i, j);
        }

    /// <summary>
    /// Runs parabolic_func on the current series (M) with equity index's options: quotes, dates (OLE
    /// days) and window hold at least N entries. The values used go into the series' dmax row.
    /// </summary>
    public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
    {
        NativeStructOps text = new NativeStructOps();
        Module1.SetNativeString(options.window[index], &text);
        fixed (double* q = quotes, d = dates, w = window, r2 = Period2Ranges[M - 1], r3 = Limit1Ranges[M - 1], r4 = Limit2Ranges[M - 1], m = dmax[M - 1])
        fixed (int* r1 = Period1Ranges[M - 1])
        {
            Module1.parabolic_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], trend, r1, 2, r2, 2, r3, 2, r4, 2, PosSig, NegSig, m, m + 1, m + 2, m + 3);
        }
        NativeStructOps.Clear(&text);
    }
    }
