/*
 * Holds the indicator's names and three native buffers of N elements each: an int window and two
 * double series. The constructor allocates them, and the getters copy out the part from index M0-2
 * onward. The pointer fields are not serialized, so a restored instance allocates new buffers of
 * the saved length.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 618
#pragma warning disable 1587
#pragma warning disable 169
#pragma warning disable 1591

[Serializable]
public class classmodel
{
	public string name_long;

	public string name_short;

	public string[] parameters;

	[NonSerialized]
	private unsafe double* seriesA;

	[NonSerialized]
	private unsafe double* seriesB;

	[NonSerialized]
	private unsafe int* indexWindow;

	private int bufferLength;

	public unsafe classmodel(int N, int M0, int t0, int mask)
	{
		name_long = "Statistical Classification Indicator";
		name_short = "Stat.Class.Ind.";
		parameters = new string[0];
		// An N that is negative, or too large to multiply by 4 within an int, requests uint.MaxValue
		// bytes. For example, N = 100 requests 400 bytes.
		indexWindow = (int*)Module1.AllocateNativeArray((uint)N <= 1073741823u ? (uint)(N * 4) : uint.MaxValue);
		seriesA = (double*)Module1.AllocateNativeArray((uint)N <= 536870911u ? (uint)(N * 8) : uint.MaxValue);
		seriesB = (double*)Module1.AllocateNativeArray((uint)N <= 536870911u ? (uint)(N * 8) : uint.MaxValue);
		bufferLength = N;
	}

	[System.Runtime.Serialization.OnDeserialized]
	private unsafe void AllocateBuffers(System.Runtime.Serialization.StreamingContext context)
	{
		indexWindow = (int*)Module1.AllocateNativeArray((uint)(bufferLength * 4));
		seriesA = (double*)Module1.AllocateNativeArray((uint)(bufferLength * 8));
		seriesB = (double*)Module1.AllocateNativeArray((uint)(bufferLength * 8));
	}

	public double GetValue(int N, int M0)
	{
		return 0.0;
	}

	public double[][] GetMatrix()
	{
		return null;
	}

	public unsafe int[] GetIndexWindow(int N, int M0)
	{
		// The window covers indexes M0-2 through N-1. For example, N = 100 and M0 = 10 give 92
		// values starting at index 8.
		return Module1.SliceIntsFromPointer(indexWindow, M0 - 2, checked(N - M0 + 2));
	}

	public unsafe double[] GetSeriesA(int N, int M0)
	{
		double[] array = new double[N];
		// All N doubles are copied into a managed array first, and then only the same M0-2 window
		// is returned.
		Module1.CopyPointerToArrayLocked(seriesA, array, N);
		return Module1.SliceDoubles(array, checked(M0 - 2), checked(N - M0 + 2));
	}

	public unsafe double[] GetSeriesB(int N, int M0)
	{
		double[] array = new double[N];
		Module1.CopyPointerToArrayLocked(seriesB, array, N);
		return Module1.SliceDoubles(array, checked(M0 - 2), checked(N - M0 + 2));
	}

	public void SetValue(double prob, int t_num, int M0)
	{
	}

	/// <summary>
	/// Runs classmodel_func: quotes, t (OLE days) and extr (window) hold at least type[0] entries;
	/// type holds N, the first classified index M0, the trailing window and the horizon in days.
	/// </summary>
	public unsafe void Calculate(double[] quotes, double[] t, double[] extr, int[] type, string date, [MarshalAs(UnmanagedType.U1)] bool rescale, double min, [MarshalAs(UnmanagedType.U1)] bool mirror_X, [MarshalAs(UnmanagedType.U1)] bool mirror_Y)
	{
		NativeStructOps text = new NativeStructOps();
		Module1.SetNativeString(date, &text);
		fixed (double* q = quotes, d = t, w = extr)
		{
			Module1.classmodel_func(q, d, w, type[0], type[1], type[2], type[3], &text, rescale, min, mirror_X, mirror_Y, 0, 0d, 0d, 0d, 0d, 0, indexWindow, seriesA, seriesB);
		}
		NativeStructOps.Clear(&text);
	}
}
