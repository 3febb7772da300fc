/*
 * Holds per-host figures for an item entry: a host summary, overall CPU and memory values, total
 * memory size, CPU clock rate and core count. Each property reads and writes its backing field
 * directly with no checks, so callers must fill the values and keep them consistent with one
 * another.
 */
using System.Windows.Forms;
using EvteTo.CustomControls;
using Vmomi.Host;
using VpxClientCommon;
namespace VpxClient
{
    public class HostItemInfo : ItemInfo
    {
        private int mOverallCpu;
        private int mOverallMem;
        private Vmomi.Host.Summary mSummary;
        private short mNumCpuCores;
        private int mCpuMhz;

        public int OverallMem
        {
            get { return this.mOverallMem; }
            set { this.mOverallMem = value; }
        }

        public int OverallCpu
        {
            get { return this.mOverallCpu; }
            set { this.mOverallCpu = value; }
        }

        public Vmomi.Host.Summary Summary
        {
            get { return this.mSummary; }
            set { this.mSummary = value; }
        }


        private long mMemorySize;

        /// <summary>
        /// Stored as a long, unlike the int usage figures, so it holds a wider range of sizes.
        /// </summary>
        public long MemorySize
        {
            get { return this.mMemorySize; }
            set { this.mMemorySize = value; }
        }

        public int CpuMhz
        {
            get { return this.mCpuMhz; }
            set { this.mCpuMhz = value; }

        }

        public short NumCpuCores
        {
            get { return this.mNumCpuCores; }
            set { this.mNumCpuCores = value; }
        }

    }
}
