namespace VpxClient.VM
{
    public partial class FormMultiInstallUpgradeTools
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mBtnCancel;
        private System.Windows.Forms.Button mBtnOk;
        private System.Windows.Forms.GroupBox mUpgradeGrpBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox mOptionsTxtBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button mHelpBtn;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label mInstallToolsLbl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMultiInstallUpgradeTools));
            this.mBtnCancel = new System.Windows.Forms.Button();
            this.mBtnOk = new System.Windows.Forms.Button();
            this.mUpgradeGrpBox = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mOptionsTxtBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.mHelpBtn = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mInstallToolsLbl = new System.Windows.Forms.Label();
            this.mUpgradeGrpBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBtnCancel
            // 
            resources.ApplyResources(this.mBtnCancel, "mBtnCancel");
            this.mBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mBtnCancel.Name = "mBtnCancel";
            // 
            // mBtnOk
            // 
            resources.ApplyResources(this.mBtnOk, "mBtnOk");
            this.mBtnOk.Name = "mBtnOk";
            this.mBtnOk.Click += new System.EventHandler(this.mBtnOk_Click);
            // 
            // mUpgradeGrpBox
            // 
            this.mUpgradeGrpBox.Controls.Add(this.label5);
            this.mUpgradeGrpBox.Controls.Add(this.label2);
            this.mUpgradeGrpBox.Controls.Add(this.label3);
            this.mUpgradeGrpBox.Controls.Add(this.mOptionsTxtBox);
            resources.ApplyResources(this.mUpgradeGrpBox, "mUpgradeGrpBox");
            this.mUpgradeGrpBox.Name = "mUpgradeGrpBox";
            this.mUpgradeGrpBox.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mOptionsTxtBox
            // 
            resources.ApplyResources(this.mOptionsTxtBox, "mOptionsTxtBox");
            this.mOptionsTxtBox.Name = "mOptionsTxtBox";
            this.mOptionsTxtBox.TextChanged += new System.EventHandler(this.mOptionsTxtBox_TextChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // mHelpBtn
            // 
            resources.ApplyResources(this.mHelpBtn, "mHelpBtn");
            this.mHelpBtn.Name = "mHelpBtn";
            this.mHelpBtn.Click += new System.EventHandler(this.mHelpBtn_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mInstallToolsLbl);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mInstallToolsLbl
            // 
            resources.ApplyResources(this.mInstallToolsLbl, "mInstallToolsLbl");
            this.mInstallToolsLbl.Name = "mInstallToolsLbl";
            // 
            // FormMultiInstallUpgradeTools
            // 
            this.AcceptButton = this.mBtnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mBtnCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mHelpBtn);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mUpgradeGrpBox);
            this.Controls.Add(this.mBtnCancel);
            this.Controls.Add(this.mBtnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormMultiInstallUpgradeTools";
            this.mUpgradeGrpBox.ResumeLayout(false);
            this.mUpgradeGrpBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
