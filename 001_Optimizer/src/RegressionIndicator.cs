/*
 * Holds a list of regression-prediction variants as parallel arrays indexed by row: four integer
 * [low, high] parameter ranges, four levels, a length N, an offset t0 and a delay. New rows are
 * cloned from the defaults that SetDefaults writes. Removal and swapping touch every array alike
 * to keep the rows aligned. The one-based M selects which row's length and offset the getters use.
 * Four native buffers sized N_def are allocated at construction. GetIndexSeries, GetValues,
 * GetSmoothed and GetPredictions each return the part of one buffer that starts at t0-2.
 */
using System;
using System.Windows.Forms;

using ZedGraph;

[Serializable]
public class RegressionIndicator
{
	
	/// <summary>
	/// Templates for the four level slots of each new dmax row, set by SetDefaults and read by
	/// AddEntry.
	/// </summary>
	public double dmax_def_0;
	public double dmax_def_1;
	public double dmax_def_2;
	public double dmax_def_3;
	/// <summary>
	/// Each row is a two-element int pair copied from the matching Param*Defaults. All four ranges
	/// are int here, so no double rows are involved when rows are swapped.
	/// </summary>
	public int[][] Param1Ranges;
	public int[][] Param2Ranges;
	public int[][] Param3Ranges;
	public int[][] Param4Ranges;

	public int[] Param1Defaults;
	public int[] Param2Defaults;
	public int[] Param3Defaults;
	public int[] Param4Defaults;

	public string name_long = "Regression Modeling 1";
	public string name_short = "Regress1";
	public string[] parameters;
	public int[] delay;

	private int N_def;
	private int t0_def;

	/// <summary>
	/// Current variant, counted from 1. N[M-1] and t0[M-1] are read with it, so it must name an
	/// existing row.
	/// </summary>
	private int M;

	private int[] N;
	private int[] t0;
	private int[] d11;
	private int[] d22;
	private int[] d33;
	private int[] d44;


	/// <summary>
	/// Four levels per variant, in rows parallel to the parameter ranges.
	/// </summary>
	private double[][] dmax;


/// <summary>
/// Four native buffers: one int buffer and three double buffers, each N_def elements long. They are
/// excluded from serialization, so a deserialized copy carries null pointers.
/// </summary>
[NonSerialized]
unsafe double* valueBuffer;
[NonSerialized]
unsafe double* smoothedBuffer ;
[NonSerialized]
unsafe int*indexBuffer;
[NonSerialized]
unsafe double* predictionBuffer;

	/// <summary>
	/// All lists start empty, so call SetDefaults and then AddEntry before using the getters. Until
	/// SetDefaults runs, the default pairs are all zero and AddEntry copies those zeros. The count
	/// argument becomes M without any check against the row count.
	/// </summary>
	unsafe public RegressionIndicator(int N_def, int count, int l_sequence, int t0_def)
	{
		this.N_def = N_def;
		this.t0_def = t0_def;
		M = count;

		N = new int[0];
		t0 = new int[0];
		delay = new int[0];

		Param1Ranges = new int[0][];
		Param2Ranges = new int[0][];
		Param3Ranges = new int[0][];
		Param4Ranges = new int[0][];

		dmax = new double[0][];
		Param1Defaults = new int[2];
		Param2Defaults = new int[2];
		Param3Defaults = new int[2];
		Param4Defaults = new int[2];

		d11 = new int[1];
		d22 = new int[1];
		d33 = new int[1];
		d44 = new int[1];
		
		parameters = new string[4];

unsafe{
indexBuffer =(int*) Module1.AllocateNativeArray((uint)(N_def*sizeof( int ) ));
valueBuffer =(double*) Module1.AllocateNativeArray((uint)(N_def*sizeof( double ) ));
smoothedBuffer =(double*) Module1.AllocateNativeArray((uint)(N_def*sizeof( double ) ));
predictionBuffer =(double*) Module1.AllocateNativeArray((uint)(N_def*sizeof( double ) ));
}





	}
	/// <summary>
	/// Writes the values AddEntry will copy from now on and does not touch rows that already exist.
	/// </summary>
	public void SetDefaults(int N_def,int t0_def)
	{
		this.N_def=N_def;
		this.t0_def = t0_def;

		dmax_def_0 = 57.0f;
		dmax_def_1 = 89.0f;
		dmax_def_2 = 1.0f;
		dmax_def_3 = 1.0f;

		Param1Defaults[0] = 1;
		Param1Defaults[1] = 60;

		Param2Defaults[0] = 25;
		Param2Defaults[1] = 145;

		Param3Defaults[0] = 1;
		Param3Defaults[1] = 11;

		Param4Defaults[0] = 1;
		Param4Defaults[1] = 20;

		parameters[0] = "Hanning filtered Moving Average";
		parameters[1] = "Regression Data Length";
		parameters[2] = "Order of Regression Polynomial";
		parameters[3] = "Prediction Horizon";
	
	}
	/// <summary>
	/// Removes zero-based row position from every array. Elements before it are copied in place,
	/// and those after it are copied one slot down, leaving arrays one shorter. M is not adjusted.
	/// If the arrays are empty, the new length is -1 and the first allocation throws.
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
		temp_int = new int[Param3Ranges.Length - 1][];
		Array.Copy(Param3Ranges, 0, temp_int, 0, position);
		Array.Copy(Param3Ranges, position + 1, temp_int, position, Param3Ranges.Length - position - 1);
		Param3Ranges = temp_int;
		temp_int = new int[Param4Ranges.Length - 1][];
		Array.Copy(Param4Ranges, 0, temp_int, 0, position);
		Array.Copy(Param4Ranges, position + 1, temp_int, position, Param4Ranges.Length - position - 1);
		Param4Ranges = temp_int;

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
    /// Adds a row at the end of every array, keeping them parallel. The delay for the new row stays
    /// zero because Array.Resize zero-fills new slots.
    /// </summary>
    public void AddEntry()
    {
        int position;

        // Row count after growth; the new row is index position - 1.
        position = Param1Ranges.Length + 1;

        Array.Resize(ref Param1Ranges, position);


        Array.Resize(ref Param2Ranges, position);


        Array.Resize(ref Param3Ranges, position);
		Array.Resize(ref Param4Ranges, position);



        Array.Resize(ref dmax, position);


        Array.Resize(ref N, position);


        Array.Resize(ref t0, position);


        Array.Resize(ref delay, position);


        Param1Ranges[position - 1] = new int[2];
        Param2Ranges[position - 1] = new int[2];
        Param3Ranges[position - 1] = new int[2];
        Param4Ranges[position - 1] = new int[2];
        dmax[position - 1] = new double[4];

        Param1Ranges[position - 1][0] = Param1Defaults[0];
        Param1Ranges[position - 1][1] = Param1Defaults[1];

        Param2Ranges[position - 1][0] = Param2Defaults[0];
        Param2Ranges[position - 1][1] = Param2Defaults[1];

        Param3Ranges[position - 1][0] = Param3Defaults[0];
        Param3Ranges[position - 1][1] = Param3Defaults[1];

        Param4Ranges[position - 1][0] = Param4Defaults[0];
        Param4Ranges[position - 1][1] = Param4Defaults[1];

        dmax[position - 1][0] = dmax_def_0;
        dmax[position - 1][1] = dmax_def_1;
        dmax[position - 1][2] = dmax_def_2;
        dmax[position - 1][3] = dmax_def_3;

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
	/// j is a zero-based row, and k a level slot from 0 to 3.
	/// </summary>
	public double GetLevel(int j,int k)
	{

		double get_dmaxx;
		get_dmaxx =dmax[j][k];
		return get_dmaxx;
	}

	/// <summary>
	/// Hands out the internal array itself, not a copy.
	/// </summary>
	public double [][] GetLevels()
	{

		double[][] get_dmaxx;
		get_dmaxx = dmax;
		return get_dmaxx;
	}

/// <summary>
/// Slices the int buffer starting at t0-2 with count N-t0+2, using the t0 of row M-1. For N = 200
/// and t0 = 30, that is start 28 and count 172, so the slice ends at element 199.
/// </summary>
unsafe	public int[] GetIndexSeries(int N)
	{
		int[] indices = null;

indices = Module1.SliceIntsFromPointer( indexBuffer , t0[M-1]-2 , N - t0[M - 1]+2);



		return indices;
	}
	/// <summary>
	/// Copies N elements of the first double buffer, which must not exceed its N_def size. It then
	/// applies the same cut as GetIndexSeries, so the indices and values stay paired.
	/// </summary>
	unsafe	public double[] GetValues(int N)
	{
		double[] doubles=new double[N];
		Module1.CopyPointerToArrayLocked(valueBuffer , doubles , N);
		doubles = Module1.SliceDoubles( doubles , t0[M-1]-2 ,  N - t0[M - 1]+2);
		return doubles;
	}


	/// <summary>
	/// Same copy and cut as GetValues, read from the second double buffer.
	/// </summary>
	unsafe	public double[] GetSmoothed(int N)
	{
		double[] doubles=new double[N];
		Module1.CopyPointerToArrayLocked(smoothedBuffer , doubles , N);
		doubles = Module1.SliceDoubles( doubles , t0[M-1]-2 ,  N - t0[M - 1]+2);
		return doubles;
	}


	/// <summary>
	/// Same copy and cut again, read from the third double buffer.
	/// </summary>
	unsafe	public double[] GetPredictions(int N)
	{
		double[] doubles=new double[N];
		Module1.CopyPointerToArrayLocked(predictionBuffer , doubles , N);
		doubles = Module1.SliceDoubles( doubles , t0[M-1]-2 ,  N - t0[M - 1]+2);
		return doubles;
	}
	/// <summary>
	/// Changes N only for the current row M.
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
/// count counts from 1 here, the same as M.
/// </summary>
public void SetOffset(int t0_def,int count)
{
	t0[count-1]=t0_def;
}

/// <summary>
/// count is passed straight to dmax as a zero-based row, and j is the level slot.
/// </summary>
public void SetLevel(double dmax_def,int count,int j)
{
	dmax[count][j] = dmax_def;
}


	/// <summary>
	/// Swaps two rows in all nine arrays at once, so a variant's ranges, levels, length, offset and
	/// delay move together.
	/// </summary>
	public void ShiftEntries(int pos1, int pos2)
	{
		Module1.SwapIntRows(Param1Ranges, pos1, pos2);
		Module1.SwapIntRows(Param2Ranges, pos1, pos2);
		Module1.SwapIntRows(Param3Ranges, pos1, pos2);
		Module1.SwapIntRows(Param4Ranges, pos1, pos2);
		Module1.SwapDoubleRows(dmax, pos1, pos2);
		Module1.SwapInts(delay, pos1, pos2);
		Module1.SwapInts(N, pos1, pos2);
		Module1.SwapInts(t0, pos1, pos2);
	}

	/// <summary>
	/// Runs reg1_func on the current series (M) with equity index's options: quotes, dates (OLE
	/// days) and window hold at least N entries. The values used go into the series' dmax row.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, m = dmax[M - 1])
		fixed (int* r1 = Param1Ranges[M - 1], r2 = Param2Ranges[M - 1], r3 = Param3Ranges[M - 1], r4 = Param4Ranges[M - 1])
		{
			Module1.reg1_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], indexBuffer, r1, 2, r2, 2, r3, 2, r4, 2, valueBuffer, smoothedBuffer, predictionBuffer, m, m + 1, m + 2, m + 3);
		}
		NativeStructOps.Clear(&text);
	}
}
