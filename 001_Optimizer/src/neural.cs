/*
 * Keeps settings for locally trained neural-network predictors as per-entry parallel arrays, the
 * same way the momentum holder does, plus a weight tree for each entry. The tree is indexed
 * [entry][network][layer][neuron][input]. The number of networks in an entry is element 1 of its
 * dmax row. Layer 0 stays null, because the loops fill only layers 1 and above. SetDefaults must
 * run before AddEntry or AllocateAllWeights, since it sets numLayers and creates layerSize. After
 * the arrays are built, each network is passed to Module1.LoadNestedFromFile with the file sw.txt.
 */
using System;
using System.Windows.Forms;

[Serializable]
public class neural
{
    public int dmax_def_0;
    public int dmax_def_1;
    public double dmax_def_2;
    public double dmax_def_3;
    public double dmax_def_4;
    
    public string name_long;
    public string name_short;
    public string[] parameters;
    public int[] delay;
    public bool standard_param;

    private int N_def;
    private int t0_def;
    private int M;
    private int[] N;
    private int[] t0;
    private double[][] dmax;
    private double[][][][][] weight;
    private int numLayers;
    private int[] layerSize;
    [NonSerialized]
    private unsafe double* valueBuffer;
    [NonSerialized]
    private unsafe int* intBuffer;
    [NonSerialized]
    private unsafe double**** weightBuffer;
    [NonSerialized]
    private int weightBufferCount;

    public neural(int N_def, int M, int numLayers, int t0_def)
    {
        name_long = "Artificial Neural Network (Locally trained)";
        name_short = "ANN Local";
        this.N_def = N_def;
        this.t0_def = t0_def;
        this.M = M;
        N = new Int32[0];
        t0 = new Int32[0];
        delay = new Int32[0];
        weight = new double[0][][][][];
        dmax = new double[0][];
        parameters = new String[5];

        unsafe
        {
            intBuffer = (int*)Module1.AllocateNativeArray((uint)this.N_def <= 1073741823u ? (uint)(this.N_def * 4) : uint.MaxValue);
            valueBuffer = (double*)Module1.AllocateNativeArray((uint)this.N_def <= 536870911u ? (uint)(this.N_def * 8) : uint.MaxValue);
        }
        standard_param = false;
    }

    /// <summary>
    /// dmax_def_1 sets how many networks AddEntry builds per entry. The layer widths fix the shape
    /// of every weight array.
    /// </summary>
    public void SetDefaults(int N_def, int t0_def)
    {
        this.N_def = N_def;
        this.t0_def = t0_def;

        dmax_def_0 = 450; 
        dmax_def_1 = 5;
        dmax_def_2 = 0.533333;
        dmax_def_3 = 0.2;
        dmax_def_4 = 0.633333;

        parameters[0] = "Number of Epochs";
        parameters[1] = "Number of Networks";
        parameters[2] = "Beta Start";
        parameters[3] = "Beta End";
        parameters[4] = "Momentum";

        numLayers = 3; 
        layerSize = null;
        layerSize = new int[numLayers];
        layerSize[0] = 12;
        layerSize[1] = 19;
        layerSize[2] = 1;
    }

    /// <summary>
    /// Zero-based row removal like the momentum holder's. Here weight loses the entry's whole tree
    /// along with the other arrays. M is not adjusted.
    /// </summary>
    public void RemoveEntry(int nr)
    {
        double[][][][][] temp_d1 = null;
        double[][] temp_d = null;
        temp_d1 = new double[weight.Length - 1][][][][];
        Array.Copy(weight, 0, temp_d1, 0, nr);
        Array.Copy(weight, nr + 1, temp_d1, nr, weight.Length - nr - 1);
        weight = temp_d1;

        temp_d = new double[dmax.Length - 1][];
        Array.Copy(dmax, 0, temp_d, 0, nr);
        Array.Copy(dmax, nr + 1, temp_d, nr, dmax.Length - nr - 1);
        dmax = temp_d;

        int[] temp_ar = new int[N.Length - 1];
        Array.Copy(N, 0, temp_ar, 0, nr);
        Array.Copy(N, nr + 1, temp_ar, nr, N.Length - nr - 1);
        N = temp_ar;

        temp_ar = new int[t0.Length - 1];
        Array.Copy(t0, 0, temp_ar, 0, nr);
        Array.Copy(t0, nr + 1, temp_ar, nr, t0.Length - nr - 1);
        t0 = temp_ar;

        temp_ar = new int[delay.Length - 1];
        Array.Copy(delay, 0, temp_ar, 0, nr);
        Array.Copy(delay, nr + 1, temp_ar, nr, delay.Length - nr - 1);
        delay = temp_ar;
    }

    public void AddEntry()
    {
        // The new length is taken from N, so all parallel arrays must share N's length.
        int size = N.Length + 1;
        Array.Resize(ref weight, size);
        Array.Resize(ref dmax, size);
        Array.Resize(ref N, size);
        Array.Resize(ref t0, size);
        Array.Resize(ref delay, size);

       
        int nr;
        // A neuron in layer L gets layerSize[L - 1] + 1 slots, one more than the width of the
        // layer before it. With widths 12, 19, 1, layer 1 has 19 rows of 13 and layer 2 has 1 row
        // of 20.
        weight[size - 1] = new double[dmax_def_1][][][];
        for (nr = 0; nr < dmax_def_1; ++nr)
        {
            weight[size - 1][nr] = new double[numLayers][][];
            for (int layer = 1; layer < numLayers; ++layer)
            {
                weight[size - 1][nr][layer] = new double[layerSize[layer]][];
                for (int neuron = 0; neuron < layerSize[layer]; ++neuron)
                    weight[size - 1][nr][layer][neuron] = new double[layerSize[layer - 1] + 1];
            }
        }

        // Runs after every network of the new entry is allocated, so the loader receives arrays of
        // their final shape.
        for (nr = 0; nr < dmax_def_1; ++nr )
            Module1.LoadNestedFromFile(weight, size - 1, nr, numLayers, layerSize, "sw.txt");

        // The stored count dmax[..][1] equals dmax_def_1, matching the allocation above.
        // AllocateWeights and SaveWeights read it back.
        dmax[size - 1] = new double[5];
        dmax[size - 1][0] = dmax_def_0;
        dmax[size - 1][1] = dmax_def_1;
        dmax[size - 1][2] = dmax_def_2;
        dmax[size - 1][3] = dmax_def_3;
        dmax[size - 1][4] = dmax_def_4;

        N[size - 1] = N_def;
        t0[size - 1] = t0_def;
    }
    public int GetWindowSize()
    {
        int temp = N[M - 1];
        return temp;
    }

    public int GetCurrentIndex()
    {
        int temp = M;
        return temp;
    }
    public int GetStartOffset()
    {
         int temp = t0[M - 1];
         return temp;
    }
    public double GetMaxValue(int i, int j)
    {
        double temp = dmax[i][j];
        return temp;
    }
    public double[][] GetMaxValues()
    {
        double [][] temp = dmax;
        return temp;
    }

   
    /// <summary>
    /// Slices from t0 - 2 of the current entry M, as the momentum holder does. N here is the series
    /// length, not the field.
    /// </summary>
    public unsafe int[] GetIntSeries(int N)
    {
        int[] temp = null;
        temp = Module1.SliceIntsFromPointer(intBuffer, t0[M - 1] - 2, (N) - (t0[M - 1] - 2));
        int[] returnValue = temp;
        return returnValue;
    }

    public unsafe double[] GetValueSeries(int N)
    {
        double[] temp = null;
        temp = new double[N];
        Module1.CopyPointerToArrayLocked(valueBuffer, temp, N);
        temp = Module1.SliceDoubles(temp, t0[M - 1] - 2, (N) - (t0[M - 1] - 2));
        double[] returnValue = temp;
        return returnValue;
    }

    public void SetWindowSize(int N)
    {
        this.N[M - 1] = N;
    }

    public void SetCurrentIndex(int N)
    {
        M = N;
    }
    public void SetStartOffset(int temp, int nr)
    {
        t0[nr - 1] = temp;
    }

    public void SetMaxValue(double temp, int i, int j)
    {
        dmax[i][j] = temp;
    }

  
    public void SwapEntries(int i, int j)
    {
        Module1.SwapNestedRows(weight,i,j);
        Module1.SwapDoubleRows(dmax,i,j);
        Module1.SwapInts(delay,i,j);
        Module1.SwapInts(N, i, j);
        Module1.SwapInts(t0, i, j);
    }
    /// <summary>
    /// Visits every network of every entry, using each entry's own count (int)dmax[nr][1], and
    /// calls the same loader as AllocateWeights. Each entry's tree must already hold at least that
    /// many networks.
    /// </summary>
    public void SaveWeights()
    {
        int nr;
        for (nr = 0; nr < weight.Length; ++nr)
            for (int nr2 = 0; nr2 < (int)dmax[nr][1]; ++nr2)
                Module1.LoadNestedFromFile(weight, nr, nr2, numLayers, layerSize, "sw.txt");
    }
    /// <summary>
    /// Rebuilds entry i (zero-based) with (int)dmax[i][1] networks, so a count changed through
    /// SetMaxValue(v, i, 1) takes effect here. The cast truncates: 5.9 gives 5.
    /// </summary>
    public void AllocateWeights(int i)
    {
        weight[i] = new double[(int)dmax[i][1]][][][];
        for (int nr = 0; nr < (int)dmax[i][1]; ++nr)
        {
            weight[i][nr] = new double[numLayers][][];
            for (int layer = 1; layer < numLayers; ++layer)
            {
                weight[i][nr][layer] = new double[layerSize[layer]][];
                for (int neuron = 0; neuron < layerSize[layer]; ++neuron)
                    weight[i][nr][layer][neuron] = new double[layerSize[layer - 1] + 1];
            }
        }

        for (int nr = 0; nr < (int)dmax[i][1]; ++nr)
            Module1.LoadNestedFromFile(weight, i, nr, numLayers, layerSize, "sw.txt");
    }
    /// <summary>
    /// Replaces the whole weight array with one tree per current entry. Every tree is sized by
    /// dmax_def_1, not by the entry's own dmax count, and then each network is loaded.
    /// </summary>
    public void AllocateAllWeights()
    {
        weight = new double[N.Length][][][][];

        int nr;
        for (int nr2 = 0; nr2 < N.Length; ++nr2)
        {
            weight[nr2] = new double[dmax_def_1][][][];
            for (nr = 0; nr < dmax_def_1; ++nr)
            {
                weight[nr2][nr] = new double[numLayers][][];
                for (int layer = 1; layer < numLayers; ++layer)
                {
                    weight[nr2][nr][layer] = new double[layerSize[layer]][];
                    for (int neuron = 0; neuron < layerSize[layer]; ++neuron)
                        weight[nr2][nr][layer][neuron] = new double[layerSize[layer - 1] + 1];
                }
            }
        }

        for (int nr2 = 0; nr2 < N.Length; ++nr2)
            for (nr = 0; nr < dmax_def_1; ++nr)
                Module1.LoadNestedFromFile(weight, nr2, nr, numLayers, layerSize, "sw.txt");
    }

    /// <summary>
    /// Runs neural_func on the current entry (M) with equity index's options: quotes, dates (OLE
    /// days) and window hold at least N entries; the entry's dmax row (epochs, networks, beta start
    /// and end, momentum) goes in.
    /// </summary>
    public unsafe void Calculate(double[] quotes, double[] dates, double[] window, settings options, int index)
    {
        NativeStructOps text = new NativeStructOps();
        Module1.SetNativeString(options.window[index], &text);
        double[] row = dmax[M - 1];
        fixed (double* q = quotes, d = dates, w = window)
        {
            Module1.neural_func(q, d, w, N[M - 1], t0[M - 1], options.compress[index] ? 1 : 0, layerSize[0], &text, options.start_condition[index], options.courtage[index], options.robopt[index], delay[M - 1], intBuffer, (int)row[0], (int)row[1], row[2], row[3], row[4], valueBuffer, weightBuffer, standard_param, options.robpar[index]);
        }
        NativeStructOps.Clear(&text);
    }
}
