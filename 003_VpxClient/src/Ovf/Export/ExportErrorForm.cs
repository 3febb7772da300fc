/*
 * Shows a dialog listing the virtual devices that block an OVF export, one row per DeviceError
 * with the device label, the reason text and a device icon. The caller builds the list of
 * DeviceError objects; the constructor copies each into the list view after loading the shared
 * device icons from DeviceError.ImageList into the form's image list. The icon index each error
 * reports must match the order in which those images were loaded, so the two stay coupled through
 * DeviceError. The form has a warning icon, a fixed warning sentence and a single button that
 * closes it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel; 
using VpxClient.Common; 
using VpxClient.Common.Localization; 

namespace VpxClient.Ovf.Export
{
    /// <summary>
    /// A form for displaying the virtual devices that cannot
    /// be exported as OVF.
    /// </summary>
    public class ExportErrorForm : Form
    {
        #region Class Member Declarations

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// A picture box for the error icon.
        /// </summary>
        private PictureBox mPictureBox;
        /// <summary>
        /// A label telling the user that the virtual machine
        /// cannot be exported. 
        /// </summary>
        private Label staticWarningLabel;
        /// <summary>
        /// List view containing the unsupported devices.
        /// </summary>
        private ListView mUnsupportedDevicesListView;
        /// <summary>
        /// Button for processing the error.
        /// </summary>
        private Button mOkButton;
        /// <summary>
        /// The first column holds the device label, the second the reason text.
        /// </summary>
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        /// <summary>
        /// Owned by components, so it is disposed with the form; it starts empty, which keeps the
        /// indices of added images starting at 0.
        /// </summary>
        private ImageList mImageList;
       
        #endregion

        /// <summary>
        /// Contsruct the dialog and initialize the list of controls.
        /// </summary>
        /// <param name="warnings">List of unsupported devices.</param>
        public ExportErrorForm(List<DeviceError> warnings)
        {
            // Must run first, since it creates the controls that the rest of the constructor
            // fills.
            InitializeComponent();
            // The warning icon is set in code, not from resources.
            mPictureBox.Image = Resource.GetImage("icons/dialogBulletWarning");

            // Populate the list
            mUnsupportedDevicesListView.Items.Clear();
            // Images must be in the list before items use ImageIndex; they are appended in
            // DeviceError's load order, so index 0 is the USB icon and 7 the disk icon, which is
            // also the fallback for any other device type.
            mImageList.Images.AddRange(DeviceError.ImageList);
            // An empty list leaves the view empty; the form still shows and can be closed.
            foreach (DeviceError error in warnings)
            {
                // The item text becomes the Device column; the added subitem fills the Reason
                // column.
                ListViewItem item = new ListViewItem(error.DeviceName);
                item.SubItems.Add(error.Reason);
                // Indexes into mImageList through the view's SmallImageList, used for icons in
                // Details view.
                item.ImageIndex = error.ImageIndex;
                mUnsupportedDevicesListView.Items.Add(item);
            }
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // components is created in InitializeComponent, so disposing it here also frees
            // mImageList.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            // Created before the image list so the image list can register with it.
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportErrorForm));
            this.mPictureBox = new System.Windows.Forms.PictureBox();
            this.staticWarningLabel = new System.Windows.Forms.Label();
            this.mUnsupportedDevicesListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.mOkButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mPictureBox
            // 
            this.mPictureBox.Location = new System.Drawing.Point(18, 18);
            this.mPictureBox.Name = "mPictureBox";
            this.mPictureBox.Size = new System.Drawing.Size(21, 23);
            this.mPictureBox.TabIndex = 0;
            this.mPictureBox.TabStop = false;
            // 
            // staticWarningLabel
            // 
            this.staticWarningLabel.AutoSize = true;
            this.staticWarningLabel.Location = new System.Drawing.Point(47, 23);
            this.staticWarningLabel.Name = "staticWarningLabel";
            this.staticWarningLabel.Size = new System.Drawing.Size(199, 13);
            this.staticWarningLabel.TabIndex = 1;
            this.staticWarningLabel.Text = "This virtual machine cannot be exported.";
            // 
            // mUnsupportedDevicesListView
            // 
            this.mUnsupportedDevicesListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Column order decides which item part shows under which header.
            this.mUnsupportedDevicesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.mUnsupportedDevicesListView.Location = new System.Drawing.Point(50, 46);
            this.mUnsupportedDevicesListView.Name = "mUnsupportedDevicesListView";
            this.mUnsupportedDevicesListView.Size = new System.Drawing.Size(373, 129);
            // In Details view the small image list supplies the per-row icons.
            this.mUnsupportedDevicesListView.SmallImageList = this.mImageList;
            this.mUnsupportedDevicesListView.TabIndex = 3;
            this.mUnsupportedDevicesListView.UseCompatibleStateImageBehavior = false;
            this.mUnsupportedDevicesListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device";
            // The two column widths total 357 of the view's 373 pixels.
            this.columnHeader1.Width = 98;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Reason";
            this.columnHeader2.Width = 259;
            // 
            // mImageList
            // 
            this.mImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            // Device images are scaled to 16 by 16 when added, whatever their size; a 1 by 1
            // placeholder from LoadImage is stretched too.
            this.mImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mOkButton
            // 
            this.mOkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            // Clicking the button closes the dialog with a Cancel result, which is the only result
            // this button can return.
            this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mOkButton.Location = new System.Drawing.Point(348, 181);
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Size = new System.Drawing.Size(75, 23);
            this.mOkButton.TabIndex = 4;
            this.mOkButton.Text = "OK";
            this.mOkButton.UseVisualStyleBackColor = true;
            // 
            // ExportErrorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // The list view is anchored on all four sides and the button bottom-right, so resizing
            // the dialog stretches the list and keeps the button in its corner.
            this.ClientSize = new System.Drawing.Size(435, 216);
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.mUnsupportedDevicesListView);
            this.Controls.Add(this.staticWarningLabel);
            this.Controls.Add(this.mPictureBox);
            // Only the form icon is read from the resource file; all other texts and positions are
            // set in code.
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ExportErrorForm";
            this.Text = "Export Virtual Appliance";
            ((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).EndInit();
            // Layout resumes only after every control is added, so positioning happens once.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
