/*
 * Holds a code, a level and nineteen boolean flags; one constructor sets exactly one flag, the
 * other keeps the caller's array.
 */
using System;

    public class FlagSet
    {
        public int Code;
        public bool[] Flags;
        public int Level;

        public FlagSet(int code, int flagIndex, int level)
        {
            this.Code = code;
            Flags = new bool[19];
            for (int i = 0; i < Flags.Length; i++)
            {
                Flags[i] = false;
            }
            // flagIndex must be 0 to 18, otherwise indexing throws.
            Flags[flagIndex] = true;
            this.Level = level;
        }

        public FlagSet(int code, bool[] flags, int level)
        {
            this.Code = code;
            Flags = flags;
            this.Level = level;
        }
    }
