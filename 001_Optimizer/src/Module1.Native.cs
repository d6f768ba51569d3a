/*
 * Module1's unmanaged memory helpers: zero-filled blocks that do not move for the model buffers,
 * the text held by a NativeStructOps (its first bytes keep a pointer to an own ANSI copy), and
 * the rounding helper of RoundToDecimalPlaces for negative values.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// uint.MaxValue is what the callers pass when the size overflowed, so it fails instead of
	/// allocating.
	/// </summary>
	internal static unsafe void* AllocateNativeArray(uint bytes)
	{
		if (bytes == uint.MaxValue)
		{
			throw new OutOfMemoryException();
		}
		byte* block = (byte*)Marshal.AllocHGlobal(new IntPtr((long)bytes + 1)).ToPointer();
		for (uint i = 0; i <= bytes; i++)
		{
			block[i] = 0;
		}
		return block;
	}

	internal static unsafe void ReleaseNativeMemory(void* block)
	{
		if (block != null)
		{
			Marshal.FreeHGlobal(new IntPtr(block));
		}
	}

	internal static unsafe void NativeObjectSetName(NativeStructOps* target, sbyte* text)
	{
		NativeObjectRelease(target);
		string value = new string(text);
		*(IntPtr*)target = Marshal.StringToHGlobalAnsi(value);
	}

	internal static unsafe void NativeObjectAppend(NativeStructOps* target, NativeStructOps* source)
	{
		IntPtr text = *(IntPtr*)source;
		if (text != IntPtr.Zero)
		{
			NativeObjectSetName(target, (sbyte*)text.ToPointer());
		}
	}

	internal static unsafe void NativeObjectRelease(NativeStructOps* target)
	{
		IntPtr text = *(IntPtr*)target;
		if (text != IntPtr.Zero)
		{
			Marshal.FreeHGlobal(text);
			*(IntPtr*)target = IntPtr.Zero;
		}
	}

	/// <summary>
	/// The mirror of Math.Floor(x + 0.5) for the negative branch: the caller has already taken
	/// 0.5 off, so rounding up gives -2.345 to two places as -2.35.
	/// </summary>
	internal static double NativeExponential(double value)
	{
		return Math.Ceiling(value);
	}
}
