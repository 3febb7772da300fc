/*
 * A page that lets the user back a new parallel port with either a port of the host or an output
 * file, bound to the builder that GetDeviceBuilder returns. OnLoad binds the radio buttons, port
 * list and power-on box to the builder's switches and subscribes to its BackingOptionChanged. From
 * then on, EnableItems recomputes the enabled controls and the Next button from the builder's
 * choice and the file text. ValidateData copies the file text into the builder before checking it,
 * and AddSummaryItems reads the same builder. ParallelPortWizardPageManager hands this single page
 * to the wizard.
 */
namespace VpxClient.VMConfig.HWzInternals.ParallelPort
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   using VpxClient.Common.Localization;
   using VpxClientCommon.Util;
   using VpxClientCommon.WizardFramework;

   /// <summary>
   /// The parallel port page of the add hardware wizard: a port of the host, or an output file
   /// on a datastore, and whether the port connects at power on. The choices are bound to the
   /// parallel port builder; the file needs a name before the user may go on. The page writes the
   /// port's summary.
   /// </summary>
   internal class ParallelPortPage : HWzBasePage
   {
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox staticGroupBoxBacking;
      private System.Windows.Forms.RadioButton mRadioButtonPort;
      private System.Windows.Forms.ComboBox mComboBoxPorts;
      private System.Windows.Forms.RadioButton mRadioButtonFile;
      private System.Windows.Forms.TextBox mTextBoxFile;
      private System.Windows.Forms.Button mButtonBrowse;
      private System.Windows.Forms.GroupBox staticGroupBoxDeviceStatus;
      private System.Windows.Forms.CheckBox mCheckBoxConnectAtPowerOn;

      public ParallelPortPage()
      {
         InitializeComponent();
         LoadStrings();
      }

      public ParallelPortPage(TocWizard myBoss) : base(myBoss)
      {
         InitializeComponent();
         LoadStrings();
         mPageContextID = 1156;
      }

      private void LoadStrings()
      {
         mTitle = Resource.GetString("HWz.ParallelPortPage.Title");
         mSubtitle = Resource.GetString("HWz.ParallelPortPage.SubTitle");
         mTocEntry = Resource.GetString("HWz.ParallelPortPage.TocEntry");
         mSummaryOption = string.Empty;
      }

      private VirtualParallelPortBuilder Port
      {
         get { return GetDeviceBuilder() as VirtualParallelPortBuilder; }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // Each radio button carries the backing option it stands for as its Tag; the tags are set
         // before the buttons are given to the binding below.
         mRadioButtonPort.Tag = VirtualParallelPortBuilder.BackingOptions.Port;
         mRadioButtonFile.Tag = VirtualParallelPortBuilder.BackingOptions.File;
         // The page list is built before the builder is attached, so the binding waits for it.
         if (null != Port)
         {
            GuiMediator.Bind(Port.BackingOptionSwitch, mRadioButtonPort, mRadioButtonFile);
            GuiMediator.Bind(Port.PhysicalPorts, mComboBoxPorts);
            GuiMediator.Bind(Port.ConnectAtPowerOnSwitch, mCheckBoxConnectAtPowerOn);
            Port.BackingOptionChanged += new EventHandler(OnBackingOptionChanged);
            // Setting Text raises TextChanged, which stores the text back into the builder
            // (trimmed) and runs EnableItems.
            mTextBoxFile.Text = Port.OutputFile;
         }
         // This also runs with no builder, and then every backing control stays disabled.
         EnableItems();
      }

      public override void OnActivate()
      {
         // The enabled state is recomputed from the builder's current choice and file text before
         // the base activation runs.
         EnableItems();
         base.OnActivate();
      }

      public override PageValidationResult ValidateData()
      {
         // With no builder there is nothing to check, so the user stays on the page and sees no
         // message.
         if (null == Port)
         {
            return PageValidationResult.Stay;
         }
         // The text is stored first so the check below sees the trimmed value; for example, "   "
         // becomes "" and fails the length test.
         Port.OutputFile = mTextBoxFile.Text;
         if (Port.BackingOption == VirtualParallelPortBuilder.BackingOptions.File && Port.OutputFile.Length == 0)
         {
            Dialogs.ShowError(Resource.GetString("HWz.ParallelPortPage.NoFile"), mTitle);
            return PageValidationResult.Stay;
         }
         return PageValidationResult.Valid;
      }

      public override void AddSummaryItems(ListView list)
      {
         if (null == Port)
         {
            return;
         }
         ISummaryWriter writer = new ListViewSummaryWriter(list);
         // Any choice other than Port, None included, is summarized as an output file.
         if (Port.BackingOption == VirtualParallelPortBuilder.BackingOptions.Port)
         {
            writer.AddLocalizedItem2("HWz.ParallelPort.SummaryPortType", "HWz.ParallelPort.SummaryPortTypePhysical");
            // With no host port selected, the row shows an empty value.
            writer.AddLocalizedItem("HWz.ParallelPort.SummaryPhysicalPort",
               Port.PhysicalPorts.SelectedItem == null ? string.Empty : Port.PhysicalPorts.SelectedItem.ToString());
         }
         else
         {
            writer.AddLocalizedItem2("HWz.ParallelPort.SummaryPortType", "HWz.ParallelPort.SummaryPortTypeOutputFile");
            writer.AddLocalizedItem("HWz.ParallelPort.SummaryOutputFile", Port.OutputFile);
         }
         writer.AddLocalizedItem2("HWz.Connectable.SummaryStatus",
            Port.ConnectAtPowerOn ? "HWz.Connectable.SummaryYes" : "HWz.Connectable.SummaryNo");
      }

      private void EnableItems()
      {
         bool file = null != Port && Port.BackingOption == VirtualParallelPortBuilder.BackingOptions.File;
         bool port = null != Port && Port.BackingOption == VirtualParallelPortBuilder.BackingOptions.Port;
         mComboBoxPorts.Enabled = port;
         mTextBoxFile.Enabled = file;
         // Browse needs the file choice, a datastore browser and that browser's BrowsePrivilege,
         // all at once.
         mButtonBrowse.Enabled = file && null != Port.DatastoreBrowserUI && Port.DatastoreBrowserUI.BrowsePrivilege;
         // Next is only touched while the wizard is shown; for example, with File chosen and the
         // text "  ", the trimmed length is 0, so Next is disabled.
         if (mWizard != null && mWizard.Visible)
         {
            EnableNextPageButton(port || (file && mTextBoxFile.Text.Trim().Length > 0));
         }
      }

      private void OnBackingOptionChanged(object sender, EventArgs e)
      {
         // Raised by the builder when its backing choice changes, including a change made through
         // the bound radio buttons.
         EnableItems();
      }

      private void mTextBoxFile_TextChanged(object sender, EventArgs e)
      {
         if (null != Port)
         {
            // Each keystroke goes into the builder, so its OutputFile is current even before
            // ValidateData runs.
            Port.OutputFile = mTextBoxFile.Text;
         }
         EnableItems();
      }

      private void mButtonBrowse_Click(object sender, EventArgs e)
      {
         if (null != Port && null != Port.DatastoreBrowserUI)
         {
            // The browser starts from the trimmed text, and the path it returns is written to the
            // box, which reaches the builder through TextChanged.
            string file = mTextBoxFile.Text.Trim();
            if (Port.DatastoreBrowserUI.BrowseForExistingOrNewFile(ref file))
            {
               mTextBoxFile.Text = file;
            }
         }
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// The port list is a DropDownList, so only a listed host port can be chosen; the text box
      /// and the Browse button are the only controls wired to handlers here, while the rest are
      /// bound in OnLoad.
      /// </summary>
      private void InitializeComponent()
      {
         this.staticGroupBoxBacking = new System.Windows.Forms.GroupBox();
         this.mRadioButtonPort = new System.Windows.Forms.RadioButton();
         this.mComboBoxPorts = new System.Windows.Forms.ComboBox();
         this.mRadioButtonFile = new System.Windows.Forms.RadioButton();
         this.mTextBoxFile = new System.Windows.Forms.TextBox();
         this.mButtonBrowse = new System.Windows.Forms.Button();
         this.staticGroupBoxDeviceStatus = new System.Windows.Forms.GroupBox();
         this.mCheckBoxConnectAtPowerOn = new System.Windows.Forms.CheckBox();
         this.staticGroupBoxBacking.SuspendLayout();
         this.staticGroupBoxDeviceStatus.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticGroupBoxBacking
         // 
         this.staticGroupBoxBacking.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticGroupBoxBacking.Controls.Add(this.mRadioButtonPort);
         this.staticGroupBoxBacking.Controls.Add(this.mComboBoxPorts);
         this.staticGroupBoxBacking.Controls.Add(this.mRadioButtonFile);
         this.staticGroupBoxBacking.Controls.Add(this.mTextBoxFile);
         this.staticGroupBoxBacking.Controls.Add(this.mButtonBrowse);
         this.staticGroupBoxBacking.Location = new System.Drawing.Point(8, 8);
         this.staticGroupBoxBacking.Name = "staticGroupBoxBacking";
         this.staticGroupBoxBacking.Size = new System.Drawing.Size(440, 110);
         this.staticGroupBoxBacking.TabStop = false;
         this.staticGroupBoxBacking.Text = Resource.GetString("HWz.ParallelPortPage.Connection");
         // 
         // mRadioButtonPort
         // 
         this.mRadioButtonPort.Location = new System.Drawing.Point(12, 20);
         this.mRadioButtonPort.Name = "mRadioButtonPort";
         this.mRadioButtonPort.Size = new System.Drawing.Size(200, 20);
         this.mRadioButtonPort.Text = Resource.GetString("HWz.ParallelPortPage.UsePhysicalPort");
         // 
         // mComboBoxPorts
         // 
         this.mComboBoxPorts.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mComboBoxPorts.Location = new System.Drawing.Point(216, 20);
         this.mComboBoxPorts.Name = "mComboBoxPorts";
         this.mComboBoxPorts.Size = new System.Drawing.Size(212, 21);
         // 
         // mRadioButtonFile
         // 
         this.mRadioButtonFile.Location = new System.Drawing.Point(12, 48);
         this.mRadioButtonFile.Name = "mRadioButtonFile";
         this.mRadioButtonFile.Size = new System.Drawing.Size(416, 20);
         this.mRadioButtonFile.Text = Resource.GetString("HWz.ParallelPortPage.UseOutputFile");
         // 
         // mTextBoxFile
         // 
         this.mTextBoxFile.Location = new System.Drawing.Point(30, 74);
         this.mTextBoxFile.Name = "mTextBoxFile";
         this.mTextBoxFile.Size = new System.Drawing.Size(310, 20);
         this.mTextBoxFile.TextChanged += new System.EventHandler(this.mTextBoxFile_TextChanged);
         // 
         // mButtonBrowse
         // 
         this.mButtonBrowse.Location = new System.Drawing.Point(346, 72);
         this.mButtonBrowse.Name = "mButtonBrowse";
         this.mButtonBrowse.Size = new System.Drawing.Size(82, 24);
         this.mButtonBrowse.Text = Resource.GetString("HWz.ParallelPortPage.Browse");
         this.mButtonBrowse.Click += new System.EventHandler(this.mButtonBrowse_Click);
         // 
         // staticGroupBoxDeviceStatus
         // 
         this.staticGroupBoxDeviceStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         this.staticGroupBoxDeviceStatus.Controls.Add(this.mCheckBoxConnectAtPowerOn);
         this.staticGroupBoxDeviceStatus.Location = new System.Drawing.Point(8, 126);
         this.staticGroupBoxDeviceStatus.Name = "staticGroupBoxDeviceStatus";
         this.staticGroupBoxDeviceStatus.Size = new System.Drawing.Size(440, 48);
         this.staticGroupBoxDeviceStatus.TabStop = false;
         this.staticGroupBoxDeviceStatus.Text = Resource.GetString("HWz.ParallelPortPage.DeviceStatus");
         // 
         // mCheckBoxConnectAtPowerOn
         // 
         this.mCheckBoxConnectAtPowerOn.Location = new System.Drawing.Point(12, 18);
         this.mCheckBoxConnectAtPowerOn.Name = "mCheckBoxConnectAtPowerOn";
         this.mCheckBoxConnectAtPowerOn.Size = new System.Drawing.Size(400, 20);
         this.mCheckBoxConnectAtPowerOn.Text = Resource.GetString("HWz.ParallelPortPage.ConnectAtPowerOn");
         // 
         // ParallelPortPage
         // 
         this.Controls.Add(this.staticGroupBoxBacking);
         this.Controls.Add(this.staticGroupBoxDeviceStatus);
         this.Name = "ParallelPortPage";
         this.Size = new System.Drawing.Size(460, 300);
         this.staticGroupBoxBacking.ResumeLayout(false);
         this.staticGroupBoxBacking.PerformLayout();
         this.staticGroupBoxDeviceStatus.ResumeLayout(false);
         this.ResumeLayout(false);
      }
      #endregion
   }

   /// <summary>The parallel port's pages: the one page.</summary>
   internal class ParallelPortWizardPageManager : HWzPageManager
   {
      /// <summary>
      /// The single page, made once together with the manager and handed out on every call.
      /// </summary>
      private ParallelPortPage mPage;

      public ParallelPortWizardPageManager(TocWizard myBoss) : base(myBoss)
      {
         mPage = new ParallelPortPage(myBoss);
      }

      public override System.Collections.IEnumerable GetPages()
      {
         // Each call returns a new list that holds the same page instance.
         return new System.Collections.ArrayList() { mPage };
      }

      public override System.Collections.IEnumerable GetPageThread()
      {
         return new System.Collections.ArrayList() { mPage };
      }
   }
}
