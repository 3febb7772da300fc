/*
 * Shared wizard definitions: a host validation delegate and IHostValidator, NWz modes, and disk
 * mode sets whose first value, NoModes, is the default.
 */
using System;

namespace VpxClient.VMConfig
{
	public delegate void HostValidationEventHandler ( Object sender, Vmomi.HostSystem hostSystem ); 
	public enum NWzModes { Normal, Deploy, Clone, OvfImport }
	
	internal interface IHostValidator {
		bool Validate(Vmomi.HostSystem hostSystem);
	}
	public enum DiskModeSet { NoModes, Modern, OldGSX, OldESX };
}
