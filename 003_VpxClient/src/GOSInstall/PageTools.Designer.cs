namespace VpxClient.GOSInstall {
   using VirtualInfrastructure; // For ManagedObject
   using System.Windows.Forms;
   using System.ComponentModel;
   using Vmomi;

   public class PageTools : VpxClientCommon.WizardFramework.TocWzPage {
   #region Designer support stuff

   GOSInstallWizard mWiz;

   private System.ComponentModel.IContainer components = null;

   /// <summary>
   /// Clean up any resources being used.
   /// </summary>
   protected override void Dispose( bool disposing )
   {
       if( disposing ) 
       {
         if( components != null )
            components.Dispose();
      }
      base.Dispose( disposing );
   }
   #endregion

   public bool DoInstallTools {
      get {return mChkInstallTools.Checked;}
      set {mChkInstallTools.Checked = value;}
   }

   public PageTools() {
      InitializeComponent();
   }

   public PageTools(GOSInstallWizard wiz) : base(wiz) {
      InitializeComponent();
      mWiz = wiz;
      mTitle = VpxClient.Common.Localization.Resource.GetString("GosInstall.PageTools.Title");
      mSubtitle = VpxClient.Common.Localization.Resource.GetString("GosInstall.PageTools.Subtitle");
      mTocEntry = VpxClient.Common.Localization.Resource.GetString("GosInstall.PageTools.TocEntry");
   }

   public override void OnActivate() {
      base.OnActivate();
      mChkInstallTools.Focus();
   }

   public override VpxClientCommon.WizardFramework.PageValidationResult ValidateData() {
      if (Complete) {
         // The tools were installed already; ask before installing them again.
         DialogResult answer = VpxClientCommon.Util.Dialogs.ShowYesNoQs(
            VpxClient.Common.Localization.Resource.GetString("GosInstall.PageTools.RepeatQuestion"),
            VpxClient.Common.Localization.Resource.GetString("GosInstall.PageTools.Title"));
         if (answer != DialogResult.Yes) {
            return VpxClientCommon.WizardFramework.PageValidationResult.Valid;
         }
      }
      if (mChkInstallTools.Checked && !mWiz.InstallTools()) {
         mChkInstallTools.Focus();
         return VpxClientCommon.WizardFramework.PageValidationResult.Invalid;
      }
      return VpxClientCommon.WizardFramework.PageValidationResult.Valid;
   }

   private System.Windows.Forms.Label mStatic1;
   private System.Windows.Forms.Label mStatic2;
   private System.Windows.Forms.Label mStatic3;
   private System.Windows.Forms.CheckBox mChkInstallTools;
   private System.Windows.Forms.Label mStatic4;
   private System.Windows.Forms.Label mStatic5;
   private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageTools));
      this.mStatic1 = new System.Windows.Forms.Label();
      this.mStatic2 = new System.Windows.Forms.Label();
      this.mStatic3 = new System.Windows.Forms.Label();
      this.mChkInstallTools = new System.Windows.Forms.CheckBox();
      this.mStatic4 = new System.Windows.Forms.Label();
      this.mStatic5 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // mStatic1
      // 
      resources.ApplyResources(this.mStatic1, "mStatic1");
      this.mStatic1.Name = "mStatic1";
      // 
      // mStatic2
      // 
      resources.ApplyResources(this.mStatic2, "mStatic2");
      this.mStatic2.Name = "mStatic2";
      // 
      // mStatic3
      // 
      resources.ApplyResources(this.mStatic3, "mStatic3");
      this.mStatic3.Name = "mStatic3";
      // 
      // mChkInstallTools
      // 
      resources.ApplyResources(this.mChkInstallTools, "mChkInstallTools");
      this.mChkInstallTools.Checked = true;
      this.mChkInstallTools.CheckState = System.Windows.Forms.CheckState.Checked;
      this.mChkInstallTools.Name = "mChkInstallTools";
      this.mChkInstallTools.UseVisualStyleBackColor = true;
      // 
      // mStatic4
      // 
      resources.ApplyResources(this.mStatic4, "mStatic4");
      this.mStatic4.Name = "mStatic4";
      // 
      // mStatic5
      // 
      resources.ApplyResources(this.mStatic5, "mStatic5");
      this.mStatic5.Name = "mStatic5";
      // 
      // PageTools
      // 
      this.Controls.Add(this.mStatic5);
      this.Controls.Add(this.mStatic4);
      this.Controls.Add(this.mChkInstallTools);
      this.Controls.Add(this.mStatic3);
      this.Controls.Add(this.mStatic2);
      this.Controls.Add(this.mStatic1);
      resources.ApplyResources(this, "$this");
      this.Name = "PageTools";
      this.ResumeLayout(false);

   }
   }
}
