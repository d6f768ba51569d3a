/*
 * Keeps the settings of an adaptive momentum indicator as numbered entries. Each entry is one row
 * at the same index across parallel arrays: integer, double and step ranges, three dmax values,
 * window size N, start offset t0 and delay. SetDefaults fills the defaults that AddEntry copies
 * into each new row, so it must run before the first AddEntry. RemoveEntry and SwapEntries keep
 * the arrays aligned. M picks the current entry, one-based. Three native buffers, sized from the
 * constructor's N_def, back the series getters, which copy the data out and drop the first t0 - 2
 * points.
 */
using System;
using System.Windows.Forms;

[Serializable]
public class momentum_iir
{
    /// <summary>
    /// Per-entry defaults. SetDefaults sets them, and AddEntry copies them into each new dmax row.
    /// </summary>
    public double dmax_def_0;
    public double dmax_def_1;
    public double dmax_def_2;

    /// <summary>
    /// One two-element range per entry. AddEntry copies the Default*Range values element by
    /// element, so later changes to the defaults leave existing rows unchanged.
    /// </summary>
    public int[][] ParamIntRanges;
    public double[][] ParamDoubleRanges;
    public int[][] ParamStepRanges;
    public int[]    DefaultIntRange;
    public double[] DefaultDoubleRange;
    public int[]    DefaultStepRange;

    public string name_long;
    public string name_short;
    public string[] parameters;
    /// <summary>
    /// Kept aligned by add, remove and swap. AddEntry leaves the new element at 0, and nothing else
    /// in this class writes it.
    /// </summary>
    public int[] delay;

    private int N_def;
    private int t0_def;
    /// <summary>
    /// One-based index of the current entry. The getters and SetWindowSize use row M - 1, so M must
    /// lie between 1 and the entry count.
    /// </summary>
    private int M;
    private int[] N;
    private int[] t0;
    private int[] d11;
    private double[] d22;
    private int[] d33;
    private double[][] dmax;
    /// <summary>
    /// Fields marked NonSerialized are not written out, so an instance restored by deserialization
    /// holds null pointers here.
    /// </summary>
    [NonSerialized]
    private unsafe double* forwardBuffer;
    [NonSerialized]
    private unsafe int* intBuffer;
    [NonSerialized]
    private unsafe double* backwardBuffer;

    public momentum_iir(int N_def, int M, int numLayers, int t0_def)
    {
        name_long = "Momentum - Adaptiv";
        name_short = "Momentum-Adapt";
        this.N_def = N_def;
        this.t0_def = t0_def;
        this.M = M;
        N = new Int32[0];
        t0 = new Int32[0];
        delay = new Int32[0];
        ParamIntRanges = new Int32[0][];
        ParamDoubleRanges = new Double[0][];
        ParamStepRanges = new Int32[0][];
        dmax = new double[0][];
        DefaultIntRange = new Int32[2];
        DefaultDoubleRange = new Double[2];
        DefaultStepRange = new Int32[2];
        d11 = new Int32[1];
        d22 = new Double[1];
        d33 = new Int32[1];
        parameters = new String[3];

        unsafe
        {
            // The byte size is N_def times the element size. The guard keeps the product within 32
            // bits; a larger or negative N_def (a negative value casts to a huge uint) requests
            // uint.MaxValue instead. Example: N_def = 1000 gives 4000 bytes here and 8000 for each
            // double buffer.
            intBuffer = (int*)Module1.AllocateNativeArray((uint)this.N_def <= 1073741823u ? (uint)(this.N_def * 4) : uint.MaxValue);
            forwardBuffer = (double*)Module1.AllocateNativeArray((uint)this.N_def <= 536870911u ? (uint)(this.N_def * 8) : uint.MaxValue);
            backwardBuffer = (double*)Module1.AllocateNativeArray((uint)this.N_def <= 536870911u ? (uint)(this.N_def * 8) : uint.MaxValue);
        }
    }

    /// <summary>
    /// Changes the values used for entries added later, but does not resize the buffers. They keep
    /// the size given to the constructor.
    /// </summary>
    public void SetDefaults(int N_def, int t0_def)
    {
        this.N_def = N_def;
        this.t0_def = t0_def;

        dmax_def_0 = 62;
        dmax_def_1 = 2.0393778579786400;
        dmax_def_2 = 6;

        DefaultIntRange[0] = 20;
        DefaultIntRange[1] = 120;

        DefaultDoubleRange[0] = 1;
        DefaultDoubleRange[1] = 15;

        DefaultStepRange[0] = 1;
        DefaultStepRange[1] = 70;

        parameters[0] = "Upper Limit of OptAMA";
        parameters[1] = "Lower Limit of OptAMA";
        parameters[2] = "Momentum Time Delay";
    }

    /// <summary>
    /// Removes row nr (zero-based) from every parallel array by copying the elements before and
    /// after it into arrays one shorter. Example: with 4 rows and nr = 1, row 0 is kept, and rows 2
    /// and 3 move to 1 and 2. On empty arrays the length -1 makes the allocation throw
    /// OverflowException. M is left as it is.
    /// </summary>
    public void RemoveEntry(int nr)
    {
        int[][] temp_i = null;
        double[][] temp_d = null;
        temp_i = new int[ParamIntRanges.Length - 1][];
        Array.Copy(ParamIntRanges, 0, temp_i, 0, nr);
        Array.Copy(ParamIntRanges, nr + 1, temp_i, nr, ParamIntRanges.Length - nr - 1);
        ParamIntRanges = temp_i;

        temp_d = new double[ParamDoubleRanges.Length - 1][];
        Array.Copy(ParamDoubleRanges, 0, temp_d, 0, nr);
        Array.Copy(ParamDoubleRanges, nr + 1, temp_d, nr, ParamDoubleRanges.Length - nr - 1);
        ParamDoubleRanges = temp_d;

        temp_i = new int[ParamStepRanges.Length - 1][];
        Array.Copy(ParamStepRanges, 0, temp_i, 0, nr);
        Array.Copy(ParamStepRanges, nr + 1, temp_i, nr, ParamStepRanges.Length - nr - 1);
        ParamStepRanges = temp_i;

        temp_d = new double[dmax.Length - 1][];
        Array.Copy(dmax, 0, temp_d, 0, nr);
        Array.Copy(dmax, nr + 1, temp_d, nr, dmax.Length - nr - 1);
        dmax = temp_d;

        int[] temp_ar = new int[N.Length - 1];
        Array.Copy(N, 0, temp_ar, 0, nr);
        Array.Copy(N, nr + 1, temp_ar, nr, N.Length - nr - 1);
        N = temp_ar;

        temp_ar = new int[t0.Length - 1];
        Array.Copy(t0, 0, temp_ar, 0, nr);
        Array.Copy(t0, nr + 1, temp_ar, nr, t0.Length - nr - 1);
        t0 = temp_ar;

        temp_ar = new int[delay.Length - 1];
        Array.Copy(delay, 0, temp_ar, 0, nr);
        Array.Copy(delay, nr + 1, temp_ar, nr, delay.Length - nr - 1);
        delay = temp_ar;
    }
    /// <summary>
    /// Array.Resize keeps the existing rows, so only the new last row needs filling.
    /// </summary>
    public void AddEntry()
    {
        int size = ParamIntRanges.Length + 1;
        Array.Resize(ref ParamIntRanges, size);
        Array.Resize(ref ParamDoubleRanges, size);
        Array.Resize(ref ParamStepRanges, size);
        Array.Resize(ref dmax, size);
        Array.Resize(ref N, size);
        Array.Resize(ref t0, size);
        Array.Resize(ref delay, size);

        ParamIntRanges[size - 1] = new int[2];
        ParamDoubleRanges[size - 1] = new double[2];
        ParamStepRanges[size - 1] = new int[2];
        dmax[size - 1] = new double[3];

        ParamIntRanges[size - 1][0] = DefaultIntRange[0];
        ParamIntRanges[size - 1][1] = DefaultIntRange[1];

        ParamDoubleRanges[size - 1][0] = DefaultDoubleRange[0];
        ParamDoubleRanges[size - 1][1] = DefaultDoubleRange[1];

        ParamStepRanges[size - 1][0] = DefaultStepRange[0];
        ParamStepRanges[size - 1][1] = DefaultStepRange[1];

        dmax[size - 1][0] = dmax_def_0;
        dmax[size - 1][1] = dmax_def_1;
        dmax[size - 1][2] = dmax_def_2;

        N[size - 1] = N_def;
        t0[size - 1] = t0_def;
    }
    public int GetWindowSize()
    {
        int temp = N[M - 1];
        return temp;
    }

    public int GetCurrentIndex()
    {
        int temp = M;
        return temp;
    }
    public int GetStartOffset()
    {
         int temp = t0[M - 1];
         return temp;
    }
    public double GetMaxValue(int i, int j)
    {
        double temp = dmax[i][j];
        return temp;
    }
    public double[][] GetMaxValues()
    {
        double [][] temp = dmax;
        return temp;
    }


    /// <summary>
    /// The parameter N is the series length and hides the field N. Start t0 - 2 with count N - (t0
    /// - 2) ends at index N - 1. Example: N = 500 and t0 = 30 start at 28 and take 472 values.
    /// </summary>
    public unsafe int[] GetIntSeries(int N)
    {
        int[] temp = null;
        temp = Module1.SliceIntsFromPointer(intBuffer, t0[M - 1] - 2, (N) - (t0[M - 1] - 2));
        int[] returnValue = temp;
        return returnValue;
    }

    public unsafe double[] GetForwardSeries(int N)
    {
        double[] temp = null;
        temp = new double[N];
        // Copies the first N doubles of the native buffer before slicing, so N must not exceed the
        // N_def the buffer was sized for.
        Module1.CopyPointerToArrayLocked(forwardBuffer, temp, N);
        temp = Module1.SliceDoubles(temp, t0[M - 1] - 2, (N) - (t0[M - 1] - 2));
        double[] returnValue = temp;
        return returnValue;
    }

    public unsafe double[] GetBackwardSeries(int N)
    {
        double[] temp = null;
        temp = new double[N];
        Module1.CopyPointerToArrayLocked(backwardBuffer, temp, N);
        temp = Module1.SliceDoubles(temp, t0[M - 1] - 2, (N) - (t0[M - 1] - 2));
        double[] returnValue = temp;
        return returnValue;
    }

    /// <summary>
    /// this.N is the per-entry array; N is the new value stored at row M - 1.
    /// </summary>
    public void SetWindowSize(int N)
    {
        this.N[M - 1] = N;
    }

    public void SetCurrentIndex(int N)
    {
        M = N;
    }
    /// <summary>
    /// nr is one-based here, while SetMaxValue, RemoveEntry and SwapEntries take zero-based
    /// indexes.
    /// </summary>
    public void SetStartOffset(int temp, int nr)
    {
        t0[nr - 1] = temp;
    }

    public void SetMaxValue(double temp, int i, int j)
    {
        dmax[i][j] = temp;
    }

    /// <summary>
    /// Exchanges rows i and j in every parallel array, so each entry's values stay together.
    /// </summary>
    public void SwapEntries(int i, int j)
    {
        Module1.SwapIntRows(ParamIntRanges,i,j);
        Module1.SwapDoubleRows(ParamDoubleRanges,i,j);
        Module1.SwapIntRows(ParamStepRanges,i,j);
        Module1.SwapDoubleRows(dmax,i,j);
        Module1.SwapInts(delay,i,j);
        Module1.SwapInts(N, i, j);
        Module1.SwapInts(t0, i, j);
    }

    /// <summary>
    /// Runs momentum_iir_func on the current series (M) with equity index's options: quotes, dates (OLE
    /// days) and window hold at least N entries. The values used go into the series' dmax row.
    /// </summary>
    public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
    {
        NativeStructOps text = new NativeStructOps();
        Module1.SetNativeString(options.window[index], &text);
        fixed (double* q = quotes, d = dates, w = window, r2 = ParamDoubleRanges[M - 1], m = dmax[M - 1])
        fixed (int* r1 = ParamIntRanges[M - 1], r3 = ParamStepRanges[M - 1])
        {
            Module1.momentum_iir_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], intBuffer, r1, 2, r2, 2, r3, 2, forwardBuffer, backwardBuffer, m, m + 1, m + 2);
        }
        NativeStructOps.Clear(&text);
    }
}
