namespace Nova1200
{
    /// <summary>
    /// A range of temperatures from low to high, as the configuration keeps its self bond ranges.
    /// </summary>
    public class Range
    {
        public int low;
        public int high;

        public Range()
        {
        }

        public Range(int pLow, int pHigh)
        {
            low = pLow;
            high = pHigh;
        }
    }
}
