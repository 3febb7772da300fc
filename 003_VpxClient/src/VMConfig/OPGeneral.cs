/*
 * Edits a VM's name, guest operating system, configuration file path and snapshot directory as one
 * page of the configuration editor. The constructor counts the guest OS descriptors in mCE.Options
 * per family. Activate checks the family radio button that matches the resolved descriptor, fills
 * the version combo and copies the name and paths from mCE.OutSpec into the controls. Deactivate
 * checks the new name against the names of the VM's siblings in its parent folder, then writes the
 * name, alternate guest name, snapshot directory and guest id back into OutSpec. mSelGOS and
 * mGuestIdRecognized are shared by FindCurrentGOS, PopulateGOSVersions and the event handlers, and
 * those handlers do nothing until Activate has set mIsActivated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using VmomiSupport;
using Vmomi;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// OPGeneral is the operational control for displaying the GuestOs, Working Locations 
   /// and VM name.
   /// </summary>
   public class OPGeneral : GenericPage
   {
      /// <summary>
      /// FindCurrentGOS compares this, ignoring case, against the start of each descriptor id. An
      /// id such as "otherGuest64" also matches, so the prefix finds a fallback entry when the
      /// current guest id is not listed.
      /// </summary>
      protected const string GUESTOS_ID_OTHER = "otherGuest";
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.GroupBox staticVMName;
      private System.Windows.Forms.TextBox mTxtVmName;
      private System.Windows.Forms.GroupBox staticConfigFile;
      private System.Windows.Forms.TextBox mTxtConfigFile;
      private System.Windows.Forms.RadioButton mRadOther;
      private System.Windows.Forms.TextBox mTxtOtherName;
      private System.Windows.Forms.TextBox mTxtWorkingPath;
      private System.Windows.Forms.ComboBox mCmbGosVersion;
      private System.Windows.Forms.Label staticGosVersion;
      private System.Windows.Forms.RadioButton mRadNetware;
      private System.Windows.Forms.RadioButton mRadLinux;
      private System.Windows.Forms.RadioButton mRadWindows;
      private System.Windows.Forms.Button mButBrowse;
      private System.Windows.Forms.RadioButton mRadSolaris;
      private System.Windows.Forms.GroupBox mGrpWorkingLocation;
      private System.Windows.Forms.GroupBox mGrpGuestOs;
      /// <summary>
      /// Cached selection. FindCurrentGOS clears it when its Id no longer equals OutSpec.GuestId.
      /// PopulateGOSVersions clears it when its family differs from the checked radio button.
      /// </summary>
      protected Vmomi.Vm.GuestOsDescriptor mSelGOS;
      protected Vmomi.Vm.GuestOsDescriptorArray mGOSArray;
      /// <summary>
      /// Entry at mCE.Options.GuestOSDefaultIndex. It is used when no exact or otherGuest-prefixed
      /// match exists, and when a family with no current selection happens to be the default's
      /// family.
      /// </summary>
      protected Vmomi.Vm.GuestOsDescriptor mDefaultGOS;
      /// <summary>
      /// These per-family counts are filled by SummarizeGOSList. Activate enables a family radio
      /// button only when its count is above zero.
      /// </summary>
      protected int mNumWindows;
      protected int mNumLinux;
      protected int mNumNetware;
      protected int mNumSolaris;
      protected int mNumOther;
      /// <summary>
      /// When false, Deactivate leaves OutSpec.GuestId untouched. It is true after an exact id
      /// match, a family change or picking a different version, and false after FindCurrentGOS
      /// falls back.
      /// </summary>
      protected bool mGuestIdRecognized;

      #region Constructors

      /// <summary>
      /// Builds only the controls. Unlike the ConfigEditor overload, it loads no guest OS data and
      /// sets no privileges.
      /// </summary>
      public OPGeneral()
      {
         InitializeComponent();
      }

      public OPGeneral(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();

         mName = Resource.GetString("CfgEdit.OPGeneral.Title");

         // Must run before Activate, which reads mGOSArray, mDefaultGOS and the family counts.
         SummarizeGOSList();

         // Renaming needs both the Rename privilege and an existing VM. Activate later recomputes
         // this from OrigConfig instead.
         mTxtVmName.Enabled = mCE.Privileges.Rename && (mCE.VM != null);
         mGrpWorkingLocation.Enabled = mCE.Privileges.Settings;
         mGrpGuestOs.Enabled = mCE.Privileges.Settings;

         mHelpID = 1097;
      }

      #endregion

      /// <summary>
      /// Shows the pending name from OutSpec. Deactivate updates that name before it calls
      /// UpdateSummary.
      /// </summary>
      public override string GetSummary()
      {
         return mCE.OutSpec.Name;
      }

      public override void Activate(EvteTo.CustomControls.ListViewEx list, ListViewItem item)
      {
         base.Activate(list, item);

         // Enable radio buttons iff we have items in the family in question
         mRadWindows.Enabled = mNumWindows > 0;
         mRadLinux.Enabled = mNumLinux > 0;
         mRadNetware.Enabled = mNumNetware > 0;
         mRadSolaris.Enabled = mNumSolaris > 0;
         mRadOther.Enabled = mNumOther > 0;

         // Resolves mSelGOS before its Family is read below.
         FindCurrentGOS();

         // even if we had no GOS objects at all, we set a default
         VpxDebug.Assert(mSelGOS != null, "Can't happen", "Default GOS entry should always exist");
         // Requires mSelGOS to be non-null. FindCurrentGOS ensures this, falling back to the
         // default entry when neither the guest id nor an otherGuest-prefixed entry matches.
         Vmomi.Vm.GuestOsDescriptor.GuestOsFamily family = ConfigHelpers.FamilyFromString(mSelGOS.Family);
         // During the first Activate, mIsActivated is still false, so the CheckedChanged events
         // raised by these assignments return early in OnFamilySelected.
         mRadWindows.Checked = (family == Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.windowsGuest);
         mRadLinux.Checked = (family == Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.linuxGuest);
         mRadNetware.Checked = (family == Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.netwareGuest);
         mRadSolaris.Checked = (family == Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.solarisGuest);
         mRadOther.Checked = (family == Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.otherGuest);

         // Doing all this junk explicitly because the 'Other' textbox just puzzles
         // our ActiveX control.
         if (mRadOther.Checked)
         {
            mTxtOtherName.Show();
            // Restores a name the user typed earlier for an "Other" guest.
            if (mCE.OutSpec.AlternateGuestName != null)
            {
               mTxtOtherName.Text = mCE.OutSpec.AlternateGuestName;
            }
         }
         else
         {
            mTxtOtherName.Hide();
            // Deactivate ignores this text while the box is hidden and stores mSelGOS.FullName
            // instead.
            mTxtOtherName.Text = String.Empty;
         }

         // Relies on the radio states just set, because the combo is filled from whichever family
         // is checked.
         PopulateGOSVersions();

         // Use the name from our output config versus the real VM's config.
         if (mCE.OutSpec.Name != null)
         {
            mTxtVmName.Text = mCE.OutSpec.Name;
         }
         else if (mCE.OrigConfig != null)
         {
            // Falls back to the existing VM's name when OutSpec has none yet.
            mTxtVmName.Text = mCE.OrigConfig.Name;
         }

         // Renaming is offered only when editing an existing configuration.
         mTxtVmName.Enabled = ((mCE.OrigConfig != null) && mCE.Privileges.Rename);

         VpxDebug.Assert(mCE.OutSpec.Files != null);

         if (mCE.OutSpec.Files != null)
         {
            if (mCE.OutSpec.Files.VmPathName != null)
            {
               mTxtConfigFile.Text = mCE.OutSpec.Files.VmPathName;
            }
            if (mCE.OutSpec.Files.SnapshotDirectory != null)
            {
               mTxtWorkingPath.Text = mCE.OutSpec.Files.SnapshotDirectory;
            }
         }

         mTxtWorkingPath.ReadOnly = true;
         mButBrowse.Hide();

         // Set last, so handlers raised while the controls were being filled above did not act on
         // partial state.
         mIsActivated = true;
      }

      /// <summary>
      /// Returning false keeps the page open. That happens only for an empty name or one that
      /// duplicates a sibling's name.
      /// </summary>
      public override bool Deactivate()
      {
         if (mCE.VM != null)
         {
            string txname = mTxtVmName.Text.Trim();
            // Whitespace-only input counts as empty, and the box is reset to the last accepted
            // name.
            if (txname == String.Empty)
            {
               Dialogs.ShowError(Resource.GetString("CfgEdit.OPGeneral.EmptyName"),
                  Resource.GetString("CfgEdit.OPGeneral.ChangeVMName"));
               mTxtVmName.Text = mCE.OutSpec.Name;
               return false;
            }

            // The duplicate search runs only when the name differs, case-sensitively, from the
            // original. Renaming "Web1" to "web1" therefore still scans the siblings.
            if (txname != mCE.OrigConfig.Name)
            {
               string dup = String.Empty;

               // This will give us the folder we're supposed to be in
               ManagedObject folderParent = Globals.Vmomi.Service.Inventory.GetParent(mCE.VM);
               VpxDebug.Assert(folderParent is Vmomi.Folder, "VM's parent isn't a folder!");

               // Find children for that folder
               Vmomi.Folder viFolder = folderParent as Vmomi.Folder;
               InventoryTreeNode node = Globals.Vmomi.Service.Inventory.GetNode(viFolder);
               VpxDebug.Assert(node != null, "Couldn't get the folder InventoryTreeNode!");

               InventoryTreeNode selfNode = Globals.Vmomi.Service.Inventory.GetNode(mCE.VM);
               VpxDebug.Assert(selfNode != null, "Couldn't get the VM InventoryTreeNode!");

               // If the folder node or its children can't be found, nothing is compared and the
               // rename is accepted.
               if (node != null && node.childNodes != null)
               {
                  foreach (InventoryTreeNode child in node.childNodes)
                  {
                     // Skip ourself!
                     if (selfNode == child) continue;

                     string tmp = child.Name;

                     // Ignores case, so a sibling named "WEB1" blocks the name "web1".
                     if (0 == String.Compare(tmp, txname, true))
                     {
                        dup = child.Name;
                        break;
                     }
                  }
               }

               if (String.Empty != dup)
               {

                  string format = Resource.GetString("CfgEdit.OPGeneral.DuplicateName");
                  string msg = String.Format(format, dup);
                  Dialogs.ShowError(msg, Resource.GetString("CfgEdit.OPGeneral.ChangeVMName"));
                  // Puts the cursor back in the name box with its text selected, so the user can
                  // retype.
                  mTxtVmName.Focus();
                  mTxtVmName.SelectAll();
                  return false;
               }
               else
               {
                  mCE.OutSpec.Name = txname;
               }
            }

            // A visible "Other" box means the typed text is stored as the guest name. Otherwise
            // the descriptor's full name is stored.
            if (mTxtOtherName.Visible)
            {
               mCE.OutSpec.AlternateGuestName = mTxtOtherName.Text.Trim();
            }
            else
            {
               mCE.OutSpec.AlternateGuestName = mSelGOS.FullName;
            }

            // Refreshes this page's list entry through GetSummary.
            mCE.UpdateSummary(mList, mListItem);
         }

         // The snapshot directory is saved even when there is no VM. The name and guest-name
         // handling above applies only when mCE.VM is set.
         string txldir = mTxtWorkingPath.Text.Trim();
         if (mCE.OutSpec.Files != null)
         {
            mCE.OutSpec.Files.SnapshotDirectory = txldir;
         }

         VpxDebug.Assert(mSelGOS != null, "No GOS selection!?!");
         // Keeps an unlisted guest id from being overwritten by the otherGuest fallback. A
         // family change or picking a different version sets this flag.
         if (mGuestIdRecognized)
         {
            mCE.OutSpec.GuestId = mSelGOS.Id;
         }

         return true;
      }

      /// <summary>
      /// Scans the GOS list and summarizes important facts about it, like the
      /// number of entries in each GOSFamily type and which one is the default.
      /// </summary>
      protected void SummarizeGOSList()
      {
         mGOSArray = mCE.Options.GuestOSDescriptor;
         // Assumes GuestOSDefaultIndex is a valid index into the descriptor array.
         mDefaultGOS = mGOSArray[mCE.Options.GuestOSDefaultIndex];
         mNumWindows = 0;
         mNumLinux = 0;
         mNumNetware = 0;
         mNumSolaris = 0;
         mNumOther = 0;

         Vmomi.Vm.GuestOsDescriptor.GuestOsFamily family;
         foreach (Vmomi.Vm.GuestOsDescriptor gos in mGOSArray)
         {
            // A family outside the five known values hits the default branch and is counted in no
            // family.
            family = ConfigHelpers.FamilyFromString(gos.Family);

            Vmomi.Vm.GuestOsDescriptor.GuestOsFamily switchValue = family;

            switch (switchValue)
            {
               case Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.windowsGuest:
                  mNumWindows++;
                  break;
               case Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.linuxGuest:
                  mNumLinux++;
                  break;
               case Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.netwareGuest:
                  mNumNetware++;
                  break;
               case Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.solarisGuest:
                  mNumSolaris++;
                  break;
               case Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.otherGuest:
                  mNumOther++;
                  break;
               default:
                  VpxDebug.Assert(false, "Shouln't happen on current version builds", "switch mismatched to enum");
                  break;
            }
         }
      }

      /// <summary>
      /// Makes mSelGOS match OutSpec.GuestId. The cache test uses an exact, case-sensitive
      /// comparison, but the search ignores case, so an id differing only in case clears the cache
      /// and then finds the same entry again.
      /// </summary>
      protected void FindCurrentGOS()
      {
         if (mSelGOS != null)
         {
            // mSelGOS is just cached to prevent big duplicate searches.
            // Need to clear & start over if it is no longer valid.
            if (mSelGOS.Id != mCE.OutSpec.GuestId)
            {
               mSelGOS = null;
            }
         }

         if (mSelGOS == null)
         {
            // Because the loop stops at an exact match, this ends up holding the last
            // otherGuest-prefixed entry only when nothing matched exactly.
            int otherGuestIndex = -1;
            int index = 0;
            foreach (Vmomi.Vm.GuestOsDescriptor guest in mGOSArray)
            {
               if (String.Compare(guest.Id, mCE.OutSpec.GuestId, true) == 0)
               {
                  mSelGOS = guest;
                  mGuestIdRecognized = true;
                  break;
               }

               if (String.Compare(guest.Id, 0, GUESTOS_ID_OTHER, 0,
				   GUESTOS_ID_OTHER.Length, true) == 0)
               {
                  otherGuestIndex = index;
               }
               ++index;
            }

            // Nothing matched exactly. The default entry is used if no otherGuest-prefixed entry exists.
            if (mSelGOS == null)
            {
               if (otherGuestIndex >= 0)
               {
                  mSelGOS = mGOSArray[otherGuestIndex];
               }
               else
               {
                  mSelGOS = mDefaultGOS;
               }

               mGuestIdRecognized = false;
               Log.Trace("Current GOS (" + mCE.OutSpec.GuestId.ToString() + ") not listed");
            }
         }
      }

      /// <summary>
      /// Fills the combo with the checked family's descriptors and makes sure mSelGOS is one of
      /// them. It keeps the current one if it belongs to the family, else uses the default if that
      /// is in the family, else uses the first listed item.
      /// </summary>
      private void PopulateGOSVersions()
      {
         mCmbGosVersion.BeginUpdate();
         mCmbGosVersion.Items.Clear();

         Vmomi.Vm.GuestOsDescriptor.GuestOsFamily family;
         if (mRadWindows.Checked)
         {
            family = Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.windowsGuest;
         }
         else if (mRadLinux.Checked)
         {
            family = Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.linuxGuest;
         }
         else if (mRadNetware.Checked)
         {
            family = Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.netwareGuest;
         }
         else if (mRadSolaris.Checked)
         {
            family = Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.solarisGuest;
         }
         else
         {
            VpxDebug.Assert(mRadOther.Checked);
            family = Vmomi.Vm.GuestOsDescriptor.GuestOsFamily.otherGuest;
         }

         // Refreshes the cache against OutSpec.GuestId before its family is compared.
         FindCurrentGOS();

         // If the currently selected item in fact isn't OF the currently selected
         // family, undo that guy
         if (mSelGOS != null)
         {
            if (family != ConfigHelpers.FamilyFromString(mSelGOS.Family))
            {
               mSelGOS = null;
            }
         }

         // If we still don't have a GOS object, AND we're of the default family,
         // use the default entry
         if (mSelGOS == null)
         {
            Vmomi.Vm.GuestOsDescriptor.GuestOsFamily defaultFamily = ConfigHelpers.FamilyFromString(mDefaultGOS.Family);
            if (family == defaultFamily)
            {
               mSelGOS = mDefaultGOS;
            }
         }

         // Walk our GOS list populating the list box with items of interesting family ones
         foreach (Vmomi.Vm.GuestOsDescriptor gos in mGOSArray)
         {
            if (ConfigHelpers.FamilyFromString(gos.Family) == family)
            {
               // we already know one POSSIBLY interesting guy...
               GosItem item = new GosItem(gos);
               mCmbGosVersion.Items.Add(item);
               if (gos == mSelGOS)
               {
                  // Setting SelectedItem raises SelectedIndexChanged, so once mIsActivated is true
                  // OnVersionSelected also runs here.
                  mCmbGosVersion.SelectedItem = item;
               }
            }
         }

         // If we didn't find a selected item amongst these guys, just select item 0.
         if (mCmbGosVersion.SelectedItem == null)
         {
            // Indexing item 0 relies on the checked family having at least one descriptor.
            mCmbGosVersion.SelectedItem = mCmbGosVersion.Items[0];
         }

         // If we didn't know the current selection, synch it with whatever I decided
         // was the new selection now.
         if (mSelGOS == null)
         {
            // Adopts whatever item ended up selected when no match or default applied.
            mSelGOS = ((GosItem)mCmbGosVersion.SelectedItem).mGOS;
         }

         mCmbGosVersion.EndUpdate();
      }


      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      /// <summary>
      /// Use this to manage the Resources for OPGeneral. First we allow the IDE to
      /// assemble the Name, Size, Location, and Strings for each child object. This
      /// is where we then override that by basing Name, Size, and Location on a
      /// neutral resource and replacing the Strings with localized versions.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(OPGeneral));
         this.staticVMName = new System.Windows.Forms.GroupBox();
         this.mTxtVmName = new System.Windows.Forms.TextBox();
         this.staticConfigFile = new System.Windows.Forms.GroupBox();
         this.mTxtConfigFile = new System.Windows.Forms.TextBox();
         this.mGrpWorkingLocation = new System.Windows.Forms.GroupBox();
         this.mButBrowse = new System.Windows.Forms.Button();
         this.mTxtWorkingPath = new System.Windows.Forms.TextBox();
         this.mGrpGuestOs = new System.Windows.Forms.GroupBox();
         this.mTxtOtherName = new System.Windows.Forms.TextBox();
         this.mRadSolaris = new System.Windows.Forms.RadioButton();
         this.mCmbGosVersion = new System.Windows.Forms.ComboBox();
         this.staticGosVersion = new System.Windows.Forms.Label();
         this.mRadOther = new System.Windows.Forms.RadioButton();
         this.mRadNetware = new System.Windows.Forms.RadioButton();
         this.mRadLinux = new System.Windows.Forms.RadioButton();
         this.mRadWindows = new System.Windows.Forms.RadioButton();
         this.staticVMName.SuspendLayout();
         this.staticConfigFile.SuspendLayout();
         this.mGrpWorkingLocation.SuspendLayout();
         this.mGrpGuestOs.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticVMName
         // 
         this.staticVMName.Controls.Add(this.mTxtVmName);
         resources.ApplyResources(this.staticVMName, "staticVMName");
         this.staticVMName.Name = "staticVMName";
         this.staticVMName.TabStop = false;
         // 
         // mTxtVmName
         // 
         resources.ApplyResources(this.mTxtVmName, "mTxtVmName");
         this.mTxtVmName.Name = "mTxtVmName";
         // 
         // staticConfigFile
         // 
         this.staticConfigFile.Controls.Add(this.mTxtConfigFile);
         resources.ApplyResources(this.staticConfigFile, "staticConfigFile");
         this.staticConfigFile.Name = "staticConfigFile";
         this.staticConfigFile.TabStop = false;
         // 
         // mTxtConfigFile
         // 
         resources.ApplyResources(this.mTxtConfigFile, "mTxtConfigFile");
         this.mTxtConfigFile.Name = "mTxtConfigFile";
         this.mTxtConfigFile.ReadOnly = true;
         // 
         // mGrpWorkingLocation
         // 
         this.mGrpWorkingLocation.Controls.Add(this.mButBrowse);
         this.mGrpWorkingLocation.Controls.Add(this.mTxtWorkingPath);
         resources.ApplyResources(this.mGrpWorkingLocation, "mGrpWorkingLocation");
         this.mGrpWorkingLocation.Name = "mGrpWorkingLocation";
         this.mGrpWorkingLocation.TabStop = false;
         // 
         // mButBrowse
         // 
         resources.ApplyResources(this.mButBrowse, "mButBrowse");
         this.mButBrowse.Name = "mButBrowse";
         this.mButBrowse.Click += new System.EventHandler(this.mButBrowse_Click);
         // 
         // mTxtWorkingPath
         // 
         resources.ApplyResources(this.mTxtWorkingPath, "mTxtWorkingPath");
         this.mTxtWorkingPath.Name = "mTxtWorkingPath";
         // 
         // mGrpGuestOs
         // 
         this.mGrpGuestOs.Controls.Add(this.mTxtOtherName);
         this.mGrpGuestOs.Controls.Add(this.mRadSolaris);
         this.mGrpGuestOs.Controls.Add(this.mCmbGosVersion);
         this.mGrpGuestOs.Controls.Add(this.staticGosVersion);
         this.mGrpGuestOs.Controls.Add(this.mRadOther);
         this.mGrpGuestOs.Controls.Add(this.mRadNetware);
         this.mGrpGuestOs.Controls.Add(this.mRadLinux);
         this.mGrpGuestOs.Controls.Add(this.mRadWindows);
         resources.ApplyResources(this.mGrpGuestOs, "mGrpGuestOs");
         this.mGrpGuestOs.Name = "mGrpGuestOs";
         this.mGrpGuestOs.TabStop = false;
         // 
         // mTxtOtherName
         // 
         resources.ApplyResources(this.mTxtOtherName, "mTxtOtherName");
         this.mTxtOtherName.Name = "mTxtOtherName";
         // 
         // mRadSolaris
         // 
         resources.ApplyResources(this.mRadSolaris, "mRadSolaris");
         this.mRadSolaris.Name = "mRadSolaris";
         // 
         // mCmbGosVersion
         // 
         this.mCmbGosVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mCmbGosVersion, "mCmbGosVersion");
         this.mCmbGosVersion.Name = "mCmbGosVersion";
         this.mCmbGosVersion.SelectedIndexChanged += new System.EventHandler(this.OnVersionSelected);
         // 
         // staticGosVersion
         // 
         resources.ApplyResources(this.staticGosVersion, "staticGosVersion");
         this.staticGosVersion.Name = "staticGosVersion";
         // 
         // mRadOther
         // 
         resources.ApplyResources(this.mRadOther, "mRadOther");
         this.mRadOther.Name = "mRadOther";
         this.mRadOther.CheckedChanged += new System.EventHandler(this.OnFamilySelected);
         // 
         // mRadNetware
         // 
         resources.ApplyResources(this.mRadNetware, "mRadNetware");
         this.mRadNetware.Name = "mRadNetware";
         this.mRadNetware.CheckedChanged += new System.EventHandler(this.OnFamilySelected);
         // 
         // mRadLinux
         // 
         resources.ApplyResources(this.mRadLinux, "mRadLinux");
         this.mRadLinux.Name = "mRadLinux";
         this.mRadLinux.CheckedChanged += new System.EventHandler(this.OnFamilySelected);
         // 
         // mRadWindows
         // 
         this.mRadWindows.Checked = true;
         resources.ApplyResources(this.mRadWindows, "mRadWindows");
         this.mRadWindows.Name = "mRadWindows";
         this.mRadWindows.TabStop = true;
         this.mRadWindows.CheckedChanged += new System.EventHandler(this.OnFamilySelected);
         // 
         // OPGeneral
         // 
         this.Controls.Add(this.mGrpGuestOs);
         this.Controls.Add(this.mGrpWorkingLocation);
         this.Controls.Add(this.staticConfigFile);
         this.Controls.Add(this.staticVMName);
         this.Name = "OPGeneral";
         resources.ApplyResources(this, "$this");
         this.staticVMName.ResumeLayout(false);
         this.staticVMName.PerformLayout();
         this.staticConfigFile.ResumeLayout(false);
         this.staticConfigFile.PerformLayout();
         this.mGrpWorkingLocation.ResumeLayout(false);
         this.mGrpWorkingLocation.PerformLayout();
         this.mGrpGuestOs.ResumeLayout(false);
         this.mGrpGuestOs.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// This will be called when they select a guest os family. There are quite a few
      /// things we need to do in reponse.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void OnFamilySelected(object sender, EventArgs e)
      {
         // Returns early while the first Activate sets radio states, so the combo isn't rebuilt
         // mid-setup.
         if (mIsActivated == false)
            return;

         // Need to show a list of GOS objects from that family
         PopulateGOSVersions();

         if (mRadOther.Checked)
         {
            // Unlike Activate, this does not reload AlternateGuestName into the box.
            mTxtOtherName.Show();
         }
         else
         {
            mTxtOtherName.Hide();
            mTxtOtherName.Text = String.Empty;
         }

         // After any family change, Deactivate writes the new descriptor's Id even if the original
         // guest id was unlisted.
         mGuestIdRecognized = true;
      }

      /// <summary>
      /// Called when the combo selection chagnes. This triggers 
      /// summary text change.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void OnVersionSelected(object sender, EventArgs e)
      {
         if (mIsActivated == false)
            return;

         // Every combo item is a GosItem, because PopulateGOSVersions adds nothing else.
         Vmomi.Vm.GuestOsDescriptor picked = ((GosItem)mCmbGosVersion.SelectedItem).mGOS;
         if (picked != mSelGOS)
         {
            // Only a different pick sets the flag. When PopulateGOSVersions reselects the current
            // entry, an unlisted guest id stays untouched.
            mGuestIdRecognized = true;
         }
         mSelGOS = picked;
      }

      /// <summary>
      /// GosItem is an inner-class in order to have custom string overrides for the
      /// display in the Gos list without adding that override to Vmomi.
      /// </summary>
      private class GosItem
      {
         /// <summary>
         /// The combo shows each item through ToString, which returns this descriptor's FullName.
         /// </summary>
         public Vmomi.Vm.GuestOsDescriptor mGOS;
         public override string ToString()
         {
            return mGOS.FullName;
         }

         public GosItem(Vmomi.Vm.GuestOsDescriptor gos)
         {
            mGOS = gos;
         }
      }

      /// <summary>
      /// Collects a summary for every datastore that mCE.DSBrowser returns and lets the user pick
      /// one. The choice is written in brackets, so "ds1" becomes "[ds1]", and Deactivate saves it
      /// as the snapshot directory.
      /// </summary>
      private void mButBrowse_Click(object sender, EventArgs e)
      {
			// The using block disposes the dialog whether or not the user confirms.
			using ( VpxClient.VMConfig.HWzInternals.HardDisk.DatastoreBrowser dsb = new VpxClient.VMConfig.HWzInternals.HardDisk.DatastoreBrowser() )
			{
				Vmomi.Datastore.SummaryArray arySummary = new Vmomi.Datastore.SummaryArray();
				foreach (Vmomi.Datastore ds in mCE.DSBrowser.GetDatastore())
				{
					arySummary.Append(ds.GetSummary());
				}
				
				dsb.AttachDataStoreSummaries(arySummary);

				if (DialogResult.OK == dsb.ShowDialog())
				{
					mTxtWorkingPath.Text = String.Format("[{0}]", dsb.SelectedDatastore);
				}
			}
      }
	}
}
