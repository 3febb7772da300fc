using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.Common.Controls
{
   /// <summary>
   /// Edits a network shaping amount as a number and a unit: a rate in Kbps or Mbps
   /// (Units.Bandwidth), or a burst size in KB or MB (Units.PeakDuration). Value, Minimum and
   /// Maximum are in bits per second, or bytes, and may be unset (null), which shows an empty box.
   /// The value is kept within the range; ValueChanged is raised when the user changes it.
   /// </summary>
   public class BandwidthControl : UserControl
   {
      /// <summary>What the control edits: a rate or a burst size.</summary>
      public enum Units
      {
         Bandwidth,
         PeakDuration,
      }

      private const long cKilo = 1024;
      private const long cMega = 1024 * 1024;

      private System.ComponentModel.Container components = null;
      private NumericUpDown mNumber;
      private ComboBox mUnits;

      private Units mMode = Units.Bandwidth;
      private long? mValue;
      private long? mMinimum = 0;
      private long? mMaximum = long.MaxValue;
      private bool mUpdating;

      public event EventHandler ValueChanged;

      public BandwidthControl()
      {
         InitializeComponent();
         FillUnits();
      }

      /// <summary>Whether the control edits a rate or a burst size; the unit names follow.</summary>
      public Units Mode
      {
         get { return mMode; }
         set
         {
            mMode = value;
            FillUnits();
         }
      }

      /// <summary>The amount in bits per second or bytes; null when unset.</summary>
      public long? Value
      {
         get { return mValue; }
         set
         {
            long? clamped = Clamp(value);
            if (clamped != mValue)
            {
               mValue = clamped;
               Display();
               OnValueChanged(EventArgs.Empty);
            }
            else
            {
               Display();
            }
         }
      }

      /// <summary>The least amount the user may give.</summary>
      public long? Minimum
      {
         get { return mMinimum; }
         set
         {
            mMinimum = value;
            if (mValue != null && mMinimum != null && mValue < mMinimum)
            {
               Value = mMinimum;
            }
         }
      }

      /// <summary>The most the user may give.</summary>
      public long? Maximum
      {
         get { return mMaximum; }
         set
         {
            mMaximum = value;
            if (mValue != null && mMaximum != null && mValue > mMaximum)
            {
               Value = mMaximum;
            }
         }
      }

      protected virtual void OnValueChanged(EventArgs e)
      {
         EventHandler handler = ValueChanged;
         if (handler != null)
         {
            handler(this, e);
         }
      }

      private long? Clamp(long? value)
      {
         if (value == null)
         {
            return null;
         }
         long v = value.Value;
         if (mMinimum != null && v < mMinimum.Value) v = mMinimum.Value;
         if (mMaximum != null && v > mMaximum.Value) v = mMaximum.Value;
         return v;
      }

      private long Multiplier
      {
         get { return mUnits.SelectedIndex == 1 ? cMega : cKilo; }
      }

      private void FillUnits()
      {
         mUpdating = true;
         int index = mUnits.SelectedIndex;
         mUnits.Items.Clear();
         if (mMode == Units.Bandwidth)
         {
            mUnits.Items.Add(Resource.GetString("Common.BandwidthControl.Kbps"));
            mUnits.Items.Add(Resource.GetString("Common.BandwidthControl.Mbps"));
         }
         else
         {
            mUnits.Items.Add(Resource.GetString("Common.BandwidthControl.KB"));
            mUnits.Items.Add(Resource.GetString("Common.BandwidthControl.MB"));
         }
         mUnits.SelectedIndex = index < 0 ? 0 : index;
         mUpdating = false;
         Display();
      }

      /// <summary>Shows the value in megas when it is a whole number of them, else in kilos.</summary>
      private void Display()
      {
         mUpdating = true;
         if (mValue == null)
         {
            mNumber.Text = string.Empty;
         }
         else
         {
            mUnits.SelectedIndex = (mValue.Value % cMega == 0 && mValue.Value >= cMega) ? 1 : 0;
            mNumber.Maximum = decimal.MaxValue;
            mNumber.Minimum = 0;
            mNumber.Value = (decimal)mValue.Value / Multiplier;
         }
         mUpdating = false;
      }

      private void OnNumberOrUnitChanged(object sender, EventArgs e)
      {
         if (mUpdating || mNumber.Text.Length == 0)
         {
            return;
         }
         long value = (long)(mNumber.Value * Multiplier);
         Value = value;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code
      private void InitializeComponent()
      {
         this.mNumber = new NumericUpDown();
         this.mUnits = new ComboBox();
         ((System.ComponentModel.ISupportInitialize)(this.mNumber)).BeginInit();
         this.SuspendLayout();
         // 
         // mNumber
         // 
         this.mNumber.Location = new Point(0, 0);
         this.mNumber.Name = "mNumber";
         this.mNumber.Size = new Size(90, 20);
         this.mNumber.ThousandsSeparator = true;
         this.mNumber.ValueChanged += new EventHandler(this.OnNumberOrUnitChanged);
         // 
         // mUnits
         // 
         this.mUnits.DropDownStyle = ComboBoxStyle.DropDownList;
         this.mUnits.Location = new Point(96, 0);
         this.mUnits.Name = "mUnits";
         this.mUnits.Size = new Size(64, 21);
         this.mUnits.SelectedIndexChanged += new EventHandler(this.OnNumberOrUnitChanged);
         // 
         // BandwidthControl
         // 
         this.Controls.Add(this.mNumber);
         this.Controls.Add(this.mUnits);
         this.Name = "BandwidthControl";
         this.Size = new Size(164, 22);
         ((System.ComponentModel.ISupportInitialize)(this.mNumber)).EndInit();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
