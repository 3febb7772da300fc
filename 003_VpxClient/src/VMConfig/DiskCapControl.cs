/*
 * Lets the user enter a disk capacity as a number plus a Mb/Gb unit, while the control keeps the
 * capacity as a byte count in mValue, bounded by mMin and mMax. Byte values reach the widgets
 * through DisplayValue, which picks the unit and writes the number. Widget edits come back through
 * InterpretValue, which multiplies by the unit, rounds and clamps to the byte range. SetUpdnRange
 * keeps the spin box bounds in step with that range in the selected unit, and runs on every unit
 * change and range change. ValueChanged is raised on any number or unit change, and
 * ValueAutocorrected when an entry had to be clamped.
 */
using System;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
	public class DiskCapControl : UserControl
	{
		private System.ComponentModel.Container components = null;

	  #region Design-time
    /// <summary>
    /// Spin box holding the number in the unit chosen in cmb; its bounds and increment are
    /// rewritten by SetUpdnRange whenever the unit or byte range changes.
    /// </summary>
    private NumericUpdownEx nudex;
    private System.Windows.Forms.ComboBox cmb;

    private void InitializeComponent()
    {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DiskCapControl));

      nudex = new NumericUpdownEx();
      cmb = new System.Windows.Forms.ComboBox();

      ((System.ComponentModel.ISupportInitialize)(this.nudex)).BeginInit();
      this.SuspendLayout();
      // 
      // nudex
      // 
      nudex.AccessibleDescription = resources.GetString("nudex.AccessibleDescription");
      nudex.AccessibleName = resources.GetString("nudex.AccessibleName");
      nudex.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nudex.Anchor")));
      nudex.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nudex.Dock")));
      nudex.Enabled = ((bool)(resources.GetObject("nudex.Enabled")));
      nudex.Font = ((System.Drawing.Font)(resources.GetObject("nudex.Font")));
      nudex.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nudex.ImeMode")));
      nudex.Location = ((System.Drawing.Point)(resources.GetObject("nudex.Location")));
      nudex.Maximum = new System.Decimal(new int[] {
                                                     4096,
                                                     0,
                                                     0,
                                                     0});
      nudex.Minimum = new System.Decimal(new int[] {
                                                     1,
                                                     0,
                                                     0,
                                                     65536});
      nudex.Name = "nudex";
      nudex.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nudex.RightToLeft")));
      nudex.Size = ((System.Drawing.Size)(resources.GetObject("nudex.Size")));
      nudex.TabIndex = ((int)(resources.GetObject("nudex.TabIndex")));
      nudex.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("nudex.TextAlign")));
      nudex.ThousandsSeparator = ((bool)(resources.GetObject("nudex.ThousandsSeparator")));
      nudex.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("nudex.UpDownAlign")));
      nudex.Value = new System.Decimal(new int[] {
                                                   1024,
                                                   0,
                                                   0,
                                                   0});
      nudex.Visible = ((bool)(resources.GetObject("nudex.Visible")));
      nudex.ValueChanged += new System.EventHandler(this.OnNumberChanged);
      nudex.ValueAutocorrected += new StringEventHandler(this.OnUpdnPegged);
      // 
      // cmb
      // 
      cmb.AccessibleDescription = resources.GetString("cmb.AccessibleDescription");
      cmb.AccessibleName = resources.GetString("cmb.AccessibleName");
      cmb.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmb.Anchor")));
      cmb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmb.BackgroundImage")));
      cmb.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmb.Dock")));
      cmb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cmb.Enabled = ((bool)(resources.GetObject("cmb.Enabled")));
      cmb.Font = ((System.Drawing.Font)(resources.GetObject("cmb.Font")));
      cmb.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmb.ImeMode")));
      cmb.IntegralHeight = ((bool)(resources.GetObject("cmb.IntegralHeight")));
      cmb.ItemHeight = ((int)(resources.GetObject("cmb.ItemHeight")));
      cmb.Items.AddRange(new object[] {
                                        resources.GetString("cmb.Items"),
                                        resources.GetString("cmb.Items1")});
      cmb.Location = ((System.Drawing.Point)(resources.GetObject("cmb.Location")));
      cmb.MaxDropDownItems = ((int)(resources.GetObject("cmb.MaxDropDownItems")));
      cmb.MaxLength = ((int)(resources.GetObject("cmb.MaxLength")));
      cmb.Name = "cmb";
      cmb.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmb.RightToLeft")));
      cmb.Size = ((System.Drawing.Size)(resources.GetObject("cmb.Size")));
      cmb.TabIndex = ((int)(resources.GetObject("cmb.TabIndex")));
      cmb.Text = resources.GetString("cmb.Text");
      cmb.Visible = ((bool)(resources.GetObject("cmb.Visible")));
      cmb.SelectedIndexChanged += new System.EventHandler(this.OnUnitsChanged);
      // 
      // DiskCapControl
      // 
      this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
      this.AccessibleName = resources.GetString("$this.AccessibleName");
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.Controls.Add(cmb);
      this.Controls.Add(nudex);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.Name = "DiskCapControl";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
      ((System.ComponentModel.ISupportInitialize)(this.nudex)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Each member's integer value is used as cmb.SelectedIndex, so member order must match the
    /// order of cmb.Items; a new unit needs an item at the same position and a case in
    /// InterpretValue, SetUpdnRange and DisplayValue.
    /// </summary>
    protected enum UnitsItems
    {
      Mb,       // <== Must correspond with the Items list
      Gb,       // <== Must correspond with the Items list
    }

    /// <summary>
    /// The range is recomputed before listeners are told, so a handler reading Value sees the
    /// number already bounded for the new unit.
    /// </summary>
    private void OnUnitsChanged(object sender, EventArgs e)
    {
      SetUpdnRange();

      if (null != et)
        et(this, new EventArgs());
    }
    /// <summary>
    /// Runs when nudex itself corrected an entry. The control's own ValueAutocorrected is raised
    /// here, so InterpretValue gets false to avoid raising it a second time; DisplayValue then
    /// writes the clamped byte count back, possibly switching units.
    /// </summary>
    private void OnUpdnPegged(object sender, StringEventArgs e)
    {
      if (null != eu)
        eu(this, new EventArgs());

      InterpretValue(false);
      DisplayValue();
    }

    //Handles back up from numUpDown to the DiskCapControl
    private void OnNumberChanged(object sender, EventArgs e)
    {
      if (null != et)
        et(this, new EventArgs());
    }
    
    #region Data

    /// <summary>
    /// Byte count; the default of 4 gigabytes matches the Gb selection and the number 4 set in the
    /// constructor. It is refreshed from the widgets only when Value is read or a correction
    /// arrives, so ValueString reports the last interpreted value rather than what is currently
    /// typed.
    /// </summary>
    protected long mValue = 4L*Constants.Gigabyte;
		protected long mMin = Constants.Megabyte;
		protected long mMax = 4096L*Constants.Gigabyte;

    /// <summary>
    /// Format strings shared by all instances, fetched only while still null, so the first
    /// constructor loads them; ValueString passes the number as argument 0.
    /// </summary>
    protected static string sGBDisplay;
    protected static string sMBDisplay;
    
    #endregion

    #region Events

    private EventHandler et;
    public event EventHandler ValueChanged
    {
      add { et += value; }
      remove { et -= value; }
    }

    private EventHandler eu;
    public event EventHandler ValueAutocorrected
    {
      add { eu += value; }
      remove { eu -= value; }
    }
    #endregion

    #region Public methods and properties

    /// <summary>
    /// Throws before changing anything if min &gt; max. Unlike the Minimum and Maximum setters it
    /// does not pull mValue into the new range, though SetUpdnRange still pegs the displayed
    /// number.
    /// </summary>
    public void SetRange(long min, long max)
    {
      if (min > max)
      {
        throw new Exception("DiskCapControl: Minimum > Maximum in SetRange(" + min.ToString() + "," + max.ToString() + ")");
      }

      mMin = min;
      mMax = max;

      SetUpdnRange();
    }

		/// <summary>
		/// Get the current number of bytes.
    /// Setting a number out of range throws.
    /// On retrieval, commits to whatever's displayed, pegged to the range.
		/// </summary>
    public long Value
		{
      // Reading has side effects: it reinterprets the displayed number into mValue and may raise
      // ValueAutocorrected if it had to clamp.
      get
      {
        InterpretValue(true);
        return mValue;
      }
			set
			{
        if (value < mMin || value > mMax)
        {
          throw new Exception("DiskCapControl: Value " + value.ToString() + " is out of range (" + mMin.ToString() + "," + mMax.ToString() + ")");
        }

        mValue = value;
        // DisplayValue chooses the unit from the byte count, so setting, for example, 512
        // megabytes switches the combo to Mb.
        DisplayValue();
			}
		}

    /// <summary>
    /// Get/set the minimum number of byte.
    /// Setting causes the displayed range to be changed.
    /// </summary>
    public long Minimum
		{
      get
      {
        return mMin;
      }
			set
			{
        if (value > mMax)
        {
          throw new Exception("DiskCapControl: New Minimum " + value.ToString() + " is larger than Maximum (" + mMax.ToString() + ")");
        }
        // mValue is raised to the new floor but not redisplayed here; SetUpdnRange pegs the spin
        // box number on its own.
        if (value > mValue)
        {
          mValue = value;
        }

        mMin = value;
        SetUpdnRange();
      }
		}

    /// <summary>
    /// Get/set the maximum number of byte.
    /// Setting causes the displayed range to be changed.
    /// </summary>
    public long Maximum
		{
      get
      {
        return mMax;
      }
			set
			{
        if (value < mMin)
        {
          throw new Exception("DiskCapControl: New Maximum " + value.ToString() + " is smaller than Minimum (" + mMin.ToString() + ")");
        }
        // Mirror of Minimum: mValue is lowered to the new ceiling, and SetUpdnRange pegs the
        // displayed number.
        if (value < mValue)
        {
          mValue = value;
        }

        mMax = value;
        SetUpdnRange();
			}
		}

    /// <summary>
    /// Units switch at one Gigabyte, as in DisplayValue, and "g4" keeps at most four significant
    /// digits, so 1.5 gigabytes yields the number 1.5 inside sGBDisplay.
    /// </summary>
    public string ValueString
    {
      get
      {
        // Interpret the value for display purposes
        decimal dValue;
        string sUnits;

        if (mValue >= Constants.Gigabyte)
        {
          dValue = (decimal)mValue/(decimal)Constants.Gigabyte;
          sUnits = sGBDisplay;
        }
        else
        {
          dValue = (decimal)mValue/(decimal)Constants.Megabyte;
          sUnits = sMBDisplay;
        }

        return string.Format(sUnits, dValue.ToString("g4"));
      }
    }

		/// <summary>
    /// Selects the entire displayed text.
		/// </summary>
    public void SelectText()
    {
      // Selects from character 0 through the full text length, so typing replaces the whole
      // number.
      nudex.Select(0, nudex.Text.Length);
    }
    #endregion

    #region Mechanics
    /// <summary>
    /// firePegged is false when the caller has already reported the correction (OnUpdnPegged) and
    /// true from the Value getter.
    /// </summary>
    protected void InterpretValue(bool firePegged)
    {
      // Interpret the textbox value for internal storage
      decimal dValue = nudex.Value;

      switch (cmb.SelectedIndex)
      {
        case (int)UnitsItems.Mb:
          dValue *= (decimal)Constants.Megabyte;
          break;

        case (int)UnitsItems.Gb:
          dValue *= (decimal)Constants.Gigabyte;
          break;

        // Reached when no item is selected (index -1) or the items list grew; the number is then
        // treated as gigabytes.
        default:
          VpxDebug.Assert(false, "Unknown units selection");
          dValue *= (decimal)Constants.Gigabyte;
          break;
      }

      // Adding 0.5 and then casting to long, which truncates, rounds positive amounts half up: 2.5
      // bytes becomes 3, and 2.4 becomes 2.
      decimal dRound = dValue + (decimal)0.5;
      mValue = (long)dRound;

      // Clamping is done in bytes after rounding, so rounding past a bound still ends inside
      // mMin..mMax.
      if (mValue > mMax)
      {
        // Pegged at max. Meaning: user typed in something larger
        // than the max.
        mValue = mMax;

        if (firePegged && eu != null)
					eu(this, new EventArgs());
      }
      else if (mValue < mMin)
      {
        // Pegged at min
        mValue = mMin;

        if (firePegged && eu != null)
          eu(this, new EventArgs());
      }
    }

    /// <summary>
    /// Converts mMin and mMax into the selected unit. Mb steps by 100; any other index is handled
    /// as gigabytes and steps by 1.
    /// </summary>
    protected void SetUpdnRange()
    {
      // Figure out range for updn control, given both the desired
      // number range and the selected units.
      decimal dMin;
      decimal dMax;
      decimal dIncr;

      if (cmb.SelectedIndex == (int)UnitsItems.Mb)
      {
        dMin = (decimal)mMin/(decimal)Constants.Megabyte;
        dMax = (decimal)mMax/(decimal)Constants.Megabyte;
        dIncr = 100;
      }
      else
      {
        VpxDebug.Assert(cmb.SelectedIndex == (int)UnitsItems.Gb, "Funny units selection");
        dMin = (decimal)mMin/(decimal)Constants.Gigabyte;
        dMax = (decimal)mMax/(decimal)Constants.Gigabyte;
        dIncr = 1;
      }

      // For example, a byte minimum far below one gigabyte viewed in Gb gives a tiny positive
      // fraction, which is raised to .001; a zero minimum stays zero.
      if (dMin > 0 && dMin < (decimal).001)
      {
        // Insure endpoint is nonzero and greater than our updn's 3-decimal precision
        dMin = (decimal).001;
      }

      // This can happen after the .001 floor lifts dMin above a smaller dMax; the range then
      // collapses to a single value.
      if (dMax < dMin)
      {
        // Insure range is valid
        dMax = dMin;
      }

      // Set up the new range for the updn
      // This is hard because updn wants to leave you with a legitimate range at all times.
      // So have to be more fancy in moving the range and setting the (pegged) current value.

      decimal dOldMin = nudex.Minimum;
      decimal dOldMax = nudex.Maximum;
      decimal dValue = nudex.Value;
      // Each assignment below keeps minimum ≤ value ≤ maximum against the bounds already in place.
      // When the new range lies wholly above the old one (old 1..4096, new 5000..8000), Maximum
      // must move first, because setting Minimum first would put it above the old Maximum. Value
      // assignments also raise nudex.ValueChanged, and with it this control's ValueChanged.
      if (dMin > dOldMax)
      {
        nudex.Maximum = dMax;
        nudex.Value = dMin;
        nudex.Minimum = dMin;
      }
      else if (dMax < dOldMin)
      {
        // Mirror case: the new range lies wholly below the old one, so Minimum moves down first.
        nudex.Minimum = dMin;
        nudex.Value = dMax;
        nudex.Maximum = dMax;
      }
      else
      {
        // Overlapping ranges: the value is pulled inside before each bound moves past it, so
        // neither bound assignment leaves it outside.
        if (dValue < dMin)
        {
          nudex.Value = dMin;
        }

        nudex.Minimum = dMin;

        if (dValue > dMax)
        {
          nudex.Value = dMax;
        }

        nudex.Maximum = dMax;
      }

      nudex.Increment = dIncr;
    } // SetUpdnRange

    protected void DisplayValue()
    {
      // Interpret the internal value for display purposes
      if (mValue >= Constants.Gigabyte)
      {
        // The unit is set before the number, so OnUnitsChanged has already fitted the spin box
        // range to that unit when the value is written.
        cmb.SelectedIndex = (int)UnitsItems.Gb;
        nudex.Value = (decimal)mValue/(decimal)Constants.Gigabyte;
      }
      else
      {
        cmb.SelectedIndex = (int)UnitsItems.Mb;
        nudex.Value = (decimal)mValue/(decimal)Constants.Megabyte;
      }
    }
    #endregion

    #region Constructor/destructor
    public DiskCapControl()
    {
      // A call is required for the Windows Forms Designer
      InitializeComponent();

      if (null == sMBDisplay)
      {
        sMBDisplay = Resource.GetString("VMConfig.DiskCapControl.MBDisplay");
      }
      if (null == sGBDisplay)
      {
        sGBDisplay = Resource.GetString("VMConfig.DiskCapControl.GBDisplay");
      }

      // Make sure the default value is displayed
      cmb.SelectedIndex = (int)UnitsItems.Gb;
      // Selecting Gb runs OnUnitsChanged, which fits the range to the default mMin..mMax before 4
      // is written, matching mValue's default of 4 gigabytes.
      nudex.Value = 4;
    }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}
		#endregion
	}
}
