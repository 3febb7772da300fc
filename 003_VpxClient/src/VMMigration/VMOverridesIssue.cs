/*
 * Shows one virtual machine's compatibility issues: a VM icon and name label at the top, then one
 * row per issue with an error or warning icon and a wrapping text label. AddIssue appends rows
 * downwards, using the field y as the top of the next row. OnResize finds the existing rows again
 * by hit testing at their positions and lays them out again so the text rewraps to the new width.
 * The Images constants index the image list in the order InitImages fills it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EvteTo.CustomControls;

using VpxClient.Common;

namespace VpxClient.VMMigration
{
    public class VMCompatibilityIssue : UserControl
    {
        private PictureBox mPictVmIcon;
        private LabelEx mLabelVmName;

        private System.ComponentModel.Container components = null;

        private ImageList mImageList;

        /// <summary>
        /// x is the fixed left edge of the issue icons (16); y is the top where the next issue row
        /// goes and is advanced after each row.
        /// </summary>
        private int x;
        private int y;

        public VMCompatibilityIssue()
        {
            InitializeComponent();
            x = 16;
            // Issue rows start right under the VM name label.
            y = mLabelVmName.Bottom;

            InitImages();
        }

        private void InitImages()
        {
            mImageList = new ImageList();
            mImageList.Images.Add(VpxClient.Common.Localization.Resource.GetImage("icons/error"));
            mImageList.Images.Add(VpxClient.Common.Localization.Resource.GetImage("icons/warning"));
            mImageList.Images.Add(VpxClient.Common.Localization.Resource.GetImage("icons/virtualMachine"));

            // The Images constants must follow the order of the Add calls above: error 0, warning
            // 1, VM 2.
            mPictVmIcon.Image = mImageList.Images[Images.VM];
        }

        public void SetVMName(string name)
        {
            mLabelVmName.Text = name;
        }

        protected virtual string FormatEventDescription(
           Vmomi.Event.Event evnt,
           Vmomi.Event.EventDescription.EventDetail eventDetail)
        {
           // Virtual so a subclass can change the text; this version formats with the detail's
           // FormatOnVm template.
           return VpxClient.Common.Util.Helper.FormatEventDescription(evnt, eventDetail.FormatOnVm);
        }

        public void AddIssue(Vmomi.Event.Event issue)
        {
            Vmomi.Event.EventDescription.EventDetail eventDetail =
               Globals.Vmomi.GetEventDescription(issue);

            PictureBox pict = new PictureBox();
            pict.Size = new Size(16, 16);
            // Rows are 16x16 icons stacked at x = 16; the text label starts 4 pixels to the right
            // of the icon.
            pict.Location = new Point(x, y);
            
            string category = Globals.Vmomi.GetEventCategory(eventDetail.Category);
            // Only the category "error" gets the error icon; every other category, including
            // unknown ones, shows a warning.
            if (category == "error")
            {
                pict.Image = mImageList.Images[Images.Error];
            }
            else
            {
                pict.Image = mImageList.Images[Images.Warning];
            }
            
            Label issueName = new Label();
            issueName.AutoSize = true;
            issueName.Location = new Point(pict.Right + 4, pict.Top);

            // With AutoSize on, a maximum width and a height of 0 (no limit) make the label wrap
            // instead of growing sideways. For example, a width of 300 with the icon at 16 gives
            // 300 - (16 + 24) = 260 pixels.
            int maxWidth = this.Width - (pict.Left + 24);
            issueName.MaximumSize = new Size(maxWidth, 0);

            string text = FormatEventDescription(issue, eventDetail);
            issueName.Text = text;

            this.SuspendLayout();

            this.Controls.Add(pict);
            this.Controls.Add(issueName);

            // The next row starts 4 pixels below this label, which may be several lines tall after
            // wrapping.
            y = issueName.Bottom + 4;

            this.ResumeLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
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

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            this.SuspendLayout();

            // Rows are found by hit testing at their current positions: an icon at (16, row top),
            // then a label just right of it.
            int myY = mLabelVmName.Bottom;
            int startingY = myY;
            PictureBox pict = this.GetChildAtPoint(new Point(16, myY)) as PictureBox;
            if (null == pict)
            {
                this.ResumeLayout();
                return;
            }

            Label issueName = this.GetChildAtPoint(new Point(pict.Right + 4, pict.Top)) 
                                  as Label;
            if (null == issueName)
            {
                this.ResumeLayout();
                return;
            }

            PictureBox newPict = null;
            Label newIssueName = null;
            myY = issueName.Bottom + 4;

            // The loop goes on while the bottom recorded by AddIssue or the last resize lies below
            // the row being checked. It finds the next row at its old position before moving the
            // current one, so moving a row never hides the next lookup.
            while (y > myY)
            {
                newPict = this.GetChildAtPoint(new Point(16, myY)) as PictureBox;
                if (newPict == null)
                {
                    break;
                }

                newIssueName = this.GetChildAtPoint(new Point(newPict.Right + 4, newPict.Top)) as Label;
                if (newIssueName == null)
                {
                    break;
                }

                myY = newIssueName.Bottom + 4;

                // Only rows whose top has moved are repositioned; the width limit is reset either
                // way so the text rewraps.
                Point loc = pict.Location;
                if (loc.Y != startingY)
                {
                    pict.Location = new Point(16, startingY);
                    issueName.Location = new Point(pict.Right + 4, startingY);
                }

                int maxWidth = this.Width - (pict.Left + 24);
                issueName.MaximumSize = new Size(maxWidth, 0);

                // Read after the new width is set, because rewrapping can change the label's
                // height.
                startingY = issueName.Bottom + 4;

                issueName = newIssueName;
                pict = newPict;
            }

            // The last row found is never moved inside the loop, so it is placed here.
            if (pict.Location.Y != startingY)
            {
                pict.Location = new Point(16, startingY);
                issueName.Location = new Point(pict.Right + 4, startingY);
            }

            int width = this.Width - (pict.Left + 24);
            issueName.MaximumSize = new Size(width, 0);

            // y is reset so later AddIssue calls continue below the rearranged rows.
            y = issueName.Bottom + 4;

            this.ResumeLayout();
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VMCompatibilityIssue));
            this.mPictVmIcon = new System.Windows.Forms.PictureBox();
            this.mLabelVmName = new EvteTo.CustomControls.LabelEx();
            ((System.ComponentModel.ISupportInitialize)(this.mPictVmIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // mPictVmIcon
            // 
            resources.ApplyResources(this.mPictVmIcon, "mPictVmIcon");
            this.mPictVmIcon.Name = "mPictVmIcon";
            this.mPictVmIcon.TabStop = false;
            // 
            // mLabelVmName
            // 
            resources.ApplyResources(this.mLabelVmName, "mLabelVmName");
            this.mLabelVmName.AntiAliasedText = false;
            this.mLabelVmName.Name = "mLabelVmName";
            // 
            // VMCompatibilityIssue
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mLabelVmName);
            this.Controls.Add(this.mPictVmIcon);
            this.Name = "VMCompatibilityIssue";
            ((System.ComponentModel.ISupportInitialize)(this.mPictVmIcon)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Index constants into VMCompatibilityIssue.mImageList.
    /// </summary>
    class Images
    {
        public const int Error   = 0;
        public const int Warning = 1;
        public const int VM      = 2;
    }
}
