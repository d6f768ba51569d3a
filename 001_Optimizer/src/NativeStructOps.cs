/*
 * Fixed 28-byte sequential struct whose static helpers pass raw pointers straight on to Module1's
 * NativeObjectAppend and NativeObjectRelease.
 */
using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Size = 28)]
    internal unsafe struct NativeStructOps
    {
        public static void CopyFrom(NativeStructOps* target, NativeStructOps* source)
        {
            Module1.NativeObjectAppend(target, source);
        }

        public static void Clear(NativeStructOps* target)
        {
            Module1.NativeObjectRelease(target);
        }
    }
