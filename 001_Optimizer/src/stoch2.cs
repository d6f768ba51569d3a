/*
 * Holds the settings of a stochastic indicator with separate lower and upper oscillator limits, as
 * parallel per-entry arrays with five range pairs and a five-value dmax row. SetDefaults must run
 * before AddEntry, which copies the defaults into each new entry. RemoveAt and SwapEntries keep
 * every per-entry array in step. The one-based active index M selects the entry used by the
 * period, start-bar and buffer accessors.
 */
using System;

[Serializable()]
public class stoch2
{
	/// <summary>
	/// Copied into columns 0 to 4 of each new dmax row. Each value lies inside the matching default
	/// pair; for example 24.61538 lies between 0 and 40, and 10.0 equals the lower value of Limit5.
	/// </summary>
	public double dmax_def_0;
	public double dmax_def_1;
	public double dmax_def_2;
	public double dmax_def_3;
	public double dmax_def_4;
	public int[][] Period1Ranges;
	public int[][] Period2Ranges;
	public double[][] Limit3Ranges;
	public double[][] Limit4Ranges;
	public double[][] Limit5Ranges;
	public int[] Period1Default;
	public int[] Period2Default;
	public double[] Limit3Default;
	public double[] Limit4Default;
	public double[] Limit5Default;
	public string name_long;
	public string name_short;
	public string[] parameters;
	public int[] delay;
	private int N_def;
	private int t0_def;
	/// <summary>
	/// A one-based active entry number; entry M - 1 is the one read and written.
	/// </summary>
	private int M;
	private int[] N;
	private int[] t0;
	private int[] d11;
	private int[] d22;
	private double[] d33;
	private double[] d44;
	private double[] d55;
	private double[][] dmax;

	/// <summary>
	/// Not serialized, so a deserialized instance holds zero pointers in these buffer fields.
	/// </summary>
	[NonSerialized()]
	private unsafe double* doubleBuffer1;
	[NonSerialized()]
	private unsafe double* doubleBuffer2;
	[NonSerialized()]
	private unsafe int* intBuffer;
	public unsafe stoch2(int def_N,int M,int expert_index,int def_t0)
	{
		name_long = "Stochastic Oscillator 2";
		name_short = "Stoch2";
		N_def = def_N;
		t0_def = def_t0;
		this.M = M;
		N = new int[0];
		t0 = new int[0];
		delay = new int[0];
		Period1Ranges = new int[0][];
		Period2Ranges = new int[0][];
		Limit3Ranges = new double[0][];
		Limit4Ranges = new double[0][];
		Limit5Ranges = new double[0][];
		dmax = new double[0][];
		Period1Default = new int[2];
		Period2Default = new int[2];
		Limit3Default = new double[2];
		Limit4Default = new double[2];
		Limit5Default = new double[2];
		this.d11 = new int[1];
		this.d22 = new int[1];
		this.d33 = new double[1];
		this.d44 = new double[1];
		this.d55 = new double[1];
		parameters = new string[5];
		// The bound 1073741823 keeps N_def * 4 inside the int range; anything above it, or a
		// negative N_def, yields -1, which becomes uint.MaxValue. The two double buffers use the
		// bound 536870911 for 8-byte elements.
		intBuffer = (int*)Module1.AllocateNativeArray((uint)((uint)N_def <= 1073741823u ? N_def * 4 : -1));
		doubleBuffer1 = (double*)Module1.AllocateNativeArray((uint)((uint)N_def <= 536870911u ? N_def * 8 : -1));
		doubleBuffer2 = (double*)Module1.AllocateNativeArray((uint)((uint)N_def <= 536870911u ? N_def * 8 : -1));
	}	
	/// <summary>
	/// Replaces only the defaults and the five parameter names. Entries already added keep their
	/// old ranges and maxima.
	/// </summary>
	public void SetDefaults(int def_N,int def_t0)
	{
		N_def = def_N;
		t0_def = def_t0;
		dmax_def_0 = 20.0;
		dmax_def_1 = 55.0;
		dmax_def_2 = 24.61538;
		dmax_def_3 = 66.66667;
		dmax_def_4 = 10.0;
		Period1Default[0] = 1;
		Period1Default[1] = 30;
		Period2Default[0] = 1;
		Period2Default[1] = 65;
		Limit3Default[0] = 0.0;
		Limit3Default[1] = 40.0;
		Limit4Default[0] = 25.0;
		Limit4Default[1] = 100.0;
		Limit5Default[0] = 10.0;
		Limit5Default[1] = 95.0;
		parameters[0] = "Stochastic Period Length";
		parameters[1] = "OptAMA Period Length";
		parameters[2] = "Stochastic Oscillator Lower Limit";
		parameters[3] = "Stochastic Oscillator Upper Limit";
		parameters[4] = "Limit for Sideway Trend";
	}
	/// <summary>
	/// Each array is rebuilt one slot shorter. i must be between 0 and Length - 1: an empty list
	/// gives a length of -1, and an i past the end makes the second copy count negative.
	/// </summary>
	public void RemoveAt(int i)
	{
		int[][] remainingPeriod1Ranges = new int[Period1Ranges.Length - 1][];
		Array.Copy(Period1Ranges, 0, remainingPeriod1Ranges, 0, i);
		Array.Copy(Period1Ranges, i + 1, remainingPeriod1Ranges, i, Period1Ranges.Length - i - 1);
		Period1Ranges = remainingPeriod1Ranges;
		int[][] remainingPeriod2Ranges = new int[Period2Ranges.Length - 1][];
		Array.Copy(Period2Ranges, 0, remainingPeriod2Ranges, 0, i);
		Array.Copy(Period2Ranges, i + 1, remainingPeriod2Ranges, i, Period2Ranges.Length - i - 1);
		Period2Ranges = remainingPeriod2Ranges;
		double[][] remainingLimit3Ranges = new double[Limit3Ranges.Length - 1][];
		Array.Copy(Limit3Ranges, 0, remainingLimit3Ranges, 0, i);
		Array.Copy(Limit3Ranges, i + 1, remainingLimit3Ranges, i, Limit3Ranges.Length - i - 1);
		Limit3Ranges = remainingLimit3Ranges;
		double[][] remainingLimit4Ranges = new double[Limit4Ranges.Length - 1][];
		Array.Copy(Limit4Ranges, 0, remainingLimit4Ranges, 0, i);
		Array.Copy(Limit4Ranges, i + 1, remainingLimit4Ranges, i, Limit4Ranges.Length - i - 1);
		Limit4Ranges = remainingLimit4Ranges;
		double[][] remainingLimit5Ranges = new double[Limit5Ranges.Length - 1][];
		Array.Copy(Limit5Ranges, 0, remainingLimit5Ranges, 0, i);
		Array.Copy(Limit5Ranges, i + 1, remainingLimit5Ranges, i, Limit5Ranges.Length - i - 1);
		Limit5Ranges = remainingLimit5Ranges;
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
	/// The new entry is appended at index count - 1. With two existing entries, count is 3 and
	/// the new data lands at index 2.
	/// </summary>
	public void AddEntry()
	{
		int count = Period1Ranges.Length + 1;
		System.Array.Resize(ref Period1Ranges, count);
		System.Array.Resize(ref Period2Ranges, count);
		System.Array.Resize(ref Limit3Ranges, count);
		System.Array.Resize(ref Limit4Ranges, count);
		System.Array.Resize(ref Limit5Ranges, count);
		System.Array.Resize(ref dmax, count);
		System.Array.Resize(ref N, count);
		System.Array.Resize(ref t0, count);
		System.Array.Resize(ref delay, count);
		Period1Ranges[count - 1] = new int[2];
		Period2Ranges[count - 1] = new int[2];
		Limit3Ranges[count - 1] = new double[2];
		Limit4Ranges[count - 1] = new double[2];
		Limit5Ranges[count - 1] = new double[2];
		// Five slots, one for each name in parameters.
		dmax[count - 1] = new double[5];
		Period1Ranges[count - 1][0] = Period1Default[0];
		Period1Ranges[count - 1][1] = Period1Default[1];
		Period2Ranges[count - 1][0] = Period2Default[0];
		Period2Ranges[count - 1][1] = Period2Default[1];
		Limit3Ranges[count - 1][0] = Limit3Default[0];
		Limit3Ranges[count - 1][1] = Limit3Default[1];
		Limit4Ranges[count - 1][0] = Limit4Default[0];
		Limit4Ranges[count - 1][1] = Limit4Default[1];
		Limit5Ranges[count - 1][0] = Limit5Default[0];
		Limit5Ranges[count - 1][1] = Limit5Default[1];
		dmax[count - 1][0] = dmax_def_0;
		dmax[count - 1][1] = dmax_def_1;
		dmax[count - 1][2] = dmax_def_2;
		dmax[count - 1][3] = dmax_def_3;
		dmax[count - 1][4] = dmax_def_4;
		N[count - 1] = N_def;
		t0[count - 1] = t0_def;
	}
	public int GetPeriod()
	{
		return N[M - 1];
	}
	public int GetActiveIndex()
	{
		return M;
	}
	public int GetStartBar()
	{
		return t0[M - 1];
	}
	/// <summary>
	/// i1 indexes dmax directly, so it is zero-based, unlike M and the index argument of
	/// SetStartBar.
	/// </summary>
	public double GetMax(int i1,int i2)
	{
		return dmax[i1][i2];
	}
	/// <summary>
	/// Returns the live array, not a copy, so a write through it changes this object's maxima.
	/// </summary>
	public double[][] GetMaxes()
	{
		return dmax;
	}
	/// <summary>
	/// Reads from two bars before the active entry's start bar. With t0 = 5 and last = 30 the
	/// arguments are 3 and 27.
	/// </summary>
	public unsafe int[] GetIntBuffer(int last)
	{
		return Module1.SliceIntsFromPointer(intBuffer,t0[M - 1] - 2,last - t0[M - 1] + 2);
	}
	/// <summary>
	/// The managed copy holds exactly last values, then the same window as GetIntBuffer is sliced
	/// from it.
	/// </summary>
	public unsafe double[] GetDoubleBuffer1(int last)
	{
		double[] values = new double[last];
		Module1.CopyPointerToArrayLocked(doubleBuffer1, values, last);
		values = Module1.SliceDoubles(values, t0[M - 1] - 2, last - t0[M - 1] + 2);
		return values;
	}
	public unsafe double[] GetDoubleBuffer2(int last)
	{
		double[] values = new double[last];
		Module1.CopyPointerToArrayLocked(doubleBuffer2, values, last);
		values = Module1.SliceDoubles(values, t0[M - 1] - 2, last - t0[M - 1] + 2);
		return values;
	}
	public void SetPeriod(int x)
	{
		N[M - 1] = x;
	}
	public void SetActiveIndex(int m)
	{
		M = m;
	}
	/// <summary>
	/// index is one-based, so index 1 writes the start bar of entry 0.
	/// </summary>
	public void SetStartBar(int x,int index)
	{
		t0[index - 1] = x;
	}
	public void SetMax(double pa,int i1,int i2)
	{
		dmax[i1][i2] = pa;
	}
	/// <summary>
	/// All nine per-entry arrays are swapped, including delay, so an entry's values never split
	/// across positions.
	/// </summary>
	public void SwapEntries(int i,int j)
	{
		Module1.SwapIntRows(Period1Ranges, i, j);
		Module1.SwapIntRows(Period2Ranges, i, j);
		Module1.SwapDoubleRows(Limit3Ranges, i, j);
		Module1.SwapDoubleRows(Limit4Ranges, i, j);
		Module1.SwapDoubleRows(Limit5Ranges, i, j);
		Module1.SwapDoubleRows(dmax, i, j);
		Module1.SwapInts(delay, i, j);
		Module1.SwapInts(N, i, j);
		Module1.SwapInts(t0, i, j);
	}

	/// <summary>
	/// Runs stoch2_func on the current series (M) with equity index's options: quotes, dates (OLE
	/// days) and window hold at least N entries. The values used go into the series' dmax row.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, r3 = Limit3Ranges[M - 1], r4 = Limit4Ranges[M - 1], r5 = Limit5Ranges[M - 1], m = dmax[M - 1])
		fixed (int* r1 = Period1Ranges[M - 1], r2 = Period2Ranges[M - 1])
		{
			Module1.stoch2_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], intBuffer, r1, 2, r2, 2, r3, 2, r4, 2, r5, 2, doubleBuffer1, doubleBuffer2, m, m + 1, m + 2, m + 3, m + 4);
		}
		NativeStructOps.Clear(&text);
	}
}
