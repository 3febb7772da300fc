namespace VpxClient
{
    /// <summary>
    /// This class is used to hold the status of EVC capable for all the clusters belongs to a root folder
    /// </summary>
    class EVCClusterCapable
    {
        /// <summary>
        /// A single process-wide flag shared by every caller; it stays true until something sets
        /// it.
        /// </summary>
        private static bool staticEVCCapable = true;
        public static bool EVCCapable
        {
            set { staticEVCCapable = value; }
            get { return staticEVCCapable; }
        }
    }
}
