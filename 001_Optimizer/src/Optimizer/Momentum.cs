/*
 * Keeps per-model settings for a momentum indicator in six parallel arrays, one slot per model,
 * plus three unmanaged buffers that hold computed series. AddModel appends a slot filled from the
 * default fields, so ResetDefaults has to run first or the new slot gets zero ranges and zero
 * delay limits. RemoveModel and ShiftEntries change all six arrays together, which keeps slot i
 * describing the same model in each. The selected model M is read as 1-based for window length and
 * start sample, while range, delay-limit and swap positions are 0-based. The series getters copy
 * out of the native buffers and cut off the samples before the selected start sample.
 */
using System;

namespace Optimizer
{
    /// <summary>
    /// The pointer fields are marked NonSerialized and only the constructor allocates their
    /// buffers, so serialization carries the per-model arrays but not the buffers.
    /// </summary>
    [Serializable]
    public class momentum
    {
        /// <summary>
        /// Default delay limits that AddModel copies into dmax[i][0] and dmax[i][1]; they stay 0
        /// until ResetDefaults sets them to 57 and 82.
        /// </summary>
        public double dmax_def_0, dmax_def_1;
        /// <summary>
        /// One two-element [low, high] array per model, indexed by 0-based slot.
        /// </summary>
        public int[][] Range11;
        public int[][] Range22;
        public int[] DefaultRange11;
        public int[] DefaultRange22;
        public string name_long;
        public string name_short;
        public string[] parameters;

        
        /// <summary>
        /// N_def and t0_def seed new slots; M is the selected model counted from 1, since the
        /// getters read slot M - 1.
        /// </summary>
        private int N_def, t0_def, M;
        private int[] N, t0;
        
        public int[] delay;

        private int[] d11;
        private int[] d22;
        private double[][] dmax;

       


        [NonSerialized()]
        private unsafe int* pMRBUFFER;
        [NonSerialized()]
        private unsafe double* dr_value1;
        [NonSerialized()]
        private unsafe double* dr_value1_summ;

        /// <summary>
        /// All per-model arrays start empty, so no slot exists until AddModel runs. Buffer sizes
        /// are N_def times the element size, e.g. N_def = 1000 gives 4000 bytes of ints and 8000
        /// bytes for each double buffer.
        /// </summary>
        public unsafe momentum(int in_N_for_analys, int in_model, int in_DelayM, int in_t0_Start_Sample)
        {
            name_long = "Momentum - Classic";
            name_short = "Momentum-Classic";
            
            N_def = in_N_for_analys;
            t0_def = in_t0_Start_Sample;
            M = in_model;   
            
            N = new int[0];
            t0 = new int[0];
            
            delay = new int[0];
            Range11 = new int[0][];
            Range22 = new int[0][];
            dmax = new double[0][];
            DefaultRange11 = new int[2]; 
            DefaultRange22 = new int[2];

            d11 = new int[1];
            d22 = new int[1];
            parameters = new string[2];

            pMRBUFFER = (int*)Module1.AllocateNativeArray(unchecked((uint)(N_def * 4)));
            dr_value1 = (double*)Module1.AllocateNativeArray(unchecked((uint)(N_def * 8)));
            dr_value1_summ = (double*)Module1.AllocateNativeArray(unchecked((uint)(N_def * 8)));
        }

        /// <summary>
        /// Changes only the defaults; existing slots keep their values, and the native buffers keep
        /// the size taken from the constructor's window length.
        /// </summary>
        public void ResetDefaults(int in_N_for_analys, int in_t0_Start_Sample)
        {
            N_def = in_N_for_analys;
            t0_def = in_t0_Start_Sample;
            dmax_def_0 = 57.0;
            dmax_def_1 = 82.0;
            DefaultRange11[0] = 1;
            DefaultRange11[1] = 140;
            DefaultRange22[0] = 1;
            DefaultRange22[1] = 100;
            parameters[0] = "Hanning Moving Average";
            parameters[1] = "Time Delay";
           
        }
        /// <summary>
        /// Remove this protection model from arrays
        /// </summary>
        public void RemoveModel(int mod)
        {
            // Each array is rebuilt without slot mod (0-based) by copying the part before it and
            // then the part after it one place lower. With length 3 and mod 1, element 0 stays and
            // element 2 moves to index 1. mod must be below the length or Array.Copy throws.
            int[][] Array_2D_int;
            double[][] Array_2D_double;
            int[] temp_int;
            //Array for d11
            Array_2D_int = new int[Range11.Length - 1][];
            System.Array.Copy(Range11, 0, Array_2D_int, 0, mod);
            System.Array.Copy(Range11, mod + 1 , Array_2D_int, mod, Range11.Length - mod - 1);
            Range11 = Array_2D_int;
            //Array for d22
            Array_2D_int = new int[Range22.Length - 1][];
            System.Array.Copy(Range22, 0, Array_2D_int, 0, mod);
            System.Array.Copy(Range22, mod + 1, Array_2D_int, mod, Range22.Length - mod - 1);
            Range22 = Array_2D_int;
            //array for dmax
            Array_2D_double = new double[dmax.Length - 1][];
            System.Array.Copy(dmax, 0, Array_2D_double, 0, mod);
            System.Array.Copy(dmax, mod + 1, Array_2D_double, mod, dmax.Length - mod - 1);
            dmax = Array_2D_double;
            //Array for N for analysis
            temp_int = new int[N.Length - 1];
            System.Array.Copy(N, 0, temp_int, 0, mod);
            System.Array.Copy(N, mod + 1, temp_int, mod, N.Length - mod - 1);
            N = temp_int;
            //Array for start sample
            temp_int = new int[t0.Length - 1];
            System.Array.Copy(t0, 0, temp_int, 0, mod);
            System.Array.Copy(t0, mod + 1, temp_int, mod, t0.Length - mod - 1);
            t0 = temp_int;
            //Array for delay
            temp_int = new int[delay.Length - 1];
            System.Array.Copy(delay, 0, temp_int, 0, mod);
            System.Array.Copy(delay, mod + 1, temp_int, mod, delay.Length - mod - 1);
            delay = temp_int;
        }

        public void AddModel()
        {
            // Despite its name this is the new length; the appended slot is at index prev_length -
            // 1.
            int prev_length = Range11.Length + 1;
            System.Array.Resize(ref Range11, prev_length);
            System.Array.Resize(ref Range22, prev_length);
            System.Array.Resize(ref dmax, prev_length);
            System.Array.Resize(ref N, prev_length);
            System.Array.Resize(ref t0, prev_length);
            // Array.Resize fills the new delay entry with 0, and nothing below sets it.
            System.Array.Resize(ref delay, prev_length);
            

            Range11[prev_length - 1] = new int[2];
            Range22[prev_length - 1] = new int[2];
            dmax[prev_length - 1] = new double[2];


            Range11[prev_length - 1][0] = DefaultRange11[0];
            Range11[prev_length - 1][1] = DefaultRange11[1];
            Range22[prev_length - 1][0] = DefaultRange22[0];
            Range22[prev_length - 1][1] = DefaultRange22[1];
            dmax[prev_length - 1][0] = dmax_def_0;
            dmax[prev_length - 1][1] = dmax_def_1;



            N[prev_length - 1] = N_def;
            t0[prev_length - 1] = t0_def;

            return;
        }
        
        public int GetWindowLength()
        {
            // M of 0 gives index -1 and throws.
            int res = N[M - 1];
            return res;
        }

        public int GetSelectedIndex()
        {
            int res = M;
            return res;
        }

        public int GetStartIndex()
        {
            int res = t0[M - 1];
            return res;
        }

        /// <summary>
        /// model here is a 0-based slot, unlike M.
        /// </summary>
        public double GetMaxDelay(int model, int index)
        {
            double res;
            res = dmax[model][index];
            return res;
        }

        public double[][] GetMaxDelays()
        {
            double[][] res;
            // Returns the live array, so a caller's edits change this object's limits.
            res = dmax;
            return res;
        }
        public unsafe int[] GetIntSeries(int total_samples)
        {
            int[] res = null;
            // With total_samples = 100 and t0 = 10 the slice starts at index 8 and takes 92
            // values, ending at the last sample.
            res = Module1.SliceIntsFromPointer(pMRBUFFER, t0[M - 1] - 2, (total_samples - t0[M - 1] + 2));//Minus 2 to take care of Sample delay
            return res;
        }

        public unsafe double[] GetFirstSeries(int total_samples)
        {
            double[] res = null;
            res = new double[total_samples];
            // Copies the native buffer into a managed array first, then slices it the same way as
            // GetIntSeries.
            Module1.CopyPointerToArrayLocked(dr_value1, res, total_samples);
            res = Module1.SliceDoubles(res, t0[M - 1] - 2, total_samples - t0[M - 1] + 2);//Minus 2 to take care of Sample delay
            return res;
        }

        public unsafe double[] GetSecondSeries(int total_samples)
        {
            double[] res = null;
            res = new double[total_samples];
            Module1.CopyPointerToArrayLocked(dr_value1_summ, res, total_samples);
            res = Module1.SliceDoubles(res, t0[M - 1] - 2, total_samples - t0[M - 1] + 2);//Minus 2 to take care of Sample delay
            return res;
        }

        public void SetWindowLength(int N_in)
        {
            N[M - 1] = N_in;
        }


        public void SetSelectedIndex(int M_in)
        {
            M = M_in;
        }

        public void SetStartIndex(int t0_in, int pos)
        {
            // pos counts from 1 here, while SetMaxDelay takes a 0-based pos.
            t0[pos - 1] = t0_in;
        }

        public void SetMaxDelay(double dmax_in, int pos, int index)
        {
            dmax[pos][index] = dmax_in;

        }

        /// <summary>
        /// Swaps the two slots in every array so they stay aligned. M is not changed, so after a
        /// swap the selected index may refer to the other model's data.
        /// </summary>
        public void ShiftEntries(int pos, int new_pos)
        {
            Module1.SwapIntRows(Range11, pos, new_pos);
            Module1.SwapIntRows(Range22, pos, new_pos);
            Module1.SwapDoubleRows(dmax, pos, new_pos); 
            Module1.SwapInts(delay, pos, new_pos);
            Module1.SwapInts(N, pos, new_pos);
            Module1.SwapInts(t0, pos, new_pos);
        }

        /// <summary>
        /// Runs momentum_func on the current series (M) with equity index's options: quotes, dates (OLE
        /// days) and window hold at least N entries. The values used go into the series' dmax row.
        /// </summary>
        public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
        {
                NativeStructOps text = new NativeStructOps();
                Module1.SetNativeString(options.window[index], &text);
                fixed (double* q = quotes, d = dates, w = window, m = dmax[M - 1])
                fixed (int* r1 = Range11[M - 1], r2 = Range22[M - 1])
                {
                        Module1.momentum_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, &text, options.start_condition[index], options.courtage[index], options.robopt[index], options.robpar[index], delay[M - 1], pMRBUFFER, r1, 2, r2, 2, dr_value1, dr_value1_summ, m, m + 1);
                }
                NativeStructOps.Clear(&text);
        }
    }
}
