/*
 * Per-disk datastore locator: it lists datastore choices as labels, GetLabelIndex gives an index
 * into them, and SetDatastore selects by label.
 */
using System;
using System.Windows.Forms;
using Vmomi;
using System.Collections.Specialized;


namespace VpxClient.VMMigration
{
	internal interface IFileLocator
	{
		Datastore Datastore { get; set; }
		VirtualMachine VirtualMachine { get; }
		int DiskId { get; }
		StringCollection GetDatastoreLabels();
		int GetLabelIndex();
		void SetDatastore(String label);
		String GetDisplayText();
	}
}
