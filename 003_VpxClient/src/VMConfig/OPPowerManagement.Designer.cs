namespace VpxClient.VMConfig
{
   partial class OPPowerManagement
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
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPPowerManagement));
          this.grpFull = new System.Windows.Forms.GroupBox();
          this.chkWake4 = new System.Windows.Forms.CheckBox();
          this.chkWake3 = new System.Windows.Forms.CheckBox();
          this.chkWake2 = new System.Windows.Forms.CheckBox();
          this.chkWake1 = new System.Windows.Forms.CheckBox();
          this.static2 = new System.Windows.Forms.Label();
          this.radFullContinue = new System.Windows.Forms.RadioButton();
          this.radFullSuspend = new System.Windows.Forms.RadioButton();
          this.static1 = new System.Windows.Forms.Label();
          this.grpNoWake = new System.Windows.Forms.GroupBox();
          this.radNoWakeContinue = new System.Windows.Forms.RadioButton();
          this.radNoWakeSuspend = new System.Windows.Forms.RadioButton();
          this.static3 = new System.Windows.Forms.Label();
          this.grpFull.SuspendLayout();
          this.grpNoWake.SuspendLayout();
          this.SuspendLayout();
          // 
          // grpFull
          // 
          this.grpFull.Controls.Add(this.chkWake4);
          this.grpFull.Controls.Add(this.chkWake3);
          this.grpFull.Controls.Add(this.chkWake2);
          this.grpFull.Controls.Add(this.chkWake1);
          this.grpFull.Controls.Add(this.static2);
          this.grpFull.Controls.Add(this.radFullContinue);
          this.grpFull.Controls.Add(this.radFullSuspend);
          this.grpFull.Controls.Add(this.static1);
          resources.ApplyResources(this.grpFull, "grpFull");
          this.grpFull.Name = "grpFull";
          this.grpFull.TabStop = false;
          // 
          // chkWake4
          // 
          resources.ApplyResources(this.chkWake4, "chkWake4");
          this.chkWake4.Name = "chkWake4";
          this.chkWake4.CheckedChanged += new System.EventHandler(this.OnNICChecked);
          // 
          // chkWake3
          // 
          resources.ApplyResources(this.chkWake3, "chkWake3");
          this.chkWake3.Name = "chkWake3";
          this.chkWake3.CheckedChanged += new System.EventHandler(this.OnNICChecked);
          // 
          // chkWake2
          // 
          resources.ApplyResources(this.chkWake2, "chkWake2");
          this.chkWake2.Name = "chkWake2";
          this.chkWake2.CheckedChanged += new System.EventHandler(this.OnNICChecked);
          // 
          // chkWake1
          // 
          resources.ApplyResources(this.chkWake1, "chkWake1");
          this.chkWake1.Name = "chkWake1";
          this.chkWake1.CheckedChanged += new System.EventHandler(this.OnNICChecked);
          // 
          // static2
          // 
          resources.ApplyResources(this.static2, "static2");
          this.static2.Name = "static2";
          // 
          // radFullContinue
          // 
          resources.ApplyResources(this.radFullContinue, "radFullContinue");
          this.radFullContinue.Name = "radFullContinue";
          this.radFullContinue.CheckedChanged += new System.EventHandler(this.OnActionChecked);
          // 
          // radFullSuspend
          // 
          resources.ApplyResources(this.radFullSuspend, "radFullSuspend");
          this.radFullSuspend.Name = "radFullSuspend";
          this.radFullSuspend.CheckedChanged += new System.EventHandler(this.OnActionChecked);
          // 
          // static1
          // 
          resources.ApplyResources(this.static1, "static1");
          this.static1.Name = "static1";
          // 
          // grpNoWake
          // 
          this.grpNoWake.Controls.Add(this.radNoWakeContinue);
          this.grpNoWake.Controls.Add(this.radNoWakeSuspend);
          this.grpNoWake.Controls.Add(this.static3);
          resources.ApplyResources(this.grpNoWake, "grpNoWake");
          this.grpNoWake.Name = "grpNoWake";
          this.grpNoWake.TabStop = false;
          // 
          // radNoWakeContinue
          // 
          resources.ApplyResources(this.radNoWakeContinue, "radNoWakeContinue");
          this.radNoWakeContinue.Name = "radNoWakeContinue";
          this.radNoWakeContinue.CheckedChanged += new System.EventHandler(this.OnActionChecked);
          // 
          // radNoWakeSuspend
          // 
          resources.ApplyResources(this.radNoWakeSuspend, "radNoWakeSuspend");
          this.radNoWakeSuspend.Name = "radNoWakeSuspend";
          this.radNoWakeSuspend.CheckedChanged += new System.EventHandler(this.OnActionChecked);
          // 
          // static3
          // 
          resources.ApplyResources(this.static3, "static3");
          this.static3.Name = "static3";
          // 
          // OPPowerManagement
          // 
          this.Controls.Add(this.grpNoWake);
          this.Controls.Add(this.grpFull);
          resources.ApplyResources(this, "$this");
          this.Name = "OPPowerManagement";
          this.grpFull.ResumeLayout(false);
          this.grpNoWake.ResumeLayout(false);
          this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.GroupBox grpFull;
      private System.Windows.Forms.GroupBox grpNoWake;
      private System.Windows.Forms.Label static1;
      private System.Windows.Forms.Label static2;
      private System.Windows.Forms.CheckBox chkWake1;
      private System.Windows.Forms.CheckBox chkWake2;
      private System.Windows.Forms.CheckBox chkWake3;
      private System.Windows.Forms.CheckBox chkWake4;
      private System.Windows.Forms.Label static3;
      private System.Windows.Forms.RadioButton radFullSuspend;
      private System.Windows.Forms.RadioButton radFullContinue;
      private System.Windows.Forms.RadioButton radNoWakeContinue;
      private System.Windows.Forms.RadioButton radNoWakeSuspend;
   }
}
