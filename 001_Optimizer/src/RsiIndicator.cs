/*
 * Keeps a list of RSI variants as parallel arrays, one row per variant: a [low, high] pair for
 * each of four parameters, a row of four levels, a length N, an offset t0 and a delay slot.
 * SetDefaults fills the template that AddEntry copies into each new row. RemoveEntry and
 * ShiftEntries delete or swap the same row in every array, so all the arrays keep one length. M
 * picks the current variant as a one-based index, and the length, offset and series getters read
 * entry M-1. Three native buffers of N_def elements are allocated once, and the series readers
 * return their tail from t0-2 onward.
 */
using System;
using System.Windows.Forms;

using ZedGraph;

[Serializable]
public class RsiIndicator
{
	/// <summary>
	/// Level values that AddEntry copies into slots 0 to 3 of each new dmax row.
	/// </summary>
	public double dmax_def_0;
	public double dmax_def_1;
	public double dmax_def_2;
	public double dmax_def_3;
	/// <summary>
	/// Each row is a pair [low, high] taken from the matching Param*Defaults. Param1 and Param2
	/// hold ints, while Param3 and Param4 hold doubles.
	/// </summary>
	public int[][] Param1Ranges;
	public int[][] Param2Ranges;
	public double[][] Param3Ranges;
	public double[][] Param4Ranges;

	public int[] Param1Defaults;
	public int[] Param2Defaults;
	public double[] Param3Defaults;
	public double[] Param4Defaults;

	public string name_long = "RSI 1";
	public string name_short = "RSI1";
	public string[] parameters;
	public int[] delay;

	private int N_def;
	private int t0_def;

	/// <summary>
	/// One-based index of the current variant. It must lie between 1 and the row count before any
	/// getter that reads N[M-1] or t0[M-1] is called.
	/// </summary>
	private int M;

	private int[] N;
	private int[] t0;
	private int[] d11;
	private int[] d22;
	private double[] d33;
	private double[] d44;


	/// <summary>
	/// One row of four levels per variant, read through GetLevel and GetLevels and written through
	/// SetLevel.
	/// </summary>
	private double[][] dmax;

/// <summary>
/// Native buffers of N_def elements each, freed by the finalizer. Being NonSerialized, they are
/// left out of serialized data, so a deserialized instance holds null pointers here.
/// </summary>
[NonSerialized]
unsafe double* valueBuffer;
[NonSerialized]
unsafe double* signalBuffer ;
[NonSerialized]
unsafe int*indexBuffer;

	/// <summary>
	/// The instance starts with zero variants, so AddEntry must run before any getter or setter
	/// that indexes the arrays. The default arrays start as zeros, so SetDefaults should come
	/// before the first AddEntry.
	/// </summary>
	unsafe public RsiIndicator(int N_def, int count, int l_sequence, int t0_def)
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

		dmax = new double[0][];
		Param1Defaults = new int[2];
		Param2Defaults = new int[2];
		Param3Defaults = new double[2];
		Param4Defaults = new double[2];

		d11 = new int[1];
		d22 = new int[1];
		d33 = new double[1];
		d44 = new double[1];
		
		parameters = new string[4];

unsafe{
indexBuffer =(int*) Module1.AllocateNativeArray((uint)(N_def*sizeof( int ) ));
valueBuffer =(double*) Module1.AllocateNativeArray((uint)(N_def*sizeof( double ) ));
signalBuffer =(double*) Module1.AllocateNativeArray((uint)(N_def*sizeof( double ) ));
}


	}

	unsafe ~RsiIndicator()
	{
		Module1.ReleaseNativeMemory(indexBuffer);
		Module1.ReleaseNativeMemory(valueBuffer);
		Module1.ReleaseNativeMemory(signalBuffer);
	}
	/// <summary>
	/// Changes only the template for later AddEntry calls. Rows added earlier keep their ranges and
	/// levels.
	/// </summary>
	public void SetDefaults(int N_def,int t0_def)
	{
		this.N_def=N_def;
		this.t0_def = t0_def;

		dmax_def_0 = 61.0f;
		dmax_def_1 = 77.0f;
		dmax_def_2 = 48.2759;
		dmax_def_3 = 72.4138;

		Param1Defaults[0] = 1;
		Param1Defaults[1] = 57;

		Param2Defaults[0] = 3;
		Param2Defaults[1] = 83;

		Param3Defaults[0] = 26;
		Param3Defaults[1] = 60;

		Param4Defaults[0] = 42;
		Param4Defaults[1] = 84;

		parameters[0] = "OptAMA Period Length";
		parameters[1] = "RSI Period Length";
		parameters[2] = "RSI Oscillator Lower Limit";
		parameters[3] = "RSI Oscillator Upper Limit";
	
	}
	/// <summary>
	/// Deletes the zero-based row at position from every parallel array by copying the slices
	/// before and after it into arrays one shorter. With three rows and position 1, row 0 stays and
	/// row 2 moves to slot 1. M is left unchanged. With no rows, the first allocation is asked for
	/// length -1 and throws.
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
    /// Grows every array by one so they stay equal in length. The new delay slot keeps the zero
    /// that Array.Resize gives it.
    /// </summary>
    public void AddEntry()
    {
        int position;

        // New row count. The appended row sits at index position - 1.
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
        Param3Ranges[position - 1] = new double[2];
        Param4Ranges[position - 1] = new double[2];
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
	/// j is the zero-based variant row and k the level slot, 0 to 3.
	/// </summary>
	public double GetLevel(int j,int k)
	{

		double get_dmaxx;
		get_dmaxx =dmax[j][k];
		return get_dmaxx;
	}

	/// <summary>
	/// Returns the live dmax array rather than a copy, so a caller's writes change this object's
	/// levels.
	/// </summary>
	public double [][] GetLevels()
	{

		double[][] get_dmaxx;
		get_dmaxx = dmax;
		return get_dmaxx;
	}

/// <summary>
/// Reads the int buffer from t0-2 for N-t0+2 elements, where t0 belongs to variant M. With N = 100
/// and t0 = 10, this gives start 8 and count 92, ending at element 99.
/// </summary>
unsafe	public int[] GetIndexSeries(int N)
	{
		int[] indices = null;

indices = Module1.SliceIntsFromPointer( indexBuffer , t0[M-1]-2 , N - t0[M - 1]+2);



		return indices;
	}


	

/// <summary>
/// Copies the first N elements of the native buffer into a managed array, which assumes N is no
/// more than N_def. It then trims with the same start and count as GetIndexSeries, so the two
/// series line up element for element.
/// </summary>
unsafe	public double[] GetValues(int N)
	{
		double[] doubles=new double[N];
Module1.CopyPointerToArrayLocked(valueBuffer , doubles , N);
		doubles = Module1.SliceDoubles( doubles , t0[M-1]-2 ,  N - t0[M - 1]+2);
		return doubles;
	}


/// <summary>
/// Same copy and trim as GetValues, applied to the second double buffer.
/// </summary>
unsafe	public double[] GetSignal(int N)
	{
		double[] doubles=new double[N];
Module1.CopyPointerToArrayLocked(signalBuffer , doubles , N);
		doubles = Module1.SliceDoubles( doubles , t0[M-1]-2 ,  N - t0[M - 1]+2);
		return doubles;
	}
	
	/// <summary>
	/// Overwrites the length of variant M only. N_def, used by AddEntry, stays as it is.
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
/// count is one-based here, matching M, so count = 1 writes row 0.
/// </summary>
public void SetOffset(int t0_def,int count)
{
	t0[count-1]=t0_def;
}

/// <summary>
/// Here count indexes dmax directly as a zero-based row, and j selects the level slot.
/// </summary>
public void SetLevel(double dmax_def,int count,int j)
{
	dmax[count][j] = dmax_def;
}


	/// <summary>
	/// Swaps rows pos1 and pos2 in every parallel array, delay included, so each variant keeps its
	/// own settings after reordering.
	/// </summary>
	public void ShiftEntries(int pos1, int pos2)
	{
		Module1.SwapIntRows(Param1Ranges, pos1, pos2);
		Module1.SwapIntRows(Param2Ranges, pos1, pos2);
		Module1.SwapDoubleRows(Param3Ranges, pos1, pos2);
		Module1.SwapDoubleRows(Param4Ranges, pos1, pos2);
		Module1.SwapDoubleRows(dmax, pos1, pos2);
		Module1.SwapInts(delay, pos1, pos2);
		Module1.SwapInts(N, pos1, pos2);
		Module1.SwapInts(t0, pos1, pos2);
	}

	/// <summary>
	/// Runs rsi1_func on the current series (M) with equity index's options: quotes, dates (OLE
	/// days) and window hold at least N entries. The values used go into the series' dmax row.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, r3 = Param3Ranges[M - 1], r4 = Param4Ranges[M - 1], m = dmax[M - 1])
		fixed (int* r1 = Param1Ranges[M - 1], r2 = Param2Ranges[M - 1])
		{
			Module1.rsi1_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], indexBuffer, r1, 2, r2, 2, r3, 2, r4, 2, valueBuffer, signalBuffer, m, m + 1, m + 2, m + 3);
		}
		NativeStructOps.Clear(&text);
	}
}
