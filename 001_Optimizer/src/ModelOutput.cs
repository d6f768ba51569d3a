    /// <summary>
    /// Plain data holder: sample and target series, validity, top and long flags, rank, label,
    /// horizon.
    /// </summary>
    public class ModelOutput
    {
        public double[] Samples;
        public double[] Targets;
        public bool IsValid;
        public bool IsTop;
        public bool IsLong;
        public int Rank;
        public string Label;
        public int Horizon;

        public ModelOutput()
        {
        }
    }
