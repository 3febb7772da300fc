namespace VpxClient.VMConfig
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;

   using VirtualInfrastructure;
   using Vmomi.Vm.Device;
   using VpxClient.Common.Localization;

   /// <summary>
   /// Dialog that confirms changing the SCSI controller type.
   /// </summary>
   public class HPSCSICntrlConfirmChange : System.Windows.Forms.Form
   {
      // ===================== Windows form fields follow: =====================
      private System.ComponentModel.Container components;
      private System.Windows.Forms.PictureBox staticBang;
      private System.Windows.Forms.Label static1;
      private System.Windows.Forms.Label static2;
      private System.Windows.Forms.Label static3;
      private System.Windows.Forms.Label static4;
      private System.Windows.Forms.Label lblWarning;
      private System.Windows.Forms.GroupBox grpType;
      private System.Windows.Forms.RadioButton radBuslogic;
      private System.Windows.Forms.RadioButton radLsiLogic;
      private System.Windows.Forms.Button mBtnOK;
      private System.Windows.Forms.Button mBtnCancel;
      private System.Windows.Forms.Label static5;
      private System.Windows.Forms.Label static6;
      private System.Windows.Forms.Label static7;


      // ===================== other fields: =====================
      /// <summary>
      /// True if "lsilogic" is chosen, false otherwise
      /// </summary>
      protected bool mLsiChosen = false;
      /// <summary>
      /// Set this value prior to showing the dialog to choose initial value
      /// </summary>
      public bool Value
      {
         get {return mLsiChosen;}
         set {mLsiChosen = value;}
      }
      protected bool mBusOK = true;
      /// <summary>
      /// Set this value prior to showing the dialog to enable/disable these radiobuttons
      /// </summary>
      public bool BusLogicSupported
      {
         get {return mBusOK;}
         set
         {
            mBusOK = value;
            this.SetStrings ();
         }
      }
      protected bool mLsiOK = true;
      /// <summary>
      /// Set this value prior to showing the dialog to enable/disable these radiobuttons
      /// </summary>
      public bool LsiLogicSupported
      {
         get {return mLsiOK;}
         set
         {
            mLsiOK = value;
            this.SetStrings ();
         }
      }


      // ============ Windows Form Designer generated code begins here: ============
      /// <summary>
      /// Constructor
      /// </summary>
      public HPSCSICntrlConfirmChange ()
      {
         this.InitializeComponent ();
      }

      /// <summary>
      /// Called by the runtime to clean up any resources and references
      /// </summary>
      protected override void Dispose (bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose ();
         }
         base.Dispose (disposing);
      }

      /// <summary>
      /// Update the text used for each radiobutton based on the support state
      /// </summary>
      protected void SetStrings ()
      {
         radBuslogic.Text = mBusOK ?
            Resource.GetString ("CfgEdit.SCSIControllerConfirm.BusLogicOK") :
            Resource.GetString ("CfgEdit.SCSIControllerConfirm.BusLogicUnsupported");
         radLsiLogic.Text = mLsiOK ?
            Resource.GetString ("CfgEdit.SCSIControllerConfirm.LsiLogicOK") :
            Resource.GetString ("CfgEdit.SCSIControllerConfirm.LsiLogicUnsupported");
      }

      /// <summary>
      /// Form Designer generated code, DO NOT EDIT!
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPSCSICntrlConfirmChange));
         this.staticBang = new System.Windows.Forms.PictureBox();
         this.static1 = new System.Windows.Forms.Label();
         this.static2 = new System.Windows.Forms.Label();
         this.static3 = new System.Windows.Forms.Label();
         this.static4 = new System.Windows.Forms.Label();
         this.lblWarning = new System.Windows.Forms.Label();
         this.grpType = new System.Windows.Forms.GroupBox();
         this.radLsiLogic = new System.Windows.Forms.RadioButton();
         this.radBuslogic = new System.Windows.Forms.RadioButton();
         this.mBtnOK = new System.Windows.Forms.Button();
         this.mBtnCancel = new System.Windows.Forms.Button();
         this.static5 = new System.Windows.Forms.Label();
         this.static6 = new System.Windows.Forms.Label();
         this.static7 = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.staticBang)).BeginInit();
         this.grpType.SuspendLayout();
         this.SuspendLayout();
         // 
         // staticBang
         // 
         resources.ApplyResources(this.staticBang, "staticBang");
         this.staticBang.Name = "staticBang";
         this.staticBang.TabStop = false;
         // 
         // static1
         // 
         resources.ApplyResources(this.static1, "static1");
         this.static1.Name = "static1";
         // 
         // static2
         // 
         resources.ApplyResources(this.static2, "static2");
         this.static2.Name = "static2";
         // 
         // static3
         // 
         resources.ApplyResources(this.static3, "static3");
         this.static3.Name = "static3";
         // 
         // static4
         // 
         resources.ApplyResources(this.static4, "static4");
         this.static4.Name = "static4";
         // 
         // lblWarning
         // 
         resources.ApplyResources(this.lblWarning, "lblWarning");
         this.lblWarning.Name = "lblWarning";
         // 
         // grpType
         // 
         resources.ApplyResources(this.grpType, "grpType");
         this.grpType.Controls.Add(this.radLsiLogic);
         this.grpType.Controls.Add(this.radBuslogic);
         this.grpType.Name = "grpType";
         this.grpType.TabStop = false;
         // 
         // radLsiLogic
         // 
         resources.ApplyResources(this.radLsiLogic, "radLsiLogic");
         this.radLsiLogic.Name = "radLsiLogic";
         // 
         // radBuslogic
         // 
         resources.ApplyResources(this.radBuslogic, "radBuslogic");
         this.radBuslogic.Name = "radBuslogic";
         // 
         // mBtnOK
         // 
         resources.ApplyResources(this.mBtnOK, "mBtnOK");
         this.mBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.mBtnOK.Name = "mBtnOK";
         this.mBtnOK.Click += new System.EventHandler(this.OnOK);
         // 
         // mBtnCancel
         // 
         resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
         this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mBtnCancel.Name = "mBtnCancel";
         // 
         // static5
         // 
         resources.ApplyResources(this.static5, "static5");
         this.static5.Name = "static5";
         // 
         // static6
         // 
         resources.ApplyResources(this.static6, "static6");
         this.static6.Name = "static6";
         // 
         // static7
         // 
         resources.ApplyResources(this.static7, "static7");
         this.static7.Name = "static7";
         // 
         // HPSCSICntrlConfirmChange
         // 
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.mBtnCancel;
         this.Controls.Add(this.static7);
         this.Controls.Add(this.static6);
         this.Controls.Add(this.static5);
         this.Controls.Add(this.mBtnOK);
         this.Controls.Add(this.mBtnCancel);
         this.Controls.Add(this.grpType);
         this.Controls.Add(this.lblWarning);
         this.Controls.Add(this.static4);
         this.Controls.Add(this.static3);
         this.Controls.Add(this.static2);
         this.Controls.Add(this.static1);
         this.Controls.Add(this.staticBang);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "HPSCSICntrlConfirmChange";
         this.ShowInTaskbar = false;
         this.Load += new System.EventHandler(this.OnLoad);
         ((System.ComponentModel.ISupportInitialize)(this.staticBang)).EndInit();
         this.grpType.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }


      /*
       * EVENT HANDLERS
       * --------------------------------------------------
       */

      /// <summary>
      /// OnLoad event handler, sets properties for checked radiobutton
      /// </summary>
      private void OnLoad(object sender, System.EventArgs e)
      {
         // update the display strings based on supported state
         this.SetStrings ();
         
         radBuslogic.Checked = !mLsiChosen;
         radLsiLogic.Checked = mLsiChosen;
      }

      /// <summary>
      /// OK button click event handler.
      /// </summary>
      private void OnOK(object sender, System.EventArgs e)
      {
         mLsiChosen = radLsiLogic.Checked;
      }
   }
}
