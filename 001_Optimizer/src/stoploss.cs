/*
 * Stores the per-row parameters of a trailing stop-loss model and reads result series out of four
 * native buffers. Each row is spread across seven parallel arrays (Param1Rows, Param2Rows,
 * Param3Rows, dmax, N, t0, delay), and AddRow, RemoveRow and MoveRow keep them the same length and
 * order. The constructor creates no rows. SetDefaults fills the templates that AddRow copies, so
 * it should run before rows are added. M is the selected row as a 1-based number that the getters
 * turn into an index with M - 1, while GetDmax and SetDmax take a 0-based row.
 */
using System;

[Serializable()]
public class stoploss
{
    /// <summary>
    /// AddRow copies these into a new row's three dmax columns; they stay 0.0 until SetDefaults
    /// runs.
    /// </summary>
    public double dmax_def_0, dmax_def_1, dmax_def_2;
    /// <summary>
    /// One inner array per row; AddRow gives each Param row two entries and each dmax row three,
    /// and all of these arrays always change length together.
    /// </summary>
    public int[][] Param1Rows;
    public double[][] Param2Rows, Param3Rows;
    /// <summary>
    /// Two-entry templates for new Param rows, allocated as zeros by the constructor and filled by
    /// SetDefaults.
    /// </summary>
    public int[] Param1Defaults;
    public double[] Param2Defaults, Param3Defaults;


    public string name_long, name_short;
    public string[] parameters; 
    /// <summary>
    /// Per-row value kept aligned with the other row arrays.
    /// </summary>
    public int[] delay;
	public bool lock_limit;

    /// <summary>
    /// N_def and t0_def seed N and t0 for each new row; M is the 1-based number of the selected
    /// row.
    /// </summary>
    int N_def, t0_def, M;
    int[] N, t0, d11;
    double[] d22, d33;
    double[][] dmax;
    /// <summary>
    /// The native buffers are excluded from serialization, so an instance loaded from saved
    /// settings has null pointers here and no buffers of its own.
    /// </summary>
    [NonSerialized()]
    unsafe int* indexBuffer;
    [NonSerialized()]
    unsafe double* primaryBuffer, secondaryBuffer, tertiaryBuffer;
	
    //Constructor
    unsafe public stoploss(int length, int row, int reserved, int startIndex)
    {
        name_long = "Trailing Stop-Loss";
        name_short = "Stop-Loss";

        N_def = length; t0_def = startIndex;
        M = row;

        // All per-row arrays start empty, so GetWindow, GetStartIndex and the series getters index
        // out of range until AddRow has created row M.
        int count = 0; N = new int[count]; t0 = new int[count]; delay = new int[count]; 
        Param1Rows = new int[count][]; Param2Rows = new double[count][]; Param3Rows = new double[count][]; dmax = new double[count][];
        Param1Defaults = new int[2]; Param2Defaults = new double[2]; Param3Defaults = new double[2];
        d11 = new int[1]; d22 = new double[1]; d33 = new double[1];
        parameters = new string[3];

        // The byte count is length times the element size: a length of 1000 asks for 4000 bytes
        // here and 8000 for each double buffer. A negative length, or one too large to multiply
        // without overflow, takes the -1 branch, which the uint cast turns into uint.MaxValue.
        indexBuffer = (int*)Module1.AllocateNativeArray((uint)((uint)N_def <= 1073741823u ? N_def * 4 : -1));
        primaryBuffer = (double*)Module1.AllocateNativeArray((uint)((uint)N_def <= 536870911u ? N_def * 8 : -1));
        secondaryBuffer = (double*)Module1.AllocateNativeArray((uint)((uint)N_def <= 536870911u ? N_def * 8 : -1));
        tertiaryBuffer = (double*)Module1.AllocateNativeArray((uint)((uint)N_def <= 536870911u ? N_def * 8 : -1));
		lock_limit=false;
    }

    //Defaults
    public void SetDefaults(int length, int startIndex)
    {
        // Changing N_def and t0_def here affects only rows added afterwards; existing rows keep
        // their own N and t0.
        N_def = length; t0_def = startIndex;
        dmax_def_0 = 1.0; dmax_def_1 = 5.0; dmax_def_2 = 5.0;
        Param1Defaults[0] = 1; Param1Defaults[1] = 1;
        Param2Defaults[0] = 1.0; Param2Defaults[1] = 15.0;
        Param3Defaults[0] = 1.0; Param3Defaults[1] = 15.0; 
        parameters[0] = "OptAMA(Adapt. Mov. Avg)"; parameters[1] = "Sell Limit(%)"; parameters[2] = "Buy Limit(%)";
    }

    //Methods
    public void RemoveRow(int index)
    {
        // index is 0-based, and each array is rebuilt from the elements before it and those after
        // it, so with three rows and index 1, rows 0 and 2 remain. M is left as it is, so the
        // selected number then names whichever row has shifted into that position.
        int[][] intRows = null; double[][] doubleRows = null;
        int[] newDelay; int[] newN; int[] newT0;

        intRows = new int[Param1Rows.Length - 1][]; Array.Copy(Param1Rows, 0, intRows, 0, index); Array.Copy(Param1Rows, index + 1, intRows, index, Param1Rows.Length - index - 1); Param1Rows = intRows;
        doubleRows = new double[Param2Rows.Length - 1][]; Array.Copy(Param2Rows, 0, doubleRows, 0, index); Array.Copy(Param2Rows, index + 1, doubleRows, index, Param2Rows.Length - index - 1); Param2Rows = doubleRows;
        doubleRows = new double[Param3Rows.Length - 1][]; Array.Copy(Param3Rows, 0, doubleRows, 0, index); Array.Copy(Param3Rows, index + 1, doubleRows, index, Param3Rows.Length - index - 1); Param3Rows = doubleRows;
        doubleRows = new double[dmax.Length - 1][]; Array.Copy(dmax, 0, doubleRows, 0, index); Array.Copy(dmax, index + 1, doubleRows, index, dmax.Length - index - 1); dmax = doubleRows;
        newN = new int[N.Length - 1]; Array.Copy(N, 0, newN, 0, index); Array.Copy(N, index + 1, newN, index, N.Length - index - 1); N = newN;
        newT0 = new int[t0.Length - 1]; Array.Copy(t0, 0, newT0, 0, index); Array.Copy(t0, index + 1, newT0, index, t0.Length - index - 1); t0 = newT0;
        newDelay = new int[delay.Length - 1]; Array.Copy(delay, 0, newDelay, 0, index); Array.Copy(delay, index + 1, newDelay, index, delay.Length - index - 1); delay = newDelay;
    }

    public void AddRow()
    {
        // Grows every per-row array by one and fills the new last row from the defaults, copying
        // values so later edits to a row never touch the templates.
        int count = Param1Rows.Length + 1;
        Array.Resize(ref Param1Rows, count); Array.Resize(ref Param2Rows, count); Array.Resize(ref Param3Rows, count); Array.Resize(ref dmax, count);
        Array.Resize(ref N, count); Array.Resize(ref t0, count); Array.Resize(ref delay, count);

        Param1Rows[count - 1] = new int[2]; Param2Rows[count - 1] = new double[2]; Param3Rows[count - 1] = new double[2]; dmax[count - 1] = new double[3];
        Param1Rows[count - 1][0] = Param1Defaults[0]; Param1Rows[count - 1][1] = Param1Defaults[1];
        Param2Rows[count - 1][0] = Param2Defaults[0]; Param2Rows[count - 1][1] = Param2Defaults[1];
        Param3Rows[count - 1][0] = Param3Defaults[0]; Param3Rows[count - 1][1] = Param3Defaults[1];
        dmax[count - 1][0] = dmax_def_0; dmax[count - 1][1] = dmax_def_1; dmax[count - 1][2] = dmax_def_2;
        // delay is not set here, so the new row's delay stays 0 from Array.Resize.
        N[count - 1] = N_def; t0[count - 1] = t0_def;
    }

    public int GetWindow()
    {
        // M is 1-based, so with M = 1 this reads N[0].
        int window = N[M - 1];
        return window;
    }

    public int GetSelectedRow()
    {
        int row = M;
        return row;
    }

    public int GetStartIndex()
    {
        int start = t0[M - 1];
        return start;
    }

    public double GetDmax(int row, int column)
    {
        // row here is 0-based, unlike M: GetDmax(0, 2) reads the third column of the first row.
        double value = dmax[row][column];
        return value;
    }

    public double[][] GetDmaxRows()
    {
        // Returns the stored jagged array itself, not a copy, so a caller's changes alter this
        // model's rows.
        double[][] rows = dmax;
        return rows;
    }

    unsafe public int[] GetIndexSeries(int N)
    {
        // The parameter N hides the field N. The offset starts two entries before the selected
        // row's start index, and the count makes the slice end at position N: with N = 100 and t0
        // = 10 it starts at 8 with length 92. The start index must be at least 2 to keep the
        // offset non-negative.
        int[] series = null; series = Module1.SliceIntsFromPointer(indexBuffer, t0[M - 1] - 2, (N - t0[M - 1] + 2));
        return series;
    }

    unsafe public double[] GetPrimarySeries(int N)
    {
        // Copies the first N values from the native buffer into a managed array, then slices with
        // the same offset and count as GetIndexSeries.
        double[] series = null; series = new double[N]; Module1.CopyPointerToArrayLocked(primaryBuffer, series, N);
        series = Module1.SliceDoubles(series, t0[M - 1] - 2, N - t0[M - 1] + 2);
        return series;
    }

    unsafe public double[] GetSecondarySeries(int N)
    {
        double[] series = null; series = new double[N]; Module1.CopyPointerToArrayLocked(secondaryBuffer, series, N);
        series = Module1.SliceDoubles(series, t0[M - 1] - 2, N - t0[M - 1] + 2);
        return series;
    }

    unsafe public double[] GetTertiarySeries(int N)
    {
        double[] series = null; series = new double[N]; Module1.CopyPointerToArrayLocked(tertiaryBuffer, series, N);
        series = Module1.SliceDoubles(series, t0[M - 1] - 2, N - t0[M - 1] + 2);
        return series;
    }

    public void SetWindow(int window)
    {
        N[M - 1] = window;
    }

    public void SetSelectedRow(int row)
    {
        M = row;
    }

    public void SetStartIndex(int start, int row)
    {
        // Unlike SetWindow, the row is passed explicitly, but it is still a 1-based number.
        t0[row - 1] = start;
    }

    public void SetDmax(double value, int row, int column)
    {
        // row and column are 0-based, as in GetDmax.
        dmax[row][column] = value;
    }

    public void MoveRow(int first, int second)
    {
        // Swaps the two rows in all seven per-row arrays together so each row's values stay
        // aligned; M is not updated.
        Module1.SwapIntRows(Param1Rows, first, second); Module1.SwapDoubleRows(Param2Rows, first, second); Module1.SwapDoubleRows(Param3Rows, first, second); Module1.SwapDoubleRows(dmax, first, second);
        Module1.SwapInts(delay, first, second); Module1.SwapInts(N, first, second); Module1.SwapInts(t0, first, second);
    }

    /// <summary>
    /// Runs stoploss_func on the current series (M) with equity index's options: quotes, dates (OLE
    /// days) and window hold at least N entries. The values used go into the series' dmax row.
    /// </summary>
    public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
    {
        NativeStructOps text = new NativeStructOps();
        Module1.SetNativeString(options.window[index], &text);
        fixed (double* q = quotes, d = dates, w = window, r2 = Param2Rows[M - 1], r3 = Param3Rows[M - 1], m = dmax[M - 1])
        fixed (int* r1 = Param1Rows[M - 1])
        {
            Module1.stoploss_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], indexBuffer, r1, 2, r2, 2, r3, 2, primaryBuffer, secondaryBuffer, tertiaryBuffer, m, m + 1, m + 2, lock_limit);
        }
        NativeStructOps.Clear(&text);
    }
}
