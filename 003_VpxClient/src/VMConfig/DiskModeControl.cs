/*
 * Edits one VirtualDiskOption.DiskMode through two alternative group boxes. The modern box has an
 * independence check box and persistent/nonpersistent radios; the legacy box has persistent,
 * nonpersistent and undoable radios, plus append for OldESX. ModesAllowed chooses which box is
 * shown, and ConfigHelpers.DiskModeAllowed decides which values Value accepts. User clicks land in
 * OnDependenceChanged, OnModernRadio or OnLegacyRadio, which rebuild mValue from the widget
 * states. Programmatic changes go the other way through MarkCurrentValue with suppressEvents set,
 * so the widget handlers update mValue silently and the setter raises ValueChanged itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Vmomi.Vm.Device;
using VpxClient.Common;

namespace VpxClient.VMConfig
{
	public class DiskModeControl : System.Windows.Forms.UserControl
  {
    private System.Windows.Forms.GroupBox grpModern;
    private System.Windows.Forms.CheckBox chkIndep;
    private System.Windows.Forms.Label lblIndep;
    private System.Windows.Forms.RadioButton radIndepPers;
    private System.Windows.Forms.Label lblIndepPers;
    private System.Windows.Forms.RadioButton radIndepNonPers;
    private System.Windows.Forms.Label lblIndepNonPers;
    private System.Windows.Forms.GroupBox grpLegacy;
    private System.Windows.Forms.RadioButton radPers;
    private System.Windows.Forms.Label lblPers;
    private System.Windows.Forms.RadioButton radNonPers;
    private System.Windows.Forms.Label lblNonPers;
    private System.Windows.Forms.RadioButton radUndoable;
    private System.Windows.Forms.Label lblUndoable;
    private System.Windows.Forms.RadioButton radAppend;
    private System.Windows.Forms.Label lblAppend;

    private System.ComponentModel.Container components = null;
    #region Windows Forms Designer generated code
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiskModeControl));
      grpModern = new System.Windows.Forms.GroupBox();
      lblIndepNonPers = new System.Windows.Forms.Label();
      radIndepNonPers = new System.Windows.Forms.RadioButton();
      lblIndepPers = new System.Windows.Forms.Label();
      radIndepPers = new System.Windows.Forms.RadioButton();
      lblIndep = new System.Windows.Forms.Label();
      chkIndep = new System.Windows.Forms.CheckBox();
      grpLegacy = new System.Windows.Forms.GroupBox();
      lblAppend = new System.Windows.Forms.Label();
      lblUndoable = new System.Windows.Forms.Label();
      lblNonPers = new System.Windows.Forms.Label();
      lblPers = new System.Windows.Forms.Label();
      radAppend = new System.Windows.Forms.RadioButton();
      radUndoable = new System.Windows.Forms.RadioButton();
      radNonPers = new System.Windows.Forms.RadioButton();
      radPers = new System.Windows.Forms.RadioButton();
      grpModern.SuspendLayout();
      grpLegacy.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpModern
      // 
      resources.ApplyResources(grpModern, "grpModern");
      grpModern.Controls.Add(lblIndepNonPers);
      grpModern.Controls.Add(radIndepNonPers);
      grpModern.Controls.Add(lblIndepPers);
      grpModern.Controls.Add(radIndepPers);
      grpModern.Controls.Add(lblIndep);
      grpModern.Controls.Add(chkIndep);
      grpModern.Name = "grpModern";
      grpModern.TabStop = false;
      // 
      // lblIndepNonPers
      // 
      resources.ApplyResources(lblIndepNonPers, "lblIndepNonPers");
      lblIndepNonPers.Name = "lblIndepNonPers";
      // 
      // radIndepNonPers
      // 
      resources.ApplyResources(radIndepNonPers, "radIndepNonPers");
      radIndepNonPers.Name = "radIndepNonPers";
      radIndepNonPers.CheckedChanged += new System.EventHandler(this.OnModernRadio);
      // 
      // lblIndepPers
      // 
      resources.ApplyResources(lblIndepPers, "lblIndepPers");
      lblIndepPers.Name = "lblIndepPers";
      // 
      // radIndepPers
      // 
      resources.ApplyResources(radIndepPers, "radIndepPers");
      radIndepPers.Name = "radIndepPers";
      radIndepPers.CheckedChanged += new System.EventHandler(this.OnModernRadio);
      // 
      // lblIndep
      // 
      resources.ApplyResources(lblIndep, "lblIndep");
      lblIndep.Name = "lblIndep";
      // 
      // chkIndep
      // 
      resources.ApplyResources(chkIndep, "chkIndep");
      chkIndep.Name = "chkIndep";
      chkIndep.CheckedChanged += new System.EventHandler(this.OnDependenceChanged);
      // 
      // grpLegacy
      // 
      resources.ApplyResources(grpLegacy, "grpLegacy");
      grpLegacy.Controls.Add(lblAppend);
      grpLegacy.Controls.Add(lblUndoable);
      grpLegacy.Controls.Add(lblNonPers);
      grpLegacy.Controls.Add(lblPers);
      grpLegacy.Controls.Add(radAppend);
      grpLegacy.Controls.Add(radUndoable);
      grpLegacy.Controls.Add(radNonPers);
      grpLegacy.Controls.Add(radPers);
      grpLegacy.Name = "grpLegacy";
      grpLegacy.TabStop = false;
      // 
      // lblAppend
      // 
      resources.ApplyResources(lblAppend, "lblAppend");
      lblAppend.Name = "lblAppend";
      // 
      // lblUndoable
      // 
      resources.ApplyResources(lblUndoable, "lblUndoable");
      lblUndoable.Name = "lblUndoable";
      // 
      // lblNonPers
      // 
      resources.ApplyResources(lblNonPers, "lblNonPers");
      lblNonPers.Name = "lblNonPers";
      // 
      // lblPers
      // 
      resources.ApplyResources(lblPers, "lblPers");
      lblPers.Name = "lblPers";
      // 
      // radAppend
      // 
      resources.ApplyResources(radAppend, "radAppend");
      radAppend.Name = "radAppend";
      radAppend.CheckedChanged += new System.EventHandler(this.OnLegacyRadio);
      // 
      // radUndoable
      // 
      resources.ApplyResources(radUndoable, "radUndoable");
      radUndoable.Name = "radUndoable";
      radUndoable.CheckedChanged += new System.EventHandler(this.OnLegacyRadio);
      // 
      // radNonPers
      // 
      resources.ApplyResources(radNonPers, "radNonPers");
      radNonPers.Name = "radNonPers";
      radNonPers.CheckedChanged += new System.EventHandler(this.OnLegacyRadio);
      // 
      // radPers
      // 
      radPers.Checked = true;
      resources.ApplyResources(radPers, "radPers");
      radPers.Name = "radPers";
      radPers.TabStop = true;
      radPers.CheckedChanged += new System.EventHandler(this.OnLegacyRadio);
      // 
      // DiskModeControl
      // 
      this.Controls.Add(grpLegacy);
      this.Controls.Add(grpModern);
      this.Name = "DiskModeControl";
      resources.ApplyResources(this, "$this");
      this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
      this.EnabledChanged += new System.EventHandler(this.OnEnabledChanged);
      grpModern.ResumeLayout(false);
      grpLegacy.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Checking the box requires one independent radio to be set, so persistent is chosen if
    /// neither is; that assignment raises OnModernRadio, which may already update mValue.
    /// Unchecking disables both radios and maps to plain persistent, because in the modern box
    /// persistent is shown by the unchecked box, not by a radio.
    /// </summary>
    private void OnDependenceChanged(object sender, EventArgs e)
    {
      VirtualDiskOption.DiskMode oldMode = mValue;

      if (chkIndep.Checked)
      {
        //Independent mode selected 
        radIndepPers.Enabled = true;
        radIndepNonPers.Enabled = true;
        //Enable the radio buttons-One need to be selected
        if (!radIndepPers.Checked && !radIndepNonPers.Checked)
          radIndepPers.Checked = true;

        if (radIndepPers.Checked)
        {
          mValue = VirtualDiskOption.DiskMode.independent_persistent;
        }
        else
        {
          VpxDebug.Assert(radIndepNonPers.Checked);
          mValue = VirtualDiskOption.DiskMode.independent_nonpersistent;
        }
      }
      else
      {
        radIndepPers.Enabled = false;
        radIndepNonPers.Enabled = false;

        mValue = VirtualDiskOption.DiskMode.persistent;
      }

      if (!suppressEvents && oldMode != mValue)
      {
        FireValueChanged();
      }
    }

    /// <summary>
    /// Both independent radios share this handler. It reads the checked state rather than the
    /// sender, and the oldMode comparison keeps a call that yields no new mode from raising
    /// ValueChanged.
    /// </summary>
    void OnModernRadio(object sender, EventArgs e)
    {
      VirtualDiskOption.DiskMode oldMode = mValue;

      if (radIndepPers.Checked)
      {
        mValue = VirtualDiskOption.DiskMode.independent_persistent;
      }
      else
      {
        VpxDebug.Assert(radIndepNonPers.Checked);
        mValue = VirtualDiskOption.DiskMode.independent_nonpersistent;
      }

      if (!suppressEvents && oldMode != mValue)
      {
        FireValueChanged();
      }
    }
    /// <summary>
    /// Shared by the four legacy radios; they are tested in the order persistent, nonpersistent,
    /// undoable, and append is the fallback.
    /// </summary>
    void OnLegacyRadio(object sender, EventArgs e)
    {
      VirtualDiskOption.DiskMode oldMode = mValue;

      if (radPers.Checked)
      {
        mValue = VirtualDiskOption.DiskMode.persistent;
      }
      else if (radNonPers.Checked)
      {
        mValue = VirtualDiskOption.DiskMode.nonpersistent;
      }
      else if (radUndoable.Checked)
      {
        mValue = VirtualDiskOption.DiskMode.undoable;
      }
      else
      {
        VpxDebug.Assert(radAppend.Checked);
        mValue = VirtualDiskOption.DiskMode.append;
      }

      if (!suppressEvents && oldMode != mValue)
      {
        FireValueChanged();
      }
    }

    #region Data

    /// <summary>
    /// Whole-control sizes reported by DesiredSize for the modern and legacy layouts; cSizeESX also
    /// serves as DefaultSize.
    /// </summary>
    readonly Size cSizeModern = new Size(320, 176);
    readonly Size cSizeESX = new Size(320, 212);
    /// <summary>
    /// Heights of grpLegacy with four rows (append shown, OldESX) and with three rows (append
    /// hidden).
    /// </summary>
    const int cHeightESX = 204;
    const int cHeightGSX = 150;

    DiskModeSet mDiskModeSet = DiskModeSet.Modern;  // Default
    VirtualDiskOption.DiskMode mValue;
    /// <summary>
    /// Lets ReviseDisplay move grpLegacy onto grpModern's location only once.
    /// </summary>
    bool mFirstTime = true;

    #endregion

    #region Events

    private System.EventHandler ev;
    public event System.EventHandler ValueChanged
    {
      add { ev += value; }
      remove { ev -= value; }
    }

    #endregion

    #region Public methods and properties

    protected override Size DefaultSize
    {
      get { return this.cSizeESX; }
    }

    /// <summary>
    /// Get/set box configuration. Consult documentation to understand
    /// implications of mode settings.
    /// Changes to most other properties take effect immediately.
    /// </summary>
    public DiskModeSet ModesAllowed
    {
      get { return mDiskModeSet; }
      // NoModes trips the assertion in debug builds and is ignored otherwise. A current mode that
      // the new set does not allow is replaced by persistent.
      set
      {
        VpxDebug.Assert(value != DiskModeSet.NoModes);

        if (DiskModeSet.NoModes != value &&
          value != mDiskModeSet)
        {
          VirtualDiskOption.DiskMode oldMode = mValue;

          // Suppression covers ReviseDisplay, whose MarkCurrentValue triggers the widget handlers.
          // The single FireValueChanged below compares against the mode held before the switch.
          suppressEvents = true;
          mDiskModeSet = value;
          if (!ConfigHelpers.DiskModeAllowed(mDiskModeSet, mValue))
          {
            mValue = VirtualDiskOption.DiskMode.persistent;
          }
          ReviseDisplay();
          // Enables only the group box that ReviseDisplay left visible.
          OnEnabledChanged(this, EventArgs.Empty);
          suppressEvents = false;

          if (oldMode != mValue)
          {
            FireValueChanged();
          }
        }
      }
    }

    /// <summary>
    /// Get/set one of a possibly restricted set of values available 
    /// for the mode. If setting to a mode not allowed, setting has
    /// no effect.
    /// </summary>
    public VirtualDiskOption.DiskMode Value
    {
      get { return mValue; }
      set 
      {
        // A disallowed value trips the assertion in debug builds and is otherwise ignored, leaving
        // mValue unchanged.
        bool supportedMode = ConfigHelpers.DiskModeAllowed(mDiskModeSet, value);
        VpxDebug.Assert(supportedMode);

        if (supportedMode && value!=mValue)
        {
          suppressEvents = true;
          // mValue is set first so MarkCurrentValue knows which widgets to check; the handlers it
          // triggers stay silent, and ValueChanged is raised once afterwards.
          mValue = value;
          MarkCurrentValue();
          suppressEvents = false;
          FireValueChanged();
        }
      }
    }

    /// <summary>
    /// Best size guess for given mode settings. Up to caller
    /// to actually set the size.
    /// </summary>
    public Size DesiredSize
    {
      get 
      {
        // In the designer the ESX size is returned without touching the layout.
        if (this.DesignMode)
        {
          return cSizeESX;
        }
        // As a side effect this applies the current mode set to the group boxes. Any legacy set,
        // with three or four rows, reports cSizeESX.
        ReviseDisplay();
        return (DiskModeSet.Modern == mDiskModeSet) ? cSizeModern : cSizeESX; 
      }
    }

    #endregion

    #region Constructor/destructor

    public DiskModeControl()
    {
      // A call is required for the Windows Forms Designer
      InitializeComponent();
    }
		#endregion

    #region Mechanics
    protected void ReviseDisplay()
    {
      if (mFirstTime)
      {
        // Place legacy frame over modern frame, at the same location, so
        // layout is consistent between the Modern and Legacy views.
        grpLegacy.Location = grpModern.Location;
        mFirstTime = false;
      }

      // Make sure recommended group box has correct size and visibility
      if (DiskModeSet.Modern == mDiskModeSet)
      {
        grpModern.Show();
        grpLegacy.Hide();
      }
      else
      {
        grpModern.Hide();
        grpLegacy.Show();

        // Height is rewritten only when it differs, together with the append row's visibility, so
        // repeated calls leave an already sized box alone.
        if (DiskModeSet.OldESX == mDiskModeSet)
        {
          // Compensate for grp containing 4 radio rows instead of 3
          Size szLegacy = grpLegacy.Size;
          if (szLegacy.Height != cHeightESX)
          {
            grpLegacy.Size = new Size(grpLegacy.Size.Width, cHeightESX);
            radAppend.Show();
            lblAppend.Show();
          }
        }
        else
        {
          Size szLegacy = grpLegacy.Size;
          if (szLegacy.Height != cHeightGSX)
          {
            grpLegacy.Size = new Size(grpLegacy.Size.Width, cHeightGSX);
            radAppend.Hide();
            lblAppend.Hide();
          }
        }
      }

      // Set proper state for the radios
      MarkCurrentValue();
    }

    /// <summary>
    /// Pushes mValue onto the widgets. The checks raise the CheckedChanged handlers, which derive
    /// mValue from the widgets again.
    /// </summary>
    protected void MarkCurrentValue()
    {
      switch (mValue)
      {
        case VirtualDiskOption.DiskMode.persistent:
          // The modern box has no persistent radio; persistent is shown by unchecking
          // independence.
          if (DiskModeSet.Modern == mDiskModeSet)
          {
            chkIndep.Checked = false;
          }
          else
          {
            radPers.Checked = true;
          }
          break;

        case VirtualDiskOption.DiskMode.nonpersistent:
          radNonPers.Checked = true;
          break;

        case VirtualDiskOption.DiskMode.undoable:
          radUndoable.Checked = true;
          break;

        case VirtualDiskOption.DiskMode.append:
          radAppend.Checked = true;
          break;

        case VirtualDiskOption.DiskMode.independent_persistent:
          // chkIndep is checked first so OnDependenceChanged enables the radios, possibly
          // defaulting to independent persistent; the next line then selects the wanted radio and
          // corrects mValue through OnModernRadio.
          chkIndep.Checked = true;
          radIndepPers.Checked = true;
          break;

        case VirtualDiskOption.DiskMode.independent_nonpersistent:
          chkIndep.Checked = true;
          radIndepNonPers.Checked = true;
          break;

        // Unlisted modes leave the widgets as they are.
        default:
          break;
      }
    }

    protected void FireValueChanged()
    {
      // Call delegate if it's to be called
      if (null != ev)
      {
        // Passes null rather than EventArgs.Empty, so subscribers must not use the second
        // argument.
        ev(this, null);
      }
    }
    #endregion

    /// <summary>
    /// Child group boxes are enabled only while this control is enabled and the box is visible.
    /// </summary>
    private void OnEnabledChanged(object sender, EventArgs e)
    {
      // Focus mocking. This enables/disables widgets internal to group boxes
      if (!this.Enabled)
      {
        // Not enabled overall, so shut down composite widgets
        grpModern.Enabled = false;
        grpLegacy.Enabled = false;
      }
      else
      {
        // (Re-)enabled overall, so make sure each control is only
        // enabled when it is visible.
        grpModern.Enabled = grpModern.Visible;
        grpLegacy.Enabled = grpLegacy.Visible;
      }
    }

    private void OnVisibleChanged(object sender, EventArgs e)
    {
      // ReviseDisplay runs first because it decides which group box is visible, and
      // OnEnabledChanged reads that visibility.
      ReviseDisplay();
      OnEnabledChanged(sender, e);
    }

    /// <summary>
    /// True only while setters push values into the widgets; all three widget handlers check it
    /// before FireValueChanged.
    /// </summary>
    bool suppressEvents;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null )
        components.Dispose();
      base.Dispose( disposing );
    }
  }
}
