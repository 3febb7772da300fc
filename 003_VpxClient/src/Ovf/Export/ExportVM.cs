/*
 * Collects a name, description and parent folder for exporting a virtual machine to OVF, then
 * turns them into an .ovf path and one destination .vmdk path per disk in the envelope. Callers
 * read OvfFile, DiskInfo and TotalCapacity after OK; they stay null or zero until the OK handler
 * runs. The constructor preloads the name, the annotation and the last export folder stored under
 * the current user's registry hive, and the OK handler writes that folder back. The OK button is
 * enabled only while both name and folder are non-blank, rechecked on load, after validation and
 * after browsing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Localization;
using Vm = Vmomi.Vm;
using Vmomi;
using VirtualInfrastructure.Ovf;
using Microsoft.Win32;

namespace VpxClient.Ovf.Export
{
	public class ExportVM : Form
	{

		private Vmomi.VirtualMachine mVm;
		private Vmomi.Vm.ConfigInfo mVmConfig;
		private OvfEnvelope mOvf;

		/// <summary>
		/// Keyed by each disk's file reference; assigned only by the OK handler.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, VirtualDiskInfo> mDiskInfo;
		/// <summary>
		/// Sum of the disk capacities from the envelope's disk section, in whatever unit those
		/// capacities use.
		/// </summary>
		private long mTotalCapacity;
		private string mOvfFile;

		public System.Collections.Generic.Dictionary<string, VirtualDiskInfo> DiskInfo
		{
			get
			{
				return mDiskInfo;
			}
		}

		public long TotalCapacity
		{
			get
			{
				return mTotalCapacity;
			}
		}

		public string OvfFile
		{
			get
			{
				return mOvfFile;
			}
		}

		public string VmName
		{
			get
			{
				return mNameTextBox.Text.Trim();
			}
		}


		public string Description
		{
			get
			{
				return mDescriptionTextBox.Text.Trim();
			}
		}

		/// <summary>
		/// The export folder is the parent text plus the sanitised VM name, e.g. "C:\Exports" and
		/// "web/db:1" give "C:\Exports\web_db_1".
		/// </summary>
		public string Directory
		{
			get
			{
				return Path.Combine(mDirectoryTextBox.Text.Trim(), ToFilesystemName(VmName));
			}
		}

		public ExportVM(VirtualMachine vm, Vm.ConfigInfo vmConfig, OvfEnvelope ovf, string annotation)
		{
			mVm = vm;
			mVmConfig = vmConfig;
			mOvf = ovf;

			mDiskInfo = null;
			mTotalCapacity = 0;
			mOvfFile = null;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// 
			// Set-up the control with initial values
			//
			mNameTextBox.Text = VpxClientCommon.Util.Helper.ReformatWebCode(vmConfig.Name);
			mDescriptionTextBox.Text = annotation;

			// A remembered folder is reused only if it still exists; otherwise the designer's
			// initial text stays.
			string lastDirectory = GetLastDirectory();
			if ((lastDirectory != null) && (System.IO.Directory.Exists(lastDirectory)))
			{
				mDirectoryTextBox.Text = lastDirectory;
			}

		}

		private void mDirectoryTextBox_Validated(object sender, EventArgs e)
		{
			CheckEnableOk();
		}

		private void mNameTextBox_Validated(object sender, EventArgs e)
		{
			CheckEnableOk();
		}

		private void CheckEnableOk()
		{
			// Trimming makes whitespace-only entries count as empty.
			mOkButton.Enabled = (this.mNameTextBox.Text.Trim().Length > 0)
								&& (this.mDirectoryTextBox.Text.Trim().Length > 0);
		}

		private void mBrowseButton_Click(object sender, EventArgs e)
		{
			// The parent folder is preselected, since the picked folder replaces the parent text
			// and the VM subfolder is appended to it.
			if (System.IO.Directory.Exists(mDirectoryTextBox.Text.Trim()))
			{
				folderBrowserDialog.SelectedPath = mDirectoryTextBox.Text.Trim();
			}
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				mDirectoryTextBox.Text = folderBrowserDialog.SelectedPath;
				CheckEnableOk();
			}
		}

		private string GetLastDirectory()
		{
			return LoadValue(new string[] { "Software", "EvteTo", "Virtual Infrastructure Client", "Preferences" }, "LastExportDirectory", null);
		}

		private void SetLastDirectory(string directory)
		{
			SaveValue(new string[] { "Software", "EvteTo", "Virtual Infrastructure Client", "Preferences" }, "LastExportDirectory", directory);
		}

		/// <summary>
		/// Walks down from the current-user hive, closing each parent after opening its child. A
		/// missing subkey yields null and the next step throws; a missing value returns null, so
		/// ToString throws. Both are caught, so any failure returns default_value.
		/// </summary>
		private static string LoadValue(string[] path, string name, string default_value)
		{
			try
			{
				RegistryKey key = Registry.CurrentUser;
				foreach (string subkey_name in path)
				{
					RegistryKey subkey = key.OpenSubKey(subkey_name);
					key.Close();
					key = subkey;
				}
				using (key)
				{
					return key.GetValue(name, default_value).ToString();
				}
			}
			catch
			{
				return default_value;
			}
		}

		/// <summary>
		/// CreateSubKey creates missing keys along the path. Any exception is swallowed and the
		/// export continues without the folder being remembered.
		/// </summary>
		private static void SaveValue(string[] path, string name, string value)
		{
			try
			{
				RegistryKey key = Registry.CurrentUser;
				foreach (string subkey_name in path)
				{
					RegistryKey subkey = key.CreateSubKey(subkey_name);
					key.Close();
					key = subkey;
				}
				key.SetValue(name, value);
				key.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Return the VM name converted to a file system name.
		/// </summary>
		/// <param name="name">The name to convert</param>
		/// <returns>the converted name</returns>
		private static string ToFilesystemName(string name)
		{
			// Only these four characters are replaced; all others pass through, e.g. "a:b%c"
			// becomes "a_b_c".
			name = name.Replace("/", "_");
			name = name.Replace(@"\", "_");
			name = name.Replace("%", "_");
			name = name.Replace(":", "_");
			return name;
		}

		private void mOkButton_Click(object sender, EventArgs e)
		{
			string filename = ToFilesystemName(VmName);
			// For name "web" and parent "C:\Exports" this gives "C:\Exports\web\web.ovf".
			mOvfFile = Path.Combine(Directory, filename + ".ovf");

			//
			// Retrieve list of VM files
			//
			mTotalCapacity = GetDiskInfomation(mVm, mVmConfig, Directory, VmName, mOvf, out mDiskInfo);

			//
			// Check if files already exist
			//
			bool fileExits = File.Exists(mOvfFile);
			// The overwrite check covers the .ovf file and every destination .vmdk.
			foreach (VirtualDiskInfo info in mDiskInfo.Values)
			{
				fileExits = fileExits || File.Exists(info.VmdkFile);
			}

			//
			// Confirm overwrite if file already exists.
			//
			if (fileExits)
			{
				string title = Resource.GetString("vpxClient.ExportVM.ConfirmTitle");
				string message = Resource.GetString("vpxClient.ExportVM.ConfirmMessage");
				DialogResult result = VpxClientCommon.Util.Dialogs.ShowYesNoQs(message, title);
				if (result == DialogResult.No)
				{
					// The OK button's DialogResult would close the form; resetting it to None
					// keeps the dialog open. OvfFile, DiskInfo and TotalCapacity have already been
					// set and are recomputed on the next OK.
					this.DialogResult = DialogResult.None;
					mNameTextBox.SelectAll();
					mNameTextBox.Focus();
					return;
				}
			}

			//
			// Save last directory
			//
			SetLastDirectory(mDirectoryTextBox.Text.Trim());
		}

		private static long GetDiskInfomation(VirtualMachine vm, Vm.ConfigInfo vmConfig, string directory, string name, OvfEnvelope ovf, out  System.Collections.Generic.Dictionary<string, VirtualDiskInfo> diskInfo)
		{
			diskInfo = new System.Collections.Generic.Dictionary<string, VirtualDiskInfo>(); // the new is required, because we want to return this info.

			OvfVm ovfVm = ovf.Entity as OvfVm;
			System.Collections.Generic.List<OvfVirtualHardwareSection> hwSections = ovfVm.GetVirtualHardwareSections();
			VpxDebug.Assert(hwSections.Count > 0);
			// Only the first virtual hardware section is read.
			OvfVirtualHardwareSection hwSection = hwSections[0];

			System.Collections.Generic.Dictionary<String, String> dsToUrlMap = OvfUtils.getDatastoreToUrlMap(vm); // Datastore to URL map, used for building the URL-based hrefs later on.

			long totalCap = 0;
			int number = 1;
			// Disks are numbered in the order of the disk items, counting only disk items. For VM
			// "web", the second disk becomes "web-disk2.vmdk".
			foreach (CimResourceAllocationSettingData item in hwSection.Items)
			{
				if (item.ResourceType == CimResourceType.Disk /*17 = 0x11 */)
				{
					OvfDiskSection diskSection = ovf.DiskSection;
					VpxDebug.Assert(diskSection != null);
					VpxDebug.Assert(item.HostResource != null);
					VpxDebug.Assert(item.HostResource.HasValue);
					VpxDebug.Assert(item.HostResource.Value.StartsWith("/disk/"));
					// Strips the "/disk/" prefix, e.g. "/disk/vmdisk1" gives the id "vmdisk1" for
					// the disk-section lookup.
					string diskId = item.HostResource.Value.Substring(6);
					OvfVirtualDisk disk = diskSection.FindDisk(diskId);
					VpxDebug.Assert(disk != null);
					OvfFile file = ovf.References.FindFile(disk.FileRef);
					VpxDebug.Assert(file != null);

					// The source path is the file's datastore href, rewritten through the
					// datastore-to-URL map.
					string sourceFile = OvfUtils.DsPathToNfcPath(dsToUrlMap, file.Href);
					string destFile = ToFilesystemName(name) + "-disk" + number + ".vmdk";
					string fullDestFile = Path.Combine(directory, destFile);

					VirtualDiskInfo info = new VirtualDiskInfo(disk, sourceFile, fullDestFile);
					// Dictionary.Add throws ArgumentException if two disk items share a file
					// reference.
					diskInfo.Add(disk.FileRef, info);

					totalCap += disk.Capacity;
					number++;
				}
			}

			return totalCap;
		}

		private void ExportVM_Load(object sender, EventArgs e)
		{
			CheckEnableOk();
		}

		private void mHelpButton_Click(object sender, EventArgs e)
		{
			VmHelp.ShowHelp(HelpIds.ExportVm, Constants.HELP_FILE_NAME, this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Container-held components are released only on an explicit dispose, not from a
			// finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportVM));
			this.staticNameLabel = new System.Windows.Forms.Label();
			this.mNameTextBox = new System.Windows.Forms.TextBox();
			this.staticDirectoryLabel = new System.Windows.Forms.Label();
			this.mDirectoryTextBox = new System.Windows.Forms.TextBox();
			this.staticDiscriptionLabel = new System.Windows.Forms.Label();
			this.mDescriptionTextBox = new System.Windows.Forms.TextBox();
			this.mOkButton = new System.Windows.Forms.Button();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mBrowseButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.mHelpButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// staticNameLabel
			// 
			resources.ApplyResources(this.staticNameLabel, "staticNameLabel");
			this.staticNameLabel.Name = "staticNameLabel";
			// 
			// mNameTextBox
			// 
			resources.ApplyResources(this.mNameTextBox, "mNameTextBox");
			this.mNameTextBox.Name = "mNameTextBox";
			this.mNameTextBox.Validated += new System.EventHandler(this.mNameTextBox_Validated);
			// 
			// staticDirectoryLabel
			// 
			resources.ApplyResources(this.staticDirectoryLabel, "staticDirectoryLabel");
			this.staticDirectoryLabel.Name = "staticDirectoryLabel";
			// 
			// mDirectoryTextBox
			// 
			resources.ApplyResources(this.mDirectoryTextBox, "mDirectoryTextBox");
			this.mDirectoryTextBox.Name = "mDirectoryTextBox";
			this.mDirectoryTextBox.Validated += new System.EventHandler(this.mDirectoryTextBox_Validated);
			// 
			// staticDiscriptionLabel
			// 
			resources.ApplyResources(this.staticDiscriptionLabel, "staticDiscriptionLabel");
			this.staticDiscriptionLabel.Name = "staticDiscriptionLabel";
			// 
			// mDescriptionTextBox
			// 
			this.mDescriptionTextBox.AcceptsReturn = true;
			resources.ApplyResources(this.mDescriptionTextBox, "mDescriptionTextBox");
			this.mDescriptionTextBox.Name = "mDescriptionTextBox";
			// 
			// mOkButton
			// 
			resources.ApplyResources(this.mOkButton, "mOkButton");
			this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOkButton.Name = "mOkButton";
			this.mOkButton.UseVisualStyleBackColor = true;
			this.mOkButton.Click += new System.EventHandler(this.mOkButton_Click);
			// 
			// mCancelButton
			// 
			resources.ApplyResources(this.mCancelButton, "mCancelButton");
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Name = "mCancelButton";
			this.mCancelButton.UseVisualStyleBackColor = true;
			// 
			// mBrowseButton
			// 
			resources.ApplyResources(this.mBrowseButton, "mBrowseButton");
			this.mBrowseButton.Name = "mBrowseButton";
			this.mBrowseButton.UseVisualStyleBackColor = true;
			this.mBrowseButton.Click += new System.EventHandler(this.mBrowseButton_Click);
			// 
			// mHelpButton
			// 
			resources.ApplyResources(this.mHelpButton, "mHelpButton");
			this.mHelpButton.Name = "mHelpButton";
			this.mHelpButton.UseVisualStyleBackColor = true;
			this.mHelpButton.Click += new System.EventHandler(this.mHelpButton_Click);
			// 
			// ExportVM
			// 
			this.AcceptButton = this.mOkButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.mCancelButton;
			this.Controls.Add(this.mHelpButton);
			this.Controls.Add(this.mBrowseButton);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mOkButton);
			this.Controls.Add(this.mDescriptionTextBox);
			this.Controls.Add(this.staticDiscriptionLabel);
			this.Controls.Add(this.mDirectoryTextBox);
			this.Controls.Add(this.staticDirectoryLabel);
			this.Controls.Add(this.mNameTextBox);
			this.Controls.Add(this.staticNameLabel);
			this.Name = "ExportVM";
			this.Load += new System.EventHandler(this.ExportVM_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Disposed in Dispose when non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label staticNameLabel;
		private System.Windows.Forms.TextBox mNameTextBox;
		private System.Windows.Forms.Label staticDirectoryLabel;
		private System.Windows.Forms.TextBox mDirectoryTextBox;
		private System.Windows.Forms.Label staticDiscriptionLabel;
		private System.Windows.Forms.TextBox mDescriptionTextBox;
		private System.Windows.Forms.Button mOkButton;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.Button mBrowseButton;
		/// <summary>
		/// Preselected with the current parent folder when it exists; its choice replaces the
		/// parent text, not the full export path.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Button mHelpButton;
	}
}
