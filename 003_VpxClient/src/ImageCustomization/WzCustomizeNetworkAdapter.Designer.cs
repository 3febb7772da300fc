#pragma warning disable 1591

namespace VpxClient.ImageCustomization
{
   partial class WzCustomizeNetworkAdapter
   {
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeNetworkAdapter));
         this.tabControl1 = new System.Windows.Forms.TabControl();
         this.mPageGeneral = new System.Windows.Forms.TabPage();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.mLabelAlternateDNS = new System.Windows.Forms.Label();
         this.mTxtDns2 = new EvteTo.CustomControls.IPAddressEdit();
         this.mLabelPrimaryDNS = new System.Windows.Forms.Label();
         this.mTxtDns1 = new EvteTo.CustomControls.IPAddressEdit();
         this.mRadioDNSManual = new System.Windows.Forms.RadioButton();
         this.mRadioDNSDhcp = new System.Windows.Forms.RadioButton();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.mIpCtrl = new EvteTo.CustomControls.IPAddressEdit();
         this.mAddressMethod = new System.Windows.Forms.Button();
         this.label1 = new System.Windows.Forms.Label();
         this.label4 = new System.Windows.Forms.Label();
         this.mTxtGateway2 = new EvteTo.CustomControls.IPAddressEdit();
         this.label3 = new System.Windows.Forms.Label();
         this.mTxtGateway1 = new EvteTo.CustomControls.IPAddressEdit();
         this.label2 = new System.Windows.Forms.Label();
         this.mTxtSubnetMask = new EvteTo.CustomControls.IPAddressEdit();
         this.mRadioIPManual = new System.Windows.Forms.RadioButton();
         this.mRadioIPDhcp = new System.Windows.Forms.RadioButton();
         this.mIpDisplay = new System.Windows.Forms.TextBox();
         this.mPageDNS = new System.Windows.Forms.TabPage();
         this.mDNSTextBox = new System.Windows.Forms.TextBox();
         this.mBtnUp = new System.Windows.Forms.Button();
         this.mListDNSSuffixes = new System.Windows.Forms.ListBox();
         this.label7 = new System.Windows.Forms.Label();
         this.mBtnDown = new System.Windows.Forms.Button();
         this.mBtnAdd = new System.Windows.Forms.Button();
         this.mBtnRemove = new System.Windows.Forms.Button();
         this.mPageWins = new System.Windows.Forms.TabPage();
         this.groupBox3 = new System.Windows.Forms.GroupBox();
         this.label5 = new System.Windows.Forms.Label();
         this.label6 = new System.Windows.Forms.Label();
         this.mPrimaryWINS = new EvteTo.CustomControls.IPAddressEdit();
         this.mSecondaryWINS = new EvteTo.CustomControls.IPAddressEdit();
         this.mButtonCancel = new System.Windows.Forms.Button();
         this.mButtonOK = new System.Windows.Forms.Button();
         this.tabControl1.SuspendLayout();
         this.mPageGeneral.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.mPageDNS.SuspendLayout();
         this.mPageWins.SuspendLayout();
         this.groupBox3.SuspendLayout();
         this.SuspendLayout();
         // 
         // tabControl1
         // 
         this.tabControl1.Controls.Add(this.mPageGeneral);
         this.tabControl1.Controls.Add(this.mPageDNS);
         this.tabControl1.Controls.Add(this.mPageWins);
         resources.ApplyResources(this.tabControl1, "tabControl1");
         this.tabControl1.Name = "tabControl1";
         this.tabControl1.SelectedIndex = 0;
         this.tabControl1.TabStop = false;
         // 
         // mPageGeneral
         // 
         this.mPageGeneral.Controls.Add(this.groupBox2);
         this.mPageGeneral.Controls.Add(this.groupBox1);
         resources.ApplyResources(this.mPageGeneral, "mPageGeneral");
         this.mPageGeneral.Name = "mPageGeneral";
         // 
         // groupBox2
         // 
         this.groupBox2.Controls.Add(this.mLabelAlternateDNS);
         this.groupBox2.Controls.Add(this.mTxtDns2);
         this.groupBox2.Controls.Add(this.mLabelPrimaryDNS);
         this.groupBox2.Controls.Add(this.mTxtDns1);
         this.groupBox2.Controls.Add(this.mRadioDNSManual);
         this.groupBox2.Controls.Add(this.mRadioDNSDhcp);
         resources.ApplyResources(this.groupBox2, "groupBox2");
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.TabStop = false;
         // 
         // mLabelAlternateDNS
         // 
         resources.ApplyResources(this.mLabelAlternateDNS, "mLabelAlternateDNS");
         this.mLabelAlternateDNS.Name = "mLabelAlternateDNS";
         // 
         // mTxtDns2
         // 
         this.mTxtDns2.Address = ((uint)(0u));
         this.mTxtDns2.AddressString = "";
         resources.ApplyResources(this.mTxtDns2, "mTxtDns2");
         this.mTxtDns2.Name = "mTxtDns2";
         // 
         // mLabelPrimaryDNS
         // 
         resources.ApplyResources(this.mLabelPrimaryDNS, "mLabelPrimaryDNS");
         this.mLabelPrimaryDNS.Name = "mLabelPrimaryDNS";
         // 
         // mTxtDns1
         // 
         this.mTxtDns1.Address = ((uint)(0u));
         this.mTxtDns1.AddressString = "";
         resources.ApplyResources(this.mTxtDns1, "mTxtDns1");
         this.mTxtDns1.Name = "mTxtDns1";
         // 
         // mRadioDNSManual
         // 
         resources.ApplyResources(this.mRadioDNSManual, "mRadioDNSManual");
         this.mRadioDNSManual.Name = "mRadioDNSManual";
         // 
         // mRadioDNSDhcp
         // 
         resources.ApplyResources(this.mRadioDNSDhcp, "mRadioDNSDhcp");
         this.mRadioDNSDhcp.Name = "mRadioDNSDhcp";
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.mIpCtrl);
         this.groupBox1.Controls.Add(this.mAddressMethod);
         this.groupBox1.Controls.Add(this.label1);
         this.groupBox1.Controls.Add(this.label4);
         this.groupBox1.Controls.Add(this.mTxtGateway2);
         this.groupBox1.Controls.Add(this.label3);
         this.groupBox1.Controls.Add(this.mTxtGateway1);
         this.groupBox1.Controls.Add(this.label2);
         this.groupBox1.Controls.Add(this.mTxtSubnetMask);
         this.groupBox1.Controls.Add(this.mRadioIPManual);
         this.groupBox1.Controls.Add(this.mRadioIPDhcp);
         this.groupBox1.Controls.Add(this.mIpDisplay);
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // mIpCtrl
         // 
         this.mIpCtrl.Address = ((uint)(0u));
         this.mIpCtrl.AddressString = "";
         resources.ApplyResources(this.mIpCtrl, "mIpCtrl");
         this.mIpCtrl.Name = "mIpCtrl";
         this.mIpCtrl.TabStop = false;
         // 
         // mAddressMethod
         // 
         resources.ApplyResources(this.mAddressMethod, "mAddressMethod");
         this.mAddressMethod.Name = "mAddressMethod";
         this.mAddressMethod.Click += new System.EventHandler(this.mAddressMethod_Click);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // mTxtGateway2
         // 
         this.mTxtGateway2.Address = ((uint)(0u));
         this.mTxtGateway2.AddressString = "";
         resources.ApplyResources(this.mTxtGateway2, "mTxtGateway2");
         this.mTxtGateway2.Name = "mTxtGateway2";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // mTxtGateway1
         // 
         this.mTxtGateway1.Address = ((uint)(0u));
         this.mTxtGateway1.AddressString = "";
         resources.ApplyResources(this.mTxtGateway1, "mTxtGateway1");
         this.mTxtGateway1.Name = "mTxtGateway1";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // mTxtSubnetMask
         // 
         this.mTxtSubnetMask.Address = ((uint)(0u));
         this.mTxtSubnetMask.AddressString = "";
         resources.ApplyResources(this.mTxtSubnetMask, "mTxtSubnetMask");
         this.mTxtSubnetMask.Name = "mTxtSubnetMask";
         // 
         // mRadioIPManual
         // 
         resources.ApplyResources(this.mRadioIPManual, "mRadioIPManual");
         this.mRadioIPManual.Name = "mRadioIPManual";
         // 
         // mRadioIPDhcp
         // 
         resources.ApplyResources(this.mRadioIPDhcp, "mRadioIPDhcp");
         this.mRadioIPDhcp.Name = "mRadioIPDhcp";
         // 
         // mIpDisplay
         // 
         resources.ApplyResources(this.mIpDisplay, "mIpDisplay");
         this.mIpDisplay.Name = "mIpDisplay";
         this.mIpDisplay.ReadOnly = true;
         this.mIpDisplay.TabStop = false;
         // 
         // mPageDNS
         // 
         this.mPageDNS.Controls.Add(this.mDNSTextBox);
         this.mPageDNS.Controls.Add(this.mBtnUp);
         this.mPageDNS.Controls.Add(this.mListDNSSuffixes);
         this.mPageDNS.Controls.Add(this.label7);
         this.mPageDNS.Controls.Add(this.mBtnDown);
         this.mPageDNS.Controls.Add(this.mBtnAdd);
         this.mPageDNS.Controls.Add(this.mBtnRemove);
         resources.ApplyResources(this.mPageDNS, "mPageDNS");
         this.mPageDNS.Name = "mPageDNS";
         // 
         // mDNSTextBox
         // 
         resources.ApplyResources(this.mDNSTextBox, "mDNSTextBox");
         this.mDNSTextBox.Name = "mDNSTextBox";
         // 
         // mBtnUp
         // 
         resources.ApplyResources(this.mBtnUp, "mBtnUp");
         this.mBtnUp.Name = "mBtnUp";
         this.mBtnUp.Click += new System.EventHandler(this.UpButton_Click);
         // 
         // mListDNSSuffixes
         // 
         resources.ApplyResources(this.mListDNSSuffixes, "mListDNSSuffixes");
         this.mListDNSSuffixes.Name = "mListDNSSuffixes";
         this.mListDNSSuffixes.SelectedIndexChanged += new System.EventHandler(this.DNSSuffixesList_SelectedIndexChanged);
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         // 
         // mBtnDown
         // 
         resources.ApplyResources(this.mBtnDown, "mBtnDown");
         this.mBtnDown.Name = "mBtnDown";
         this.mBtnDown.Click += new System.EventHandler(this.DownButton_Click);
         // 
         // mBtnAdd
         // 
         resources.ApplyResources(this.mBtnAdd, "mBtnAdd");
         this.mBtnAdd.Name = "mBtnAdd";
         this.mBtnAdd.Click += new System.EventHandler(this.AddButton_Click);
         // 
         // mBtnRemove
         // 
         resources.ApplyResources(this.mBtnRemove, "mBtnRemove");
         this.mBtnRemove.Name = "mBtnRemove";
         this.mBtnRemove.Click += new System.EventHandler(this.RemoveButton_Click);
         // 
         // mPageWins
         // 
         this.mPageWins.Controls.Add(this.groupBox3);
         resources.ApplyResources(this.mPageWins, "mPageWins");
         this.mPageWins.Name = "mPageWins";
         // 
         // groupBox3
         // 
         this.groupBox3.Controls.Add(this.label5);
         this.groupBox3.Controls.Add(this.label6);
         this.groupBox3.Controls.Add(this.mPrimaryWINS);
         this.groupBox3.Controls.Add(this.mSecondaryWINS);
         resources.ApplyResources(this.groupBox3, "groupBox3");
         this.groupBox3.Name = "groupBox3";
         this.groupBox3.TabStop = false;
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // label6
         // 
         resources.ApplyResources(this.label6, "label6");
         this.label6.Name = "label6";
         // 
         // mPrimaryWINS
         // 
         this.mPrimaryWINS.Address = ((uint)(0u));
         this.mPrimaryWINS.AddressString = "";
         resources.ApplyResources(this.mPrimaryWINS, "mPrimaryWINS");
         this.mPrimaryWINS.Name = "mPrimaryWINS";
         // 
         // mSecondaryWINS
         // 
         this.mSecondaryWINS.Address = ((uint)(0u));
         this.mSecondaryWINS.AddressString = "";
         resources.ApplyResources(this.mSecondaryWINS, "mSecondaryWINS");
         this.mSecondaryWINS.Name = "mSecondaryWINS";
         // 
         // mButtonCancel
         // 
         resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
         this.mButtonCancel.CausesValidation = false;
         this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonCancel.Name = "mButtonCancel";
         // 
         // mButtonOK
         // 
         resources.ApplyResources(this.mButtonOK, "mButtonOK");
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
         // 
         // WzCustomizeNetworkAdapter
         // 
         this.AcceptButton = this.mButtonOK;
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.mButtonCancel;
         this.Controls.Add(this.mButtonOK);
         this.Controls.Add(this.mButtonCancel);
         this.Controls.Add(this.tabControl1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "WzCustomizeNetworkAdapter";
         this.ShowInTaskbar = false;
         this.tabControl1.ResumeLayout(false);
         this.mPageGeneral.ResumeLayout(false);
         this.groupBox2.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.mPageDNS.ResumeLayout(false);
         this.mPageDNS.PerformLayout();
         this.mPageWins.ResumeLayout(false);
         this.groupBox3.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion
   }
}

#pragma warning restore 1591
