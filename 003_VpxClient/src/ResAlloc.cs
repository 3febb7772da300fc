/*
 * Edits a reservation, a limit and a shares setting through paired track bars and NumericUpDownEx
 * spinners that are kept in step with each other. Bar ValueChanged handlers clamp the minimum to
 * the maximum (unless unlimited) and to mMinBarMaxLimit, then copy the bar value into its spinner.
 * Spinner handlers check the typed text against the bounds. On a Leave failure the control posts
 * WM_ASYNC_MSG to itself, so WndProc shows the error and restores the spinner only after Leave has
 * finished. mShowingError blocks re-entry in the meantime, and the CanExit event tells subscribers
 * whether focus may leave. Choosing combo index 3 enables the custom shares spinner; any other
 * index fills it from Helper.GetShareValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.CustomControls;
using EvteTo.CustomControls.Win32;
using VpxClientCommon.Util;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;



namespace VpxClient
{
   /// <summary>
   /// Control for editing a resource allocation: reservation, limit and shares.
   /// </summary>
   public class ResAlloc : System.Windows.Forms.UserControl
   {
      /// <summary>
      /// Hosts every child control; its Text is exposed as GroupBoxName.
      /// </summary>
      private System.Windows.Forms.GroupBox mGbxResAlloc;
      /// <summary>
      /// Editable only when mCbxShares_SelectedIndexChanged sees index 3; for other indices its
      /// value is computed.
      /// </summary>
      private NumericUpDownEx mSpinNumShares;
      private System.Windows.Forms.ComboBox mCbxShares;
      /// <summary>
      /// Kept equal to mSpinMax by mBarMax_ValueChanged and mSpinMax_ValueChanged.
      /// </summary>
      private System.Windows.Forms.TrackBar mBarMax;
      /// <summary>
      /// Kept equal to mSpinMin by mBarMin_ValueChanged and mSpinMin_ValueChanged.
      /// </summary>
      private System.Windows.Forms.TrackBar mBarMin;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.CheckBox mChkBxAllowGrow;
      private System.Windows.Forms.Label mLabUnits;
      private System.Windows.Forms.Label mLabUnits2;
      private NumericUpDownEx mSpinMax;
      private NumericUpDownEx mSpinMin;
      /// <summary>
      /// While checked, the handlers stop clamping the minimum to the maximum.
      /// </summary>
      private System.Windows.Forms.CheckBox mChkBxUnlimitedMax;

      /// <summary>
      /// Passed to Helper.GetShareValue. A value of 0 or less is replaced by 1 the next time a
      /// non-custom share level is picked, so the default 0 behaves as 1.
      /// </summary>
      private int mMultiplier = 0;
      public int Multiplier {
         get {
            return mMultiplier;
         }
         set {
            mMultiplier = value;
         }
      }

     public ResAlloc()
     {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        // These handlers are wired here, in addition to those InitializeComponent attaches to the
        // checkbox and combo box. Bar handlers clamp and copy; Leave handlers validate typed text;
        // ValueChanged handlers validate on each change.
        mBarMin.ValueChanged += new EventHandler(mBarMin_ValueChanged);
        mBarMax.ValueChanged += new EventHandler(mBarMax_ValueChanged);
        mSpinMin.Leave += new EventHandler(OnSpinMinLeave);
        mSpinMax.Leave += new EventHandler(OnSpinMaxLeave);
        mSpinMin.ValueChanged += new EventHandler(OnSpinMinValueChanged);
        mSpinMax.ValueChanged += new EventHandler(OnSpinMaxValueChanged);
        // The shares spinner gets its own Leave and ValueChanged checks, separate from the min and
        // max spinners.
        mSpinNumShares.Leave += new EventHandler(OnSpinNumSharesLeave);
        mSpinNumShares.ValueChanged += new EventHandler(OnSharesValueChanged);
     }

      #region Component Designer generated code

      /// <summary>
      /// Most properties come from the resource file. The one literal bound is the shares spinner
      /// Maximum of 9999999.
      /// </summary>
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ResAlloc));
         this.mGbxResAlloc = new System.Windows.Forms.GroupBox();
         this.mChkBxUnlimitedMax = new System.Windows.Forms.CheckBox();
         this.mSpinMin = new NumericUpDownEx();
         this.mSpinMax = new NumericUpDownEx();
         this.mChkBxAllowGrow = new System.Windows.Forms.CheckBox();
         this.mSpinNumShares = new NumericUpDownEx();
         this.mLabUnits2 = new System.Windows.Forms.Label();
         this.mCbxShares = new System.Windows.Forms.ComboBox();
         this.mBarMax = new System.Windows.Forms.TrackBar();
         this.mLabUnits = new System.Windows.Forms.Label();
         this.mBarMin = new System.Windows.Forms.TrackBar();
         this.label3 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this.mGbxResAlloc.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.mSpinMin)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mSpinMax)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mSpinNumShares)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mBarMax)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.mBarMin)).BeginInit();
         this.SuspendLayout();
         // 
         // mGbxResAlloc
         // 
         this.mGbxResAlloc.AccessibleDescription = resources.GetString("mGbxResAlloc.AccessibleDescription");
         this.mGbxResAlloc.AccessibleName = resources.GetString("mGbxResAlloc.AccessibleName");
         this.mGbxResAlloc.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mGbxResAlloc.Anchor")));
         this.mGbxResAlloc.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mGbxResAlloc.BackgroundImage")));
         this.mGbxResAlloc.Controls.Add(this.mChkBxUnlimitedMax);
         this.mGbxResAlloc.Controls.Add(this.mSpinMin);
         this.mGbxResAlloc.Controls.Add(this.mSpinMax);
         this.mGbxResAlloc.Controls.Add(this.mChkBxAllowGrow);
         this.mGbxResAlloc.Controls.Add(this.mSpinNumShares);
         this.mGbxResAlloc.Controls.Add(this.mLabUnits2);
         this.mGbxResAlloc.Controls.Add(this.mCbxShares);
         this.mGbxResAlloc.Controls.Add(this.mBarMax);
         this.mGbxResAlloc.Controls.Add(this.mLabUnits);
         this.mGbxResAlloc.Controls.Add(this.mBarMin);
         this.mGbxResAlloc.Controls.Add(this.label3);
         this.mGbxResAlloc.Controls.Add(this.label2);
         this.mGbxResAlloc.Controls.Add(this.label1);
         this.mGbxResAlloc.Cursor = System.Windows.Forms.Cursors.Default;
         this.mGbxResAlloc.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mGbxResAlloc.Dock")));
         this.mGbxResAlloc.Enabled = ((bool)(resources.GetObject("mGbxResAlloc.Enabled")));
         this.mGbxResAlloc.Font = ((System.Drawing.Font)(resources.GetObject("mGbxResAlloc.Font")));
         this.mGbxResAlloc.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mGbxResAlloc.ImeMode")));
         this.mGbxResAlloc.Location = ((System.Drawing.Point)(resources.GetObject("mGbxResAlloc.Location")));
         this.mGbxResAlloc.Name = "mGbxResAlloc";
         this.mGbxResAlloc.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mGbxResAlloc.RightToLeft")));
         this.mGbxResAlloc.Size = ((System.Drawing.Size)(resources.GetObject("mGbxResAlloc.Size")));
         this.mGbxResAlloc.TabIndex = ((int)(resources.GetObject("mGbxResAlloc.TabIndex")));
         this.mGbxResAlloc.TabStop = false;
         this.mGbxResAlloc.Text = resources.GetString("mGbxResAlloc.Text");
         this.mGbxResAlloc.Visible = ((bool)(resources.GetObject("mGbxResAlloc.Visible")));
         // 
         // mChkBxUnlimitedMax
         // 
         this.mChkBxUnlimitedMax.AccessibleDescription = resources.GetString("mChkBxUnlimitedMax.AccessibleDescription");
         this.mChkBxUnlimitedMax.AccessibleName = resources.GetString("mChkBxUnlimitedMax.AccessibleName");
         this.mChkBxUnlimitedMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChkBxUnlimitedMax.Anchor")));
         this.mChkBxUnlimitedMax.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChkBxUnlimitedMax.Appearance")));
         this.mChkBxUnlimitedMax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChkBxUnlimitedMax.BackgroundImage")));
         this.mChkBxUnlimitedMax.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBxUnlimitedMax.CheckAlign")));
         this.mChkBxUnlimitedMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChkBxUnlimitedMax.Dock")));
         this.mChkBxUnlimitedMax.Enabled = ((bool)(resources.GetObject("mChkBxUnlimitedMax.Enabled")));
         this.mChkBxUnlimitedMax.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChkBxUnlimitedMax.FlatStyle")));
         this.mChkBxUnlimitedMax.Font = ((System.Drawing.Font)(resources.GetObject("mChkBxUnlimitedMax.Font")));
         this.mChkBxUnlimitedMax.Image = ((System.Drawing.Image)(resources.GetObject("mChkBxUnlimitedMax.Image")));
         this.mChkBxUnlimitedMax.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBxUnlimitedMax.ImageAlign")));
         this.mChkBxUnlimitedMax.ImageIndex = ((int)(resources.GetObject("mChkBxUnlimitedMax.ImageIndex")));
         this.mChkBxUnlimitedMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChkBxUnlimitedMax.ImeMode")));
         this.mChkBxUnlimitedMax.Location = ((System.Drawing.Point)(resources.GetObject("mChkBxUnlimitedMax.Location")));
         this.mChkBxUnlimitedMax.Name = "mChkBxUnlimitedMax";
         this.mChkBxUnlimitedMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChkBxUnlimitedMax.RightToLeft")));
         this.mChkBxUnlimitedMax.Size = ((System.Drawing.Size)(resources.GetObject("mChkBxUnlimitedMax.Size")));
         this.mChkBxUnlimitedMax.TabIndex = ((int)(resources.GetObject("mChkBxUnlimitedMax.TabIndex")));
         this.mChkBxUnlimitedMax.Text = resources.GetString("mChkBxUnlimitedMax.Text");
         this.mChkBxUnlimitedMax.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBxUnlimitedMax.TextAlign")));
         this.mChkBxUnlimitedMax.Visible = ((bool)(resources.GetObject("mChkBxUnlimitedMax.Visible")));
         this.mChkBxUnlimitedMax.CheckedChanged += new System.EventHandler(this.OnChkBxUnlimitedMaxCheckedChanged);
         // 
         // mSpinMin
         // 
         this.mSpinMin.AccessibleDescription = resources.GetString("mSpinMin.AccessibleDescription");
         this.mSpinMin.AccessibleName = resources.GetString("mSpinMin.AccessibleName");
         this.mSpinMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSpinMin.Anchor")));
         this.mSpinMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSpinMin.Dock")));
         this.mSpinMin.Enabled = ((bool)(resources.GetObject("mSpinMin.Enabled")));
         this.mSpinMin.Font = ((System.Drawing.Font)(resources.GetObject("mSpinMin.Font")));
         this.mSpinMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSpinMin.ImeMode")));
         this.mSpinMin.Location = ((System.Drawing.Point)(resources.GetObject("mSpinMin.Location")));
         this.mSpinMin.Name = "mSpinMin";
         this.mSpinMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSpinMin.RightToLeft")));
         this.mSpinMin.Size = ((System.Drawing.Size)(resources.GetObject("mSpinMin.Size")));
         this.mSpinMin.TabIndex = ((int)(resources.GetObject("mSpinMin.TabIndex")));
         this.mSpinMin.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSpinMin.TextAlign")));
         this.mSpinMin.ThousandsSeparator = ((bool)(resources.GetObject("mSpinMin.ThousandsSeparator")));
         this.mSpinMin.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("mSpinMin.UpDownAlign")));
         this.mSpinMin.Visible = ((bool)(resources.GetObject("mSpinMin.Visible")));
         // 
         // mSpinMax
         // 
         this.mSpinMax.AccessibleDescription = resources.GetString("mSpinMax.AccessibleDescription");
         this.mSpinMax.AccessibleName = resources.GetString("mSpinMax.AccessibleName");
         this.mSpinMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSpinMax.Anchor")));
         this.mSpinMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSpinMax.Dock")));
         this.mSpinMax.Enabled = ((bool)(resources.GetObject("mSpinMax.Enabled")));
         this.mSpinMax.Font = ((System.Drawing.Font)(resources.GetObject("mSpinMax.Font")));
         this.mSpinMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSpinMax.ImeMode")));
         this.mSpinMax.Location = ((System.Drawing.Point)(resources.GetObject("mSpinMax.Location")));
         this.mSpinMax.Name = "mSpinMax";
         this.mSpinMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSpinMax.RightToLeft")));
         this.mSpinMax.Size = ((System.Drawing.Size)(resources.GetObject("mSpinMax.Size")));
         this.mSpinMax.TabIndex = ((int)(resources.GetObject("mSpinMax.TabIndex")));
         this.mSpinMax.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSpinMax.TextAlign")));
         this.mSpinMax.ThousandsSeparator = ((bool)(resources.GetObject("mSpinMax.ThousandsSeparator")));
         this.mSpinMax.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("mSpinMax.UpDownAlign")));
         this.mSpinMax.Visible = ((bool)(resources.GetObject("mSpinMax.Visible")));
         // 
         // mChkBxAllowGrow
         // 
         this.mChkBxAllowGrow.AccessibleDescription = resources.GetString("mChkBxAllowGrow.AccessibleDescription");
         this.mChkBxAllowGrow.AccessibleName = resources.GetString("mChkBxAllowGrow.AccessibleName");
         this.mChkBxAllowGrow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mChkBxAllowGrow.Anchor")));
         this.mChkBxAllowGrow.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mChkBxAllowGrow.Appearance")));
         this.mChkBxAllowGrow.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mChkBxAllowGrow.BackgroundImage")));
         this.mChkBxAllowGrow.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBxAllowGrow.CheckAlign")));
         this.mChkBxAllowGrow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mChkBxAllowGrow.Dock")));
         this.mChkBxAllowGrow.Enabled = ((bool)(resources.GetObject("mChkBxAllowGrow.Enabled")));
         this.mChkBxAllowGrow.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mChkBxAllowGrow.FlatStyle")));
         this.mChkBxAllowGrow.Font = ((System.Drawing.Font)(resources.GetObject("mChkBxAllowGrow.Font")));
         this.mChkBxAllowGrow.Image = ((System.Drawing.Image)(resources.GetObject("mChkBxAllowGrow.Image")));
         this.mChkBxAllowGrow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBxAllowGrow.ImageAlign")));
         this.mChkBxAllowGrow.ImageIndex = ((int)(resources.GetObject("mChkBxAllowGrow.ImageIndex")));
         this.mChkBxAllowGrow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mChkBxAllowGrow.ImeMode")));
         this.mChkBxAllowGrow.Location = ((System.Drawing.Point)(resources.GetObject("mChkBxAllowGrow.Location")));
         this.mChkBxAllowGrow.Name = "mChkBxAllowGrow";
         this.mChkBxAllowGrow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mChkBxAllowGrow.RightToLeft")));
         this.mChkBxAllowGrow.Size = ((System.Drawing.Size)(resources.GetObject("mChkBxAllowGrow.Size")));
         this.mChkBxAllowGrow.TabIndex = ((int)(resources.GetObject("mChkBxAllowGrow.TabIndex")));
         this.mChkBxAllowGrow.Text = resources.GetString("mChkBxAllowGrow.Text");
         this.mChkBxAllowGrow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mChkBxAllowGrow.TextAlign")));
         this.mChkBxAllowGrow.Visible = ((bool)(resources.GetObject("mChkBxAllowGrow.Visible")));
         // 
         // mSpinNumShares
         // 
         this.mSpinNumShares.AccessibleDescription = resources.GetString("mSpinNumShares.AccessibleDescription");
         this.mSpinNumShares.AccessibleName = resources.GetString("mSpinNumShares.AccessibleName");
         this.mSpinNumShares.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mSpinNumShares.Anchor")));
         this.mSpinNumShares.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mSpinNumShares.Dock")));
         this.mSpinNumShares.Enabled = ((bool)(resources.GetObject("mSpinNumShares.Enabled")));
         this.mSpinNumShares.Font = ((System.Drawing.Font)(resources.GetObject("mSpinNumShares.Font")));
         this.mSpinNumShares.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mSpinNumShares.ImeMode")));
         this.mSpinNumShares.Location = ((System.Drawing.Point)(resources.GetObject("mSpinNumShares.Location")));
         this.mSpinNumShares.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
         this.mSpinNumShares.Name = "mSpinNumShares";
         this.mSpinNumShares.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mSpinNumShares.RightToLeft")));
         this.mSpinNumShares.Size = ((System.Drawing.Size)(resources.GetObject("mSpinNumShares.Size")));
         this.mSpinNumShares.TabIndex = ((int)(resources.GetObject("mSpinNumShares.TabIndex")));
         this.mSpinNumShares.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mSpinNumShares.TextAlign")));
         this.mSpinNumShares.ThousandsSeparator = ((bool)(resources.GetObject("mSpinNumShares.ThousandsSeparator")));
         this.mSpinNumShares.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("mSpinNumShares.UpDownAlign")));
         this.mSpinNumShares.Visible = ((bool)(resources.GetObject("mSpinNumShares.Visible")));
         // 
         // mLabUnits2
         // 
         this.mLabUnits2.AccessibleDescription = resources.GetString("mLabUnits2.AccessibleDescription");
         this.mLabUnits2.AccessibleName = resources.GetString("mLabUnits2.AccessibleName");
         this.mLabUnits2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabUnits2.Anchor")));
         this.mLabUnits2.AutoSize = ((bool)(resources.GetObject("mLabUnits2.AutoSize")));
         this.mLabUnits2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabUnits2.Dock")));
         this.mLabUnits2.Enabled = ((bool)(resources.GetObject("mLabUnits2.Enabled")));
         this.mLabUnits2.Font = ((System.Drawing.Font)(resources.GetObject("mLabUnits2.Font")));
         this.mLabUnits2.Image = ((System.Drawing.Image)(resources.GetObject("mLabUnits2.Image")));
         this.mLabUnits2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabUnits2.ImageAlign")));
         this.mLabUnits2.ImageIndex = ((int)(resources.GetObject("mLabUnits2.ImageIndex")));
         this.mLabUnits2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabUnits2.ImeMode")));
         this.mLabUnits2.Location = ((System.Drawing.Point)(resources.GetObject("mLabUnits2.Location")));
         this.mLabUnits2.Name = "mLabUnits2";
         this.mLabUnits2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabUnits2.RightToLeft")));
         this.mLabUnits2.Size = ((System.Drawing.Size)(resources.GetObject("mLabUnits2.Size")));
         this.mLabUnits2.TabIndex = ((int)(resources.GetObject("mLabUnits2.TabIndex")));
         this.mLabUnits2.Text = resources.GetString("mLabUnits2.Text");
         this.mLabUnits2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabUnits2.TextAlign")));
         this.mLabUnits2.Visible = ((bool)(resources.GetObject("mLabUnits2.Visible")));
         // 
         // mCbxShares
         // 
         this.mCbxShares.AccessibleDescription = resources.GetString("mCbxShares.AccessibleDescription");
         this.mCbxShares.AccessibleName = resources.GetString("mCbxShares.AccessibleName");
         this.mCbxShares.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mCbxShares.Anchor")));
         this.mCbxShares.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mCbxShares.BackgroundImage")));
         this.mCbxShares.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mCbxShares.Dock")));
         this.mCbxShares.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mCbxShares.Enabled = ((bool)(resources.GetObject("mCbxShares.Enabled")));
         this.mCbxShares.Font = ((System.Drawing.Font)(resources.GetObject("mCbxShares.Font")));
         this.mCbxShares.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mCbxShares.ImeMode")));
         this.mCbxShares.IntegralHeight = ((bool)(resources.GetObject("mCbxShares.IntegralHeight")));
         this.mCbxShares.ItemHeight = ((int)(resources.GetObject("mCbxShares.ItemHeight")));
         this.mCbxShares.Items.AddRange(new object[] {
            resources.GetString("mCbxShares.Items"),
            resources.GetString("mCbxShares.Items1"),
            resources.GetString("mCbxShares.Items2"),
            resources.GetString("mCbxShares.Items3")});
         this.mCbxShares.Location = ((System.Drawing.Point)(resources.GetObject("mCbxShares.Location")));
         this.mCbxShares.MaxDropDownItems = ((int)(resources.GetObject("mCbxShares.MaxDropDownItems")));
         this.mCbxShares.MaxLength = ((int)(resources.GetObject("mCbxShares.MaxLength")));
         this.mCbxShares.Name = "mCbxShares";
         this.mCbxShares.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mCbxShares.RightToLeft")));
         this.mCbxShares.Size = ((System.Drawing.Size)(resources.GetObject("mCbxShares.Size")));
         this.mCbxShares.TabIndex = ((int)(resources.GetObject("mCbxShares.TabIndex")));
         this.mCbxShares.Text = resources.GetString("mCbxShares.Text");
         this.mCbxShares.Visible = ((bool)(resources.GetObject("mCbxShares.Visible")));
         this.mCbxShares.SelectedIndexChanged += new System.EventHandler(this.mCbxShares_SelectedIndexChanged);
         // 
         // mBarMax
         // 
         this.mBarMax.AccessibleDescription = resources.GetString("mBarMax.AccessibleDescription");
         this.mBarMax.AccessibleName = resources.GetString("mBarMax.AccessibleName");
         this.mBarMax.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBarMax.Anchor")));
         this.mBarMax.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBarMax.BackgroundImage")));
         this.mBarMax.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBarMax.Dock")));
         this.mBarMax.Enabled = ((bool)(resources.GetObject("mBarMax.Enabled")));
         this.mBarMax.Font = ((System.Drawing.Font)(resources.GetObject("mBarMax.Font")));
         this.mBarMax.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBarMax.ImeMode")));
         this.mBarMax.Location = ((System.Drawing.Point)(resources.GetObject("mBarMax.Location")));
         this.mBarMax.Name = "mBarMax";
         this.mBarMax.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mBarMax.Orientation")));
         this.mBarMax.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBarMax.RightToLeft")));
         this.mBarMax.Size = ((System.Drawing.Size)(resources.GetObject("mBarMax.Size")));
         this.mBarMax.TabIndex = ((int)(resources.GetObject("mBarMax.TabIndex")));
         this.mBarMax.Text = resources.GetString("mBarMax.Text");
         this.mBarMax.TickStyle = System.Windows.Forms.TickStyle.None;
         this.mBarMax.Visible = ((bool)(resources.GetObject("mBarMax.Visible")));
         // 
         // mLabUnits
         // 
         this.mLabUnits.AccessibleDescription = resources.GetString("mLabUnits.AccessibleDescription");
         this.mLabUnits.AccessibleName = resources.GetString("mLabUnits.AccessibleName");
         this.mLabUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabUnits.Anchor")));
         this.mLabUnits.AutoSize = ((bool)(resources.GetObject("mLabUnits.AutoSize")));
         this.mLabUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabUnits.Dock")));
         this.mLabUnits.Enabled = ((bool)(resources.GetObject("mLabUnits.Enabled")));
         this.mLabUnits.Font = ((System.Drawing.Font)(resources.GetObject("mLabUnits.Font")));
         this.mLabUnits.Image = ((System.Drawing.Image)(resources.GetObject("mLabUnits.Image")));
         this.mLabUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabUnits.ImageAlign")));
         this.mLabUnits.ImageIndex = ((int)(resources.GetObject("mLabUnits.ImageIndex")));
         this.mLabUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabUnits.ImeMode")));
         this.mLabUnits.Location = ((System.Drawing.Point)(resources.GetObject("mLabUnits.Location")));
         this.mLabUnits.Name = "mLabUnits";
         this.mLabUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabUnits.RightToLeft")));
         this.mLabUnits.Size = ((System.Drawing.Size)(resources.GetObject("mLabUnits.Size")));
         this.mLabUnits.TabIndex = ((int)(resources.GetObject("mLabUnits.TabIndex")));
         this.mLabUnits.Text = resources.GetString("mLabUnits.Text");
         this.mLabUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabUnits.TextAlign")));
         this.mLabUnits.Visible = ((bool)(resources.GetObject("mLabUnits.Visible")));
         // 
         // mBarMin
         // 
         this.mBarMin.AccessibleDescription = resources.GetString("mBarMin.AccessibleDescription");
         this.mBarMin.AccessibleName = resources.GetString("mBarMin.AccessibleName");
         this.mBarMin.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mBarMin.Anchor")));
         this.mBarMin.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mBarMin.BackgroundImage")));
         this.mBarMin.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mBarMin.Dock")));
         this.mBarMin.Enabled = ((bool)(resources.GetObject("mBarMin.Enabled")));
         this.mBarMin.Font = ((System.Drawing.Font)(resources.GetObject("mBarMin.Font")));
         this.mBarMin.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mBarMin.ImeMode")));
         this.mBarMin.Location = ((System.Drawing.Point)(resources.GetObject("mBarMin.Location")));
         this.mBarMin.Name = "mBarMin";
         this.mBarMin.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("mBarMin.Orientation")));
         this.mBarMin.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mBarMin.RightToLeft")));
         this.mBarMin.Size = ((System.Drawing.Size)(resources.GetObject("mBarMin.Size")));
         this.mBarMin.TabIndex = ((int)(resources.GetObject("mBarMin.TabIndex")));
         this.mBarMin.Text = resources.GetString("mBarMin.Text");
         this.mBarMin.TickStyle = System.Windows.Forms.TickStyle.None;
         this.mBarMin.Visible = ((bool)(resources.GetObject("mBarMin.Visible")));
         // 
         // label3
         // 
         this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
         this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
         this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
         this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
         this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
         this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
         this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
         this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
         this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
         this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
         this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
         this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
         this.label3.Name = "label3";
         this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
         this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
         this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
         this.label3.Text = resources.GetString("label3.Text");
         this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
         this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
         // 
         // label2
         // 
         this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
         this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
         this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
         this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
         this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
         this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
         this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
         this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
         this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
         this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
         this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
         this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
         this.label2.Name = "label2";
         this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
         this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
         this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
         this.label2.Text = resources.GetString("label2.Text");
         this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
         this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
         // 
         // label1
         // 
         this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
         this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
         this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
         this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
         this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
         this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
         this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
         this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
         this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
         this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
         this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
         this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
         this.label1.Name = "label1";
         this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
         this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
         this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
         this.label1.Text = resources.GetString("label1.Text");
         this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
         this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
         // 
         // ResAlloc
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.mGbxResAlloc);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "ResAlloc";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.mGbxResAlloc.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.mSpinMin)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mSpinMax)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mSpinNumShares)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mBarMax)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.mBarMin)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      /// <summary>
      /// Enables or disables the min bar and spinner.
      /// </summary>
      public void EnableBarMin(bool enable)
      {
         // The bar and spinner are toggled together so the user can never edit one half of the
         // pair while the other is locked.
         mBarMin.Enabled = enable;
         mSpinMin.Enabled = enable;
      }

      /// <summary>
      /// Enables or disables the max bar and spinner.
      /// </summary>
      public void EnableBarMax(bool enable)
      {
         // Also called from the unlimited checkbox and min spinner handlers, so a caller's choice
         // can be overridden later.
         mBarMax.Enabled = enable;
         mSpinMax.Enabled = enable;
      }

      /// <summary>
      /// Enables or disables the shares level selection.
      /// </summary>
      public void EnableShares(bool enable)
      {
         mCbxShares.Enabled = enable;
      }

      /// <summary>
      /// Enables or disables the number of shares spinner.
      /// </summary>
      public void EnableSharesValue(bool enable)
      {
         mSpinNumShares.Enabled = enable;
      }

      /// <summary>
      /// Controls whether to show allow growth if needed in groupbox.
      /// </summary>
      public void EnableAllowGrow(bool enable)
      {
         mChkBxAllowGrow.Enabled = enable;
      }

      /// <summary>
      /// Controls whether to show unlimited max in groupbox.
      /// </summary>
      public void EnableUnlimitedMax(bool enable)
      {
         mChkBxUnlimitedMax.Enabled = enable;
      }

      /// <summary>
      /// Initializes controls.
      /// </summary>
      public void SetShares(Vmomi.SharesInfo.Level shares,
                            int sharesValue)
      {
          // Items are rebuilt on every call from ServerEnumsList, replacing the designer items, so
          // combo indices follow that list's order.
          mCbxShares.Items.Clear();
          mCbxShares.Items.AddRange((object[])ServerEnumsList.mSharesInfoLevels.ValuesArray());

          // FindString finds the first item that starts with the level's text, ignoring case, and
          // returns -1 when there is none.
          int foundIndex = mCbxShares.FindString(ServerEnumsList.mSharesInfoLevels.Val(shares));

         if (foundIndex != -1)
         {
            // Setting the index raises SelectedIndexChanged. For indices other than 3 this
            // disables the shares spinner and overwrites its value with the computed share value.
            mCbxShares.SelectedIndex = foundIndex;
         }

         // This check runs after the selection handler, so sharesValue is applied only when that
         // handler left the spinner enabled (the custom level). Otherwise the computed value
         // stays.
         if (mSpinNumShares.Enabled == true)
         {
            mSpinNumShares.Value = sharesValue;
         }
      }

      /// <summary>
      /// Returns the shares.
      /// </summary>
      /// <returns>
      /// The shares.
      /// </returns>
      public string GetShares()
      {
         // Returns the displayed level text, not its index; when nothing is selected this is the
         // combo's current Text.
         return mCbxShares.Text;
      }

      /// <summary>
      /// Returns the number of shares.
      /// </summary>
      /// <returns>
      /// The number of shares.
      /// </returns>
      public int GetSharesValue()
      {
         // The decimal value is truncated to int.
         return (int)mSpinNumShares.Value;
      }

      /// <summary>
      /// Checks the allow growth if needed checkbox.
      /// </summary>
      public void CheckAllowGrow(bool check)
      {
         // Changing Checked does not run any handler of this control.
         mChkBxAllowGrow.Checked = check;
      }

      /// <summary>
      /// Checks the unlimited max checkbox.
      /// </summary>
      public void CheckUnlimitedMax(bool check)
      {
         // Setting Checked to a new value raises CheckedChanged, which re-evaluates which bars are
         // enabled.
         mChkBxUnlimitedMax.Checked = check;
      }

      #region properties

      /// <summary>
      /// Gets and sets the text for the GroupBox.
      /// </summary>
      public string GroupBoxName
      {
         get
         {
            return mGbxResAlloc.Text;
         }

         set
         {
            mGbxResAlloc.Text = value;
         }
      }

      /// <summary>
      /// Gets and sets whether to show the allow minimum to grow if needed checkbox.
      /// </summary>
      public bool ShowAllowMinimumToGrow
      {
         get
         {
            return mChkBxAllowGrow.Visible;
         }

         set
         {
            mChkBxAllowGrow.Visible = value;
         }
      }

      /// <summary>
      /// The getter returns this stored flag rather than the checkbox's Visible, so it reports the
      /// last value set even while the control is not shown.
      /// </summary>
      private bool mShowUnlimitedMax = true;
      /// <summary>
      /// Gets and sets whether to show the unlimited max.
      /// </summary>
      public bool ShowUnlimitedMax
      {
         get
         {
            return mShowUnlimitedMax;
         }

         set
         {
            mShowUnlimitedMax = value;
            // The field and the checkbox visibility are updated together so they stay consistent.
            mChkBxUnlimitedMax.Visible = value;
         }
      }

      /// <summary>
      /// Gets and sets whether to allow minimum to grow if needed.
      /// </summary>
      public bool AllowMinimumToGrow
      {
         get
         {
            return mChkBxAllowGrow.Checked;
         }

         set
         {
            mChkBxAllowGrow.Checked = value;
         }
      }

      /// <summary>
      /// Gets the whether a VM has unlimited max.
      /// </summary>
      /// <returns>
      /// Whether a VM has unlimited max.
      /// </returns>
      public bool UnlimitedMax
      {
         get
         {
            return mChkBxUnlimitedMax.Checked;
         }

         // A changed value raises CheckedChanged, so OnChkBxUnlimitedMaxCheckedChanged runs and
         // may enable or disable both bars.
         set
         {
            mChkBxUnlimitedMax.Checked = value;
         }
      }

      /// <summary>
      /// Gets and sets the unit of resource allocation.
      /// </summary>
      public string Units
      {
         get
         {
            return mLabUnits.Text;
         }

         set
         {
            // Both unit labels always show the same text; the getter reads the first one.
            mLabUnits.Text = value;
            mLabUnits2.Text = value;
         }
      }

      /// <summary>
      /// Gets and sets the max bar value.
      /// </summary>
      public int MaxBarValue
      {
         get
         {
            return mBarMax.Value;
         }

         set
         {
            // The spinner is set first, then the bar. The bar handler raises max to at least the
            // current min and writes that back to the spinner. A value outside either control's
            // range throws, so set the bounds before the value.
            mSpinMax.Value = value;
            mBarMax.Value = value;
         }
      }

      /// <summary>
      /// Gets and sets the min bar value.
      /// </summary>
      public int MinBarValue
      {
         get
         {
            return mBarMin.Value;
         }

         set
         {
            // The bar handler may then lower the value to the max bar value or to mMinBarMaxLimit
            // and write that back. For example, 900 with a limit of 512 ends as 512 in both
            // controls.
            mSpinMin.Value = value;
            mBarMin.Value = value;
         }
      }

      /// <summary>
      /// Sets the lower bound of the min bar.
      /// </summary>
      public int MinBarLowerBound
      {
         get
         {
            return mBarMin.Minimum;
         }

         set
         {
            // Bar bounds and spinner bounds are separate properties. Callers need to set both
            // pairs consistently, because the handlers copy values between them and an
            // out-of-range assignment throws.
            mBarMin.Minimum = value;
         }
      }

      /// <summary>
      /// Sets the upper bound of the min bar.
      /// </summary>
      public int MinBarUpperBound
      {
         get
         {
            return mBarMin.Maximum;
         }

         set
         {
            mBarMin.Maximum = value;
         }
      }

      /// <summary>
      /// Sets the lower bound of the max bar.
      /// </summary>
      public int MaxBarLowerBound
      {
         get
         {
            return mBarMax.Minimum;
         }

         set
         {
            mBarMax.Minimum = value;
         }
      }

      /// <summary>
      /// Sets the upper bound of the max bar.
      /// </summary>
      public int MaxBarUpperBound
      {
         get
         {
            return mBarMax.Maximum;
         }

         set
         {
            mBarMax.Maximum = value;
         }
      }

      /// <summary>
      /// Sets the lower bound of the min spinner.
      /// </summary>
      public decimal MinSpinLowerBound
      {
         get
         {
            return mSpinMin.Minimum;
         }

         set
         {
            // OnSpinMinLeave tests typed text against both this bound and MinBarLowerBound, and
            // restores to the larger of the two.
            mSpinMin.Minimum = value;
         }
      }

      /// <summary>
      /// Sets the upper bound of the min spinner.
      /// </summary>
      public decimal MinSpinUpperBound
      {
         get
         {
            return mSpinMin.Maximum;
         }

         set
         {
            mSpinMin.Maximum = value;
         }
      }

      /// <summary>
      /// Sets the lower bound of the max spinner.
      /// </summary>
      public decimal MaxSpinLowerBound
      {
         get
         {
            return mSpinMax.Minimum;
         }

         set
         {
            mSpinMax.Minimum = value;
         }
      }

      /// <summary>
      /// Sets the upper bound of the max spinner.
      /// </summary>
      public decimal MaxSpinUpperBound
      {
         get
         {
            return mSpinMax.Maximum;
         }

         set
         {
            mSpinMax.Maximum = value;
         }
      }

      /// <summary>
      /// Gets and sets the shares.
      /// </summary>
      public int SharesIndex
      {
         get
         {
            return mCbxShares.SelectedIndex;
         }

         set
         {
            // Setting a new index raises SelectedIndexChanged, which recomputes SharesValue unless
            // the index is 3.
            mCbxShares.SelectedIndex = value;
         }
      }

      /// <summary>
      /// Gets and sets the number of shares.
      /// </summary>
      public int SharesValue
      {
         get
         {
            return (int)mSpinNumShares.Value;
         }

         set
         {
            // Raises OnSharesValueChanged, which reports an out-of-range value only when the
            // custom level (index 3) is selected.
            mSpinNumShares.Value = value;
         }
      }

      /// <summary>
      /// Sets the lower bound of the number of shares.
      /// </summary>
      public decimal SharesValueLowerBound
      {
         get
         {
            return mSpinNumShares.Minimum;
         }

         set
         {
            mSpinNumShares.Minimum = value;
         }
      }

      /// <summary>
      /// Sets the upper bound of the number of shares.
      /// </summary>
      public decimal SharesValueUpperBound
      {
         get
         {
            return mSpinNumShares.Maximum;
         }

         set
         {
            mSpinNumShares.Maximum = value;
         }
      }

      public VpxClient.Common.Util.Helper.ShareType ShareType
      {
          get
          {
              // Selects which table Helper.GetShareValue uses when a preset level is chosen.
              return mShareType;
          }
          set
          {
              mShareType = value;
          }
      }

      #endregion

      /// <summary>
      /// Sets the limit for one of the horizontal tracker bars on the panel. On set, If not already set before, 
      /// it adds and shows a marker that indicates the minBarMaxLimit provided to the horizontal tracker 
      /// bar. Usually required for the memory MIN tracker, its mark moves along with the track.
      /// </summary>
      /// <param name="minBarMaxLimit"> limit to be set</param>
      /// 
      public void SetMinBarMaxLimit(int minBarMaxLimit)
      {
         // auto make the marks if not provided before
         if (mMinBarMaxLimitMark == null)
         {

            // The first call creates the marker; later calls reuse it and only re-associate it.
            // Any value other than -1 turns on the limit checks in the bar and spinner handlers.
            // Setting the limit does not clamp the current min value right away.
            mMinBarMaxLimit = minBarMaxLimit;

            // create the markers
            mMinBarMaxLimitMark = new VpxClient.VMConfig.MemoryTriangle(0,
               0,
               System.Drawing.Color.Orange,
               System.Drawing.Color.OrangeRed);
            // The marker goes into this control's Controls, not into the group box. BringToFront
            // keeps it drawn above the group box, and TabStop false keeps it out of the tab order.
            Controls.Add(mMinBarMaxLimitMark);
            mMinBarMaxLimitMark.TabStop = false;
            mMinBarMaxLimitMark.BringToFront();

            // associate marker to the bars
            mMinBarMaxLimitMark.Associate(mBarMin,
               null,
               mMinBarMaxLimit,
               true,
               new SizeF(1,
                  1));
            // Moves the marker 20 pixels up from wherever it sits after Associate returns.
            mMinBarMaxLimitMark.Location = new Point(mMinBarMaxLimitMark.Location.X,
               mMinBarMaxLimitMark.Location.Y - 20);
         }
         else
         {
            mMinBarMaxLimit = minBarMaxLimit;
            mMinBarMaxLimitMark.Associate(mBarMin,
               null,
               mMinBarMaxLimit,
               true,
               new SizeF(1,
                  1));
            // The same 20-pixel shift is applied on every later call, relative to the marker's
            // location at that moment.
            mMinBarMaxLimitMark.Location = new Point(mMinBarMaxLimitMark.Location.X,
               mMinBarMaxLimitMark.Location.Y - 20);
         }
      }

      #region handlers

      /// <summary>
      /// Assigning mBarMin.Value inside this handler raises it again; the second pass finds the
      /// value in range and only copies it. Example: limit 512, max 300, drag to 700 gives 512
      /// first and then 300.
      /// </summary>
      private void mBarMin_ValueChanged(object sender,
                                       EventArgs e)
      {
         if (mMinBarMaxLimit != -1)
         {
            // check if the marker is reached, if yes, then stick to it
            if (mBarMin.Value >= mMinBarMaxLimit)
            {
               mBarMin.Value = mMinBarMaxLimit;
            }
         }

         // check if the min is larger/equal then the max
         if (UnlimitedMax == false)
         {
            if (mBarMin.Value >= mBarMax.Value)
            {
               mBarMin.Value = mBarMax.Value;
            }
         }

         // Writing the spinner raises OnSpinMinValueChanged, which re-checks the range and decides
         // whether the max bar is enabled.
         mSpinMin.Value = mBarMin.Value;
      }

      /// <summary>
      /// Pushes max up to min and ignores UnlimitedMax. Example: min 400, max dragged to 200, so
      /// the max bar and spinner both become 400.
      /// </summary>
      private void mBarMax_ValueChanged(object sender,
                                       EventArgs e)
      {
         // check if the min is larger then the max
         if (mBarMin.Value >= mBarMax.Value)
         {
            mBarMax.Value = mBarMin.Value;
         }

         // Raises OnSpinMaxValueChanged, which enables the min bar only when max is above its
         // spinner minimum.
         mSpinMax.Value = mBarMax.Value;
      }

      /// <summary>
      /// Called directly from the Leave handlers and the out-of-range paths. It clamps the spinner
      /// min to the spinner max (unless unlimited), then pushes the truncated value into the bar,
      /// whose handler clamps again.
      /// </summary>
      private void mSpinMin_ValueChanged(object sender,
                                       EventArgs e)
      {
         SpinValidate(mSpinMin, mSpinMax);
         mBarMin.Value = (int)mSpinMin.Value;
      }

      /// <summary>
      /// Adjusts the min, never the max. Example: min 800 and max 500 makes min 500, and then the
      /// max bar is set to 500.
      /// </summary>
      private void mSpinMax_ValueChanged(object sender,
                                       EventArgs e)
      {
         SpinValidate(mSpinMin, mSpinMax);
         mBarMax.Value = (int)mSpinMax.Value;
      }

      private void SpinValidate(NumericUpDown min, NumericUpDown max)
      {
         // Only lowers min and is skipped while unlimited; equal values are rewritten unchanged.
         if (min.Value >= max.Value && UnlimitedMax == false)
         {
            min.Value = max.Value;
         }
      }

      /// <summary>
      /// Runs both sync steps in a fixed order, min first, so any min clamping happens before the
      /// max bar is set.
      /// </summary>
      private void Validate(object sender,
                                    EventArgs e)
      {
         mSpinMin_ValueChanged(sender,
            e);
         mSpinMax_ValueChanged(sender,
            e);
      }

      private void mCbxShares_SelectedIndexChanged(object sender,
                                                  EventArgs e)
      {
         // Index 3 is treated as the custom level, which relies on the item order set in
         // SetShares.
         if (mCbxShares.SelectedIndex == 3)
         {
            EnableSharesValue(true);
         }
         else
         {
            // Indices 0 to 2 map to low, normal and high. Any other index, such as -1 when nothing
            // is selected, keeps the default level normal.
            EnableSharesValue(false);

            if (mMultiplier <= 0)
            {
               // for resourcepool
               mMultiplier = 1;
            }

            Vmomi.SharesInfo.Level level = Vmomi.SharesInfo.Level.normal;
            if (mCbxShares.SelectedIndex == 0)
            {
               level = Vmomi.SharesInfo.Level.low;
            }
            else if (mCbxShares.SelectedIndex == 1)
            {
               level = Vmomi.SharesInfo.Level.normal;
            }
            else if (mCbxShares.SelectedIndex == 2)
            {
               level = Vmomi.SharesInfo.Level.high;
            }

            // This raises OnSharesValueChanged, which stays silent because the index is not 3. A
            // computed value outside the spinner's range would throw here.
            mSpinNumShares.Value = Helper.GetShareValue(mShareType, level, mMultiplier); 
         }
      }

      private void OnSpinNumSharesLeave(object sender,
                                       EventArgs e)
      {
         // Unparsable or empty text leaves -1, which counts as invalid whenever Minimum is
         // non-negative.
         decimal num = -1;
         try
         {
            num = Convert.ToDecimal(mSpinNumShares.Text);
         }
         catch
         {
            // do nothing
         }

         if (num < mSpinNumShares.Minimum || num > mSpinNumShares.Maximum)
         {
            // The message shows GetSharesValue, the spinner's committed Value, not the rejected
            // text.
            Dialogs.ShowError(string.Format(Common.Localization.Resource.GetString("vpxClient.ResAlloc.InvalidShares"),
               GetSharesValue()));
         }
      }

      private void OnSharesValueChanged(object source,
                                       EventArgs e)
      {
         // A failed conversion is swallowed, so unparsable text shows no error here;
         // OnSpinNumSharesLeave reports it instead.
         try
         {
            // this sender is only triggerd if value is set from outside           
            if (SharesIndex == 3)
            {
               // check for allowable value
               decimal num = Convert.ToDecimal(mSpinNumShares.Text);
               if (num < mSpinNumShares.Minimum || num > mSpinNumShares.Maximum)
               {
                  Dialogs.ShowError(string.Format(Common.Localization.Resource.GetString("vpxClient.ResAlloc.InvalidShares"),
                     GetSharesValue()));
               }
            }
         }
         catch
         {
            // do nothing
         }
      }

      private void OnChkBxUnlimitedMaxCheckedChanged(object sender,
                                                    EventArgs e)
      {
            // If min already sits at its spinner maximum, max is pinned to min in both spinner and
            // bar, and max-bar enablement is left as it was.
            if (mSpinMin.Value == mSpinMin.Maximum)
            {
               mSpinMax.Value = mSpinMin.Value;
               mBarMax.Value = mBarMin.Value;
            }
            else
            {
               // Otherwise the max bar is editable only while a limit is in force.
               EnableBarMax(!UnlimitedMax);
            }

            // Min stays editable unless max is at its spinner minimum and limited. Example: max at
            // Minimum 0 and unchecked disables min; checking Unlimited re-enables it.
            EnableBarMin(mSpinMax.Value != mSpinMax.Minimum || UnlimitedMax);
      }

      /// <summary>
      /// Checks if the parent control or any of its child panel controls has been canceled.
      /// </summary>
      /// <param name="parent">
      /// Parent control.
      /// </param>
      /// <returns>
      /// True if cancel button has been pressed that is in focus, false otherwise.
      /// </returns>
      private bool DoIsCanceled(Control parent)
      {
         // Only direct children are examined, not nested containers.
         foreach (Control child in parent.Controls)
         {
            if (child.Focused)
            {
               if (child is Button)
               {
                  // found the canceled button
                  Button button = (Button)child;
                  // A focused button counts only when its DialogResult is Cancel, so a Leave
                  // caused by clicking Cancel can skip validation.
                  if (button.DialogResult == DialogResult.Cancel)
                  {
                     return true;
                  }
               }
            }
         }

         return false;
      }

      /// <summary>
      /// Checks if the wizardform or any of its child panel controls has been canceled.
      /// </summary>
      /// <returns>
      /// True if cancel button has been pressed that is in focus, false otherwise.
      /// </returns>
      private bool IsCanceled()
      {
         // do first the ancestor
         bool canceled = DoIsCanceled(TopLevelControl);

         // If the top-level form's own children show no cancel, each direct Panel child is
         // checked, stopping at the first hit.
         if (canceled == false)
         {
            foreach (Control wizardform in TopLevelControl.Controls)
            {
               if (wizardform is Panel)
               {
                  canceled = DoIsCanceled((Control)wizardform);

                  if (canceled)
                  {
                     break;
                  }
               }
            }
         }
         
         return canceled;
      }

      /// <summary>
      /// Selects the text if the control focused is a text box.
      /// </summary>
      /// <param name="ctrl">
      /// Control to select text.
      /// </param>
      private void SelectText(NumericUpDown ctrl)
      {
         // Focus comes first so the selection lands in the spinner's edit box and the user can
         // retype at once.
         ctrl.Focus();
         ctrl.Select(0, ctrl.Text.Length);
      }

      /// <summary>
      /// Displays the error encountered.
      /// </summary>
      /// <param name="min">
      /// The lowest allowed value, also restored into the current spinner.
      /// </param>
      /// <param name="max">
      /// The highest allowed value.
      /// </param>
      /// <param name="selectText">
      /// Select the text if the correct control.
      /// </param>
      private void DoDisplayMessage(int min, int max, bool selectText)
      {
         // The localized text takes two arguments: the restore value, as the lowest allowed, and
         // the upper bound.
         Dialogs.ShowError(String.Format(Common.Localization.Resource.GetString("vpxClient.ResAlloc.InvalidValue"), min, max));
         // Each caller records its spinner first, so the restore value goes into that spinner.
         if (mCurSpinCtrl != null)
         {
            // Text is written as well as Value so the edit box shows the restored number instead
            // of the rejected text.
            mCurSpinCtrl.Value = min;
            mCurSpinCtrl.Text = min.ToString();
         }

         // Only WndProc passes true. That path refocuses the spinner and clears mShowingError,
         // which the Leave handlers set before posting; the synchronous callers select the text
         // themselves.
         if (selectText == true)
         {
            SelectText(mCurSpinCtrl);
            mShowingError = false;
         }
      }

      /// <summary>
      /// Informs if the focus moving away from the min spinner has been allowed or not.
      /// </summary>
      /// <param name="canExit">
      /// True if the focus can exit the control, false otherwise.
      /// </param>
      private void DoCanExit(bool canExit)
      {
          // There are no subscribers when the delegate is null, so nothing is raised.
          if (mCanExit != null)
          {
              mCanExit(canExit);
          }
      }

      /// <summary>
      /// Handles the event when focus leaves the min spinner.
      /// </summary>
      /// <param name="sender">
      /// Object where event was raised.
      /// </param>
      /// <param name="e">
      /// Event args of LostFocus event.
      /// </param>
      private void OnSpinMinLeave(object sender,
                                       EventArgs e)
      {
         // While a posted error is pending, a further Leave, for example from the message box
         // taking focus, returns here so only one message is shown.
         if (mShowingError)
         {
            return;
         }

         // Unparsable text leaves -1, which fails the minimum test whenever the spinner minimum is
         // non-negative. Only these four exception types are caught.
         decimal num = -1;
         try
         {
            num = Convert.ToDecimal(mSpinMin.Text);
         }
         catch (InvalidCastException)
         {
            // do nothing but catch exception
         }
         catch (OverflowException)
         {
            // do nothing but catch exception
         }         
         catch (FormatException)
         {
            // do nothing but catch exception
         }
         catch (ArgumentException)
         {
            // do nothing but catch exception
         }

         // Example: spinner 0 to 1000, max spinner 600, limit 512. Typing 550 breaks the limit;
         // typing 700 with no limit and Unlimited off breaks the max.
         if (num < mSpinMin.Minimum ||
             num > mSpinMin.Maximum ||
             num < mBarMin.Minimum ||
             (UnlimitedMax == false && num > mSpinMax.Value) ||
             (mMinBarMaxLimit != -1 && num > mMinBarMaxLimit))
         {
            // Leaving toward a focused Cancel button skips the error and the CanExit notification.
            if (IsCanceled())
            {
               return;
            }

            // set the error message
            int restoreMinValue = (int)Math.Max(mSpinMin.Minimum, mBarMin.Minimum);
            int message;
            // The reported upper bound is the limit when it was exceeded. Next comes the max
            // spinner value when that was passed or the text was blank while limited. Otherwise it
            // is the spinner maximum.
            if (mMinBarMaxLimit != -1 && num > mMinBarMaxLimit)
            {
               message = mMinBarMaxLimit;
            }
            else if (num > mSpinMax.Value || (UnlimitedMax == false && num == -1))
            {
               message = (int)mSpinMax.Value;
            }
            else
            {
               message = (int)mSpinMin.Maximum;
            }
            mShowingError = true;
            // Subscribers are told focus should stay before the error is queued.
            DoCanExit(false);

            // display the error message asynchronously so the spinner can finish
            // processing its Leave event before the message box is shown
            mCurSpinCtrl = mSpinMin;
            // PostMessage queues the message, so WndProc handles it after this Leave returns. Both
            // integers travel in wParam and lParam, and mCurSpinCtrl has already been set so the
            // right spinner is restored.
            WinUserCall.PostMessage(this.Handle, WM_ASYNC_MSG, (uint)restoreMinValue, (uint)message);
         }
         else
         {
            // informs that it is okay to exit the control
            DoCanExit(true);

            // sync the bar and spinner values after it finds they are within the correct range of values.
            // result: allow a MIN or MAX value to change if the other is empty
            mSpinMin_ValueChanged(sender,
               e);
         }
      }

      /// <summary>
      /// Handles the event when focus leaves the max spinner.
      /// </summary>
      /// <param name="sender">
      /// Object where event was raised.
      /// </param>
      /// <param name="e">
      /// Event args of LostFocus event.
      /// </param>
      private void OnSpinMaxLeave(object sender,
                                       EventArgs e)
      {
         // Same re-entry guard as the min spinner.
         if (mShowingError)
         {
            return;
         }

         decimal num = -1;
         try
         {
            num = Convert.ToDecimal(mSpinMax.Text);
         }
         catch
         {
            // do nothing
         }

         // Max is checked against its range and against the current min only; neither UnlimitedMax
         // nor mMinBarMaxLimit applies. Example: min 400, typed 300 restores 400.
         if (num < mSpinMax.Minimum || num > mSpinMax.Maximum || num < mSpinMin.Value)
         {
            if (IsCanceled())
            {
               return;
            }

            // set the error message
            int restoreMinValue = (int)Math.Max(mSpinMax.Minimum, mSpinMin.Value);
            // The reported upper bound is always the spinner maximum.
            int message = (int)mSpinMax.Maximum;
            mShowingError = true;
            DoCanExit(false);

            // display the error message asynchronously so the spinner can finish
            // processing its Leave event before the message box is shown
            mCurSpinCtrl = mSpinMax;
            WinUserCall.PostMessage(this.Handle, WM_ASYNC_MSG, (uint)restoreMinValue, (uint)message);
         }
         else
         {
            // informs that it is okay to exit the control
            DoCanExit(true);

            // sync the bar and spinner values after it finds they are within the correct range of values.
            // result: allow a MIN or MAX value to change if the other is empty
            mSpinMax_ValueChanged(sender,
               e);
         }
      }

      /// <summary>
      /// Handles the event when the value has changed for the min spinner.
      /// </summary>
      /// <param name="sender">
      /// Object where event was raised.
      /// </param>
      /// <param name="e">
      /// Event args of ValueChanged event.
      /// </param>
      private void OnSpinMinValueChanged(object sender,
                                       EventArgs e)
      {
         // This runs on every Value change, including those written by mBarMin_ValueChanged. It
         // checks the Text, reports errors immediately, and its catch swallows both parse failures
         // and any exception from the sync calls.
         try
         {
            decimal num = Convert.ToDecimal(mSpinMin.Text);
            if (num < mSpinMin.Minimum || num > mSpinMin.Maximum ||
                (mMinBarMaxLimit != -1 && num > mMinBarMaxLimit))
            {
               int restoreMinValue = (int)Math.Max(mSpinMin.Minimum, mBarMin.Minimum);
               // Unlike OnSpinMinLeave, this path does not test the text against the max spinner;
               // the message quotes the limit if it was exceeded, else the max value.
               int message = mMinBarMaxLimit != -1 && num > mMinBarMaxLimit ? mMinBarMaxLimit : (int)mSpinMax.Value;
               mCurSpinCtrl = mSpinMin;
               DoDisplayMessage(restoreMinValue, message, false);

               // sync the bar with the spinner
               mSpinMin_ValueChanged(sender,
                  e);

               // select the text since this is currently the focused control
               SelectText(mSpinMin);
            }

            // Example: min spinner Maximum 1000 with min at 1000 disables the max bar; Unlimited
            // disables it too.
            EnableBarMax(mSpinMin.Value != mSpinMin.Maximum && UnlimitedMax == false);
         }
         catch
         {
            // do nothing
         }
      }

      /// <summary>
      /// Handles the event when the value has changed for the max spinner.
      /// </summary>
      /// <param name="sender">
      /// Object where event was raised.
      /// </param>
      /// <param name="e">
      /// Event args of ValueChanged event.
      /// </param>
      private void OnSpinMaxValueChanged(object sender,
                                       EventArgs e)
      {
         // Same pattern as the min spinner: synchronous message, restore, sync the bar, reselect
         // the text.
         try
         {
            decimal num = Convert.ToDecimal(mSpinMax.Text);
            if (num < mSpinMax.Minimum || num > mSpinMax.Maximum)
            {
               mCurSpinCtrl = mSpinMax;
               DoDisplayMessage((int)Math.Max(mSpinMax.Minimum, mSpinMin.Value),
                  (int)mSpinMax.Maximum,
                  false);
               
               // sync the bar with the spinner
               mSpinMax_ValueChanged(sender,
                  e);

               // select the text since this is currently the focused control
               SelectText(mSpinMax);
            }

            // Unlike the checkbox handler, this does not consider UnlimitedMax.
            EnableBarMin(mSpinMax.Value != mSpinMax.Minimum);
         }
         catch
         {
            // do nothing
         }
      }

      /// <summary>
      /// Synchronizes spinner and bar values.
      /// </summary>
      public void SynrchronizeSpinBarValues()
      {
         // Min runs first. If it posts an error, mShowingError makes the max call return early;
         // valid values just sync the bars, and the null event args are never read.
         OnSpinMinLeave(this, null);
         OnSpinMaxLeave(this, null);
      }

      /// <summary>
      /// Invoked when message is a custom message to show message asynchronously.
      /// </summary>
      /// <param name="m">
      /// Message to process.
      /// </param>
      protected override void WndProc(ref Message m)
      {
          // The base class handles every message first; only the private ID triggers the deferred
          // error display.
          base.WndProc(ref m);

          int msg = m.Msg;
         if (msg == WM_ASYNC_MSG)
         {
            DoDisplayMessage(m.WParam.ToInt32(), m.LParam.ToInt32(), true);
         }
      }

      #endregion

      #region members

      /// <summary>
      /// Private message ID this control posts to its own handle and recognizes in WndProc.
      /// </summary>
      private const int WM_ASYNC_MSG = 0x8002;

      /// <summary>
      /// Created by the first SetMinBarMaxLimit call and null until then.
      /// </summary>
      private VpxClient.VMConfig.MemoryTriangle mMinBarMaxLimitMark;
      /// <summary>
      /// Spinner that DoDisplayMessage restores; each caller sets it before showing or posting an
      /// error.
      /// </summary>
      private NumericUpDownEx mCurSpinCtrl;
      /// <summary>
      /// -1 means no limit; any other value caps the min bar and min spinner.
      /// </summary>
      private int mMinBarMaxLimit = -1;
      /// <summary>
      /// True from posting an error until WndProc has shown it and refocused the spinner.
      /// </summary>
      private bool mShowingError = false;
      /// <summary>
      /// Holds the CanExit subscribers; raised only through DoCanExit.
      /// </summary>
      private ResAllocCanExit mCanExit;
      private Common.Util.Helper.ShareType mShareType;

      /// <summary>
      /// Occurs when minimum spinner is allowed to exit.
      /// </summary>
      public event ResAllocCanExit CanExit
      {
          // Synchronized locks on the instance during add and remove, so concurrent subscriptions
          // do not lose updates.
          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          add
          {
              mCanExit += value;
          }

          [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
          remove
          {
              mCanExit -= value;
          }
      }

      #endregion
   }
}
