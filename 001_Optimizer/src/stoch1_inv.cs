/*
 * Holds the settings of an inverted stochastic indicator as a list of entries stored in parallel
 * arrays. Each entry has a two-value range per parameter, a row of four maxima, a period N, a
 * start bar t0 and a delay. SetDefaults fills the default values that AddEntry copies into every
 * new entry, so it has to run first. RemoveAt and SwapEntries move all parallel arrays together,
 * and the period, start-bar and buffer getters read the entry picked by the one-based active index
 * M.
 */
using System;

[Serializable()]
public class stoch1_inv
{
	public double dmax_def_0;
	public double dmax_def_1;
	public double dmax_def_2;
	public double dmax_def_3;
	/// <summary>
	/// Row k of each per-entry array belongs to entry k, so all of them must keep the same length;
	/// AddEntry reads the current count from this one.
	/// </summary>
	public int[][] Period1Ranges;
	public int[][] Period2Ranges;
	public double[][] Limit3Ranges;
	public double[][] Limit4Ranges;
	public int[] Period1Default;
	public int[] Period2Default;
	public double[] Limit3Default;
	public double[] Limit4Default;
	public string name_long;
	public string name_short;
	public string[] parameters;
	public int[] delay;
	/// <summary>
	/// These are the period and start bar given to new entries. N_def also sized the native buffers
	/// in the constructor, and changing it later does not resize them.
	/// </summary>
	private int N_def;
	private int t0_def;
	/// <summary>
	/// This index is one-based: GetPeriod, GetStartBar, SetPeriod and the buffer getters use entry
	/// M - 1, so M = 0 throws IndexOutOfRangeException.
	/// </summary>
	private int M;
	private int[] N;
	private int[] t0;
	private int[] d11;
	private int[] d22;
	private double[] d33;
	private double[] d44;
	private double[][] dmax;

	[NonSerialized()]
	private unsafe double* doubleBuffer1;
	[NonSerialized()]
	private unsafe double* doubleBuffer2;
	[NonSerialized()]
	private unsafe int* intBuffer;
	public unsafe stoch1_inv(int def_N,int M,int expert_index,int def_t0)
	{
		name_long = "Stochastic Oscillator inverted";
		name_short = "Stoch.Inv";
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
		dmax = new double[0][];
		Period1Default = new int[2];
		Period2Default = new int[2];
		Limit3Default = new double[2];
		Limit4Default = new double[2];
		this.d11 = new int[1];
		this.d22 = new int[1];
		this.d33 = new double[1];
		this.d44 = new double[1];
		parameters = new string[4];
		// The byte count is N_def * 4 only when that cannot overflow. A negative or larger N_def
		// makes the expression -1, which the uint cast turns into uint.MaxValue. N_def = 1000
		// requests 4000 bytes.
		intBuffer = (int*)Module1.AllocateNativeArray((uint)((uint)N_def <= 1073741823u ? N_def * 4 : -1));
		doubleBuffer1 = (double*)Module1.AllocateNativeArray((uint)((uint)N_def <= 536870911u ? N_def * 8 : -1));
		doubleBuffer2 = (double*)Module1.AllocateNativeArray((uint)((uint)N_def <= 536870911u ? N_def * 8 : -1));
	}	
	/// <summary>
	/// Call this before AddEntry, because the constructor leaves every default at zero and every
	/// parameter name null. It changes neither existing entries nor the native buffers.
	/// </summary>
	public void SetDefaults(int def_N,int def_t0)
	{
		N_def = def_N;
		t0_def = def_t0;
		Period1Default[0] = 1;
		Period1Default[1] = 32;
		Period2Default[0] = 2;
		Period2Default[1] = 50;
		Limit3Default[0] = 23.0;
		Limit3Default[1] = 100.0;
		Limit4Default[0] = 8.0;
		Limit4Default[1] = 50.0;
		dmax_def_0 = 1.0;
		dmax_def_1 = 12.0;
		dmax_def_2 = 80.0;
		dmax_def_3 = 36.6667;
		parameters[0] = "Stochastic Period Length";
		parameters[1] = "OptAMA Period Length";
		parameters[2] = "Stochastic Oscillator Limit";
		parameters[3] = "Limit for Sideway Trend";
	}
	/// <summary>
	/// Deletes zero-based entry i from every parallel array by copying the parts before and after
	/// it. With three entries and i = 1, element 0 stays and element 2 moves to slot 1. On an empty
	/// list the new length is -1 and creating the array throws. M is not adjusted.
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
	/// Gives the new entry its own range and dmax arrays, so no two entries share one. delay grows
	/// too, but its new slot stays 0.
	/// </summary>
	public void AddEntry()
	{
		int count = Period1Ranges.Length + 1;
		System.Array.Resize(ref Period1Ranges, count);
		System.Array.Resize(ref Period2Ranges, count);
		System.Array.Resize(ref Limit3Ranges, count);
		System.Array.Resize(ref Limit4Ranges, count);
		System.Array.Resize(ref dmax, count);
		System.Array.Resize(ref N, count);
		System.Array.Resize(ref t0, count);
		System.Array.Resize(ref delay, count);
		Period1Ranges[count - 1] = new int[2];
		Period2Ranges[count - 1] = new int[2];
		Limit3Ranges[count - 1] = new double[2];
		Limit4Ranges[count - 1] = new double[2];
		dmax[count - 1] = new double[4];
		Period1Ranges[count - 1][0] = Period1Default[0];
		Period1Ranges[count - 1][1] = Period1Default[1];
		Period2Ranges[count - 1][0] = Period2Default[0];
		Period2Ranges[count - 1][1] = Period2Default[1];
		Limit3Ranges[count - 1][0] = Limit3Default[0];
		Limit3Ranges[count - 1][1] = Limit3Default[1];
		Limit4Ranges[count - 1][0] = Limit4Default[0];
		Limit4Ranges[count - 1][1] = Limit4Default[1];
		dmax[count - 1][0] = dmax_def_0;
		dmax[count - 1][1] = dmax_def_1;
		dmax[count - 1][2] = dmax_def_2;
		dmax[count - 1][3] = dmax_def_3;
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
	public double GetMax(int i1,int i2)
	{
		return dmax[i1][i2];
	}
	public double[][] GetMaxes()
	{
		return dmax;
	}
	/// <summary>
	/// Passes t0 - 2 and last - t0 + 2 for the active entry. With t0 = 10 and last = 50 these are 8
	/// and 42, which add up to last.
	/// </summary>
	public unsafe int[] GetIntBuffer(int last)
	{
		return Module1.SliceIntsFromPointer(intBuffer,t0[M - 1] - 2,last - t0[M - 1] + 2);
	}
	/// <summary>
	/// Copies the first last values from native memory into a managed array, then slices it with
	/// the same arguments as GetIntBuffer.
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
	public void SetStartBar(int x,int index)
	{
		t0[index - 1] = x;
	}
	public void SetMax(double pa,int i1,int i2)
	{
		dmax[i1][i2] = pa;
	}
	/// <summary>
	/// Swaps zero-based entries i and j in every parallel array, so each entry stays whole. M is
	/// not changed, so it keeps pointing at the same position, not at the moved entry.
	/// </summary>
	public void SwapEntries(int i,int j)
	{
		Module1.SwapIntRows(Period1Ranges, i, j);
		Module1.SwapIntRows(Period2Ranges, i, j);
		Module1.SwapDoubleRows(Limit3Ranges, i, j);
		Module1.SwapDoubleRows(Limit4Ranges, i, j);
		Module1.SwapDoubleRows(dmax, i, j);
		Module1.SwapInts(delay, i, j);
		Module1.SwapInts(N, i, j);
		Module1.SwapInts(t0, i, j);
	}

	/// <summary>
	/// Runs stoch1_inv_func on the current series (M) with equity index's options: quotes, dates (OLE
	/// days) and window hold at least N entries. The values used go into the series' dmax row.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, r3 = Limit3Ranges[M - 1], r4 = Limit4Ranges[M - 1], m = dmax[M - 1])
		fixed (int* r1 = Period1Ranges[M - 1], r2 = Period2Ranges[M - 1])
		{
			Module1.stoch1_inv_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], intBuffer, r1, 2, r2, 2, r3, 2, r4, 2, doubleBuffer1, doubleBuffer2, m, m + 1, m + 2, m + 3);
		}
		NativeStructOps.Clear(&text);
	}
}
