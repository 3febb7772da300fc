/*
 * Collects the volume label and datastore name for the add-datastore wizard and keeps its Next
 * button enabled only while both hold non-blank text. Each keystroke in either box revalidates,
 * and typing a volume label also copies it into the datastore name box. The trimmed values are
 * pushed to the AddDatastoreWizard only when the page raises Validated.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Resource = VpxClient.Common.Localization.Resource;
using Vmomi = Vmomi.Host;
using Vmodl = Vmomi.Host;
using VirtualInfrastructure.Utils;
using VpxClientCommon;

namespace VpxClient.HostConfig.DatastoresAndVolumes
{
    public class DiskLunTypicalPropertiesPg : VpxClientCommon.WizardFramework.TocWzPage
    {
        /// <summary>
        /// Applied only to the volume label box; the datastore name box keeps its designer limit.
        /// </summary>
        const int MAX_LENGTH = 80;
        private System.Windows.Forms.GroupBox staticGBvolLabel;
        private System.Windows.Forms.TextBox mTextVolumeLabel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox mTextDatastoreName;
        private System.Windows.Forms.Label label2;
        private AddDatastoreWizard mParent;
        private System.ComponentModel.Container components = null;

        public DiskLunTypicalPropertiesPg()
        {
            InitializeComponent();
        }

        public DiskLunTypicalPropertiesPg(VpxClientCommon.WizardFramework.TocWizard parent): base(parent)
        {
            InitializeComponent();
            mGroupDepth = 1;
            mTitle = Resource.GetString("AddDatastoreWizard.DiskLunTypicalProperties.Title");
            mSubtitle = Resource.GetString("AddDatastoreWizard.DiskLunTypicalProperties.SubTitle");
            mTocEntry = Resource.GetString("AddDatastoreWizard.DiskLunTypicalProperties.TOCentry");

            mTextVolumeLabel.TextChanged += new EventHandler(LabelTextChanged);
            mTextDatastoreName.TextChanged += new EventHandler(LabelTextChanged);

            mParent = (AddDatastoreWizard)parent;
            // Next starts disabled, before any text has been entered.
            mParent.NextEnabled = false;
           
            mTextVolumeLabel.MaxLength = MAX_LENGTH;

        }

      

        public override void OnActivate()
        {
            base.OnActivate();
            // The check runs again on every activation, so returning to the page restores the Next
            // state that matches the current text.
            ValidateInput();
        }

        protected override void OnValidated(EventArgs e)
        {
            mParent.VolumeName = mTextVolumeLabel.Text.Trim();
            mParent.DatastoreName = mTextDatastoreName.Text.Trim();
            base.OnValidated(e);
        }

        private void ValidateInput()
        {
            string label = mTextVolumeLabel.Text.Trim();
            string ds = mTextDatastoreName.Text.Trim();

            // Trimming makes whitespace-only input count as empty. Focus goes to the volume label
            // box even when only the datastore name is blank.
            if (label == "" || ds == "")
            {
                mTextVolumeLabel.Focus();
                mParent.NextEnabled = false;
            }
            else
                mParent.NextEnabled = true;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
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
			   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiskLunTypicalPropertiesPg));
			   this.staticGBvolLabel = new System.Windows.Forms.GroupBox();
			   this.mTextVolumeLabel = new System.Windows.Forms.TextBox();
			   this.groupBox1 = new System.Windows.Forms.GroupBox();
			   this.mTextDatastoreName = new System.Windows.Forms.TextBox();
			   this.label2 = new System.Windows.Forms.Label();
			   this.staticGBvolLabel.SuspendLayout();
			   this.groupBox1.SuspendLayout();
			   this.SuspendLayout();
			   // 
			   // staticGBvolLabel
			   // 
			   resources.ApplyResources(this.staticGBvolLabel, "staticGBvolLabel");
			   this.staticGBvolLabel.Controls.Add(this.mTextVolumeLabel);
			   this.staticGBvolLabel.Name = "staticGBvolLabel";
			   this.staticGBvolLabel.TabStop = false;
			   // 
			   // mTextVolumeLabel
			   // 
			   resources.ApplyResources(this.mTextVolumeLabel, "mTextVolumeLabel");
			   this.mTextVolumeLabel.Name = "mTextVolumeLabel";
			   this.mTextVolumeLabel.TextChanged += new System.EventHandler(this.mTextVolumeLabel_TextChanged);
			   // 
			   // groupBox1
			   // 
			   resources.ApplyResources(this.groupBox1, "groupBox1");
			   this.groupBox1.Controls.Add(this.mTextDatastoreName);
			   this.groupBox1.Controls.Add(this.label2);
			   this.groupBox1.Name = "groupBox1";
			   this.groupBox1.TabStop = false;
			   // 
			   // mTextDatastoreName
			   // 
			   resources.ApplyResources(this.mTextDatastoreName, "mTextDatastoreName");
			   this.mTextDatastoreName.Name = "mTextDatastoreName";
			   // 
			   // label2
			   // 
			   resources.ApplyResources(this.label2, "label2");
			   this.label2.Name = "label2";
			   // 
			   // DiskLunTypicalPropertiesPg
			   // 
			   resources.ApplyResources(this, "$this");
			   this.Controls.Add(this.groupBox1);
			   this.Controls.Add(this.staticGBvolLabel);
			   this.Name = "DiskLunTypicalPropertiesPg";
			   this.staticGBvolLabel.ResumeLayout(false);
			   this.groupBox1.ResumeLayout(false);
			   this.ResumeLayout(false);

        }
        #endregion

        void LabelTextChanged(object sender, EventArgs e)
        {
            ValidateInput();
        }

		private void mTextVolumeLabel_TextChanged(object sender, System.EventArgs e)
		{
			// Every change to the volume label overwrites the datastore name, replacing anything
			// typed there. Setting the text raises the datastore box's TextChanged, which
			// revalidates before the volume box's own LabelTextChanged handler runs.
			mTextDatastoreName.Text = mTextVolumeLabel.Text;
		}


    }
}
