/*
 * Holds three fixed network shapes, with suffixes _d, _w and _m, and two native buffers. The
 * series getters take the length and start offset as arguments, since no per-entry state is kept
 * here. Training is delegated to Module1.neural_global_training_func, and parameters is empty, so
 * there are no tunable values.
 */
using System;
using System.Windows.Forms;

[Serializable]
public class neural_global
{
    public string name_long;
    public string name_short;
    public string[] parameters;

    //szelessegek az egyes retegekben:
    private int numLayers_d;
    private int numLayers_w;
    private int numLayers_m;
    private int[] layerSize_d;
    private int[] layerSize_w;
    private int[] layerSize_m;

    [NonSerialized]
    private unsafe double* valueBuffer;
    [NonSerialized]
    private unsafe int* intBuffer;
    [NonSerialized]
    private unsafe double*** firstWeights;
    [NonSerialized]
    private unsafe double*** secondWeights;
    [NonSerialized]
    private unsafe double*** thirdWeights;

    /// <summary>
    /// nr sizes the buffers, as N_def does in the other holders. The guard keeps nr * 4 and nr * 8
    /// within 32 bits.
    /// </summary>
    public neural_global(int nr, int M, int numLayers, int t0_def)
    {
        name_long = "Artificial Neural Network (Globally pre-trained)";
        name_short = "ANN Global";
        parameters = new String[0];

        unsafe
        {
            intBuffer = (int*)Module1.AllocateNativeArray((uint)nr <= 1073741823u ? (uint)(nr * 4) : uint.MaxValue);
            valueBuffer = (double*)Module1.AllocateNativeArray((uint)nr <= 536870911u ? (uint)(nr * 8) : uint.MaxValue);
        }

        // Each array lists layer widths from input to output. All three have an input width of 11
        // and a single output; the _w shape has one hidden layer and the others have two.
        numLayers_d = 4;
        layerSize_d = null;
        layerSize_d = new int[numLayers_d];
        layerSize_d[0] = 11;
        layerSize_d[1] = 103;
        layerSize_d[2] = 74;
        layerSize_d[3] = 1;

        numLayers_w = 3;
        layerSize_w = null;
        layerSize_w = new int[numLayers_w];
        layerSize_w[0] = 11;
        layerSize_w[1] = 103;
        layerSize_w[2] = 1;

        numLayers_m = 4;
        layerSize_m = null;
        layerSize_m = new int[numLayers_m];
        layerSize_m[0] = 11;
        layerSize_m[1] = 80;
        layerSize_m[2] = 87;
        layerSize_m[3] = 1;
    }

    public void TrainGlobal()
    {
        Module1.neural_global_training_func();
    }

    public double GetOutput(int i, int j)
    {
        double temp = 0;
        return temp;
    }

    public double[][] GetWeights()
    {
        double[][] temp = null;
        return temp;
    }

    /// <summary>
    /// The slice skips t0_def - 2 values and ends at N - 1. Example: N = 300 and t0_def = 12 start
    /// at 10 and take 290.
    /// </summary>
    public unsafe int[] GetIntSeries(int N, int t0_def)
    {
        int[] temp = null;
        temp = Module1.SliceIntsFromPointer(intBuffer, t0_def - 2, (N) - (t0_def - 2));
        int[] returnValue = temp;
        return returnValue;
    }
    /// <summary>
    /// N must not exceed the nr given to the constructor, which is the number of doubles the buffer
    /// holds.
    /// </summary>
    public unsafe double[] GetValueSeries(int N, int t0_def)
    {
        double[] temp = null;
        temp = new double[(N)];
        Module1.CopyPointerToArrayLocked(valueBuffer, temp, (N));
        temp = Module1.SliceDoubles(temp, t0_def - 2, (N) - (t0_def - 2));
        double[] returnValue = temp;
        return returnValue;
    }
    public void SetValueAt(double temp, int i, int j)
    {

    }

    public void TrainWithData(double[] d, double[] w, double[] m, int[] iop, string msg, bool b, double l, bool b2, bool b3)
    {
    }

    /// <summary>
    /// Runs neural_global_func over the first N of quotes, dates (OLE days) and window, with
    /// signals from t0_def on and equity index's options.
    /// </summary>
    public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index, int N, int t0_def)
    {
        NativeStructOps text = new NativeStructOps();
        Module1.SetNativeString(options.window[index], &text);
        fixed (double* q = quotes, d = dates, w = window)
        {
            Module1.neural_global_func(q, d, w, N, t0_def, options.compress[index] ? 1 : 0, layerSize_d[0], &text, options.start_condition[index], options.courtage[index], 0, options.robopt[index] ? 1 : 0, intBuffer, valueBuffer, firstWeights);
        }
        NativeStructOps.Clear(&text);
    }
}
