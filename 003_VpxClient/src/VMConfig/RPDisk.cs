/*
 * A configuration-editor page that lists each virtual disk in the editor's outgoing device-change
 * spec with its shares level and value, and lets the user edit both. Activate fills the list
 * through PopulateList, which gives any disk without shares a normal-level SharesInfo so that
 * later code can read disk.Shares directly. OnEndEdit writes edits straight into that SharesInfo,
 * and Deactivate refuses to leave the page while a custom value lies outside 1 to 1,000,000.
 * GetSummary reports the level of the first disk not being removed.
 */
namespace VpxClient.VMConfig
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	using VpxClient.Common.Localization;
	using VpxClient.Common.Util;
	using EvteTo.CustomControls;

	public class RPDisk : GenericPage
	{
		private System.Windows.Forms.Label staticInfoLab;
		private System.Windows.Forms.GroupBox mGbxAlloc2;
		private EvteTo.CustomControls.ListViewEx mListDisks;
		private EvteTo.CustomControls.ColumnHeaderEx colDisk;
		private EvteTo.CustomControls.ColumnHeaderEx colShares;
		private EvteTo.CustomControls.ColumnHeaderEx colValue;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Summary text returned when the spec holds no disk that is not being removed.
		/// </summary>
		protected string mSummaryNoDisks;

		/// <summary>
		/// Subitem indexes of the list's three columns, in the order PopulateList adds them.
		/// </summary>
		protected enum Columns : int
		{
			Name = 0,
			Shares = 1,
			Value = 2,
		}

		public RPDisk()
		{
			InitializeComponent();
		}

		public RPDisk(ConfigEditor ce) : base(ce)
		{
			InitializeComponent();
			mName = Resource.GetString("CfgEdit.RPDisk.Disk");
			mSummaryNoDisks = Resource.GetString("CfgEdit.RPDisk.SummaryNoDisks");
			mHelpID = 1106;
			// Messages raised by the list, such as the range error from OnEndEdit, are shown as
			// error dialogs.
			mListDisks.DisplayMsg += new DisplayMessageEventHandler(OnDisplayMsg);
		}

		private void OnDisplayMsg(object sender, DisplayMessageEventArgs e)
		{
			VpxClientCommon.Util.Dialogs.ShowError(e.Text, Resource.GetString("CfgEdit.RPDisk.CustomShares"));
		}

		/// <summary>
		/// Returns on the first matching disk, so later disks never affect the summary; a disk with
		/// null shares counts as normal.
		/// </summary>
		public override string GetSummary()
		{
			foreach (Vmomi.Vm.Device.VirtualDeviceSpec spec in (VirtualInfrastructure.ArrayObject)mCE.OutSpec.DeviceChange)
			{
				// A null operation means the device is not being changed, and it still counts as
				// present.
				if (spec.Operation_ == null || spec.Operation_ != Vmomi.Vm.Device.VirtualDeviceSpec.Operation.remove)
				{
					if (spec.Device is Vmomi.Vm.Device.VirtualDisk)
					{
						Vmomi.Vm.Device.VirtualDisk disk = (Vmomi.Vm.Device.VirtualDisk)spec.Device;
						Vmomi.SharesInfo.Level level;
						if (disk.Shares == null)
						{
							level = Vmomi.SharesInfo.Level.normal;
						}
						else
						{
							level = disk.Shares.Level_;
						}
						// A level name missing from the levels list falls back to entry 3.
						int index = ServerEnumsList.mSharesInfoLevels.IndexOf(level.ToString());
						if (index < 0)
						{
							index = 3;
						}
						return ServerEnumsList.mSharesInfoLevels.Values()[index];
					}
				}
			}
			return mSummaryNoDisks;
		}

		public override void Activate(ListViewEx list, ListViewItem item)
		{
			base.Activate (list, item);
			// Controls are disabled while the VM is not powered off, but the list is still filled
			// so the values can be read.
			if (mCE.VMPowerState != Vmomi.VirtualMachine.PowerState.poweredOff)
			{
				foreach (System.Windows.Forms.Control c in this.Controls)
					c.Enabled = false;
			}
			PopulateList();
			mIsActivated = true;
		}

		protected void PopulateList()
		{
			mListDisks.Items.Clear();
			foreach (Vmomi.Vm.Device.VirtualDeviceSpec spec in (VirtualInfrastructure.ArrayObject)mCE.OutSpec.DeviceChange)
			{
				if (spec.Operation_ == null || spec.Operation_ != Vmomi.Vm.Device.VirtualDeviceSpec.Operation.remove)
				{
					if (spec.Device is Vmomi.Vm.Device.VirtualDisk)
					{
						Vmomi.Vm.Device.VirtualDisk disk = (Vmomi.Vm.Device.VirtualDisk)spec.Device;
						Vmomi.SharesInfo shares = disk.Shares;
						if (shares == null)
						{
							// This changes the spec itself, so a shareless disk leaves here with
							// normal shares, which Deactivate and OnEndEdit depend on.
							shares = Vmomi.SharesInfo.NewInstance();
							shares.Level_ = Vmomi.SharesInfo.Level.normal;
							disk.Shares = shares;
						}

						ListViewItem lvItem = new ListViewItem();
						// The spec rides on the row so that OnEndEdit can reach the disk it edits.
						ItemInfo info = new ItemInfo(spec);
						lvItem.Tag = info;

						string label;
						if (disk.DeviceInfo != null)
						{
							label = disk.DeviceInfo.Label;
						}
						else
						{
							label = Resource.GetString("VMConfig.RPDisk.NewDisk");
						}
						mListDisks.AddSimpleTextSubItem(lvItem, "", 0, label);

						int levelIndex = ServerEnumsList.mSharesInfoLevels.IndexOf(shares.Level_.ToString());
						if (levelIndex < 0)
						{
							levelIndex = 3;
						}
						mListDisks.AddTextSubItem(lvItem, ServerEnumsList.mSharesInfoLevels.Values(), levelIndex, "", 1);

						// Under a predefined level a count of zero or less shows as blank through
						// the -1 marker; for example low with 0 shows "", custom with 500 shows
						// "500".
						int shareValue;
						switch (shares.Level_)
						{
							case Vmomi.SharesInfo.Level.low:
							case Vmomi.SharesInfo.Level.normal:
							case Vmomi.SharesInfo.Level.high:
								if (shares.Shares > 0)
								{
									shareValue = shares.Shares;
								}
								else
								{
									shareValue = -1;
								}
								break;
							default:
								shareValue = shares.Shares;
								break;
						}
						TextObject valueObj = mListDisks.AddTextSubItem(lvItem, "", 2, shareValue != -1 ? shareValue.ToString() : "");
						// Only a custom level lets the user type a value.
						valueObj.Disabled = !(shares.Level_ == Vmomi.SharesInfo.Level.custom);
						mListDisks.Items.Add(lvItem);
					}
				}
			}

			if (!mCE.Privileges.Resource)
			{
				foreach (System.Windows.Forms.Control c in this.Controls)
					c.Enabled = false;
			}
		}

		public override bool Deactivate()
		{
			// Focus leaves the list first, so any open cell editor is closed before the rows are
			// checked.
			if (mListDisks.ContainsFocus)
			{
				staticInfoLab.Focus();
			}

			bool valid = true;
			foreach (ListViewItem lvItem in mListDisks.Items)
			{
				ItemInfo info = lvItem.Tag as ItemInfo;
				if (info == null)
				{
					continue;
				}
				Vmomi.Vm.Device.VirtualDeviceSpec spec = info.Tag as Vmomi.Vm.Device.VirtualDeviceSpec;
				if (spec == null)
				{
					continue;
				}
				Vmomi.Vm.Device.VirtualDisk disk = spec.Device as Vmomi.Vm.Device.VirtualDisk;
				if (disk == null)
				{
					continue;
				}
				Vmomi.SharesInfo shares = disk.Shares;
				if (shares.Level_ == Vmomi.SharesInfo.Level.custom)
				{
					// Bounds are inclusive; the first bad row is reported and selected, and the
					// loop stops there.
					if (shares.Shares < 1 || shares.Shares > 1000000)
					{
						VpxClientCommon.Util.Dialogs.ShowError(string.Format(Resource.GetString("vpxClient.ResAlloc.InvalidValue"), 1, 1000000), Resource.GetString("CfgEdit.RPDisk.CustomShares"));
						valid = false;
						this.Focus();
						mListDisks.Focus();
						lvItem.Selected = true;
						break;
					}
				}
			}
			return valid;
		}

		#region Windows Forms Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RPDisk));
			this.mGbxAlloc2 = new System.Windows.Forms.GroupBox();
			this.mListDisks = new EvteTo.CustomControls.ListViewEx();
			this.colDisk = new EvteTo.CustomControls.ColumnHeaderEx();
			this.colShares = new EvteTo.CustomControls.ColumnHeaderEx();
			this.colValue = new EvteTo.CustomControls.ColumnHeaderEx();
			this.staticInfoLab = new System.Windows.Forms.Label();
			this.mGbxAlloc2.SuspendLayout();
			this.SuspendLayout();
			// 
			// mGbxAlloc2
			// 
			this.mGbxAlloc2.AccessibleDescription = resources.GetString("mGbxAlloc2.AccessibleDescription");
			this.mGbxAlloc2.AccessibleName = resources.GetString("mGbxAlloc2.AccessibleName");
			this.mGbxAlloc2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGbxAlloc2.Anchor")));
			this.mGbxAlloc2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGbxAlloc2.BackgroundImage")));
			this.mGbxAlloc2.Controls.Add(this.mListDisks);
			this.mGbxAlloc2.Controls.Add(this.staticInfoLab);
			this.mGbxAlloc2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mGbxAlloc2.Dock")));
			this.mGbxAlloc2.Enabled = ((bool)(resources.GetObject("mGbxAlloc2.Enabled")));
			this.mGbxAlloc2.Font = ((System.Drawing.Font)(resources.GetObject("mGbxAlloc2.Font")));
			this.mGbxAlloc2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGbxAlloc2.ImeMode")));
			this.mGbxAlloc2.Location = ((System.Drawing.Point)(resources.GetObject("mGbxAlloc2.Location")));
			this.mGbxAlloc2.Name = "mGbxAlloc2";
			this.mGbxAlloc2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mGbxAlloc2.RightToLeft")));
			this.mGbxAlloc2.Size = ((System.Drawing.Size)(resources.GetObject("mGbxAlloc2.Size")));
			this.mGbxAlloc2.TabIndex = ((int)(resources.GetObject("mGbxAlloc2.TabIndex")));
			this.mGbxAlloc2.TabStop = false;
			this.mGbxAlloc2.Text = resources.GetString("mGbxAlloc2.Text");
			this.mGbxAlloc2.Visible = ((bool)(resources.GetObject("mGbxAlloc2.Visible")));
			// 
			// mListDisks
			// 
			this.mListDisks.AccessibleDescription = resources.GetString("mListDisks.AccessibleDescription");
			this.mListDisks.AccessibleName = resources.GetString("mListDisks.AccessibleName");
			this.mListDisks.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("mListDisks.Alignment")));
			this.mListDisks.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mListDisks.Anchor")));
			this.mListDisks.AntiAliasedText = false;
			this.mListDisks.AutoResizeVertical = false;
			this.mListDisks.AutoSize = false;
			this.mListDisks.BackColor = System.Drawing.Color.White;
			this.mListDisks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mListDisks.BackgroundImage")));
			this.mListDisks.CacheFilteredItems = false;
			this.mListDisks.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.mListDisks.CenterDraw = true;
			this.mListDisks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colDisk,
																						 this.colShares,
																						 this.colValue});
			this.mListDisks.ColumnsEx.Add(this.colDisk);
			this.mListDisks.ColumnsEx.Add(this.colShares);
			this.mListDisks.ColumnsEx.Add(this.colValue);
			this.mListDisks.DefaultFilterColumns = null;
			this.mListDisks.DefaultShowFiltering = false;
			this.mListDisks.DesignProp = true;
			this.mListDisks.DisplayMessage = "";
			this.mListDisks.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mListDisks.Dock")));
			this.mListDisks.DoubleBuffer = true;
			this.mListDisks.DrawGrid = false;
			this.mListDisks.EnableContextMenu = true;
			this.mListDisks.Enabled = ((bool)(resources.GetObject("mListDisks.Enabled")));
			this.mListDisks.EnableDelete = false;
			this.mListDisks.EnableDrag = false;
			this.mListDisks.EnableRename = true;
			this.mListDisks.EnableSetRedraw = true;
			this.mListDisks.EnableSubitemSelection = true;
			this.mListDisks.EndDrag = false;
			this.mListDisks.EndTrack = false;
			this.mListDisks.EscapeEdit = false;
			this.mListDisks.Font = ((System.Drawing.Font)(resources.GetObject("mListDisks.Font")));
			this.mListDisks.FullRowSelect = true;
			this.mListDisks.HeaderColumnsWidthProp = "";
			this.mListDisks.HeaderControlHeight = 17;
			this.mListDisks.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Standard;
			this.mListDisks.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mListDisks.ImeMode")));
			this.mListDisks.InsertItems = false;
			this.mListDisks.IntegralHeight = false;
			this.mListDisks.ItemHeight = 17;
			this.mListDisks.LabelWrap = ((bool)(resources.GetObject("mListDisks.LabelWrap")));
			this.mListDisks.Loading = false;
			this.mListDisks.Location = ((System.Drawing.Point)(resources.GetObject("mListDisks.Location")));
			this.mListDisks.MultiSelect = false;
			this.mListDisks.Name = "mListDisks";
			this.mListDisks.OwnerDraw = false;
			this.mListDisks.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mListDisks.RightToLeft")));
			this.mListDisks.SavePropWhenDestroyed = false;
			this.mListDisks.SavePropWhenModified = true;
			this.mListDisks.Size = ((System.Drawing.Size)(resources.GetObject("mListDisks.Size")));
			this.mListDisks.SortedColumnProp = "";
			this.mListDisks.SubitemSelectionIndex = -1;
			this.mListDisks.TabIndex = ((int)(resources.GetObject("mListDisks.TabIndex")));
			this.mListDisks.Text = resources.GetString("mListDisks.Text");
			this.mListDisks.UseHeaderFont = true;
			this.mListDisks.View = System.Windows.Forms.View.Details;
			this.mListDisks.Visible = ((bool)(resources.GetObject("mListDisks.Visible")));
			this.mListDisks.EndEdit += new EvteTo.CustomControls.ListViewEditEventHandler(this.OnEndEdit);
			// 
			// colDisk
			// 
			this.colDisk.AllowDuplicateText = false;
			this.colDisk.AntiAliasedText = false;
			this.colDisk.CanDrag = true;
			this.colDisk.CanEdit = false;
			this.colDisk.CanResize = true;
			this.colDisk.CanSort = true;
			this.colDisk.ColumnImage = null;
			this.colDisk.ColumnImageCount = 1;
			this.colDisk.ColumnImageCountEx = 1;
			this.colDisk.ColumnImageEx = null;
			this.colDisk.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ImageAndText;
			this.colDisk.Custom = false;
			this.colDisk.Disabled = false;
			this.colDisk.HeaderImage = null;
			this.colDisk.Hidden = false;
			this.colDisk.ImageOffset = 4;
			this.colDisk.IntegralHeight = false;
			this.colDisk.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.colDisk.LinkColor = System.Drawing.Color.Blue;
			this.colDisk.LinkLabel = false;
			this.colDisk.SortOrder = System.Windows.Forms.SortOrder.None;
			this.colDisk.Tag = null;
			this.colDisk.Text = resources.GetString("colDisk.Text");
			this.colDisk.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colDisk.TextAlign")));
			this.colDisk.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.colDisk.TransparentColor = System.Drawing.Color.Empty;
			this.colDisk.ValidateValue = false;
			this.colDisk.Width = ((int)(resources.GetObject("colDisk.Width")));
			this.colDisk.WidthEx = 120;
			// 
			// colShares
			// 
			this.colShares.AllowDuplicateText = true;
			this.colShares.AntiAliasedText = false;
			this.colShares.CanDrag = true;
			this.colShares.CanEdit = true;
			this.colShares.CanResize = true;
			this.colShares.CanSort = true;
			this.colShares.ColumnImage = null;
			this.colShares.ColumnImageCount = 1;
			this.colShares.ColumnImageCountEx = 1;
			this.colShares.ColumnImageEx = null;
			this.colShares.ColumnStyle = EvteTo.CustomControls.ColumnStyle.ComboBox;
			this.colShares.Custom = false;
			this.colShares.Disabled = false;
			this.colShares.HeaderImage = null;
			this.colShares.Hidden = false;
			this.colShares.ImageOffset = 4;
			this.colShares.IntegralHeight = false;
			this.colShares.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.colShares.LinkColor = System.Drawing.Color.Blue;
			this.colShares.LinkLabel = false;
			this.colShares.SortOrder = System.Windows.Forms.SortOrder.None;
			this.colShares.Tag = null;
			this.colShares.Text = resources.GetString("colShares.Text");
			this.colShares.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colShares.TextAlign")));
			this.colShares.TextBoxType = EvteTo.CustomControls.TextBoxType.DropDownList;
			this.colShares.TransparentColor = System.Drawing.Color.Empty;
			this.colShares.ValidateValue = false;
			this.colShares.Width = ((int)(resources.GetObject("colShares.Width")));
			this.colShares.WidthEx = 100;
			// 
			// colValue
			// 
			this.colValue.AllowDuplicateText = true;
			this.colValue.AntiAliasedText = false;
			this.colValue.CanDrag = true;
			this.colValue.CanEdit = true;
			this.colValue.CanResize = true;
			this.colValue.CanSort = true;
			this.colValue.ColumnImage = null;
			this.colValue.ColumnImageCount = 1;
			this.colValue.ColumnImageCountEx = 1;
			this.colValue.ColumnImageEx = null;
			this.colValue.ColumnStyle = EvteTo.CustomControls.ColumnStyle.NumericText;
			this.colValue.Custom = false;
			this.colValue.Disabled = false;
			this.colValue.HeaderImage = null;
			this.colValue.Hidden = false;
			this.colValue.ImageOffset = 4;
			this.colValue.IntegralHeight = false;
			this.colValue.LinkBehavior = EvteTo.CustomControls.LinkBehavior.HoverUnderline;
			this.colValue.LinkColor = System.Drawing.Color.Blue;
			this.colValue.LinkLabel = false;
			this.colValue.SortOrder = System.Windows.Forms.SortOrder.None;
			this.colValue.Tag = null;
			this.colValue.Text = resources.GetString("colValue.Text");
			this.colValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colValue.TextAlign")));
			this.colValue.TextBoxType = EvteTo.CustomControls.TextBoxType.Normal;
			this.colValue.TransparentColor = System.Drawing.Color.Empty;
			this.colValue.ValidateValue = false;
			this.colValue.Width = ((int)(resources.GetObject("colValue.Width")));
			this.colValue.WidthEx = 80;
			// 
			// staticInfoLab
			// 
			this.staticInfoLab.AccessibleDescription = resources.GetString("staticInfoLab.AccessibleDescription");
			this.staticInfoLab.AccessibleName = resources.GetString("staticInfoLab.AccessibleName");
			this.staticInfoLab.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticInfoLab.Anchor")));
			this.staticInfoLab.AutoSize = ((bool)(resources.GetObject("staticInfoLab.AutoSize")));
			this.staticInfoLab.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticInfoLab.Dock")));
			this.staticInfoLab.Enabled = ((bool)(resources.GetObject("staticInfoLab.Enabled")));
			this.staticInfoLab.Font = ((System.Drawing.Font)(resources.GetObject("staticInfoLab.Font")));
			this.staticInfoLab.Image = ((System.Drawing.Image)(resources.GetObject("staticInfoLab.Image")));
			this.staticInfoLab.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticInfoLab.ImageAlign")));
			this.staticInfoLab.ImageIndex = ((int)(resources.GetObject("staticInfoLab.ImageIndex")));
			this.staticInfoLab.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticInfoLab.ImeMode")));
			this.staticInfoLab.Location = ((System.Drawing.Point)(resources.GetObject("staticInfoLab.Location")));
			this.staticInfoLab.Name = "staticInfoLab";
			this.staticInfoLab.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticInfoLab.RightToLeft")));
			this.staticInfoLab.Size = ((System.Drawing.Size)(resources.GetObject("staticInfoLab.Size")));
			this.staticInfoLab.TabIndex = ((int)(resources.GetObject("staticInfoLab.TabIndex")));
			this.staticInfoLab.Text = resources.GetString("staticInfoLab.Text");
			this.staticInfoLab.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticInfoLab.TextAlign")));
			this.staticInfoLab.Visible = ((bool)(resources.GetObject("staticInfoLab.Visible")));
			// 
			// this
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.mGbxAlloc2);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "RPDisk";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.mGbxAlloc2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// A level pick (column 1) converts the shown text back to a level with CsKey; leaving
		/// custom blanks and disables the value cell but keeps the stored count.
		/// </summary>
		private void OnEndEdit(object sender, LabelEditEventArgsEx e)
		{
			ItemInfo info = (ItemInfo)e.Item.Tag;
			Vmomi.Vm.Device.VirtualDeviceSpec spec = (Vmomi.Vm.Device.VirtualDeviceSpec)info.Tag;
			// Marks the device as changed in the editor before its shares are modified.
			mCE.TouchDevice(spec.Device);
			Vmomi.Vm.Device.VirtualDisk disk = (Vmomi.Vm.Device.VirtualDisk)spec.Device;
			Vmomi.SharesInfo shares = disk.Shares;
			int column = e.Item.SubItems.IndexOf(e.SubItem);

			if (column == 1)
			{
				shares.Level_ = (Vmomi.SharesInfo.Level)ServerEnumsList.mSharesInfoLevels.CsKey(e.Label);
				TextObject valueObj = mListDisks.GetObject(e.Item.SubItems[2]) as TextObject;
				if (shares.Level_ != Vmomi.SharesInfo.Level.custom)
				{
					valueObj.TextList[0] = "";
					valueObj.Disabled = true;
				}
				else
				{
					// A negative stored count shows as blank rather than as a number.
					if (shares.Shares < 0)
					{
						valueObj.TextList[0] = "";
					}
					else
					{
						valueObj.TextList[0] = shares.Shares.ToString();
					}
					valueObj.Disabled = false;
				}
				// The summary is refreshed because GetSummary shows the level.
				mCE.UpdateSummary(mList, mListItem);
				return;
			}

			if (column == 2)
			{
				VpxDebug.Assert(shares.Level_ == Vmomi.SharesInfo.Level.custom);
				// Text that does not convert becomes -1 and the edit is cancelled without a
				// message; 0 or 1000001 instead shows the range message.
				int value = Helper.ConvertToInt32(e.Label, -1);
				if (value < 0)
				{
					e.CancelEdit = true;
					return;
				}
				if (value < 1 || value > 1000000)
				{
					mListDisks.DoDisplayMessage(string.Format(Resource.GetString("vpxClient.ResAlloc.InvalidValue"), 1, 1000000));
					e.CancelEdit = true;
					return;
				}
				shares.Shares = value;
				return;
			}

			VpxDebug.Assert(false, "Funny column to edit!");
			e.CancelEdit = true;
		}
	}
}
