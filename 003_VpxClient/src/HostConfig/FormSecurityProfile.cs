/*
 * Shows a host's firewall rulesets, or only its services when no rulesets are supplied, as rows in
 * a list with a toggleable check box in the first column. Check-box changes are recorded in two
 * pending lists that the caller reads back through EnabledServices and DisabledServices. The
 * Options button opens a service options dialog for the selected row and applies its policy and
 * NTP changes at once. The caller sets the system objects and config, and calls Init last, since
 * Init fills the list and starts the pending lists empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Util;
using System.Collections;
using EvteTo.CustomControls;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;
using Vmomi.Host;
using VpxClientCommon;

namespace VpxClient.HostConfig {
	public class FormSecurityProfile : FormPropertiesBase {		
		/// <summary>
		/// Image indexes in the two-frame check-box strip set up in the constructor: frame 1 is
		/// drawn as checked, frame 0 as unchecked.
		/// </summary>
		private const int CHECKED = 1;
		private const int NOT_CHECKED = 0;
		/// <summary>
		/// Resource keys for the localized text of a row's first cell, kept in step with its
		/// check-box image.
		/// </summary>
		private const string CHECKED_STRING = "HostConfig.FormSecurityProfile.Checked";
		private const string UNCHECKED_STRING = "HostConfig.FormSecurityProfile.Unchecked";

		private Label staticIncoming;		
		/// <summary>
		/// Pending changes against the state shown at Init, holding Ruleset objects. They stay null
		/// until Init runs, and ApplyCheck records nothing while they are null.
		/// </summary>
		private ArrayList arrEnabledServices;
		private ArrayList arrDisabledServices;
		/// <summary>
		/// Services keyed by service key; rulesets look up their daemon here through
		/// Ruleset.Service.
		/// </summary>
		private Hashtable mHashServices = null;
		private Hashtable mHashFirewall = null;
		private ListViewData listServices;
		private ColumnHeaderEx colLabel;
		private ColumnHeaderEx colInPorts;
		private ColumnHeaderEx colOutPorts;
		private ColumnHeaderEx colProtocols;
		private ColumnHeaderEx colDaemon;
		private Label staticExplanation1;
		private Label staticExplanation2;
		private PanelEx panelEx1;
		/// <summary>
		/// Parent rows for the four groups, recreated each time PopulateLists runs with firewall
		/// data.
		/// </summary>
		private ListViewItem mRequiredCat;
		private ListViewItem mSSHCat;
		private ListViewItem mSNMPCat;
		private ListViewItem mUngroupedCat;
		private ColumnHeaderEx colCheckBox;
		private ServiceSystem mServiceSystem;
		private DateTimeSystem mDateTimeSystem;
		private Button mOptionsButton;
		private FirewallSystem mFirewallSystem;
		private FormServiceOptionsHost mForm = null;
		/// <summary>
		/// Key of the service whose options dialog was last opened; Init uses it with mForm to
		/// re-initialise an open options form.
		/// </summary>
		private String mSelectedServiceKey;
		private ConfigInfo mConfigInfo;
		
		private System.ComponentModel.Container components = null;

		public FormSecurityProfile() {
			InitializeComponent();
			this.listServices.SelectedIndexChanged += new EventHandler(this.listServices_SelectedIndexChanged);			
			this.listServices.KeyDown += new KeyEventHandler(this.listServices_KeyDown);		
			this.mOptionsButton.Click += new EventHandler(this.mOptionsButton_Click);
			// Two frames, so frame index 0 or 1 lines up with NOT_CHECKED and CHECKED.
			this.colCheckBox.ColumnImage = (Bitmap)VpxClient.Common.Localization.Resource.GetImage("buttons/checkboxes");
			this.colCheckBox.ColumnImageCount = 2;
			mHelpID = (int) VpxClient.Common.Localization.AppHelp.HelpID.HostConfig_Host_Security; 
			
		}

		/// <summary>
		/// Space toggles the check-box image of every selected row whose first cell holds an
		/// ImageObject, cycling through its two frames; category rows without one are skipped.
		/// </summary>
		private void listServices_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Space) {
				ImageObject oe;

				foreach(ListViewItem item in this.listServices.SelectedItems) {
					oe = this.listServices.GetObject(item.SubItems[0]) as ImageObject;
					if (oe != null) {
						oe.ToggleImage(2);
					}
				}
			}
		}

		/// <summary>
		/// A null service table becomes an empty one, so later lookups index an empty table rather
		/// than null.
		/// </summary>
		public void Init(Hashtable hashAllServices, Hashtable hashFirewall) {
			if (hashAllServices != null) {
				mHashServices = hashAllServices;
				}
			else {
				mHashServices = new Hashtable();
			}
			mHashFirewall = hashFirewall;
			
			this.PopulateLists();
			mOptionsButton.Enabled = false;
			// mForm is only non-null while an options dialog is being built or shown, because the
			// click handler clears it in its finally block.
			if (mSelectedServiceKey != null && mForm != null) {
				Service svc = mHashServices[mSelectedServiceKey] as Service; 								
				mForm.Init(svc, svc.Label, mFirewallSystem);
			}
			// Created after PopulateLists and on every call, so each Init discards earlier pending
			// changes and starts from the freshly shown state.
			arrEnabledServices = new ArrayList();
			arrDisabledServices = new ArrayList();
		}
		
		public ArrayList EnabledServices {
			get { return arrEnabledServices; } 
		}
		
		public ArrayList DisabledServices { 
			get { return arrDisabledServices; } 
		}

		public ServiceSystem ServiceSystem {
			set { 
				mServiceSystem = value; 				
			}
		}
		
		public DateTimeSystem DateTimeSystem {
			set { 
				mDateTimeSystem = value; 				
			}
		}
		
		/// <summary>
		/// With no firewall there is nothing to enable or disable, so the check-box column is
		/// hidden and the header and title switch to the services-only wording.
		/// </summary>
		public FirewallSystem FirewallSystem {
			set { 
				mFirewallSystem = value; 
				if (mFirewallSystem == null) {
					listServices.HideColumn(0, true);
					staticExplanation2.Text = Resource.GetString("FormSecurityProfile.NoFirewallHeader");
					this.Text = Resource.GetString("HostConfig.FormSecurityProfile.Services.Title");
				}
				else {
					this.Text = Resource.GetString("HostConfig.FormSecurityProfile.Firewall.Title");
				}
			}
		}

        /// <summary>
        /// sender is the ObjectEx whose image was clicked; its Row indexes listServices.Items, and
        /// its ImageIndex already holds the new state.
        /// </summary>
        private void OnCheckBoxClicked(Object sender)
        {
            ObjectEx oe = (ObjectEx)sender;

            ApplyCheck(this.listServices.Items[oe.Row], oe.ImageIndex == CHECKED);
            this.listServices.Items[oe.Row].Text = (oe.ImageIndex == CHECKED) ? Resource.GetString(CHECKED_STRING) : Resource.GetString(UNCHECKED_STRING);
        }

		public void SetConfigInfo(Vmomi.Host.ConfigInfo cfg) {
			mConfigInfo = cfg;
		}
		
        /// <summary>
        /// Builds one row per ruleset: check box from Enabled, label, incoming ports, outgoing
        /// ports, the protocols of both port sets together, and the daemon state. It then hangs the
        /// row under a category; any exception is shown in a dialog instead of stopping the loop in
        /// PopulateLists.
        /// </summary>
        private void AddServicePorts(Ruleset fwInfo) {
            try {
                ArrayList serverArray = SecurityProfile.GetPorts(fwInfo, true);
                ArrayList clientArray = SecurityProfile.GetPorts(fwInfo, false);
                Service svcInfo = null;
                
                int val = fwInfo.Enabled ? CHECKED : NOT_CHECKED;
                ListViewItem item = new ListViewItem();
                item.Text =  fwInfo.Enabled ? Resource.GetString(CHECKED_STRING) : Resource.GetString(UNCHECKED_STRING);

                // Column 0 image starts at frame 1 for an enabled ruleset, 0 for a disabled one.
                ImageObject imgObj = this.listServices.AddImageSubItem(item, "", 0, val) as ImageObject;
                imgObj.CanToggle = true;
                imgObj.ImageClicked += new ImageClickedEventHandler(OnCheckBoxClicked);
                ArrayList arrAcess = new ArrayList();
                arrAcess.AddRange(serverArray);
                arrAcess.AddRange(clientArray);
                item.SubItems.Add(fwInfo.Label);
                item.SubItems.Add(SecurityProfile.MakePortString(serverArray));
                item.SubItems.Add(SecurityProfile.MakePortString(clientArray));
                item.SubItems.Add(SecurityProfile.MakeProtocolString(arrAcess));
                // A ruleset without a Service key, or whose key is missing from mHashServices,
                // shows the N/A text in the daemon column and cannot fall into the required group.
                if (fwInfo.Service != null) {
                    svcInfo = mHashServices[fwInfo.Service] as Service;
                }
                if (svcInfo != null) {
                    if (svcInfo.Running) {
                        item.SubItems.Add(Resource.GetString("HostConfig.FormSecurityProfile.Running"));
                    }
                    else {
                        item.SubItems.Add(Resource.GetString("HostConfig.FormSecurityProfile.Stopped"));
                    }
                }
                else {
                    item.SubItems.Add(Resource.GetString("vpxClient.NA"));
                }
                ListViewItem parent = this.mUngroupedCat;
                this.listServices.Items.Add(item);
                this.listServices.SetItemTag(item, fwInfo);
                item.ImageIndex = (int)ImageObject.ImageTypes.CheckBox;

                // The key tests come before the Required test, so an ssh ruleset whose service is
                // required still lands under Secure Shell; anything unmatched stays Ungrouped.
                if (fwInfo.Key == "sshServer" || fwInfo.Key == "sshClient") {
                    parent = this.mSSHCat;
                }
                else if (fwInfo.Key == "snmpd") {
                    parent = this.mSNMPCat;
                }
                else if (svcInfo != null && svcInfo.Required) {
                    parent = this.mRequiredCat;
                }
                this.listServices.SetParentItem(item, parent, true);
            }
            catch (Exception e) {
                Dialogs.ShowException(e);
            }
        }

        /// <summary>
        /// Five empty cells give a category row the same cell count as a service row, and the null
        /// tag makes handlers find neither a Ruleset nor a Service on it.
        /// </summary>
        private void InitCategoryColumns(ListViewItem itemCat)
        {
            itemCat.SubItems.Add("");
            itemCat.SubItems.Add("");
            itemCat.SubItems.Add("");
            itemCat.SubItems.Add("");
            itemCat.SubItems.Add("");
            this.listServices.SetItemTag(itemCat, null);
        }

        /// <summary>
        /// Rebuilds the list from scratch: grouped rulesets when the firewall table has entries,
        /// otherwise a flat list of services with the port and protocol columns hidden.
        /// </summary>
        private void PopulateLists() {
            try {
                this.listServices.RemoveItems(false);			// remove all the items
                
                if (mHashFirewall != null && 0 < mHashFirewall.Count) {
                    this.mRequiredCat = listServices.AddCategory(Resource.GetString("HostConfig.FormSecurityProfile.RequiredServices"));
                    this.mSSHCat = listServices.AddCategory(Resource.GetString("HostConfig.FormSecurityProfile.SecureShell"));
                    this.mSNMPCat = listServices.AddCategory(Resource.GetString("HostConfig.FormSecurityProfile.SimpleNetwork"));
                    this.mUngroupedCat = listServices.AddCategory(Resource.GetString("HostConfig.FormSecurityProfile.Ungrouped"));

                    InitCategoryColumns(mRequiredCat);
                    InitCategoryColumns(mSSHCat);
                    InitCategoryColumns(mSNMPCat);
                    InitCategoryColumns(mUngroupedCat);

                    foreach (Ruleset entry in mHashFirewall.Values) {
                        AddServicePorts(entry);
                    }
                }
                else {
                    this.listServices.HideColumn(4, true);
                    this.listServices.HideColumn(3, true);
                    this.listServices.HideColumn(2, true);
                    foreach (Service entry in this.mHashServices.Values) { 
                        AddServiceListing(entry);
                    }
                }
            }
            catch (Exception e) {
                Dialogs.ShowException(e);
            }
        }

        /// <summary>
        /// Services-only row: the check box mirrors Running, and three blank cells keep the status
        /// text at cell index 5, where UpdateItem writes it.
        /// </summary>
        private void AddServiceListing(Service service) {
            try {
                int val = service.Running ? 1 : 0;

                ListViewItem item = new ListViewItem();
                item.Text = service.Running ? Resource.GetString(CHECKED_STRING) : Resource.GetString(UNCHECKED_STRING);
                ImageObject imgObj = this.listServices.AddImageSubItem(item, "", 0, val) as ImageObject;
                imgObj.CanToggle = true;
                imgObj.ImageClicked += new ImageClickedEventHandler(OnCheckBoxClicked);
                item.SubItems.Add(service.Label);
                item.SubItems.Add("");
                item.SubItems.Add("");
                item.SubItems.Add("");
                if (service.Running) {
                    item.SubItems.Add(Resource.GetString("HostConfig.FormSecurityProfile.Running"));
                }
                else {
                    item.SubItems.Add(Resource.GetString("HostConfig.FormSecurityProfile.Stopped"));		
                }
                this.listServices.Items.Add(item);
                this.listServices.SetItemTag(item, service);
                item.ImageIndex = (int)ImageObject.ImageTypes.CheckBox;
            }
            catch (Exception e) {
                Dialogs.ShowException(e);
            }
        }


		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSecurityProfile));
			this.staticIncoming = new System.Windows.Forms.Label ();
			this.staticExplanation1 = new System.Windows.Forms.Label ();
			this.listServices = new VpxClientCommon.ListViewData ();
			this.colCheckBox = new EvteTo.CustomControls.ColumnHeaderEx ();
			this.colLabel = new EvteTo.CustomControls.ColumnHeaderEx ();
			this.colInPorts = new EvteTo.CustomControls.ColumnHeaderEx ();
			this.colOutPorts = new EvteTo.CustomControls.ColumnHeaderEx ();
			this.colProtocols = new EvteTo.CustomControls.ColumnHeaderEx ();
			this.colDaemon = new EvteTo.CustomControls.ColumnHeaderEx ();
			this.staticExplanation2 = new System.Windows.Forms.Label ();
			this.panelEx1 = new EvteTo.CustomControls.PanelEx ();
			this.mOptionsButton = new System.Windows.Forms.Button ();
			this.panelEx1.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// staticIncoming
			// 
			resources.ApplyResources (this.staticIncoming, "staticIncoming");
			this.staticIncoming.Name = "staticIncoming";
			// 
			// staticExplanation1
			// 
			resources.ApplyResources (this.staticExplanation1, "staticExplanation1");
			this.staticExplanation1.Name = "staticExplanation1";
			// 
			// listServices
			// 
			resources.ApplyResources (this.listServices, "listServices");
			this.listServices.AntiAliasedText = false;
			this.listServices.ApplyMultiSelectionChanges = false;
			this.listServices.AutoResizeVertical = false;
			this.listServices.AutoSizeLastCol = false;
			this.listServices.BackColor = System.Drawing.Color.White;
			this.listServices.CacheFilteredItems = false;
			this.listServices.CategoryFont = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listServices.CenterDraw = true;
			this.listServices.ChangeSelectionOnRightClick = true;
			this.listServices.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
																							this.colCheckBox,
																							this.colLabel,
																							this.colInPorts,
																							this.colOutPorts,
																							this.colProtocols,
																							this.colDaemon});
			this.listServices.ColumnsEx.Add (this.colCheckBox);
			this.listServices.ColumnsEx.Add (this.colLabel);
			this.listServices.ColumnsEx.Add (this.colInPorts);
			this.listServices.ColumnsEx.Add (this.colOutPorts);
			this.listServices.ColumnsEx.Add (this.colProtocols);
			this.listServices.ColumnsEx.Add (this.colDaemon);
			this.listServices.DefaultFilterColumns = null;
			this.listServices.DefaultImageColumn = 0;
			this.listServices.DefaultImageColumnIndex = -1;
			this.listServices.DefaultInlineEditColumnIndex = -1;
			this.listServices.DefaultShowFiltering = false;
			this.listServices.DesignProp = true;
			this.listServices.DisplayMessage = "";
			this.listServices.DoubleBuffer = true;
			this.listServices.DrawGrid = false;
            this.listServices.EnableContextMenu = true;
			this.listServices.EnableDelete = false;
			this.listServices.EnableDrag = true;
			this.listServices.EnableRename = true;
			this.listServices.EnableSetRedraw = true;
			this.listServices.EnableShowInView = false;
			this.listServices.EnableShowInViewColor = false;
			this.listServices.EnableSubitemSelection = false;
			this.listServices.EndDrag = false;
			this.listServices.EndTrack = false;
			this.listServices.EscapeEdit = false;
			this.listServices.Filtered = false;
			this.listServices.FullRowSelect = true;
			this.listServices.HasEmbeddedControls = false;
			this.listServices.HeaderColumnsWidthProp = "";
			this.listServices.HeaderControlHeight = 17;
			this.listServices.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.VisualStudio2002;
			this.listServices.InitialExpandState = true;
			this.listServices.InsertItems = false;
			this.listServices.IntegralHeight = false;
			this.listServices.ItemHeight = 17;
			this.listServices.Loading = false;
			this.listServices.MaxLengthInlineEditing = 80;
			this.listServices.Name = "listServices";
			this.listServices.Path = "";
			this.listServices.RawUpdatesListeners = null;
			this.listServices.RemovingItems = false;
			this.listServices.SavePropWhenDestroyed = false;
			this.listServices.SavePropWhenModified = true;
			this.listServices.ShowLines = false;
			this.listServices.SortedColumnProp = "";
			this.listServices.SubitemSelectionIndex = -1;
			this.listServices.UseCompatibleStateImageBehavior = false;
			this.listServices.UseHeaderFont = true;
			this.listServices.View = System.Windows.Forms.View.Details;
			this.listServices.VIService = null;
			// 
			// colCheckBox
			// 
			resources.ApplyResources (this.colCheckBox, "colCheckBox");
			this.colCheckBox.CheckBoxImage = null;
			this.colCheckBox.CollapseExpandImage = null;
			this.colCheckBox.ColumnImage = null;
			this.colCheckBox.ColumnImageEx = null;
			this.colCheckBox.HeaderImage = null;
			this.colCheckBox.RadioButtonImage = null;
			// 
			// colLabel
			// 
			resources.ApplyResources (this.colLabel, "colLabel");
			this.colLabel.CheckBoxImage = null;
			this.colLabel.CollapseExpandImage = null;
			this.colLabel.ColumnImage = null;
			this.colLabel.ColumnImageEx = null;
			this.colLabel.HeaderImage = null;
			this.colLabel.RadioButtonImage = null;
			// 
			// colInPorts
			// 
			resources.ApplyResources (this.colInPorts, "colInPorts");
			this.colInPorts.CheckBoxImage = null;
			this.colInPorts.CollapseExpandImage = null;
			this.colInPorts.ColumnImage = null;
			this.colInPorts.ColumnImageEx = null;
			this.colInPorts.HeaderImage = null;
			this.colInPorts.RadioButtonImage = null;
			// 
			// colOutPorts
			// 
			resources.ApplyResources (this.colOutPorts, "colOutPorts");
			this.colOutPorts.CheckBoxImage = null;
			this.colOutPorts.CollapseExpandImage = null;
			this.colOutPorts.ColumnImage = null;
			this.colOutPorts.ColumnImageEx = null;
			this.colOutPorts.HeaderImage = null;
			this.colOutPorts.RadioButtonImage = null;
			// 
			// colProtocols
			// 
			resources.ApplyResources (this.colProtocols, "colProtocols");
			this.colProtocols.CheckBoxImage = null;
			this.colProtocols.CollapseExpandImage = null;
			this.colProtocols.ColumnImage = null;
			this.colProtocols.ColumnImageEx = null;
			this.colProtocols.HeaderImage = null;
			this.colProtocols.RadioButtonImage = null;
			// 
			// colDaemon
			// 
			resources.ApplyResources (this.colDaemon, "colDaemon");
			this.colDaemon.CheckBoxImage = null;
			this.colDaemon.CollapseExpandImage = null;
			this.colDaemon.ColumnImage = null;
			this.colDaemon.ColumnImageEx = null;
			this.colDaemon.HeaderImage = null;
			this.colDaemon.RadioButtonImage = null;
			// 
			// staticExplanation2
			// 
			resources.ApplyResources (this.staticExplanation2, "staticExplanation2");
			this.staticExplanation2.Name = "staticExplanation2";
			// 
			// panelEx1
			// 
			resources.ApplyResources (this.panelEx1, "panelEx1");
			this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
			this.panelEx1.Controls.Add (this.mOptionsButton);
			this.panelEx1.Controls.Add (this.staticExplanation1);
			this.panelEx1.Controls.Add (this.staticExplanation2);
			this.panelEx1.Controls.Add (this.staticIncoming);
			this.panelEx1.Controls.Add (this.listServices);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
			// 
			// mOptionsButton
			// 
			resources.ApplyResources (this.mOptionsButton, "mOptionsButton");
			this.mOptionsButton.Name = "mOptionsButton";
			// 
			// $this
			// 
			resources.ApplyResources (this, "$this");
			this.Controls.Add (this.panelEx1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.MaximizeBox = true;
			this.Name = "FormSecurityProfile";
			this.ShowInTaskbar = false;
			this.Controls.SetChildIndex (this.panelEx1, 0);
			this.panelEx1.ResumeLayout (false);
			this.ResumeLayout (false);

		}
		#endregion

		/// <summary>
		/// Records a toggle as a pending change, with a second toggle cancelling the first.
		/// Example: unchecking an enabled ruleset adds it to arrDisabledServices; checking it again
		/// removes it from there instead of adding it to arrEnabledServices, leaving no pending
		/// change.
		/// </summary>
		private void ApplyCheck(ListViewItem item, bool bChecked) {
			if (arrDisabledServices == null || arrEnabledServices == null) {
				return;
			}

			ItemInfo aux = item.Tag as ItemInfo;
			Ruleset fwInfo = aux.Tag as Ruleset;
			if (bChecked) {
				if (arrDisabledServices.Contains(fwInfo)) {
					arrDisabledServices.Remove(fwInfo);
				}
				else {
					arrEnabledServices.Add(fwInfo);
				}
			}
			else {
				if (arrEnabledServices.Contains(fwInfo)) {
					arrEnabledServices.Remove(fwInfo);
				}
				else {
					arrDisabledServices.Add(fwInfo);
				}
			}
		}

		/// <summary>
		/// Options is enabled only when the first selected row leads to a service: a ruleset whose
		/// Service key is in mHashServices, or a row tagged with a Service. With nothing selected
		/// the button keeps its current state.
		/// </summary>
		private void listServices_SelectedIndexChanged(object sender, EventArgs e) {
		    if (0 < listServices.SelectedItems.Count) {
		        ItemInfo ii = listServices.SelectedItems[0].Tag as ItemInfo;
                Ruleset fwInfo = ii.Tag as Ruleset;

		        bool button = false;
		        if (null != fwInfo) {
		            if (fwInfo.Service != null)
		                button = mHashServices.Contains(fwInfo.Service);
		        }
		        else if (ii.Tag is Vmomi.Host.Service)
		            button = true;

                mOptionsButton.Enabled = button;
		    }
        }

		/// <summary>
		/// Cell 5 is the daemon column. Writing svcInfo back into mHashServices makes later lookups
		/// see the new running state.
		/// </summary>
		private void UpdateItem(ListViewItem item, Service svcInfo) {
			if (svcInfo.Running) {
				item.SubItems[5].Text = Resource.GetString("HostConfig.FormSecurityProfile.Running");
			}
			else {
				item.SubItems[5].Text = Resource.GetString("HostConfig.FormSecurityProfile.Stopped");
			}
			mHashServices[svcInfo.Key] = svcInfo;
		}

		/// <summary>
		/// Only ruleset rows are searched, and the loop stops at the first whose Service key
		/// matches, so a second ruleset for the same service keeps its old status text; a null
		/// argument changes nothing.
		/// </summary>
		private void UpdateServiceInfo(Service svcInfo) {
			if (svcInfo != null) {	
				foreach (ListViewItem item in listServices.Items) {
					ItemInfo aux = item.Tag as ItemInfo;
					Ruleset fw = aux.Tag as Ruleset;
					if (fw != null && fw.Service != null && fw.Service == svcInfo.Key) {
						UpdateItem(item, svcInfo);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Resolves the selected row to a Service, the same way the selection handler does, then
		/// runs the options dialog modally. On OK it applies the NTP changes, then the startup
		/// policy, then refreshes the row's status.
		/// </summary>
		private void mOptionsButton_Click(object sender, EventArgs e) {
			if (0 < listServices.SelectedItems.Count)
			{
			     ItemInfo ii = listServices.SelectedItems[0].Tag as ItemInfo;
			     Ruleset fwInfo = ii.Tag as Ruleset;
			     Service svcInfo = null;

			     if (fwInfo != null)
			     {
			         if (fwInfo.Service != null) {
			             svcInfo = mHashServices[fwInfo.Service] as Service;
			         }
			     } else
			         svcInfo = ii.Tag as Service;

				if (svcInfo != null) {
					mSelectedServiceKey = svcInfo.Key;
					mForm = new FormServiceOptionsHost();
					NTPServicePanel panelNTP = null;
					try {
						// The NTP page is added only for the ntpd service and only when a
						// DateTimeSystem was supplied; otherwise panelNTP stays null and
						// PerformNtpOperations does nothing.
						if (svcInfo.Key == "ntpd" && mDateTimeSystem != null) {		// add NTP options
							panelNTP = new NTPServicePanel(mConfigInfo);							
							mForm.AddOptionToTOC(Resource.GetString("HostConfig.SecurityProfile.NtpSettings"), panelNTP);
						}
						mForm.Init(svcInfo, svcInfo.Label, mFirewallSystem);
						mForm.ServiceSystem = mServiceSystem;
						DialogResult result = mForm.ShowDialog(this);
						if (result == DialogResult.OK) {
							this.Cursor = Cursors.WaitCursor;
							PerformNtpOperations(panelNTP, svcInfo.Key);
							mServiceSystem.UpdatePolicy(svcInfo.Key, mForm.Policy);
							UpdateServiceInfo(mForm.ChangedServiceInfo);
							this.Cursor = Cursors.Default;
						}
					}
					catch (Exception ex) {
						Dialogs.ShowException(ex);
					}
					finally {
						this.Cursor = Cursors.Default;
						mForm.Dispose();
						mForm = null;
					}
				}
			}
		}

		
		/// <summary>
		/// Sends a new date/time configuration only when the panel has servers to add or remove. It
		/// then restarts the service named by sServiceID if the panel asks for it.
		/// </summary>
		private void PerformNtpOperations(NTPServicePanel panelNTP, String sServiceID) {
			if (panelNTP != null && mDateTimeSystem != null) {
				if (panelNTP.ServersToAdd.Count == 0 && panelNTP.ServersToRemove.Count == 0) {
					return;    // nothing to do
				}
				DateTimeConfig cfg = panelNTP.GetNewDateTimeConfig();
				mDateTimeSystem.UpdateConfig(cfg);
				if (panelNTP.RestartNeeded) {
					mServiceSystem.Restart(sServiceID);
				}
			}
		}
	}
}
