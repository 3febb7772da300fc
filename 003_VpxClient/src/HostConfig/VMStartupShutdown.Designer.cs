namespace VpxClient.HostConfig
{
   partial class VMStartupShutdown
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing )
      {
         if( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VMStartupShutdown));
         this.mTopPanel = new System.Windows.Forms.Panel();
         this.mRowDefaultShutdownDelay = new VpxClient.HostConfig.ConfigSummaryRow();
         this.mRowDefaultStartupDelay = new VpxClient.HostConfig.ConfigSummaryRow();
         this.mRowStartStop = new VpxClient.HostConfig.ConfigSummaryRow();
         this.mPropertiesLinkButton = new VpxClient.HostConfig.LinkButton();
         this.staticHeader = new VpxClient.HeaderLabel();
         this.mBottomPanel = new System.Windows.Forms.Panel();
         this.mStartupOrderList = new VpxClient.HostConfig.VMStartupShutdownList();
         this.staticStartupOrder = new System.Windows.Forms.Label();
         this.mTopPanel.SuspendLayout();
         this.mBottomPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // mTopPanel
         // 
         this.mTopPanel.BackColor = System.Drawing.Color.White;
         this.mTopPanel.Controls.Add(this.mRowDefaultShutdownDelay);
         this.mTopPanel.Controls.Add(this.mRowDefaultStartupDelay);
         this.mTopPanel.Controls.Add(this.mRowStartStop);
         this.mTopPanel.Controls.Add(this.mPropertiesLinkButton);
         this.mTopPanel.Controls.Add(this.staticHeader);
         resources.ApplyResources(this.mTopPanel, "mTopPanel");
         this.mTopPanel.Name = "mTopPanel";
         // 
         // mRowDefaultShutdownDelay
         // 
         resources.ApplyResources(this.mRowDefaultShutdownDelay, "mRowDefaultShutdownDelay");
         this.mRowDefaultShutdownDelay.Name = "mRowDefaultShutdownDelay";
         this.mRowDefaultShutdownDelay.NameWidth = 300;
         this.mRowDefaultShutdownDelay.RowValue = "--";
         // 
         // mRowDefaultStartupDelay
         // 
         resources.ApplyResources(this.mRowDefaultStartupDelay, "mRowDefaultStartupDelay");
         this.mRowDefaultStartupDelay.Name = "mRowDefaultStartupDelay";
         this.mRowDefaultStartupDelay.NameWidth = 300;
         this.mRowDefaultStartupDelay.RowValue = "--";
         // 
         // mRowStartStop
         // 
         resources.ApplyResources(this.mRowStartStop, "mRowStartStop");
         this.mRowStartStop.Name = "mRowStartStop";
         this.mRowStartStop.NameWidth = 300;
         this.mRowStartStop.RowValue = "--";
         // 
         // mPropertiesLinkButton
         // 
         resources.ApplyResources(this.mPropertiesLinkButton, "mPropertiesLinkButton");
         this.mPropertiesLinkButton.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
         this.mPropertiesLinkButton.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mPropertiesLinkButton.Name = "mPropertiesLinkButton";
         this.mPropertiesLinkButton.TabStop = true;
         this.mPropertiesLinkButton.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
         this.mPropertiesLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mPropertiesLinkButton_LinkClicked);
         // 
         // staticHeader
         // 
         resources.ApplyResources(this.staticHeader, "staticHeader");
         this.staticHeader.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
         this.staticHeader.Closed = false;
         this.staticHeader.Name = "staticHeader";
         // 
         // mBottomPanel
         // 
         this.mBottomPanel.BackColor = System.Drawing.Color.White;
         this.mBottomPanel.Controls.Add(this.mStartupOrderList);
         this.mBottomPanel.Controls.Add(this.staticStartupOrder);
         resources.ApplyResources(this.mBottomPanel, "mBottomPanel");
         this.mBottomPanel.Name = "mBottomPanel";
         // 
         // mStartupOrderList
         // 
         resources.ApplyResources(this.mStartupOrderList, "mStartupOrderList");
         this.mStartupOrderList.Name = "mStartupOrderList";
         // 
         // staticStartupOrder
         // 
         resources.ApplyResources(this.staticStartupOrder, "staticStartupOrder");
         this.staticStartupOrder.Name = "staticStartupOrder";
         // 
         // VMStartupShutdown
         // 
         this.Controls.Add(this.mBottomPanel);
         this.Controls.Add(this.mTopPanel);
         resources.ApplyResources(this, "$this");
         this.Name = "VMStartupShutdown";
         this.mTopPanel.ResumeLayout(false);
         this.mBottomPanel.ResumeLayout(false);
         this.ResumeLayout(false);
      }

      #endregion

      private System.Windows.Forms.Panel mTopPanel;
      private VpxClient.HostConfig.LinkButton mPropertiesLinkButton;
      private Vmomi.Host.AutoStartManager mAutoStartManager;
      private Vmomi.Host.AutoStartManager.Config mAutoStartCfg;
      private VpxClient.HeaderLabel staticHeader;
      private ConfigSummaryRow mRowStartStop;
      private ConfigSummaryRow mRowDefaultStartupDelay;
      private ConfigSummaryRow mRowDefaultShutdownDelay;
      private System.Windows.Forms.Panel mBottomPanel;
      private VMStartupShutdownList mStartupOrderList;
      private System.Windows.Forms.Label staticStartupOrder;
   }
}
