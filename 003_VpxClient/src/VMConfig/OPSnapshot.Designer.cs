namespace VpxClient.VMConfig
{
   partial class OPSnapshot
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null)) {
            components.Dispose();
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
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPSnapshot));
          this.mGrpPowerSnap = new System.Windows.Forms.GroupBox();
          this.mRadRevert = new System.Windows.Forms.RadioButton();
          this.mRadAsk = new System.Windows.Forms.RadioButton();
          this.mRadNothing = new System.Windows.Forms.RadioButton();
          this.mGrpGeneral = new System.Windows.Forms.GroupBox();
          this.staticDisable = new System.Windows.Forms.Label();
          this.mChkDisable = new System.Windows.Forms.CheckBox();
          this.mGrpPowerSnap.SuspendLayout();
          this.mGrpGeneral.SuspendLayout();
          this.SuspendLayout();
          // 
          // mGrpPowerSnap
          // 
          resources.ApplyResources(this.mGrpPowerSnap, "mGrpPowerSnap");
          this.mGrpPowerSnap.Controls.Add(this.mRadRevert);
          this.mGrpPowerSnap.Controls.Add(this.mRadAsk);
          this.mGrpPowerSnap.Controls.Add(this.mRadNothing);
          this.mGrpPowerSnap.Name = "mGrpPowerSnap";
          this.mGrpPowerSnap.TabStop = false;
          // 
          // mRadRevert
          // 
          resources.ApplyResources(this.mRadRevert, "mRadRevert");
          this.mRadRevert.Name = "mRadRevert";
          this.mRadRevert.TabStop = true;
          this.mRadRevert.UseVisualStyleBackColor = true;
          this.mRadRevert.CheckedChanged += new System.EventHandler(this.OnPoweroffChanged);
          // 
          // mRadAsk
          // 
          resources.ApplyResources(this.mRadAsk, "mRadAsk");
          this.mRadAsk.Name = "mRadAsk";
          this.mRadAsk.TabStop = true;
          this.mRadAsk.UseVisualStyleBackColor = true;
          this.mRadAsk.CheckedChanged += new System.EventHandler(this.OnPoweroffChanged);
          // 
          // mRadNothing
          // 
          resources.ApplyResources(this.mRadNothing, "mRadNothing");
          this.mRadNothing.Name = "mRadNothing";
          this.mRadNothing.TabStop = true;
          this.mRadNothing.UseVisualStyleBackColor = true;
          this.mRadNothing.CheckedChanged += new System.EventHandler(this.OnPoweroffChanged);
          // 
          // mGrpGeneral
          // 
          resources.ApplyResources(this.mGrpGeneral, "mGrpGeneral");
          this.mGrpGeneral.Controls.Add(this.staticDisable);
          this.mGrpGeneral.Controls.Add(this.mChkDisable);
          this.mGrpGeneral.Name = "mGrpGeneral";
          this.mGrpGeneral.TabStop = false;
          // 
          // staticDisable
          // 
          resources.ApplyResources(this.staticDisable, "staticDisable");
          this.staticDisable.Name = "staticDisable";
          // 
          // mChkDisable
          // 
          resources.ApplyResources(this.mChkDisable, "mChkDisable");
          this.mChkDisable.Name = "mChkDisable";
          this.mChkDisable.UseVisualStyleBackColor = true;
          this.mChkDisable.CheckedChanged += new System.EventHandler(this.OnDisableChanged);
          // 
          // OPSnapshot
          // 
          this.Controls.Add(this.mGrpGeneral);
          this.Controls.Add(this.mGrpPowerSnap);
          this.Name = "OPSnapshot";
          this.mGrpPowerSnap.ResumeLayout(false);
          this.mGrpGeneral.ResumeLayout(false);
          this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.GroupBox mGrpPowerSnap;
      private System.Windows.Forms.RadioButton mRadRevert;
      private System.Windows.Forms.RadioButton mRadAsk;
      private System.Windows.Forms.RadioButton mRadNothing;
      private System.Windows.Forms.GroupBox mGrpGeneral;
      private System.Windows.Forms.Label staticDisable;
      private System.Windows.Forms.CheckBox mChkDisable;
   }
}
