/*
 * Holds one host's compatibility and load figures for a move check. The constructor starts with
 * every match and compatibility flag false, no datastore or network lists, and GotCompatInfo false
 * until the compatibility data has been filled in.
 */
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using Vmomi;

namespace VpxClient.Maps
{	
	public class VMotionHostInfo
	{
		public HostSystem Host;
		public bool DatastoresMatch;
		public bool NetworksMatch;
		public bool SoftwareCompatible;
		public bool CPUCompatible;
		public bool TotalCompatibility;

		public int CPULoad;
		public short NumCores;
		public int ProcessorSpeed;

		public bool GotCompatInfo;
		public ArrayObject Datastores; 
		public ArrayObject Networks;


		public VMotionHostInfo(HostSystem h)
		{
			this.Host = h;

			SoftwareCompatible = false;
			CPUCompatible = false;
			TotalCompatibility = false;

			DatastoresMatch = false;
			NetworksMatch = false;

			CPULoad = 0;
			// Cores and processor speed start at 1 rather than 0, while CPU load starts at 0.
			NumCores = 1; 
			ProcessorSpeed = 1;

			Datastores = null;
			Networks = null;

			GotCompatInfo = false;
		}
	}
}
