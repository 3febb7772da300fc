/*
 * Shows one advanced option as a row: its name, its description, and a single editor picked from
 * the option's type. After construction, Init must be called with the option and its current value
 * as text. A bool option gets a check box, an int option gets a numeric box with its minimum and
 * maximum labels, and any other type gets a plain text box. The three editors are exposed as
 * properties so callers can read back what was edited. The editors that don't apply are hidden,
 * not removed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;

namespace VpxClient.Common.Controls
{
        /// <summary>
        /// Displays and edits a single advanced option.
        /// </summary>
        public class AdvancedSetting : System.Windows.Forms.UserControl
        {
                private System.Windows.Forms.Label mPropertyLbl;
                private EvteTo.CustomControls.LabelEx mDescLbl;
                private EvteTo.CustomControls.NumericTextBox mNumTxt;
                private System.Windows.Forms.TextBox mStringTxt;
                private System.Windows.Forms.Label mMin;
                private System.Windows.Forms.Label mMax;
                /// <summary>
                /// Set by Init: true only when the option's type is exactly int.
                /// </summary>
                private bool mNumeric;
                /// <summary>
                /// Set by Init: true only when the option's type is exactly bool, and checked
                /// before mNumeric.
                /// </summary>
                private bool mIsBool;
                private System.Windows.Forms.Label mStaticMax;
                private System.Windows.Forms.Label mStaticMin;
                private System.Windows.Forms.CheckBox mCheckBox;

                /// <summary>
                /// Required designer variable.
                /// </summary>
                private System.ComponentModel.Container components = null;

                public AdvancedSetting()
                {
                        InitializeComponent();
                }

                /// <summary>
                /// Returns the editor even when Init has hidden it. Only the editor matching the
                /// option's type holds meaningful input.
                /// </summary>
                public NumericTextBox NumTxt
                {
                        get
                        {
                                return mNumTxt;
                        }
                }

                public TextBox StringTxt
                {
                        get
                        {
                                return mStringTxt;
                        }
                }
                public CheckBox CheckBox
                {
                        get
                        {
                                return mCheckBox;
                        }
                }

                /// <summary>
                /// propVal is the option's current value as a string, and it fills whichever editor
                /// is shown. dark picks WhiteSmoke as the background, and false picks Gainsboro.
                /// </summary>
                public void Init(FormHostAdvancedSettings.AdvancedOption advOpt, string propVal, bool dark)
                {
                        mPropertyLbl.Text = advOpt.Name;
                        this.mDescLbl.Text = advOpt.Description;
                        this.mNumeric = (advOpt.Type) == typeof(int);
                        this.mIsBool = (advOpt.Type) == typeof(bool);
                        if (mIsBool)
                        {
                                mStringTxt.Visible = false;
                                mNumTxt.Visible = false;
                                mStaticMin.Visible = false;
                                mStaticMax.Visible = false;
                                mMin.Visible = false;
                                mMax.Visible = false;
                                mCheckBox.Visible = true;
                                // The comparison is case-sensitive, so "True" checks the box while
                                // "true" or "TRUE" leaves it unchecked. "True" is what
                                // bool.ToString() produces.
                                mCheckBox.Checked = propVal == "True";
                        }
                        else if (mNumeric)
                        {
                                // The numeric branch hides only the string box. The min/max labels
                                // and their captions keep their designer visibility, so they show
                                // beside the numeric box.
                                mStringTxt.Visible = false;
                                mNumTxt.Text = propVal;
                                // The bounds are shown as text only; this method passes them to no
                                // editor, so they don't limit input here.
                                mMin.Text = (advOpt.Min).ToString();
                                mMax.Text = (advOpt.Max).ToString();
                        }
                        else
                        {
                                mStringTxt.Text = propVal;
                                mNumTxt.Visible = false;
                                mStaticMin.Visible = false;
                                mStaticMax.Visible = false;
                                mMin.Visible = false;
                                mMax.Visible = false;
                        }

                        if (dark)
                        {
                                BackColor = Color.WhiteSmoke;
                        }
                        else
                        {
                                BackColor = Color.Gainsboro;
                        }

                }

                /// <summary>
                /// Clean up any resources being used.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                        if (disposing)
                                if (components != null)
                                        components.Dispose();
                        base.Dispose(disposing);
                }

                #region Component Designer generated code

                /// <summary>
                /// Required method for Designer support - do not modify
                /// the contents of this method with the code editor.
                /// </summary>
                private void InitializeComponent()
                {
                        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedSetting));
                        this.mPropertyLbl = new System.Windows.Forms.Label();
                        this.mDescLbl = new EvteTo.CustomControls.LabelEx();
                        this.mNumTxt = new EvteTo.CustomControls.NumericTextBox();
                        this.mStringTxt = new System.Windows.Forms.TextBox();
                        this.mMin = new System.Windows.Forms.Label();
                        this.mMax = new System.Windows.Forms.Label();
                        this.mStaticMax = new System.Windows.Forms.Label();
                        this.mStaticMin = new System.Windows.Forms.Label();
                        this.mCheckBox = new System.Windows.Forms.CheckBox();
                        this.SuspendLayout();
                        //
                        // mPropertyLbl
                        //
                        resources.ApplyResources(this.mPropertyLbl, "mPropertyLbl");
                        this.mPropertyLbl.Name = "mPropertyLbl";
                        //
                        // mDescLbl
                        //
                        resources.ApplyResources(this.mDescLbl, "mDescLbl");
                        this.mDescLbl.AntiAliasedText = false;
                        this.mDescLbl.Name = "mDescLbl";
                        //
                        // mNumTxt
                        //
                        resources.ApplyResources(this.mNumTxt, "mNumTxt");
                        this.mNumTxt.Default = 0;
                        this.mNumTxt.Max = 2147483647;
                        this.mNumTxt.Min = -2147483648;
                        this.mNumTxt.Name = "mNumTxt";
                        this.mNumTxt.Value = -2147483648;
                        //
                        // mStringTxt
                        //
                        resources.ApplyResources(this.mStringTxt, "mStringTxt");
                        this.mStringTxt.Name = "mStringTxt";
                        //
                        // mMin
                        //
                        resources.ApplyResources(this.mMin, "mMin");
                        this.mMin.Name = "mMin";
                        //
                        // mMax
                        //
                        resources.ApplyResources(this.mMax, "mMax");
                        this.mMax.Name = "mMax";
                        //
                        // mStaticMax
                        //
                        resources.ApplyResources(this.mStaticMax, "mStaticMax");
                        this.mStaticMax.Name = "mStaticMax";
                        //
                        // mStaticMin
                        //
                        resources.ApplyResources(this.mStaticMin, "mStaticMin");
                        this.mStaticMin.Name = "mStaticMin";
                        //
                        // mCheckBox
                        //
                        resources.ApplyResources(this.mCheckBox, "mCheckBox");
                        this.mCheckBox.Name = "mCheckBox";
                        this.mCheckBox.UseVisualStyleBackColor = true;
                        //
                        // AdvancedSetting
                        //
                        this.Controls.Add(this.mCheckBox);
                        this.Controls.Add(this.mStaticMin);
                        this.Controls.Add(this.mStaticMax);
                        this.Controls.Add(this.mNumTxt);
                        this.Controls.Add(this.mMax);
                        this.Controls.Add(this.mMin);
                        this.Controls.Add(this.mStringTxt);
                        this.Controls.Add(this.mDescLbl);
                        this.Controls.Add(this.mPropertyLbl);
                        this.Name = "AdvancedSetting";
                        resources.ApplyResources(this, "$this");
                        this.ResumeLayout(false);
                        this.PerformLayout();
                }
                #endregion
        }
}
