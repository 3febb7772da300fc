namespace VpxClient.HostConfig {
    partial class StorageWarning {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StorageWarning));
            this.mAddStorageTextPanel = new System.Windows.Forms.Panel();
            this.mCreateStorageLink = new System.Windows.Forms.LinkLabel();
            this.mInstructionLabel = new System.Windows.Forms.Label();
            this.mHeaderLabel = new System.Windows.Forms.Label();
            this.mConfiguringTextPanel = new System.Windows.Forms.Panel();
            this.mConfiguringStorageLabel = new System.Windows.Forms.Label();
            this.mHeaderLabel2 = new System.Windows.Forms.Label();
            this.mGettingStartedPanel = new System.Windows.Forms.Panel();
            this.mGettingStartedLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mCongratulationsLabel = new System.Windows.Forms.Label();
            this.mHeaderLabelGettingStarted = new System.Windows.Forms.Label();
            this.mAddStorageTextPanel.SuspendLayout();
            this.mConfiguringTextPanel.SuspendLayout();
            this.mGettingStartedPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mAddStorageTextPanel
            // 
            this.mAddStorageTextPanel.BackColor = System.Drawing.Color.LightYellow;
            this.mAddStorageTextPanel.Controls.Add(this.mCreateStorageLink);
            this.mAddStorageTextPanel.Controls.Add(this.mInstructionLabel);
            this.mAddStorageTextPanel.Controls.Add(this.mHeaderLabel);
            this.mAddStorageTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mAddStorageTextPanel.Location = new System.Drawing.Point(1, 1);
            this.mAddStorageTextPanel.Name = "mAddStorageTextPanel";
            this.mAddStorageTextPanel.Size = new System.Drawing.Size(626, 136);
            this.mAddStorageTextPanel.TabIndex = 0;
            // 
            // mCreateStorageLink
            // 
            this.mCreateStorageLink.ActiveLinkColor = System.Drawing.Color.Red;
            this.mCreateStorageLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mCreateStorageLink.BackColor = System.Drawing.Color.LightYellow;
            this.mCreateStorageLink.DisabledLinkColor = System.Drawing.Color.Gray;
            this.mCreateStorageLink.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCreateStorageLink.Location = new System.Drawing.Point(3, 101);
            this.mCreateStorageLink.Name = "mCreateStorageLink";
            this.mCreateStorageLink.Size = new System.Drawing.Size(617, 23);
            this.mCreateStorageLink.TabIndex = 2;
            this.mCreateStorageLink.TabStop = true;
            this.mCreateStorageLink.Text = "To add storage now, click here to create a datastore...";
            this.mCreateStorageLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mCreateStorageLink_LinkClicked);
            // 
            // mInstructionLabel
            // 
            this.mInstructionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mInstructionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mInstructionLabel.Location = new System.Drawing.Point(3, 26);
            this.mInstructionLabel.Name = "mInstructionLabel";
            this.mInstructionLabel.Size = new System.Drawing.Size(620, 75);
            this.mInstructionLabel.TabIndex = 1;
            this.mInstructionLabel.Text = resources.GetString("mInstructionLabel.Text");
            // 
            // mHeaderLabel
            // 
            this.mHeaderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mHeaderLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mHeaderLabel.Location = new System.Drawing.Point(3, 3);
            this.mHeaderLabel.Name = "mHeaderLabel";
            this.mHeaderLabel.Size = new System.Drawing.Size(620, 23);
            this.mHeaderLabel.TabIndex = 0;
            this.mHeaderLabel.Text = "The EvteTo ESX Server does not have persistent storage.";
            // 
            // mConfiguringTextPanel
            // 
            this.mConfiguringTextPanel.BackColor = System.Drawing.Color.LightYellow;
            this.mConfiguringTextPanel.Controls.Add(this.mConfiguringStorageLabel);
            this.mConfiguringTextPanel.Controls.Add(this.mHeaderLabel2);
            this.mConfiguringTextPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mConfiguringTextPanel.Location = new System.Drawing.Point(1, 1);
            this.mConfiguringTextPanel.Name = "mConfiguringTextPanel";
            this.mConfiguringTextPanel.Size = new System.Drawing.Size(626, 136);
            this.mConfiguringTextPanel.TabIndex = 3;
            this.mConfiguringTextPanel.Visible = false;
            // 
            // mConfiguringStorageLabel
            // 
            this.mConfiguringStorageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mConfiguringStorageLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mConfiguringStorageLabel.Location = new System.Drawing.Point(6, 58);
            this.mConfiguringStorageLabel.Name = "mConfiguringStorageLabel";
            this.mConfiguringStorageLabel.Size = new System.Drawing.Size(559, 33);
            this.mConfiguringStorageLabel.TabIndex = 1;
            this.mConfiguringStorageLabel.Text = "Configuring storage.... ";
            // 
            // mHeaderLabel2
            // 
            this.mHeaderLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mHeaderLabel2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mHeaderLabel2.Location = new System.Drawing.Point(3, 3);
            this.mHeaderLabel2.Name = "mHeaderLabel2";
            this.mHeaderLabel2.Size = new System.Drawing.Size(620, 23);
            this.mHeaderLabel2.TabIndex = 0;
            this.mHeaderLabel2.Text = "The EvteTo ESX Server does not have persistent storage.";
            // 
            // mGettingStartedPanel
            // 
            this.mGettingStartedPanel.BackColor = System.Drawing.Color.LightYellow;
            this.mGettingStartedPanel.Controls.Add(this.mGettingStartedLinkLabel);
            this.mGettingStartedPanel.Controls.Add(this.mCongratulationsLabel);
            this.mGettingStartedPanel.Controls.Add(this.mHeaderLabelGettingStarted);
            this.mGettingStartedPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mGettingStartedPanel.Location = new System.Drawing.Point(1, 1);
            this.mGettingStartedPanel.Name = "mGettingStartedPanel";
            this.mGettingStartedPanel.Size = new System.Drawing.Size(626, 136);
            this.mGettingStartedPanel.TabIndex = 4;
            this.mGettingStartedPanel.Visible = false;
            // 
            // mGettingStartedLinkLabel
            // 
            this.mGettingStartedLinkLabel.ActiveLinkColor = System.Drawing.Color.Blue;
            this.mGettingStartedLinkLabel.AutoSize = true;
            this.mGettingStartedLinkLabel.DisabledLinkColor = System.Drawing.Color.DarkGray;
            this.mGettingStartedLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mGettingStartedLinkLabel.Location = new System.Drawing.Point(3, 88);
            this.mGettingStartedLinkLabel.Name = "mGettingStartedLinkLabel";
            this.mGettingStartedLinkLabel.Size = new System.Drawing.Size(169, 13);
            this.mGettingStartedLinkLabel.TabIndex = 2;
            this.mGettingStartedLinkLabel.TabStop = true;
            this.mGettingStartedLinkLabel.Text = "Click here to Get Started with ESX";
            this.mGettingStartedLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mGettingStartedLinkLabel_LinkClicked);
            // 
            // mCongratulationsLabel
            // 
            this.mCongratulationsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mCongratulationsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCongratulationsLabel.Location = new System.Drawing.Point(3, 35);
            this.mCongratulationsLabel.Name = "mCongratulationsLabel";
            this.mCongratulationsLabel.Size = new System.Drawing.Size(559, 33);
            this.mCongratulationsLabel.TabIndex = 1;
            this.mCongratulationsLabel.Text = "Now that you have a datastore, you have completed the minimum configuration requi" +
                "rements for your ESX host. You can always return to the configuration tab to man" +
                "age your datastores.";
            // 
            // mHeaderLabelGettingStarted
            // 
            this.mHeaderLabelGettingStarted.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mHeaderLabelGettingStarted.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mHeaderLabelGettingStarted.Location = new System.Drawing.Point(3, 3);
            this.mHeaderLabelGettingStarted.Name = "mHeaderLabelGettingStarted";
            this.mHeaderLabelGettingStarted.Size = new System.Drawing.Size(620, 23);
            this.mHeaderLabelGettingStarted.TabIndex = 0;
            this.mHeaderLabelGettingStarted.Text = "You are now ready to use your ESX machine!";
            // 
            // StorageWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Goldenrod;
            this.Controls.Add(this.mAddStorageTextPanel);
            this.Controls.Add(this.mGettingStartedPanel);
            this.Controls.Add(this.mConfiguringTextPanel);
            this.MinimumSize = new System.Drawing.Size(500, 138);
            this.Name = "StorageWarning";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(628, 138);
            this.mAddStorageTextPanel.ResumeLayout(false);
            this.mConfiguringTextPanel.ResumeLayout(false);
            this.mGettingStartedPanel.ResumeLayout(false);
            this.mGettingStartedPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mAddStorageTextPanel;
        private System.Windows.Forms.Label mInstructionLabel;
        private System.Windows.Forms.Label mHeaderLabel;
        private System.Windows.Forms.LinkLabel mCreateStorageLink;
        private System.Windows.Forms.Panel mConfiguringTextPanel;
        private System.Windows.Forms.Label mConfiguringStorageLabel;
        private System.Windows.Forms.Label mHeaderLabel2;
        private System.Windows.Forms.Panel mGettingStartedPanel;
        private System.Windows.Forms.Label mCongratulationsLabel;
        private System.Windows.Forms.Label mHeaderLabelGettingStarted;
        private System.Windows.Forms.LinkLabel mGettingStartedLinkLabel;
        }
}    
