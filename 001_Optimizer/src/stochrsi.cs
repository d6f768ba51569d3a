/*
 * Manages a list of stochastic RSI variants in parallel arrays, one row per variant. Each row
 * holds five [low, high] parameter ranges, the first two int and the other three double, along
 * with five levels, a length N, an offset t0 and a delay. SetDefaults fills the template, and
 * AddEntry clones it into a new row. RemoveEntry and ShiftEntries delete or swap that row in every
 * array together so the arrays never drift apart. M is a one-based pointer to the current row for
 * the length and offset getters. Three native buffers of N_def elements back GetIndexSeries,
 * GetValues and GetSignal, which return each buffer from t0-2 onward.
 */
using System;
using System.Windows.Forms;

using ZedGraph;

[Serializable]
public class stochrsi
{

	/// <summary>
	/// Five level templates. AddEntry copies them into slots 0 to 4 of each new dmax row, which is
	/// one slot longer than in the other indicators.
	/// </summary>
	public double dmax_def_0;
	public double dmax_def_1;
	public double dmax_def_2;
	public double dmax_def_3;
	public double dmax_def_4;
	/// <summary>
	/// Pairs [low, high] per variant. Param1 and Param2 are int rows, while Param3 to Param5 are
	/// double rows, so ShiftEntries uses the matching swap helper for each.
	/// </summary>
	public int[][] Param1Ranges;
	public int[][] Param2Ranges;
	public double[][] Param3Ranges;
	public double[][] Param4Ranges;
	public double[][] Param5Ranges;

	public int[] Param1Defaults;
	public int[] Param2Defaults;
	public double[] Param3Defaults;
	public double[] Param4Defaults;
public double[] Param5Defaults;

	public string name_long = "Stochastic RSI";
	public string name_short = "StochRSI";
	public string[] parameters;

	public int[] delay;
	private int N_def;
	private int t0_def;

	/// <summary>
	/// One-based current row. Getters read N[M-1] and t0[M-1], so M must lie between 1 and the
	/// number of rows.
	/// </summary>
	private int M;

	private int[] N;
	private int[] t0;
	private int[] d11;
	private int[] d22;
	private double[] d33;
	private double[] d44;
	private double[] d55;

	/// <summary>
	/// Rows of five levels, parallel to the parameter range rows.
	/// </summary>
	private double[][] dmax;

/// <summary>
/// Native buffers of N_def elements. Marked NonSerialized, they are not saved, so after
/// deserialization they are null.
/// </summary>
[NonSerialized]
unsafe double* valueBuffer;
[NonSerialized]
unsafe double* signalBuffer=null;
[NonSerialized]
unsafe int*indexBuffer=null;

	/// <summary>
	/// Allocates empty lists and a five-name parameters array. No row exists until AddEntry, and
	/// AddEntry copies zeros unless SetDefaults has run first.
	/// </summary>
	unsafe public stochrsi(int N_def, int count, int l_sequence, int t0_def)
	{
		this.N_def = N_def;
		this.t0_def = t0_def;
		M = count;

		N = new int[0];
		t0 = new int[0];
		delay = new int[0];

		Param1Ranges = new int[0][];
		Param2Ranges = new int[0][];
		Param3Ranges = new double[0][];
		Param4Ranges = new double[0][];
		Param5Ranges = new double[0][];

		dmax = new double[0][];
		Param1Defaults = new int[2];
		Param2Defaults = new int[2];
		Param3Defaults = new double[2];
		Param4Defaults = new double[2];
		Param5Defaults = new double[2];

		d11 = new int[1];
		d22 = new int[1];
		d33 = new double[1];
		d44 = new double[1];
		d55 = new double[1];
		
		parameters = new string[5];

unsafe{
indexBuffer =(int*) Module1.AllocateNativeArray((uint)(N_def*sizeof( int ) ));
valueBuffer =(double*) Module1.AllocateNativeArray((uint)(N_def*sizeof( double ) ));
signalBuffer =(double*) Module1.AllocateNativeArray((uint)(N_def*sizeof( double ) ));
}
	}
	/// <summary>
	/// Affects only rows added after this call, because AddEntry reads these fields at that time.
	/// </summary>
	public void SetDefaults(int N_def,int t0_def)
	{
		this.N_def=N_def;
		this.t0_def = t0_def;

		dmax_def_0 = 5.0;
		dmax_def_1 = 59.0f;
		dmax_def_2 = 23.4167;
		dmax_def_3 = 78.3333;
		dmax_def_4=1.9375f;

		Param1Defaults[0] = 2;
		Param1Defaults[1] = 66;

		Param2Defaults[0] = 1;
		Param2Defaults[1] = 62;

		Param3Defaults[0] = 1;
		Param3Defaults[1] = 50;

		Param4Defaults[0] = 16;
		Param4Defaults[1] = 97;

		Param5Defaults[0] = 1;
		Param5Defaults[1] = 10;

		parameters[0] = "Period Length";
		parameters[1] = "OptAMA Period Length";
		parameters[2] = "Stochastic Oscillator Lower Limit";
		parameters[3] = "Stochastic Oscillator Upper Limit";
		parameters[4] = "Limit for Sideway Trend";
	}
	/// <summary>
	/// Drops zero-based row position from all ten arrays by copying the slices around it into
	/// arrays one shorter. With four rows and position 0, rows 1 to 3 become rows 0 to 2. M is left
	/// as is. On empty arrays, the length -1 allocation throws before anything changes.
	/// </summary>
	public void RemoveEntry(int position)
	{
		int[][] temp_int;
		double[][] temp_double;
		double[][] temp_double2;
		temp_int = null;
		temp_double = null;
		temp_double2 = null;
		int[] temp_int2;
		int[] temp_int3;
		int[] temp_int4;

		temp_int = new int[Param1Ranges.Length - 1][];
		Array.Copy(Param1Ranges, 0, temp_int, 0, position);
		Array.Copy(Param1Ranges, position + 1, temp_int, position, Param1Ranges.Length - position - 1);
		Param1Ranges = temp_int;

		temp_int = new int[Param2Ranges.Length - 1][];
		Array.Copy(Param2Ranges, 0, temp_int, 0, position);
		Array.Copy(Param2Ranges, position + 1, temp_int, position, Param2Ranges.Length - position - 1);
		Param2Ranges = temp_int;
		temp_double = new double[Param3Ranges.Length - 1][];
		Array.Copy(Param3Ranges, 0, temp_double, 0, position);
		Array.Copy(Param3Ranges, position + 1, temp_double, position, Param3Ranges.Length - position - 1);
		Param3Ranges = temp_double;
		temp_double = new double[Param4Ranges.Length - 1][];
		Array.Copy(Param4Ranges, 0, temp_double, 0, position);
		Array.Copy(Param4Ranges, position + 1, temp_double, position, Param4Ranges.Length - position - 1);
		Param4Ranges = temp_double;
		temp_double = new double[Param5Ranges.Length - 1][];
		Array.Copy(Param5Ranges, 0, temp_double, 0, position);
		Array.Copy(Param5Ranges, position + 1, temp_double, position, Param5Ranges.Length - position - 1);
		Param5Ranges = temp_double;

		temp_double2 = new double[dmax.Length - 1][];
		Array.Copy(dmax, 0, temp_double2, 0, position);
		Array.Copy(dmax, position + 1, temp_double2, position, dmax.Length - position - 1);
		dmax = temp_double2;

		temp_int2 = new int[N.Length - 1];
		Array.Copy(N, 0, temp_int2, 0, position);
		Array.Copy(N, position + 1, temp_int2, position, N.Length - position - 1);
		N = temp_int2;
		temp_int3 = new int[t0.Length - 1];
		Array.Copy(t0, 0, temp_int3, 0, position);
		Array.Copy(t0, position + 1, temp_int3, position, t0.Length - position - 1);
		t0 = temp_int3;
		temp_int4 = new int[delay.Length - 1];
		Array.Copy(delay, 0, temp_int4, 0, position);
		Array.Copy(delay, position + 1, temp_int4, position, delay.Length - position - 1);
		delay = temp_int4;
	}
    /// <summary>
    /// Appends one row everywhere, filled from the defaults. Because dmax rows are created here
    /// with five slots, SetLevel accepts slot index 4 for rows made this way.
    /// </summary>
    public void AddEntry()
    {
        int position;

        // The array length after growth; index position - 1 is the new row.
        position = Param1Ranges.Length + 1;

        Array.Resize(ref Param1Ranges, position);


        Array.Resize(ref Param2Ranges, position);


        Array.Resize(ref Param3Ranges, position);


        Array.Resize(ref Param4Ranges, position);


        Array.Resize(ref Param5Ranges, position);


        Array.Resize(ref dmax, position);


        Array.Resize(ref N, position);


        Array.Resize(ref t0, position);


        Array.Resize(ref delay, position);

        Param1Ranges[position - 1] = new int[2];
        Param2Ranges[position - 1] = new int[2];
        Param3Ranges[position - 1] = new double[2];
        Param4Ranges[position - 1] = new double[2];
        Param5Ranges[position - 1] = new double[2];
        dmax[position - 1] = new double[5];

        Param1Ranges[position - 1][0] = Param1Defaults[0];
        Param1Ranges[position - 1][1] = Param1Defaults[1];

        Param2Ranges[position - 1][0] = Param2Defaults[0];
        Param2Ranges[position - 1][1] = Param2Defaults[1];

        Param3Ranges[position - 1][0] = Param3Defaults[0];
        Param3Ranges[position - 1][1] = Param3Defaults[1];

        Param4Ranges[position - 1][0] = Param4Defaults[0];
        Param4Ranges[position - 1][1] = Param4Defaults[1];

        Param5Ranges[position - 1][0] = Param5Defaults[0];
        Param5Ranges[position - 1][1] = Param5Defaults[1];

        dmax[position - 1][0] = dmax_def_0;
        dmax[position - 1][1] = dmax_def_1;
        dmax[position - 1][2] = dmax_def_2;
        dmax[position - 1][3] = dmax_def_3;
        dmax[position - 1][4] = dmax_def_4;

        N[position - 1] = N_def;
        t0[position - 1] = t0_def;
    }

	public int GetLength()
	{

		int count_N;
		count_N = N[M - 1];
		return count_N;
	}
	public int GetCurrentIndex()
	{

		int count;
		count =M;
		return count;
	}
	public int GetOffset()
	{

		int count_N;
		count_N =t0[M - 1];
		return count_N;
	}
	/// <summary>
	/// j is a zero-based row and k a level slot from 0 to 4.
	/// </summary>
	public double GetLevel(int j,int k)
	{

		double get_dmaxx;
		get_dmaxx =dmax[j][k];
		return get_dmaxx;
	}

	/// <summary>
	/// The returned array is the object's own, so a caller's edits are seen here.
	/// </summary>
	public double [][] GetLevels()
	{

		double[][] get_dmaxx;
		get_dmaxx = dmax;
		return get_dmaxx;
	}
/// <summary>
/// Slices the int buffer from t0-2 for N-t0+2 elements using row M-1's offset. With N = 50 and t0 =
/// 5, this gives start 3 and count 47, ending at element 49. Starting two elements before t0 keeps
/// the two entries just ahead of the offset.
/// </summary>
unsafe	public int[] GetIndexSeries(int N)
	{
		int[] indices = null;

indices = Module1.SliceIntsFromPointer( indexBuffer , t0[M-1]-2 , N - t0[M - 1]+2);



		return indices;
	}
/// <summary>
/// Copies N elements from the first double buffer, so N should be at most N_def. It then applies
/// the same start and count as GetIndexSeries so the outputs align.
/// </summary>
unsafe	public double[] GetValues(int N)
	{
		double[] doubles=new double[N];
Module1.CopyPointerToArrayLocked(valueBuffer , doubles , N);
		doubles = Module1.SliceDoubles( doubles , t0[M-1]-2 ,  N - t0[M - 1]+2);
		return doubles;
	}


/// <summary>
/// Same copy and slice as GetValues, taken from the second double buffer.
/// </summary>
unsafe	public double[] GetSignal(int N)
	{
		double[] doubles=new double[N];
Module1.CopyPointerToArrayLocked(signalBuffer , doubles , N);
		doubles = Module1.SliceDoubles( doubles , t0[M-1]-2 ,  N - t0[M - 1]+2);
		return doubles;
	}
	/// <summary>
	/// Sets the length for the current row M only.
	/// </summary>
	public void SetLength(int N)
	{
		this.N[M - 1] = N;
	}

public void SetCurrentIndex(int count)
{
M=count;
}
/// <summary>
/// count is one-based, so count = 1 updates row 0.
/// </summary>
public void SetOffset(int t0_def,int count)
{
	t0[count-1]=t0_def;
}

/// <summary>
/// Writes dmax[count][j], treating count as a zero-based row and j as a level slot from 0 to 4.
/// </summary>
public void SetLevel(double dmax_def,int count,int j)
{
	dmax[count][j] = dmax_def;
}


	/// <summary>
	/// Swaps rows pos1 and pos2 in every array, both range kinds, levels, delay, N and t0 included,
	/// so the variants stay whole when reordered.
	/// </summary>
	public void ShiftEntries(int pos1, int pos2)
	{
		Module1.SwapIntRows(Param1Ranges, pos1, pos2);
		Module1.SwapIntRows(Param2Ranges, pos1, pos2);
		Module1.SwapDoubleRows(Param3Ranges, pos1, pos2);
		Module1.SwapDoubleRows(Param4Ranges, pos1, pos2);
		Module1.SwapDoubleRows(Param5Ranges, pos1, pos2);
		Module1.SwapDoubleRows(dmax, pos1, pos2);
		Module1.SwapInts(delay, pos1, pos2);
		Module1.SwapInts(N, pos1, pos2);
		Module1.SwapInts(t0, pos1, pos2);
	}

	/// <summary>
	/// Runs stochrsi_func on the current series (M) with equity index's options: quotes, dates (OLE
	/// days) and window hold at least N entries. The values used go into the series' dmax row.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, r3 = Param3Ranges[M - 1], r4 = Param4Ranges[M - 1], r5 = Param5Ranges[M - 1], m = dmax[M - 1])
		fixed (int* r1 = Param1Ranges[M - 1], r2 = Param2Ranges[M - 1])
		{
			Module1.stochrsi_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], indexBuffer, r1, 2, r2, 2, r3, 2, r4, 2, r5, 2, valueBuffer, signalBuffer, m, m + 1, m + 2, m + 3, m + 4);
		}
		NativeStructOps.Clear(&text);
	}
}
