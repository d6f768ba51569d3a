/*
 * Settings for a combination of five weighted models. Per-entry values are kept in parallel
 * arrays: N, t0, delay, five two-value pairs and a row of five dmax weights. SetDefaults fills the
 * template fields that AddEntry copies into each new slot, so it must run first, or new entries
 * get zeros. RemoveAt and ShiftBuffers apply the same change to every parallel array so that index
 * i always means the same entry. M selects the current entry (1-based) for the getters, the
 * setters and FillPointers. FillPointers copies that entry's dmax_* rows into small native
 * buffers.
 */
using System;

#pragma warning disable 618
#pragma warning disable 1587
#pragma warning disable 169
#pragma warning disable 1591

[Serializable]
public class combination
{
	/// <summary>
	/// The five default weights copied into the dmax row of each new entry. SetDefaults sets all
	/// five to 0.251, and they stay 0 until it runs.
	/// </summary>
	public double dmax_def_0;

	public double dmax_def_1;

	public double dmax_def_2;

	public double dmax_def_3;

	public double dmax_def_4;

	/// <summary>
	/// Per-entry two-value pairs, one array element per entry, each filled from the matching
	/// *_int_def pair when the entry is added.
	/// </summary>
	public double[][] d11_int;

	public double[][] d22_int;

	public double[][] d33_int;

	public double[][] d44_int;

	public double[][] d55_int;

	/// <summary>
	/// Template pairs created with length 2. SetDefaults sets each one to 0 and 1.
	/// </summary>
	public double[] d11_int_def;

	public double[] d22_int_def;

	public double[] d33_int_def;

	public double[] d44_int_def;

	public double[] d55_int_def;

	/// <summary>
	/// The dmax_* rows are indexed by M-1 in FillPointers but are never allocated here, so callers
	/// must assign them first. Their rows need at least 4, 4, 5, 2, 2, 4, 4, 4, 4, 4, 3, 3, 5 and 3
	/// values, in declaration order.
	/// </summary>
	public double[][] dmax_st1;

	public double[][] dmax_st1b;

	public double[][] dmax_st2;

	public double[][] dmax_msk;

	public double[][] dmax_mom;

	public double[][] dmax_rs1;

	public double[][] dmax_rs2;

	public double[][] dmax_rg1;

	public double[][] dmax_rg2;

	public double[][] dmax_par;

	public double[][] dmax_ms2;

	public double[][] dmax_mo2;

	public double[][] dmax_str;

	public double[][] dmax_stl;

	public string name_long;

	public string name_short;

	public string[] parameters;

	/// <summary>
	/// Per-entry ints that are added, removed and shifted along with the other arrays. AddEntry
	/// leaves a new slot at 0.
	/// </summary>
	public int[] delay;

	/// <summary>
	/// The default N for new entries. The constructor also uses it as the element count of both
	/// native series.
	/// </summary>
	private int N_def;

	private int t0_def;

	/// <summary>
	/// The 1-based current entry. Getters and setters index with M-1, so M = 0 makes them throw
	/// IndexOutOfRangeException.
	/// </summary>
	private int M;

	private int[] N;

	private int[] t0;

	private double[] d11;

	private double[] d22;

	private double[] d33;

	private double[] d44;

	private double[] d55;

	/// <summary>
	/// Per-entry rows of five weights, read and written through GetDmax and SetDmax as
	/// [entry][line].
	/// </summary>
	private double[][] dmax;

	/// <summary>
	/// A native series of N_def doubles. Like every pointer here it is not serialized, so it is
	/// null after deserialization.
	/// </summary>
	[NonSerialized]
	private unsafe double* delaySeries;

	[NonSerialized]
	private unsafe int* t0Series;

	/// <summary>
	/// The fourteen parameter buffers are allocated together on the first FillPointers call. Each
	/// byte size equals 8 times the number of doubles written, for example 32 bytes for four
	/// values.
	/// </summary>
	[NonSerialized]
	private unsafe double* st1Params;

	[NonSerialized]
	private unsafe double* st1bParams;

	[NonSerialized]
	private unsafe double* st2Params;

	[NonSerialized]
	private unsafe double* mskParams;

	[NonSerialized]
	private unsafe double* momParams;

	[NonSerialized]
	private unsafe double* rs1Params;

	[NonSerialized]
	private unsafe double* rs2Params;

	[NonSerialized]
	private unsafe double* rg1Params;

	[NonSerialized]
	private unsafe double* rg2Params;

	[NonSerialized]
	private unsafe double* parParams;

	[NonSerialized]
	private unsafe double* ms2Params;

	[NonSerialized]
	private unsafe double* mo2Params;

	[NonSerialized]
	private unsafe double* strParams;

	[NonSerialized]
	private unsafe double* stlParams;

	public unsafe combination(int N, int M0, int t0, int mask)
	{
		name_long = "Combined Analysis Model";
		name_short = "Comb. Analysis";
		N_def = N;
		t0_def = mask;
		M = M0;
		// Zero-length per-entry arrays: the object starts with no entries until AddEntry is
		// called.
		int num = 0;
		this.N = new int[num];
		this.t0 = new int[num];
		delay = new int[num];
		d11_int = new double[num][];
		d22_int = new double[num][];
		d33_int = new double[num][];
		d44_int = new double[num][];
		d55_int = new double[num][];
		dmax = new double[num][];
		d11_int_def = new double[2];
		d22_int_def = new double[2];
		d33_int_def = new double[2];
		d44_int_def = new double[2];
		d55_int_def = new double[2];
		d11 = new double[1];
		d22 = new double[1];
		d33 = new double[1];
		d44 = new double[1];
		d55 = new double[1];
		parameters = new string[5];
		// The same size guard as the pointer buffers in classmodel: an out-of-range N_def requests
		// uint.MaxValue bytes.
		t0Series = (int*)Module1.AllocateNativeArray((uint)N_def <= 1073741823u ? (uint)(N_def * 4) : uint.MaxValue);
		delaySeries = (double*)Module1.AllocateNativeArray((uint)N_def <= 536870911u ? (uint)(N_def * 8) : uint.MaxValue);
	}

	/// <summary>
	/// Only the templates and parameter names change here. Entries that already exist keep their
	/// values.
	/// </summary>
	public void SetDefaults(int N, int mask)
	{
		N_def = N;
		t0_def = mask;
		dmax_def_0 = 0.251;
		dmax_def_1 = 0.251;
		dmax_def_2 = 0.251;
		dmax_def_3 = 0.251;
		dmax_def_4 = 0.251;
		d11_int_def[0] = 0.0;
		d11_int_def[1] = 1.0;
		d22_int_def[0] = 0.0;
		d22_int_def[1] = 1.0;
		d33_int_def[0] = 0.0;
		d33_int_def[1] = 1.0;
		d44_int_def[0] = 0.0;
		d44_int_def[1] = 1.0;
		d55_int_def[0] = 0.0;
		d55_int_def[1] = 1.0;
		parameters[0] = "Weight model 1";
		parameters[1] = "Weight model 2";
		parameters[2] = "Weight model 3";
		parameters[3] = "Weight model 4";
		parameters[4] = "Weight model 5";
	}

	/// <summary>
	/// Rebuilds every parallel array one element shorter. The first copy keeps indexes 0 to Num-1,
	/// and the second moves the elements after Num down by one. For example, length 4 and Num = 1
	/// keep [0], then place [2] and [3] at positions 1 and 2. Num is 0-based, and on empty arrays
	/// the length -1 throws. M is not adjusted.
	/// </summary>
	public void RemoveAt(int Num)
	{
		int[] remainingN = new int[N.Length - 1];
		Array.Copy(N, 0, remainingN, 0, Num);
		Array.Copy(N, Num + 1, remainingN, Num, N.Length - Num - 1);
		N = remainingN;
		int[] remainingT0 = new int[t0.Length - 1];
		Array.Copy(t0, 0, remainingT0, 0, Num);
		Array.Copy(t0, Num + 1, remainingT0, Num, t0.Length - Num - 1);
		t0 = remainingT0;
		int[] remainingDelay = new int[delay.Length - 1];
		Array.Copy(delay, 0, remainingDelay, 0, Num);
		Array.Copy(delay, Num + 1, remainingDelay, Num, delay.Length - Num - 1);
		delay = remainingDelay;
		double[][] remainingD11_int = new double[d11_int.Length - 1][];
		Array.Copy(d11_int, 0, remainingD11_int, 0, Num);
		Array.Copy(d11_int, Num + 1, remainingD11_int, Num, d11_int.Length - Num - 1);
		d11_int = remainingD11_int;
		double[][] remainingD22_int = new double[d22_int.Length - 1][];
		Array.Copy(d22_int, 0, remainingD22_int, 0, Num);
		Array.Copy(d22_int, Num + 1, remainingD22_int, Num, d22_int.Length - Num - 1);
		d22_int = remainingD22_int;
		double[][] remainingD33_int = new double[d33_int.Length - 1][];
		Array.Copy(d33_int, 0, remainingD33_int, 0, Num);
		Array.Copy(d33_int, Num + 1, remainingD33_int, Num, d33_int.Length - Num - 1);
		d33_int = remainingD33_int;
		double[][] remainingD44_int = new double[d44_int.Length - 1][];
		Array.Copy(d44_int, 0, remainingD44_int, 0, Num);
		Array.Copy(d44_int, Num + 1, remainingD44_int, Num, d44_int.Length - Num - 1);
		d44_int = remainingD44_int;
		double[][] remainingD55_int = new double[d55_int.Length - 1][];
		Array.Copy(d55_int, 0, remainingD55_int, 0, Num);
		Array.Copy(d55_int, Num + 1, remainingD55_int, Num, d55_int.Length - Num - 1);
		d55_int = remainingD55_int;
		double[][] remainingDmax = new double[dmax.Length - 1][];
		Array.Copy(dmax, 0, remainingDmax, 0, Num);
		Array.Copy(dmax, Num + 1, remainingDmax, Num, dmax.Length - Num - 1);
		dmax = remainingDmax;
	}

	public void AddEntry()
	{
		// count is the new entry count, so count - 1 is the slot being filled.
		int count = checked(d11_int.Length + 1);
		Array.Resize(ref d11_int, checked(d11_int.Length + 1));
		Array.Resize(ref d22_int, checked(d22_int.Length + 1));
		Array.Resize(ref d33_int, checked(d33_int.Length + 1));
		Array.Resize(ref d44_int, checked(d44_int.Length + 1));
		Array.Resize(ref d55_int, checked(d55_int.Length + 1));
		Array.Resize(ref dmax, checked(dmax.Length + 1));
		Array.Resize(ref N, count);
		Array.Resize(ref t0, count);
		Array.Resize(ref delay, count);
		d11_int[checked(count - 1)] = new double[2];
		d22_int[checked(count - 1)] = new double[2];
		d33_int[checked(count - 1)] = new double[2];
		d44_int[checked(count - 1)] = new double[2];
		d55_int[checked(count - 1)] = new double[2];
		dmax[checked(count - 1)] = new double[5];
		checked
		{
			d11_int[count - 1][0] = d11_int_def[0];
			d11_int[count - 1][1] = d11_int_def[1];
			d22_int[count - 1][0] = d22_int_def[0];
			d22_int[count - 1][1] = d22_int_def[1];
			d33_int[count - 1][0] = d33_int_def[0];
			d33_int[count - 1][1] = d33_int_def[1];
			d44_int[count - 1][0] = d44_int_def[0];
			d44_int[count - 1][1] = d44_int_def[1];
			d55_int[count - 1][0] = d55_int_def[0];
			d55_int[count - 1][1] = d55_int_def[1];
			dmax[count - 1][0] = dmax_def_0;
			dmax[count - 1][1] = dmax_def_1;
			dmax[count - 1][2] = dmax_def_2;
			dmax[count - 1][3] = dmax_def_3;
			dmax[count - 1][4] = dmax_def_4;
			// The new t0 comes from t0_def, which both the constructor and SetDefaults take from
			// their mask argument.
			N[count - 1] = N_def;
			t0[count - 1] = t0_def;
		}
	}

	/// <summary>
	/// Reads the current entry at M-1, not the last element of the array.
	/// </summary>
	public int GetLastN()
	{
		return N[checked(M - 1)];
	}

	public int GetM()
	{
		return M;
	}

	public int GetLastT0()
	{
		return t0[checked(M - 1)];
	}

	public double GetDmax(int Bar, int Line)
	{
		return dmax[Bar][Line];
	}

	/// <summary>
	/// Slices from the current entry's t0-2. For example, t0 = 20 and N = 100 give 82 values
	/// starting at index 18. The N argument is independent of N_def.
	/// </summary>
	public unsafe int[] GetT0Series(int N)
	{
		return Module1.SliceIntsFromPointer(t0Series, checked(t0[M - 1] - 2), checked(N - t0[M - 1] + 2));
	}

	public unsafe double[] GetDelaySeries(int N)
	{
		double[] array = new double[N];
		Module1.CopyPointerToArrayLocked(delaySeries, array, N);
		array = Module1.SliceDoubles(array, checked(t0[M - 1] - 2), checked(N - t0[M - 1] + 2));
		// The first element of the returned slice is always replaced with NaN.
		array[0] = double.NaN;
		return array;
	}

	public void SetN(int N)
	{
		this.N[checked(M - 1)] = N;
	}

	public void SetM(int M)
	{
		this.M = M;
	}

	/// <summary>
	/// Unlike the other setters, this takes the 1-based entry number as an argument instead of
	/// using the field M.
	/// </summary>
	public void SetT0(int t0, int M)
	{
		this.t0[checked(M - 1)] = t0;
	}

	public void SetDmax(double dmax, int Bar, int Line)
	{
		this.dmax[Bar][Line] = dmax;
	}

	/// <summary>
	/// Applies the same Num and dir move to all nine per-entry arrays so they stay aligned. The
	/// dmax_* rows and M are not touched.
	/// </summary>
	public void ShiftBuffers(int Num, int dir)
	{
		Module1.SwapDoubleRows(d11_int, Num, dir);
		Module1.SwapDoubleRows(d22_int, Num, dir);
		Module1.SwapDoubleRows(d33_int, Num, dir);
		Module1.SwapDoubleRows(d44_int, Num, dir);
		Module1.SwapDoubleRows(d55_int, Num, dir);
		Module1.SwapDoubleRows(dmax, Num, dir);
		Module1.SwapInts(delay, Num, dir);
		Module1.SwapInts(N, Num, dir);
		Module1.SwapInts(t0, Num, dir);
	}

	public unsafe void FillPointers()
	{
		// Only st1Params is checked, which works because all fourteen buffers are allocated in
		// this one block.
		if (st1Params == null)
		{
			st1Params = (double*)Module1.AllocateNativeArray(32u);
			st1bParams = (double*)Module1.AllocateNativeArray(32u);
			st2Params = (double*)Module1.AllocateNativeArray(40u);
			mskParams = (double*)Module1.AllocateNativeArray(16u);
			momParams = (double*)Module1.AllocateNativeArray(16u);
			rs1Params = (double*)Module1.AllocateNativeArray(32u);
			rs2Params = (double*)Module1.AllocateNativeArray(32u);
			rg1Params = (double*)Module1.AllocateNativeArray(32u);
			rg2Params = (double*)Module1.AllocateNativeArray(32u);
			parParams = (double*)Module1.AllocateNativeArray(32u);
			ms2Params = (double*)Module1.AllocateNativeArray(24u);
			mo2Params = (double*)Module1.AllocateNativeArray(24u);
			strParams = (double*)Module1.AllocateNativeArray(40u);
			stlParams = (double*)Module1.AllocateNativeArray(24u);
		}
		st1Params[0] = dmax_st1[checked(M - 1)][0];
		st1Params[1] = dmax_st1[checked(M - 1)][1];
		st1Params[2] = dmax_st1[checked(M - 1)][2];
		st1Params[3] = dmax_st1[checked(M - 1)][3];
		st1bParams[0] = dmax_st1b[checked(M - 1)][0];
		st1bParams[1] = dmax_st1b[checked(M - 1)][1];
		st1bParams[2] = dmax_st1b[checked(M - 1)][2];
		st1bParams[3] = dmax_st1b[checked(M - 1)][3];
		st2Params[0] = dmax_st2[checked(M - 1)][0];
		st2Params[1] = dmax_st2[checked(M - 1)][1];
		st2Params[2] = dmax_st2[checked(M - 1)][2];
		st2Params[3] = dmax_st2[checked(M - 1)][3];
		st2Params[4] = dmax_st2[checked(M - 1)][4];
		mskParams[0] = dmax_msk[checked(M - 1)][0];
		mskParams[1] = dmax_msk[checked(M - 1)][1];
		momParams[0] = dmax_mom[checked(M - 1)][0];
		momParams[1] = dmax_mom[checked(M - 1)][1];
		rs1Params[0] = dmax_rs1[checked(M - 1)][0];
		rs1Params[1] = dmax_rs1[checked(M - 1)][1];
		rs1Params[2] = dmax_rs1[checked(M - 1)][2];
		rs1Params[3] = dmax_rs1[checked(M - 1)][3];
		rs2Params[0] = dmax_rs2[checked(M - 1)][0];
		rs2Params[1] = dmax_rs2[checked(M - 1)][1];
		rs2Params[2] = dmax_rs2[checked(M - 1)][2];
		rs2Params[3] = dmax_rs2[checked(M - 1)][3];
		rg1Params[0] = dmax_rg1[checked(M - 1)][0];
		rg1Params[1] = dmax_rg1[checked(M - 1)][1];
		rg1Params[2] = dmax_rg1[checked(M - 1)][2];
		rg1Params[3] = dmax_rg1[checked(M - 1)][3];
		rg2Params[0] = dmax_rg2[checked(M - 1)][0];
		rg2Params[1] = dmax_rg2[checked(M - 1)][1];
		rg2Params[2] = dmax_rg2[checked(M - 1)][2];
		rg2Params[3] = dmax_rg2[checked(M - 1)][3];
		parParams[0] = dmax_par[checked(M - 1)][0];
		parParams[1] = dmax_par[checked(M - 1)][1];
		parParams[2] = dmax_par[checked(M - 1)][2];
		parParams[3] = dmax_par[checked(M - 1)][3];
		ms2Params[0] = dmax_ms2[checked(M - 1)][0];
		ms2Params[1] = dmax_ms2[checked(M - 1)][1];
		ms2Params[2] = dmax_ms2[checked(M - 1)][2];
		mo2Params[0] = dmax_mo2[checked(M - 1)][0];
		mo2Params[1] = dmax_mo2[checked(M - 1)][1];
		mo2Params[2] = dmax_mo2[checked(M - 1)][2];
		strParams[0] = dmax_str[checked(M - 1)][0];
		strParams[1] = dmax_str[checked(M - 1)][1];
		strParams[2] = dmax_str[checked(M - 1)][2];
		strParams[3] = dmax_str[checked(M - 1)][3];
		strParams[4] = dmax_str[checked(M - 1)][4];
		stlParams[0] = dmax_stl[checked(M - 1)][0];
		// The second and third stl values are treated as percentages and turned into factors. For
		// example, 5 becomes 0.95 and 1.05.
		stlParams[1] = 1.0 - 0.01 * dmax_stl[checked(M - 1)][1];
		stlParams[2] = 1.0 + 0.01 * dmax_stl[checked(M - 1)][2];
	}

	/// <summary>
	/// Runs combination_func on the current entry (M) with equity index's options and its five
	/// models (options.models[index]), whose parameters FillPointers takes from the dmax_* rows.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
	{
		FillPointers();
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(options.window[index], &text);
		fixed (double* q = quotes, d = dates, w = window, r1 = d11_int[M - 1], r2 = d22_int[M - 1], r3 = d33_int[M - 1], r4 = d44_int[M - 1], r5 = d55_int[M - 1], m = dmax[M - 1])
		fixed (int* models = options.models[index])
		{
			Module1.combination_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], delay[M - 1], t0Series, r1, 2, r2, 2, r3, 2, r4, 2, r5, 2, delaySeries, m, m + 1, m + 2, m + 3, m + 4, models, st1Params, st1bParams, st2Params, mskParams, momParams, rs1Params, rs2Params, rg1Params, rg2Params, parParams, ms2Params, mo2Params, strParams, stlParams);
		}
		NativeStructOps.Clear(&text);
	}
}
