/*
 * Shared static helpers for a Windows Forms optimizer that hands numeric work to a native library.
 * It declares the native entry points and the glue around them: routines that copy between managed
 * arrays and raw pointers (some under a lock on the array), routines that free native buffers
 * through a pointer-to-pointer and null the caller's copy, and a routine that passes a temporary
 * ANSI string to a native object. Pure managed helpers build vectors, windows and spacings, and
 * compute returns, volatility, a Hurst-style slope, correlation weights, a regularized covariance,
 * and identity and sign blocks for quadratic-program inputs. TripleDES helpers encrypt and decrypt
 * files and strings. Main enforces a single running instance with a named mutex before showing
 * MainForm.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Data;
using ZedGraph;
using System.Security.Cryptography;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Security.Permissions;
using System.Runtime.Remoting.Messaging;

internal partial class Module1
{
	/// <summary>
	/// Each import binds by export name to the library named native. P/Invoke matches arguments by
	/// position, so argument order and types must match the native signature exactly. Every pointer
	/// argument must point at fixed or unmanaged memory that stays valid for the whole call.
	/// </summary>
	[DllImport("native", EntryPoint = "classmodel_func")]
	public static extern unsafe void classmodel_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, int arg6, NativeStructOps* arg7, bool arg8, double arg9, bool arg10, bool arg11, int arg12, double arg13, double arg14, double arg15, double arg16, int arg17, int* arg18, double* arg19, double* arg20);

	[DllImport("native", EntryPoint = "combination_func")]
	public static extern unsafe void combination_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, int arg10, int* arg11, double* arg12, int arg13, double* arg14, int arg15, double* arg16, int arg17, double* arg18, int arg19, double* arg20, int arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26, double* arg27, int* arg28, double* arg29, double* arg30, double* arg31, double* arg32, double* arg33, double* arg34, double* arg35, double* arg36, double* arg37, double* arg38, double* arg39, double* arg40, double* arg41, double* arg42);

	/// <summary>
	/// Its four-level pointer argument has the same type that FreeQuadDoubleBuffer takes.
	/// </summary>
	[DllImport("native", EntryPoint = "neural_func")]
	public static extern unsafe void neural_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, int arg6, NativeStructOps* arg7, bool arg8, double arg9, bool arg10, int arg11, int* arg12, int arg13, int arg14, double arg15, double arg16, double arg17, double* arg18, double**** arg19, bool arg20, bool arg21);

	[DllImport("native", EntryPoint = "iir_filt")]
	public static extern unsafe void iir_filt(double* arg0, double* arg1, int arg2, int arg3, double arg4);

	[DllImport("native", EntryPoint = "medelskar_func")]
	public static extern unsafe void medelskar_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, double* arg18, double* arg19, double* arg20);

	[DllImport("native", EntryPoint = "medelskar_iir_func")]
	public static extern unsafe void medelskar_iir_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, double* arg13, int arg14, int* arg15, int arg16, int* arg17, int arg18, double* arg19, double* arg20, double* arg21, double* arg22, double* arg23);

	[DllImport("native", EntryPoint = "momentum_func")]
	public static extern unsafe void momentum_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, double* arg18, double* arg19, double* arg20);

	[DllImport("native", EntryPoint = "momentum_iir_func")]
	public static extern unsafe void momentum_iir_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, double* arg15, int arg16, int* arg17, int arg18, double* arg19, double* arg20, double* arg21, double* arg22, double* arg23);

	[DllImport("native", EntryPoint = "neural_global_func")]
	public static extern unsafe void neural_global_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, int arg6, NativeStructOps* arg7, bool arg8, double arg9, int arg10, int arg11, int* arg12, double* arg13, double*** arg14);

	[DllImport("native", EntryPoint = "neural_global_training_func")]
	public static extern void neural_global_training_func();

	/// <summary>
	/// This is the only import here that returns a value. Each double** argument is an array of row
	/// pointers, so a jagged matrix such as one from CreateSignedIdentityMatrix must have every row
	/// pinned and a pointer table built before the call.
	/// </summary>
	[DllImport("native", EntryPoint = "solve_quadprog")]
	public static extern unsafe double solve_quadprog(double** arg0, double* arg1, int arg2, double** arg3, double* arg4, int arg5, double** arg6, double* arg7, int arg8, double* arg9);

	[DllImport("native", EntryPoint = "parabolic_func")]
	public static extern unsafe void parabolic_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, double* arg15, int arg16, double* arg17, int arg18, double* arg19, int arg20, double* arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26);

	[DllImport("native", EntryPoint = "reg1_func")]
	public static extern unsafe void reg1_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, int* arg17, int arg18, int* arg19, int arg20, double* arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26, double* arg27);

	[DllImport("native", EntryPoint = "reg2_func")]
	public static extern unsafe void reg2_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, int* arg17, int arg18, int* arg19, int arg20, double* arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26);

	[DllImport("native", EntryPoint = "rsi1_func")]
	public static extern unsafe void rsi1_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, int arg18, double* arg19, int arg20, double* arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26);

	[DllImport("native", EntryPoint = "rsi2_func")]
	public static extern unsafe void rsi2_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, int arg18, double* arg19, int arg20, double* arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26);

	[DllImport("native", EntryPoint = "stoch1_func")]
	public static extern unsafe void stoch1_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, int arg18, double* arg19, int arg20, double* arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26);

	[DllImport("native", EntryPoint = "stoch1_inv_func")]
	public static extern unsafe void stoch1_inv_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, int arg18, double* arg19, int arg20, double* arg21, double* arg22, double* arg23, double* arg24, double* arg25, double* arg26);

	[DllImport("native", EntryPoint = "stoch2_func")]
	public static extern unsafe void stoch2_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, int arg18, double* arg19, int arg20, double* arg21, int arg22, double* arg23, double* arg24, double* arg25, double* arg26, double* arg27, double* arg28, double* arg29);

	[DllImport("native", EntryPoint = "stochrsi_func")]
	public static extern unsafe void stochrsi_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, int* arg15, int arg16, double* arg17, int arg18, double* arg19, int arg20, double* arg21, int arg22, double* arg23, double* arg24, double* arg25, double* arg26, double* arg27, double* arg28, double* arg29);

	[DllImport("native", EntryPoint = "stoploss_func")]
	public static extern unsafe void stoploss_func(double* arg0, double* arg1, double* arg2, int arg3, int arg4, int arg5, NativeStructOps* arg6, bool arg7, double arg8, bool arg9, bool arg10, int arg11, int* arg12, int* arg13, int arg14, double* arg15, int arg16, double* arg17, int arg18, double* arg19, double* arg20, double* arg21, double* arg22, double* arg23, double* arg24, bool arg25);

	/// <summary>
	/// Takes the address of the caller's pointer so it can set that pointer to null after
	/// ReleaseNativeMemory. Later code that tests the pointer then sees null rather than a dangling
	/// address.
	/// </summary>
	internal static unsafe void FreeDoubleBuffer(double** buffer)
	{
		ReleaseNativeMemory(*buffer);
		*buffer = null;
	}

	/// <summary>
	/// Same pattern as FreeDoubleBuffer, for int buffers.
	/// </summary>
	internal static unsafe void FreeIntBuffer(int** buffer)
	{
		ReleaseNativeMemory(*buffer);
		*buffer = null;
	}

	/// <summary>
	/// Forwards to RaiseToIntegerPower. StandardDeviation and ComputeHurstEstimate use it for
	/// squares and powers of two.
	/// </summary>
	internal static double RaiseToPowerChecked(double value, int power)
	{
		return RaiseToIntegerPower(value, power);
	}

	/// <summary>
	/// Adds left to right with no compensation, so rounding error grows with length. An empty array
	/// gives 0.
	/// </summary>
	internal static double SumDoubles(double[] values)
	{
		double sum = 0d;
		for (int i = 0; i < values.Length; i++)
		{
			sum = sum + values[i];
		}
		return sum;
	}

	/// <summary>
	/// In C#'s default unchecked context, a total beyond int.MaxValue wraps to a negative value
	/// instead of throwing.
	/// </summary>
	internal static int SumInts(int[] values)
	{
		int sum = 0;
		for (int i = 0; i < values.Length; i++)
		{
			sum = sum + values[i];
		}
		return sum;
	}

	/// <summary>
	/// The result length comes from left. right must be at least as long or indexing throws, and
	/// any extra elements of right are ignored.
	/// </summary>
	internal static double[] AddVectors(double[] left, double[] right)
	{
		double[] result = new double[left.Length];
		for (int i = 0; i < left.Length; i++)
		{
			result[i] = left[i] + right[i];
		}
		return result;
	}

	/// <summary>
	/// Same length rule as AddVectors: left sets the size and right must be at least as long.
	/// </summary>
	internal static double[] SubtractVectors(double[] left, double[] right)
	{
		double[] result = new double[left.Length];
		for (int i = 0; i < left.Length; i++)
		{
			result[i] = left[i] - right[i];
		}
		return result;
	}

	/// <summary>
	/// Changes the caller's array rather than returning a copy.
	/// </summary>
	internal static void ScaleVectorInPlace(double[] values, double factor)
	{
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = values[i] * factor;
		}
	}

	/// <summary>
	/// Causal FIR convolution: output[i] is the sum over k of kernel[k]*signal[i-k]. The first loop
	/// covers the first kernel.Length-1 outputs, where fewer than kernel.Length past samples exist;
	/// the break stops at the start of the signal. With a 3-tap kernel, output[0]=k0*s0,
	/// output[1]=k0*s1+k1*s0 and output[2]=k0*s2+k1*s1+k2*s0. output must hold signal.Length
	/// doubles, and signal needs at least kernel.Length-1 samples.
	/// </summary>
	internal static unsafe void ConvolveWithPointer(double[] kernel, double[] signal, double* output)
	{
		for (int i = 0; i < kernel.Length - 1; i++)
		{
			output[i] = 0d;
			for (int k = 0; k < kernel.Length; k++)
			{
				if (i - k < 0)
				{
					break;
				}
				output[i] = output[i] + kernel[k] * signal[i - k];
			}
		}
		// From here on every tap has a sample behind it, so no start check is needed.
		for (int i = kernel.Length - 1; i < signal.Length; i++)
		{
			output[i] = 0d;
			for (int k = 0; k < kernel.Length; k++)
			{
				output[i] = output[i] + kernel[k] * signal[i - k];
			}
		}
	}

	/// <summary>
	/// Same causal convolution as ConvolveWithPointer, written into a managed array, so an output
	/// shorter than signal throws instead of overrunning memory.
	/// </summary>
	internal static void ConvolveIntoArray(double[] kernel, double[] signal, double[] output)
	{
		for (int i = 0; i < kernel.Length - 1; i++)
		{
			output[i] = 0d;
			for (int k = 0; k < kernel.Length; k++)
			{
				if (i - k < 0)
				{
					break;
				}
				output[i] = output[i] + kernel[k] * signal[i - k];
			}
		}
		for (int i = kernel.Length - 1; i < signal.Length; i++)
		{
			output[i] = 0d;
			for (int k = 0; k < kernel.Length; k++)
			{
				output[i] = output[i] + kernel[k] * signal[i - k];
			}
		}
	}

	/// <summary>
	/// Builds the falling half of a raised cosine, 0.5*(1+cos(2*pi*i/(2n+1))) for i=1..n. It starts
	/// just below 1 and never reaches 0. For n=2 the denominator is 5, giving about 0.6545 and
	/// 0.0955.
	/// </summary>
	internal static double[] HannWindow(int length)
	{
		double[] window = new double[length];
		for (int i = 1; i <= length; i++)
		{
			window[i - 1] = 1d - 0.5 * (1d - Math.Cos(6.283185307179586 * i / (length * 2 + 1)));
		}
		return window;
	}

	internal static double[] CombinedWindow(int length)
	{
		// length/2 is integer division, so the Floor has no effect. For an odd length the flat
		// part is one element longer than the taper.
		int taperLength = (int)Math.Floor((double)(length / 2));
		// For length 5: taperLength 2 and flatLength 3, giving [1, 1, 1, 0.6545, 0.0955]. Length 1
		// gives [1] and no taper.
		int flatLength = length - taperLength;
		double[] taper = new double[taperLength];
		for (int i = 1; i <= taperLength; i++)
		{
			taper[i - 1] = 1d - 0.5 * (1d - Math.Cos(6.283185307179586 * i / (taperLength * 2 + 1)));
		}
		double[] window = new double[length];
		for (int i = 0; i < flatLength; i++)
		{
			window[i] = 1d;
		}
		// The taper goes after the flat ones, so the window is 1 at the start and falls off only
		// toward the end.
		Array.Copy(taper, 0, window, flatLength, taperLength);
		return window;
	}

	/// <summary>
	/// Element-wise product. Its length comes from left, so right must be at least as long.
	/// </summary>
	internal static double[] MultiplyVectors(double[] left, double[] right)
	{
		double[] result = new double[left.Length];
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = left[i] * right[i];
		}
		return result;
	}

	/// <summary>
	/// Only count elements are written. The caller must make sure both arrays and output hold at
	/// least count items.
	/// </summary>
	internal static unsafe void MultiplyVectorsToPointer(double[] left, double[] right, double* output, int count)
	{
		for (int i = 0; i < count; i++)
		{
			output[i] = left[i] * right[i];
		}
	}

	/// <summary>
	/// Rounds halves away from zero, so 2.5 becomes 3 and -2.5 becomes -3, rather than using .NET's
	/// default banker's rounding.
	/// </summary>
	internal static int[] RoundToIntegers(double[] values)
	{
		int[] result = new int[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			result[i] = (int)Math.Round(values[i], MidpointRounding.AwayFromZero);
		}
		return result;
	}

	internal static double RoundToDecimalPlaces(double value, int decimals)
	{
		// factor is 10^decimals held in an int, so decimals must stay at or below 9 for it to fit.
		int factor = 1;
		for (int i = 0; i < decimals; i++)
		{
			factor = factor * 10;
		}
		double result;
		if (value < 0d)
		{
			result = NativeExponential(value * factor - 0.5) / factor;
		}
		else
		{
			// Rounds half up at the chosen digit. With 1.235 and 2 decimals: floor(123.5+0.5)=124,
			// giving 1.24, up to the binary representation of the input.
			result = Math.Floor(value * factor + 0.5) / factor;
		}
		return result;
	}

	/// <summary>
	/// count points from start to end inclusive. (0, 10, 3) gives 0, 5, 10. With count 1 the loop
	/// is skipped and the only element is end; count 0 throws at the final store.
	/// </summary>
	internal static double[] LinearSpace(double start, double end, int count)
	{
		double[] result = new double[count];
		for (int i = 0; i < count - 1; i++)
		{
			result[i] = start + i * (end - start) / (count - 1);
		}
		// The last point is set to end exactly, so accumulated rounding cannot leave it slightly
		// off.
		result[count - 1] = end;
		return result;
	}

	/// <summary>
	/// Geometric spacing between start and end, both of which must be positive because Log10 of
	/// zero or less gives -Infinity or NaN. (1, 100, 3) gives 1, 10, 100.
	/// </summary>
	internal static double[] LogSpace(double start, double end, int count)
	{
		double[] result = new double[count];
		double logStart = Math.Log10(start);
		double logEnd = Math.Log10(end);
		for (int i = 0; i < count - 1; i++)
		{
			result[i] = logStart + i * (logEnd - logStart) / (count - 1);
			result[i] = Math.Pow(10d, result[i]);
		}
		result[count - 1] = end;
		return result;
	}

	/// <summary>
	/// Midpoint of the linear and logarithmic grids. (1, 100, 3) gives 1, 30.25, 100.
	/// </summary>
	internal static double[] AverageLinearLog(double start, double end, int count)
	{
		double[] result = new double[count];
		double[] linear = LinearSpace(start, end, count);
		double[] logarithmic = LogSpace(start, end, count);
		for (int i = 0; i < count; i++)
		{
			result[i] = (linear[i] + logarithmic[i]) / 2d;
		}
		return result;
	}

	/// <summary>
	/// Leans 94% toward the log grid. For (1, 100, 3) the middle point is 0.06*50.5+0.94*10=12.43,
	/// while the ends stay exactly 1 and 100.
	/// </summary>
	internal static double[] WeightedLinearLog(double start, double end, int count)
	{
		double[] result = new double[count];
		double[] linear = LinearSpace(start, end, count);
		double[] logarithmic = LogSpace(start, end, count);
		for (int i = 0; i < count; i++)
		{
			result[i] = 0.06 * linear[i] + 0.94 * logarithmic[i];
		}
		return result;
	}

	/// <summary>
	/// Flattens in row-major order, so element [r, c] lands at r*columns+c; in a 3-column matrix
	/// [1,2] goes to index 5. output must hold rows*columns doubles.
	/// </summary>
	internal static unsafe void CopyMatrixToPointer(double[,] matrix, double* output)
	{
		int rows = matrix.GetLength(0);
		int columns = matrix.GetLength(1);
		for (int row = 0; row < rows; row++)
		{
			for (int column = 0; column < columns; column++)
			{
				output[row * columns + column] = matrix[row, column];
			}
		}
	}

	internal static unsafe void CopyArrayToPointer(double[] values, double* output)
	{
		for (int i = 0; i < values.Length; i++)
		{
			output[i] = values[i];
		}
	}

	/// <summary>
	/// An empty array returns double.MaxValue. NaN elements never compare less, so they are
	/// skipped.
	/// </summary>
	internal static double MinValueOf(double[] values)
	{
		double min = double.MaxValue;
		for (int i = 0; i < values.Length; i++)
		{
			if (values[i] < min)
			{
				min = values[i];
			}
		}
		return min;
	}

	/// <summary>
	/// An empty array returns double.MinValue, and NaN elements are skipped.
	/// </summary>
	internal static double MaxValueOf(double[] values)
	{
		double max = double.MinValue;
		for (int i = 0; i < values.Length; i++)
		{
			if (values[i] > max)
			{
				max = values[i];
			}
		}
		return max;
	}

	/// <summary>
	/// output.Length sets how many rows are read, so the matrix needs at least that many rows.
	/// </summary>
	internal static void ExtractColumn(double[,] matrix, int column, double[] output)
	{
		for (int i = 0; i < output.Length; i++)
		{
			output[i] = matrix[i, column];
		}
	}

	/// <summary>
	/// Array.Copy throws if start+count runs past the source.
	/// </summary>
	internal static double[] SliceDoubles(double[] values, int start, int count)
	{
		double[] result = new double[count];
		Array.Copy(values, start, result, 0, count);
		return result;
	}

	internal static int[] SliceInts(int[] values, int start, int count)
	{
		int[] result = new int[count];
		Array.Copy(values, start, result, 0, count);
		return result;
	}

	internal static DateTime[] SliceDates(DateTime[] values, int start, int count)
	{
		DateTime[] result = new DateTime[count];
		Array.Copy(values, start, result, 0, count);
		return result;
	}

	/// <summary>
	/// Reads straight through the pointer with no bounds check, so start+count must lie within the
	/// native buffer.
	/// </summary>
	internal static unsafe double[] SliceDoublesFromPointer(double* values, int start, int count)
	{
		double[] result = new double[count];
		for (int i = 0; i < count; i++)
		{
			result[i] = values[start + i];
		}
		return result;
	}

	internal static unsafe int[] SliceIntsFromPointer(int* values, int start, int count)
	{
		int[] result = new int[count];
		for (int i = 0; i < count; i++)
		{
			result[i] = values[start + i];
		}
		return result;
	}

	/// <summary>
	/// Both ends are inclusive: (2, 4) copies 3 elements. RescaledRangeRatio windows in
	/// ComputeHurstEstimate are cut this way.
	/// </summary>
	internal static double[] SliceDoublesByRange(int first, int last, double[] values)
	{
		double[] result = new double[last - first + 1];
		Array.Copy(values, first, result, 0, last - first + 1);
		return result;
	}

	internal static string[] SliceStringsByRange(int first, int last, string[] values)
	{
		string[] result = new string[last - first + 1];
		Array.Copy(values, first, result, 0, last - first + 1);
		return result;
	}

	internal static int[] SliceIntsByRange(int first, int last, int[] values)
	{
		int[] result = new int[last - first + 1];
		Array.Copy(values, first, result, 0, last - first + 1);
		return result;
	}

	/// <summary>
	/// Reads values[offset .. offset+count-1] into output[0 .. count-1]. Only the managed side is
	/// bounds-checked.
	/// </summary>
	internal static unsafe void CopyFromArrayToPointer(double[] values, double* output, int offset, int count)
	{
		for (int i = 0; i < count; i++)
		{
			output[i] = values[i + offset];
		}
	}

	/// <summary>
	/// Length comes from left, so right must be at least as long.
	/// </summary>
	internal static double DotProduct(double[] left, double[] right)
	{
		double sum = 0d;
		for (int i = 0; i < left.Length; i++)
		{
			sum = sum + left[i] * right[i];
		}
		return sum;
	}

	/// <summary>
	/// Holds the monitor on the target array's SyncRoot for the whole copy. Other code that locks
	/// the same array never sees a half-filled array, but code that reads without locking gets no
	/// such protection.
	/// </summary>
	internal static unsafe void CopyPointerToArrayLocked(double* source, double[] target, int count)
	{
		Monitor.Enter(target.SyncRoot);
		for (int i = 0; i < count; i++)
		{
			target[i] = source[i];
		}
		Monitor.Exit(target.SyncRoot);
	}

	/// <summary>
	/// Same locking copy as CopyPointerToArrayLocked, for int data.
	/// </summary>
	internal static unsafe void CopyPointerToIntArrayLocked(int* source, int[] target, int count)
	{
		Monitor.Enter(target.SyncRoot);
		for (int i = 0; i < count; i++)
		{
			target[i] = source[i];
		}
		Monitor.Exit(target.SyncRoot);
	}

	/// <summary>
	/// Locks the source array while reading it into native memory, so writers that take the same
	/// lock cannot change it mid-copy.
	/// </summary>
	internal static unsafe void CopyArrayToPointerLocked(double[] source, double* target, int count)
	{
		Monitor.Enter(source.SyncRoot);
		for (int i = 0; i < count; i++)
		{
			target[i] = source[i];
		}
		Monitor.Exit(source.SyncRoot);
	}

	/// <summary>
	/// Same as CopyArrayToPointerLocked, for int data.
	/// </summary>
	internal static unsafe void CopyIntArrayToPointerLocked(int[] source, int* target, int count)
	{
		Monitor.Enter(source.SyncRoot);
		for (int i = 0; i < count; i++)
		{
			target[i] = source[i];
		}
		Monitor.Exit(source.SyncRoot);
	}

	/// <summary>
	/// Counts the lines of a fixed file name resolved against the current working directory. A
	/// missing file throws. A final line without a newline still counts, and an empty file gives 0.
	/// </summary>
	internal static int CountFileLines()
	{
		FileStream stream = new FileStream("ax.txt", FileMode.Open, FileAccess.Read);
		StreamReader reader = new StreamReader(stream);
		int count = 0;
		string line;
		while ((line = reader.ReadLine()) != null)
		{
			count = count + 1;
		}
		// Closing the reader also closes the underlying FileStream.
		reader.Close();
		return count;
	}

	internal static bool ContainsValue(int[] values, int value)
	{
		for (int i = 0; i < values.Length; i++)
		{
			if (values[i] == value)
			{
				return true;
			}
		}
		return false;
	}

	internal static bool IsZero(int value)
	{
		return value == 0;
	}

	internal static bool IsOne(int value)
	{
		return value == 1;
	}

	/// <summary>
	/// Gives n-1 simple returns, (v[i+1]-v[i])/v[i]; prices 100 then 110 give 0.1. A zero price
	/// gives Infinity or NaN, and an empty input throws when the array of size -1 is allocated.
	/// </summary>
	internal static double[] PercentChanges(double[] values)
	{
		double[] result = new double[values.Length - 1];
		for (int i = 0; i < values.Length - 1; i++)
		{
			result[i] = (values[i + 1] - values[i]) / values[i];
		}
		return result;
	}

	/// <summary>
	/// Gives n-1 first differences. An empty input throws for the same reason as PercentChanges.
	/// </summary>
	internal static double[] Differences(double[] values)
	{
		double[] result = new double[values.Length - 1];
		for (int i = 0; i < values.Length - 1; i++)
		{
			result[i] = values[i + 1] - values[i];
		}
		return result;
	}

	/// <summary>
	/// output must hold values.Length-1 doubles.
	/// </summary>
	internal static unsafe void DifferencesToPointer(double[] values, double* output)
	{
		for (int i = 0; i < values.Length - 1; i++)
		{
			output[i] = values[i + 1] - values[i];
		}
	}

	/// <summary>
	/// count is the number of input values, so count-1 differences are written.
	/// </summary>
	internal static unsafe void DifferencesPointers(double* values, double* output, int count)
	{
		for (int i = 0; i < count - 1; i++)
		{
			output[i] = values[i + 1] - values[i];
		}
	}

	/// <summary>
	/// Fills gaps in place. Index 0 first takes the first non-NaN value, then every NaN copies its
	/// left neighbour. [NaN, NaN, 3, NaN, 5] becomes [3, NaN, 3, NaN, 5], then [3, 3, 3, 3, 5]. An
	/// all-NaN array stays NaN, and an empty one throws.
	/// </summary>
	internal static void ForwardFillNaN(double[] values)
	{
		if (double.IsNaN(values[0]))
		{
			for (int i = 1; i < values.Length; i++)
			{
				if (!double.IsNaN(values[i]))
				{
					values[0] = values[i];
					break;
				}
			}
		}
		for (int i = 1; i < values.Length; i++)
		{
			if (double.IsNaN(values[i]))
			{
				values[i] = values[i - 1];
			}
		}
	}

	/// <summary>
	/// Copies the string into unmanaged ANSI memory for NativeObjectSetName and frees it as soon as
	/// that call returns. The pointer handed over is not valid after this method ends.
	/// </summary>
	internal static unsafe void SetNativeString(string value, NativeStructOps* target)
	{
		IntPtr buffer = Marshal.StringToHGlobalAnsi(value);
		sbyte* chars = (sbyte*)buffer.ToPointer();
		NativeObjectSetName(target, chars);
		IntPtr pointer = new IntPtr((void*)chars);
		Marshal.FreeHGlobal(pointer);
	}

	/// <summary>
	/// Damps large moves while keeping small ones. Each return is scaled by 32, and magnitudes
	/// above 1 (moves beyond 3.125%) are raised to the power 0.4. The series is then rebuilt from
	/// values[0] by compounding change/32.
	/// </summary>
	internal static double[] ApplyPowerSmoothing(double[] values)
	{
		double[] changes = new double[values.Length - 1];
		for (int i = 0; i < changes.Length; i++)
		{
			// A move from 100 to 110 gives 32*0.1=3.2, which the next loop turns into about
			// 1.5925.
			changes[i] = 32d * (values[i + 1] - values[i]) / values[i];
		}
		for (int i = 0; i < changes.Length; i++)
		{
			if (changes[i] > 1d)
			{
				changes[i] = Math.Pow(changes[i], 0.4);
			}
			if (changes[i] < -1d)
			{
				changes[i] = -Math.Pow(-changes[i], 0.4);
			}
		}
		double[] result = new double[values.Length];
		result[0] = values[0];
		for (int i = 0; i < changes.Length; i++)
		{
			// Each step compounds on the rebuilt value, not the original. The example moves 100 to
			// about 104.98 instead of 110, while a 2% move is reproduced exactly.
			result[i + 1] = result[i] + 0.03125 * result[i] * changes[i];
		}
		return result;
	}

	internal static void SwapInts(int[] values, int first, int second)
	{
		int temp = values[first];
		values[first] = values[second];
		values[second] = temp;
	}

	internal static void SwapDoubles(double[] values, int first, int second)
	{
		double temp = values[first];
		values[first] = values[second];
		values[second] = temp;
	}

	internal static void SwapBools(bool[] values, int first, int second)
	{
		bool temp = values[first];
		values[first] = values[second];
		values[second] = temp;
	}

	/// <summary>
	/// string.Copy makes new instances, and it throws if either element is null.
	/// </summary>
	internal static void SwapStrings(string[] values, int first, int second)
	{
		string temp = string.Copy(values[first]);
		values[first] = string.Copy(values[second]);
		values[second] = temp;
	}

	/// <summary>
	/// Swaps by content: rows[first] keeps its array object with the second row's values, and
	/// rows[second] receives a new array. Both rows must have the same length, and outside
	/// references to the old second row array are not updated.
	/// </summary>
	internal static void SwapIntRows(int[][] rows, int first, int second)
	{
		int[] temp = new int[rows[first].Length];
		Array.Copy(rows[first], temp, rows[first].Length);
		Array.Copy(rows[second], rows[first], rows[first].Length);
		rows[second] = temp;
	}

	internal static void SwapDoubleRows(double[][] rows, int first, int second)
	{
		double[] temp = new double[rows[first].Length];
		Array.Copy(rows[first], temp, rows[first].Length);
		Array.Copy(rows[second], rows[first], rows[first].Length);
		rows[second] = temp;
	}

	/// <summary>
	/// Unlike the row swaps above, this handles rows of different lengths, because rows[first] is
	/// resized to match before the copy. Only the outer level is copied; the inner double[][][]
	/// references are shared, not cloned.
	/// </summary>
	internal static void SwapNestedRows(double[][][][][] rows, int first, int second)
	{
		double[][][][] temp = new double[rows[first].Length][][][];
		Array.Copy(rows[first], temp, rows[first].Length);
		Array.Resize<double[][][]>(ref rows[first], rows[second].Length);
		Array.Copy(rows[second], rows[first], rows[second].Length);
		Array.Resize<double[][][]>(ref rows[second], temp.Length);
		rows[second] = temp;
	}

	/// <summary>
	/// Sums sign(d)*sqrt(|d|) over d=left-right, so large gaps count less than linearly and signs
	/// can cancel. left [4, 1] and right [0, 10] give 2-3=-1.
	/// </summary>
	internal static double SignedSqrtDistance(double[] left, double[] right)
	{
		double sum = 0d;
		for (int i = 0; i < left.Length; i++)
		{
			if (left[i] - right[i] >= 0d)
			{
				sum = sum + Math.Sqrt(left[i] - right[i]);
			}
			else
			{
				sum = sum - Math.Sqrt(right[i] - left[i]);
			}
		}
		return sum;
	}

	/// <summary>
	/// Reads one tab-separated file into target[first][second], which must already be allocated.
	/// Values go in layer order from 1, then node, then input, and each node reads one more value
	/// than the previous layer's size. For layerSizes [2, 3, 1] that is 3*3+1*4=13 values. Too few
	/// tokens throws IndexOutOfRangeException.
	/// </summary>
	internal static void LoadNestedFromFile(double[][][][][] target, int first, int second, int layerCount, int[] layerSizes, string path)
	{
		StreamReader reader = new StreamReader(path);
		string content = reader.ReadToEnd();
		reader.Close();
		char[] separators = new char[1];
		separators[0] = '\t';
		string[] tokens = content.Split(separators);
		int index = 0;
		for (int layer = 1; layer < layerCount; layer++)
		{
			for (int node = 0; node < layerSizes[layer]; node++)
			{
				for (int input = 0; input < layerSizes[layer - 1] + 1; input++)
				{
					string token = tokens[index];
					target[first][second][layer][node][input] = ParseInvariantDouble(token);
					index = index + 1;
				}
			}
		}
	}

	/// <summary>
	/// Turns commas into dots before parsing with en-US rules, so "1,5" parses as 1.5. A number
	/// that also has thousands separators, such as "1,234.5", becomes "1.234.5" and fails. The
	/// false argument ignores the user's own regional overrides.
	/// </summary>
	internal static double ParseInvariantDouble(string text)
	{
		CultureInfo culture = new CultureInfo("en-US", false);
		NumberFormatInfo format = culture.NumberFormat;
		format.NumberDecimalSeparator = ".";
		return double.Parse(text.Replace(",", "."), format);
	}

	/// <summary>
	/// Sample standard deviation of the last window log returns, annualized by sqrt(252). prices
	/// needs more than window entries, because each return also reads the price before it. With
	/// window 2 and returns 0.01 and 0.03, the squared deviations sum to 0.0002, and
	/// sqrt(252*0.0002) is about 0.2245.
	/// </summary>
	internal static double ComputeAnnualizedVolatility(double[] prices, int window)
	{
		double mean = 0d;
		for (int i = prices.Length - window; i < prices.Length; i++)
		{
			mean = mean + Math.Log(prices[i] / prices[i - 1]);
		}
		mean = mean / window;
		double variance = 0d;
		for (int i = prices.Length - window; i < prices.Length; i++)
		{
			variance = variance + Math.Pow(mean - Math.Log(prices[i] / prices[i - 1]), 2d);
		}
		variance = Math.Sqrt(252d / (window - 1) * variance);
		return variance;
	}

	/// <summary>
	/// Works in units of scale. Values within ±scale pass unchanged, and larger magnitudes are
	/// raised to exponent, then scaled back. With scale 2 and exponent 0.5, 8 becomes 4, then 2,
	/// then 4.
	/// </summary>
	internal static void ApplyPowerCompression(double[] values, double scale, double exponent)
	{
		for (int i = 0; i < values.Length; i++)
		{
			values[i] = values[i] / scale;
			if (values[i] > 1d)
			{
				values[i] = Math.Pow(values[i], exponent);
			}
			if (values[i] < -1d)
			{
				values[i] = -Math.Pow(-values[i], exponent);
			}
			values[i] = values[i] * scale;
		}
	}

	/// <summary>
	/// Scalar form of ApplyPowerCompression with the same arithmetic.
	/// </summary>
	internal static double ApplyPowerCompressionScalar(double value, double scale, double exponent)
	{
		double result = value / scale;
		if (result > 1d)
		{
			result = Math.Pow(result, exponent);
		}
		if (result < -1d)
		{
			result = -Math.Pow(-result, exponent);
		}
		result = result * scale;
		return result;
	}

	/// <summary>
	/// An empty array gives 0/0, which is NaN.
	/// </summary>
	internal static double Mean(double[] values)
	{
		double sum = 0d;
		for (int i = 0; i < values.Length; i++)
		{
			sum = sum + values[i];
		}
		sum = sum / values.Length;
		return sum;
	}

	/// <summary>
	/// Per-period geometric average of simple returns, exp(mean(ln(1+r)))-1. [0.1, -0.1] gives
	/// about -0.00501. Any return at or below -1 makes the log -Infinity or NaN.
	/// </summary>
	internal static double GeometricMeanReturn(double[] returns)
	{
		double sum = 0d;
		for (int i = 0; i < returns.Length; i++)
		{
			sum = sum + Math.Log(returns[i] + 1d);
		}
		sum = sum / returns.Length;
		sum = Math.Exp(sum) - 1d;
		return sum;
	}

	/// <summary>
	/// population 0 divides by n-1 (sample), any other value by n. [1, 3] gives sqrt(2), about
	/// 1.414, as a sample and 1 as a population.
	/// </summary>
	internal static double StandardDeviation(double[] values, int population)
	{
		double mean = Mean(values);
		double sum = 0d;
		for (int i = 0; i < values.Length; i++)
		{
			sum = sum + RaiseToPowerChecked(values[i] - mean, 2);
		}
		if (population == 0)
		{
			sum = Math.Sqrt(sum / (values.Length - 1));
		}
		else
		{
			sum = Math.Sqrt(sum / values.Length);
		}
		return sum;
	}

	internal static double[] AbsoluteValues(double[] values)
	{
		double[] result = new double[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			result[i] = Math.Abs(values[i]);
		}
		return result;
	}

	/// <summary>
	/// Quarter of each value rounded away from zero, but never below 3: 10 gives 3 (2.5 rounds to
	/// 3), 14 gives 4, and 4 gives 3.
	/// </summary>
	internal static int[] ToScaledMinimumInts(int[] values)
	{
		int[] result = new int[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			result[i] = Math.Max((int)Math.Round(values[i] / 4d, 0, MidpointRounding.AwayFromZero), 3);
		}
		return result;
	}

	/// <summary>
	/// Rescaled range: the spread of the cumulative mean-adjusted sum divided by the population
	/// standard deviation.
	/// </summary>
	internal static double RescaledRangeRatio(double[] values)
	{
		double mean = Mean(values);
		double[] cumulative = new double[values.Length];
		cumulative[0] = values[0] - mean;
		for (int i = 1; i < values.Length; i++)
		{
			cumulative[i] = cumulative[i - 1] + values[i] - mean;
		}
		double range = MaxValueOf(cumulative) - MinValueOf(cumulative);
		double deviation = StandardDeviation(values, 1);
		// double.Epsilon is the smallest positive double. It only matters for a constant series,
		// where 0/Epsilon returns 0 instead of NaN.
		return range / (deviation + double.Epsilon);
	}

	internal static double Log2(double value)
	{
		// The constant sits a hair below ln 2, so exact powers of two come out at or just above
		// the integer. The Floor calls in ComputeHurstEstimate then keep that level.
		return Math.Log(value) / 0.693147180559945;
	}

	/// <summary>
	/// Zero gives -Infinity and negative values give NaN.
	/// </summary>
	internal static double[] NaturalLogArray(double[] values)
	{
		double[] result = new double[values.Length];
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = Math.Log(values[i]);
		}
		return result;
	}

	internal static double[] AddScalarToArray(double[] values, double offset)
	{
		double[] result = new double[values.Length];
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = values[i] + offset;
		}
		return result;
	}

	internal static double[] ScaleArray(double[] values, double factor)
	{
		double[] result = new double[values.Length];
		for (int i = 0; i < result.Length; i++)
		{
			result[i] = factor * values[i];
		}
		return result;
	}

	/// <summary>
	/// Hurst-style estimate. For each p from 5 to floor(log2 n), R/S is averaged over windows of
	/// 2^p samples, each shifted back from the end by 2^(p-1). The result is the least-squares
	/// slope of ln(R/S) against ln(2^p). n must be at least 32: from 16 to 31 no level is computed
	/// and the slope is NaN, and below 16 the array sizes are negative and allocation throws.
	/// </summary>
	internal static double ComputeHurstEstimate(double[] values)
	{
		int length = values.Length;
		double[] ratios = new double[(int)Math.Floor(Log2((double)length) - 4d)];
		double[] logSizes = new double[(int)Math.Floor(Log2((double)length) - 4d)];
		for (int power = 5; power <= Math.Floor(Log2((double)length)); power++)
		{
			double sum = 0d;
			// The window count is floor(n/2^(p-1))-1. For n=100 and p=5 that is 5 windows starting
			// at 68, 52, 36, 20 and 4; for p=6 it is 2, starting at 36 and 4.
			for (int block = 0; block < Math.Floor(length / RaiseToPowerChecked(2d, power - 1)) - 1d; block++)
			{
				sum = sum + RescaledRangeRatio(SliceDoublesByRange(length - (int)RaiseToPowerChecked(2d, power) - block * (int)RaiseToPowerChecked(2d, power - 1), length - 1 - block * (int)RaiseToPowerChecked(2d, power - 1), values));
			}
			ratios[power - 5] = sum / (Math.Floor(length / RaiseToPowerChecked(2d, power - 1)) - 1d);
			logSizes[power - 5] = Math.Log(RaiseToPowerChecked(2d, power));
		}
		// Ordinary least-squares slope, the centred cross product divided by the centred sum of
		// squares of the log sizes.
		double slope = DotProduct(AddScalarToArray(logSizes, -Mean(logSizes)), AddScalarToArray(NaturalLogArray(ratios), -Mean(NaturalLogArray(ratios)))) / DotProduct(AddScalarToArray(logSizes, -Mean(logSizes)), AddScalarToArray(logSizes, -Mean(logSizes)));
		return slope;
	}

	/// <summary>
	/// Uses log returns over the last window prices of each series, minus each series' mean, and
	/// forms their cross-sectional average. Each weight is the sample covariance with that average
	/// divided by the average's sample variance. Every series needs at least window prices.
	/// </summary>
	internal static double[] ComputeCorrelationWeights(double[][] series, int window)
	{
		double[][] returns = new double[series.Length][];
		double[] average = new double[window - 1];
		for (int i = 0; i < average.Length; i++)
		{
			average[i] = 0d;
		}
		for (int s = 0; s < series.Length; s++)
		{
			returns[s] = new double[window];
			Array.Copy(series[s], series[s].Length - window, returns[s], 0, window);
			returns[s] = Differences(NaturalLogArray(returns[s]));
			returns[s] = AddScalarToArray(returns[s], -Mean(returns[s]));
			average = AddVectors(average, returns[s]);
		}
		average = ScaleArray(average, 1d / series.Length);
		double variance = Math.Pow(StandardDeviation(average, 0), 2d);
		double[] weights = new double[series.Length];
		for (int s = 0; s < series.Length; s++)
		{
			// Both the covariance and the variance use n-1, so the two denominators match.
			weights[s] = 1d / (returns[0].Length - 1) * SumDoubles(MultiplyVectors(returns[s], average)) / variance;
		}
		return weights;
	}

	/// <summary>
	/// Like ComputeCorrelationWeights, but each series is compared with the average of the other
	/// series only, so its own returns do not pull the weight toward 1. At least two series are
	/// needed.
	/// </summary>
	internal static double[] ComputeCorrelationNormalized(double[][] series, int window)
	{
		double[][] returns = new double[series.Length][];
		double[][] others = new double[series.Length][];
		for (int s = 0; s < others.Length; s++)
		{
			others[s] = new double[window - 1];
			for (int i = 0; i < others[s].Length; i++)
			{
				others[s][i] = 0d;
			}
		}
		double[] variances = new double[series.Length];
		for (int s = 0; s < series.Length; s++)
		{
			returns[s] = new double[window];
			Array.Copy(series[s], series[s].Length - window, returns[s], 0, window);
			returns[s] = Differences(NaturalLogArray(returns[s]));
			returns[s] = AddScalarToArray(returns[s], -Mean(returns[s]));
		}
		for (int s = 0; s < others.Length; s++)
		{
			for (int o = 0; o < series.Length; o++)
			{
				if (o != s)
				{
					others[s] = AddVectors(others[s], returns[o]);
				}
			}
			// Divides by series.Length-1 because the series itself was left out of the sum.
			others[s] = ScaleArray(others[s], 1d / (series.Length - 1d));
			variances[s] = Math.Pow(StandardDeviation(others[s], 0), 2d);
		}
		double[] weights = new double[series.Length];
		for (int s = 0; s < series.Length; s++)
		{
			weights[s] = 1d / (returns[0].Length - 1) * SumDoubles(MultiplyVectors(returns[s], others[s])) / variances[s];
		}
		return weights;
	}

	/// <summary>
	/// Lower-cases first because TextInfo.ToTitleCase leaves words that are entirely upper case
	/// unchanged. With that step, "HELLO world" becomes "Hello World".
	/// </summary>
	internal static string ToTitleCaseInvariant(string text)
	{
		string result = text.ToLower();
		CultureInfo culture = new CultureInfo("en-US", false);
		TextInfo textInfo = culture.TextInfo;
		result = textInfo.ToTitleCase(result);
		return result;
	}

	/// <summary>
	/// Sample covariance of simple returns, with ridge added to the diagonal, then rescaled so each
	/// diagonal's square root equals targetDeviations[i]. All price series must have the same
	/// length, since returns[0].Length sets the sample count.
	/// </summary>
	internal static double[][] ComputeCovarianceRegularized(double[][] prices, double[] targetDeviations, double ridge)
	{
		double[] means = new double[prices.Length];
		double[][] returns = new double[prices.Length][];
		double[][] covariance = new double[prices.Length][];
		for (int i = 0; i < prices.Length; i++)
		{
			returns[i] = PercentChanges(prices[i]);
			means[i] = Mean(returns[i]);
			covariance[i] = new double[prices.Length];
		}
		double sum = 0d;
		for (int i = 0; i < prices.Length; i++)
		{
			for (int j = i; j < prices.Length; j++)
			{
				sum = 0d;
				for (int k = 0; k < returns[0].Length; k++)
				{
					sum = sum + (returns[i][k] - means[i]) * (returns[j][k] - means[j]);
				}
				sum = sum / (returns[0].Length - 1);
				covariance[i][j] = sum;
				covariance[j][i] = sum;
			}
		}
		for (int i = 0; i < prices.Length; i++)
		{
			covariance[i][i] = covariance[i][i] + ridge;
		}
		for (int i = 0; i < prices.Length; i++)
		{
			// When j equals i, both statements below hit [i][i], so the diagonal is multiplied by
			// factor squared. Diagonal 0.04 with target 0.3 gives factor 1.5 and a new diagonal of
			// 0.09. Off-diagonal entries are scaled once by each side's factor, so correlations
			// are preserved.
			double factor = targetDeviations[i] / Math.Sqrt(covariance[i][i]);
			// Factors within 0.01% of 1 are skipped and that row and column are left as they are.
			if (factor < 0.9999 || factor > 1.0001)
			{
				for (int j = 0; j < prices.Length; j++)
				{
					covariance[i][j] = factor * covariance[i][j];
					covariance[j][i] = factor * covariance[j][i];
				}
			}
		}
		return covariance;
	}

	internal static double[][] CreateSignedIdentityMatrix(int size, bool positive)
	{
		double[][] matrix = new double[size][];
		for (int row = 0; row < size; row++)
		{
			matrix[row] = new double[size];
			if (positive)
			{
				for (int column = 0; column < size; column++)
				{
					if (row == column)
					{
						matrix[row][column] = 1d;
					}
					else
					{
						matrix[row][column] = 0d;
					}
				}
			}
			else
			{
				for (int column = 0; column < size; column++)
				{
					if (row == column)
					{
						matrix[row][column] = -1d;
					}
					else
					{
						matrix[row][column] = 0d;
					}
				}
			}
		}
		return matrix;
	}

	internal static double[] CreateZeroVector(int length)
	{
		double[] result = new double[length];
		for (int i = 0; i < length; i++)
		{
			result[i] = 0d;
		}
		return result;
	}

	/// <summary>
	/// Fills with +1 or -1 depending on positive.
	/// </summary>
	internal static double[] CreateSignVector(int length, bool positive)
	{
		double[] result = new double[length];
		if (positive)
		{
			for (int i = 0; i < length; i++)
			{
				result[i] = 1d;
			}
		}
		else
		{
			for (int i = 0; i < length; i++)
			{
				result[i] = -1d;
			}
		}
		return result;
	}

	internal static double[] ConcatVectors(double[] first, double[] second)
	{
		double[] result = new double[first.Length + second.Length];
		Array.Copy(first, 0, result, 0, first.Length);
		Array.Copy(second, 0, result, first.Length, second.Length);
		return result;
	}

	/// <summary>
	/// Only row references are copied, so the result shares its row arrays with both inputs.
	/// </summary>
	internal static double[][] ConcatMatrixRows(double[][] first, double[][] second)
	{
		double[][] result = new double[first.Length + second.Length][];
		Array.Copy(first, 0, result, 0, first.Length);
		Array.Copy(second, 0, result, first.Length, second.Length);
		return result;
	}

	internal static int[] CreateOnesVector(int length)
	{
		int[] result = new int[length];
		for (int i = 0; i < length; i++)
		{
			result[i] = 1;
		}
		return result;
	}

	/// <summary>
	/// Assumes a rectangular matrix, with the column count taken from row 0. An empty matrix
	/// throws.
	/// </summary>
	internal static double[][] TransposeMatrix(double[][] matrix)
	{
		int rows = matrix.Length;
		int columns = matrix[0].Length;
		double[][] result = new double[columns][];
		for (int column = 0; column < columns; column++)
		{
			result[column] = new double[rows];
		}
		for (int row = 0; row < rows; row++)
		{
			for (int column = 0; column < columns; column++)
			{
				result[column][row] = matrix[row][column];
			}
		}
		return result;
	}

	/// <summary>
	/// Ties keep the earliest index, and an empty array returns 0.
	/// </summary>
	internal static int IndexOfMaxInt(int[] values)
	{
		int max = int.MinValue;
		int index = 0;
		for (int i = 0; i < values.Length; i++)
		{
			if (values[i] > max)
			{
				max = values[i];
				index = i;
			}
		}
		return index;
	}

	/// <summary>
	/// Ties keep the earliest index. An empty or all-NaN array returns 0.
	/// </summary>
	internal static int IndexOfMinValue(double[] values)
	{
		double min = double.MaxValue;
		int index = 0;
		for (int i = 0; i < values.Length; i++)
		{
			if (values[i] < min)
			{
				min = values[i];
				index = i;
			}
		}
		return index;
	}

	/// <summary>
	/// Quadratic form vᵀMv: each row of M is dotted with v, then the results are dotted with v
	/// again. v=[1, 2] and M=diag(2, 3) give 2+12=14.
	/// </summary>
	internal static double ProjectVectorSum(double[] vector, double[][] matrix)
	{
		int rows = matrix.Length;
		double[] products = new double[rows];
		for (int i = 0; i < rows; i++)
		{
			products[i] = DotProduct(vector, matrix[i]);
		}
		return DotProduct(vector, products);
	}

	/// <summary>
	/// In append mode the existing file is decrypted and joined to the new text, and the whole file
	/// is rewritten, because a CBC/PKCS7 stream with TripleDES defaults cannot be extended in
	/// place. Only CryptographicException and UnauthorizedAccessException are caught and shown;
	/// other I/O errors reach the caller.
	/// </summary>
	internal static void EncryptFileWithCipher(string content, string path, byte[] key, byte[] iv, bool append)
	{
		FileStream fileStream = null;
		CryptoStream cryptoStream = null;
		StreamWriter writer = null;
		try
		{
			if (append && File.Exists(path))
			{
				// A file that cannot be read back (the failure is already shown) is kept as it is.
				string previous = DecryptFileToString(path, key, iv);
				if (previous == null)
				{
					return;
				}
				content = previous + content;
			}
			// FileMode.Create truncates, so in append mode the old text must already be in
			// content.
			fileStream = File.Open(path, FileMode.Create);
			cryptoStream = new CryptoStream(fileStream, new TripleDESCryptoServiceProvider().CreateEncryptor(key, iv), CryptoStreamMode.Write);
			writer = new StreamWriter(cryptoStream);
			writer.Write(content);
			// Closing the writer flushes into the CryptoStream, which writes the final padded
			// block. Closing the file stream first would drop that block.
			writer.Close();
			cryptoStream.Close();
			fileStream.Close();
		}
		catch (CryptographicException ex)
		{
			MessageBox.Show("A Cryptographic error occurred:\n" + ex.ToString());
		}
		catch (UnauthorizedAccessException ex)
		{
			MessageBox.Show("A file access error occurred:\n" + ex.ToString());
		}
		finally
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
		}
	}

	/// <summary>
	/// Returns the whole plaintext, or null after showing a message when decryption or file access
	/// fails. Other exceptions, such as a missing file, are not caught here.
	/// </summary>
	internal static string DecryptFileToString(string path, byte[] key, byte[] iv)
	{
		FileStream fileStream = null;
		CryptoStream cryptoStream = null;
		StreamReader reader = null;
		try
		{
			fileStream = File.Open(path, FileMode.Open);
			cryptoStream = new CryptoStream(fileStream, new TripleDESCryptoServiceProvider().CreateDecryptor(key, iv), CryptoStreamMode.Read);
			reader = new StreamReader(cryptoStream);
			string content = reader.ReadToEnd();
			reader.Close();
			cryptoStream.Close();
			fileStream.Close();
			return content;
		}
		catch (CryptographicException ex)
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
			MessageBox.Show("A Cryptographic error occurred:\n" + ex.ToString());
			return null;
		}
		catch (UnauthorizedAccessException ex)
		{
			if (fileStream != null)
			{
				fileStream.Close();
			}
			MessageBox.Show("A file access error occurred:\n" + ex.ToString());
			return null;
		}
	}

	/// <summary>
	/// Copies one byte at a time through the encrypting stream. Any exception is swallowed after
	/// the message box, so the caller gets no failure signal.
	/// </summary>
	internal static void EncryptFileStream(string inputPath, string outputPath, byte[] key, byte[] iv)
	{
		try
		{
			FileStream output = new FileStream(outputPath, FileMode.Create);
			CryptoStream cryptoStream = new CryptoStream(output, new TripleDESCryptoServiceProvider().CreateEncryptor(key, iv), CryptoStreamMode.Write);
			FileStream input = new FileStream(inputPath, FileMode.Open);
			int data;
			while ((data = input.ReadByte()) != -1)
			{
				cryptoStream.WriteByte((byte)data);
			}
			input.Close();
			cryptoStream.Close();
			output.Close();
		}
		catch (Exception)
		{
			MessageBox.Show("Encryption failed!", "Error");
		}
	}

	/// <summary>
	/// Nothing is caught here, so errors reach the caller. The output file is created, and so
	/// truncated, before the first byte is decrypted.
	/// </summary>
	internal static void DecryptFileStream(string inputPath, string outputPath, byte[] key, byte[] iv)
	{
		FileStream input = new FileStream(inputPath, FileMode.Open);
		CryptoStream cryptoStream = new CryptoStream(input, new TripleDESCryptoServiceProvider().CreateDecryptor(key, iv), CryptoStreamMode.Read);
		FileStream output = new FileStream(outputPath, FileMode.Create);
		int data;
		while ((data = cryptoStream.ReadByte()) != -1)
		{
			output.WriteByte((byte)data);
		}
		output.Close();
		cryptoStream.Close();
		input.Close();
	}

	/// <summary>
	/// ECB with PKCS7 on Windows-1252 bytes, so characters outside that code page are lost. The key
	/// must be a valid TripleDES size (16 or 24 bytes) or setting it throws. '+' and '/' are mapped
	/// to '.' and ',' so the Base64 text avoids those two characters.
	/// </summary>
	internal static string EncryptStringTripleDes(string text, byte[] key)
	{
		TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
		provider.Key = key;
		provider.Mode = CipherMode.ECB;
		provider.Padding = PaddingMode.PKCS7;
		byte[] input = System.Text.Encoding.GetEncoding(1252).GetBytes(text);
		byte[] output = null;
		try
		{
			ICryptoTransform transform = provider.CreateEncryptor();
			output = transform.TransformFinalBlock(input, 0, input.Length);
		}
		finally
		{
			// Clear releases the provider's resources even if the transform throws.
			provider.Clear();
		}
		return Convert.ToBase64String(output).Replace('+', '.').Replace('/', ',');
	}

	/// <summary>
	/// Reverses EncryptStringTripleDes and must use the same key, mode, padding and code page.
	/// Standard Base64 never contains '.' or ',', so mapping them back is unambiguous.
	/// </summary>
	internal static string DecryptStringTripleDes(string text, byte[] key)
	{
		TripleDESCryptoServiceProvider provider = new TripleDESCryptoServiceProvider();
		provider.Key = key;
		provider.Mode = CipherMode.ECB;
		provider.Padding = PaddingMode.PKCS7;
		byte[] input = Convert.FromBase64String(text.Replace('.', '+').Replace(',', '/'));
		byte[] output = null;
		try
		{
			ICryptoTransform transform = provider.CreateDecryptor();
			output = transform.TransformFinalBlock(input, 0, input.Length);
		}
		finally
		{
			provider.Clear();
		}
		return System.Text.Encoding.GetEncoding(1252).GetString(output);
	}

	/// <summary>
	/// True when the two differ by less than tolerance times the machine epsilon (2^-52).
	/// </summary>
	internal static bool ApproximatelyEqual(double first, double second, double tolerance)
	{
		// With tolerance 4 the bound is about 8.88e-16. The test is strict, so a tolerance of 0
		// never reports equal.
		const double machineEpsilon = 2.220446049250313E-16;
		return first - second < tolerance * machineEpsilon && second - first < tolerance * machineEpsilon;
	}

	/// <summary>
	/// Binary exponentiation: value is squared each step and multiplied into the result when the
	/// low exponent bit is set. For 3^5 (binary 101) the result goes 3, skip, 243. Power 0 returns
	/// 1, and a negative power returns the reciprocal.
	/// </summary>
	internal static double RaiseToIntegerPower(double value, int power)
	{
		uint exponent;
		if (power >= 0)
		{
			exponent = (uint)power;
		}
		else
		{
			// For int.MinValue the negation wraps back to int.MinValue, whose uint cast is 2^31,
			// still the correct magnitude.
			exponent = (uint)(-power);
		}
		double result = 1d;
		while (true)
		{
			if ((exponent & 1u) != 0u)
			{
				result = result * value;
			}
			exponent = exponent >> 1;
			if (exponent == 0u)
			{
				if (power < 0)
				{
					return 1d / result;
				}
				return result;
			}
			value = value * value;
		}
	}

	/// <summary>
	/// Same release-and-null pattern as FreeDoubleBuffer, for deeper pointer levels; the two
	/// methods below follow it too.
	/// </summary>
	internal static unsafe void FreeTripleDoubleBuffer(double*** buffer)
	{
		ReleaseNativeMemory(*buffer);
		*buffer = null;
	}

	internal static unsafe void FreeQuadDoubleBuffer(double**** buffer)
	{
		ReleaseNativeMemory(*buffer);
		*buffer = null;
	}

	internal static unsafe void FreeQuintDoubleBuffer(double***** buffer)
	{
		ReleaseNativeMemory(*buffer);
		*buffer = null;
	}

	/// <summary>
	/// STAThread is required for Windows Forms, which relies on a single-threaded apartment for
	/// dialogs, the clipboard and drag-and-drop.
	/// </summary>
	[STAThread]
	internal static int Main(string[] args)
	{
		int result = 0;
		Mutex mutex = null;
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		bool createdNew = false;
		// The mutex is never acquired. A second instance is detected only by the named object
		// already existing, which sets createdNew to false.
		mutex = new Mutex(false, "VelteRenMutex", out createdNew);
		if (!createdNew)
		{
			MessageBox.Show("VelteRen already running!");
			result = 0;
		}
		else
		{
			Application.Run(new MainForm());
			// Keeps the mutex reachable until Run returns, so it is not finalized and its name
			// released while the form is open.
			GC.KeepAlive(mutex);
			result = 0;
		}
		// Returns 0 whether the form ran or another instance was found.
		return result;
	}
}
