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
		int[][] tmpResult38 = null;
		int[][] tmpResult37 = null;
		double[][] tmpResult36 = null;
		double[][] tmpResult35 = null;
		double[][] tmpResult34 = null;
		int[] tmpResult33 = null;
		int[] tmpResult32 = null;
		int[] tmpResult31 = null;
		tmpResult38 = new int[Period1Ranges.Length - 1][];
		Array.Copy(Period1Ranges, 0, tmpResult38, 0, i);
		Array.Copy(Period1Ranges, i + 1, tmpResult38, i, Period1Ranges.Length - i - 1);
		Period1Ranges = tmpResult38;
		tmpResult37 = new int[Period2Ranges.Length - 1][];
		Array.Copy(Period2Ranges, 0, tmpResult37, 0, i);
		Array.Copy(Period2Ranges, i + 1, tmpResult37, i, Period2Ranges.Length - i - 1);
		Period2Ranges = tmpResult37;
		tmpResult36 = new double[Limit3Ranges.Length - 1][];
		Array.Copy(Limit3Ranges, 0, tmpResult36, 0, i);
		Array.Copy(Limit3Ranges, i + 1, tmpResult36, i, Limit3Ranges.Length - i - 1);
		Limit3Ranges = tmpResult36;
		tmpResult35 = new double[Limit4Ranges.Length - 1][];
		Array.Copy(Limit4Ranges, 0, tmpResult35, 0, i);
		Array.Copy(Limit4Ranges, i + 1, tmpResult35, i, Limit4Ranges.Length - i - 1);
		Limit4Ranges = tmpResult35;
		tmpResult34 = new double[dmax.Length - 1][];
		Array.Copy(dmax, 0, tmpResult34, 0, i);
		Array.Copy(dmax, i + 1, tmpResult34, i, dmax.Length - i - 1);
		dmax = tmpResult34;
		tmpResult33 = new int[N.Length - 1];
		Array.Copy(N, 0, tmpResult33, 0, i);
		Array.Copy(N, i + 1, tmpResult33, i, N.Length - i - 1);
		N = tmpResult33;
		tmpResult32 = new int[t0.Length - 1];
		Array.Copy(t0, 0, tmpResult32, 0, i);
		Array.Copy(t0, i + 1, tmpResult32, i, t0.Length - i - 1);
		t0 = tmpResult32;
		tmpResult31 = new int[delay.Length - 1];
		Array.Copy(delay, 0, tmpResult31, 0, i);
		Array.Copy(delay, i + 1, tmpResult31, i, delay.Length - i - 1);
		delay = tmpResult31;
		return;
	}
	/// <summary>
	/// Gives the new entry its own range and dmax arrays, so no two entries share one. delay grows
	/// too, but its new slot stays 0.
	/// </summary>
	public void AddEntry()
	{
		int tmpVar = Period1Ranges.Length + 1;
		System.Array.Resize(ref Period1Ranges, tmpVar);
		System.Array.Resize(ref Period2Ranges, tmpVar);
		System.Array.Resize(ref Limit3Ranges, tmpVar);
		System.Array.Resize(ref Limit4Ranges, tmpVar);
		System.Array.Resize(ref dmax, tmpVar);
		System.Array.Resize(ref N, tmpVar);
		System.Array.Resize(ref t0, tmpVar);
		System.Array.Resize(ref delay, tmpVar);
		Period1Ranges[tmpVar - 1] = new int[2];
		Period2Ranges[tmpVar - 1] = new int[2];
		Limit3Ranges[tmpVar - 1] = new double[2];
		Limit4Ranges[tmpVar - 1] = new double[2];
		dmax[tmpVar - 1] = new double[4];
		Period1Ranges[tmpVar - 1][0] = Period1Default[0];
		Period1Ranges[tmpVar - 1][1] = Period1Default[1];
		Period2Ranges[tmpVar - 1][0] = Period2Default[0];
		Period2Ranges[tmpVar - 1][1] = Period2Default[1];
		Limit3Ranges[tmpVar - 1][0] = Limit3Default[0];
		Limit3Ranges[tmpVar - 1][1] = Limit3Default[1];
		Limit4Ranges[tmpVar - 1][0] = Limit4Default[0];
		Limit4Ranges[tmpVar - 1][1] = Limit4Default[1];
		dmax[tmpVar - 1][0] = dmax_def_0;
		dmax[tmpVar - 1][1] = dmax_def_1;
		dmax[tmpVar - 1][2] = dmax_def_2;
		dmax[tmpVar - 1][3] = dmax_def_3;
		N[tmpVar - 1] = N_def;
		t0[tmpVar - 1] = t0_def;
		return;
	}
	public int GetPeriod()
	{
		int tmpResult30 = 0;
		tmpResult30 = N[M - 1];
		return tmpResult30;
	}
	public int GetActiveIndex()
	{
		int tmpResult29 = 0;
		tmpResult29 = M;
		return tmpResult29;
	}
	public int GetStartBar()
	{
		int tmpResult28 = 0;
		tmpResult28 = t0[M - 1];
		return tmpResult28;
	}
	public double GetMax(int i1,int i2)
	{
		double tmpResult27 = 0.0;
		tmpResult27 = dmax[i1][i2];
		return tmpResult27;
	}
	public double[][] GetMaxes()
	{
		double[][] tmpResult26 = null;
		tmpResult26 = dmax;
		return tmpResult26;
	}
	/// <summary>
	/// Passes t0 - 2 and last - t0 + 2 for the active entry. With t0 = 10 and last = 50 these are 8
	/// and 42, which add up to last.
	/// </summary>
	public unsafe int[] GetIntBuffer(int last)
	{
		int[] tmpResult25 = null;
		int[] trans = null;
		trans = Module1.SliceIntsFromPointer(intBuffer,t0[M - 1] - 2,last - t0[M - 1] + 2);
		tmpResult25 = trans;
		return tmpResult25;
	}
	/// <summary>
	/// Copies the first last values from native memory into a managed array, then slices it with
	/// the same arguments as GetIntBuffer.
	/// </summary>
	public unsafe double[] GetDoubleBuffer1(int last)
	{
		double[] tmpResult24 = null;
		double[] trans = null;
		trans = new double[last];
		Module1.CopyPointerToArrayLocked(doubleBuffer1, trans, last);
		trans = Module1.SliceDoubles(trans, t0[M - 1] - 2, last - t0[M - 1] + 2);
		tmpResult24 = trans;
		return tmpResult24;
	}
	public unsafe double[] GetDoubleBuffer2(int last)
	{
		double[] tmpResult23 = null;
		double[] trans = null;
		trans = new double[last];
		Module1.CopyPointerToArrayLocked(doubleBuffer2, trans, last);
		trans = Module1.SliceDoubles(trans, t0[M - 1] - 2, last - t0[M - 1] + 2);
		tmpResult23 = trans;
		return tmpResult23;
	}
	public void SetPeriod(int x)
	{
		N[M - 1] = x;
		return;
	}
	public void SetActiveIndex(int m)
	{
		M = m;
		return;
	}
	public void SetStartBar(int x,int index)
	{
		t0[index - 1] = x;
		return;
	}
	public void SetMax(double pa,int i1,int i2)
	{
		dmax[i1][i2] = pa;
		return;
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
		return;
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
