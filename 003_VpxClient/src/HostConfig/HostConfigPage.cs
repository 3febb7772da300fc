/*
 * Base page for host configuration views, shown on a white background, that tracks whether its
 * host is connected. Setting IsHostConnected enables or disables link buttons, stores the flag,
 * calls the SetLinkState hook and then raises HostConnectionStateChanged. Subclasses override
 * InitPage, AfterPageAdded, RefreshPage and SetLinkState, which do nothing here, and may set
 * mMinSize for MinSize to report.
 */
namespace VpxClient.HostConfig {
    using System.Windows.Forms;
    using System.Drawing;
    using VpxClientCommon;
    using VpxClient.Common;

    public class HostConfigPage : ViewData {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Left at its default of 0 by 0 unless a subclass assigns it.
        /// </summary>
        protected Size
            mMinSize;

        private bool mIsHostConnected = false;

        public event HostConnectionStateHandler HostConnectionStateChanged;
        public delegate void HostConnectionStateHandler();


        public virtual bool IsHostConnected
        {
            set
            {
                // Only direct children are scanned, so a LinkButton nested inside another
                // container keeps its state.
                foreach (Control ctrl in Controls)
                {
                    if (ctrl is LinkButton)
                    {
                        ctrl.Enabled = value;
                    }
                }

                // mIsHostConnected is updated before SetLinkState runs, so an override that reads
                // IsHostConnected sees the new value.
                mIsHostConnected = value;
                SetLinkState();
                // The event is raised last, so handlers see the links and the flag already
                // updated.
                OnHostConnectionStateChanged();
            }

            get
            {
                return mIsHostConnected;
            }
        }

        public HostConfigPage() {
            InitializeComponent();

            BackColor = System.Drawing.Color.White;
        }

        public Size MinSize {
            get { return mMinSize; }
        }

        public virtual void InitPage()
        {
        }

        public virtual void AfterPageAdded()
        {
        }

        protected virtual void RefreshPage()
        {
        }

        private void OnHostConnectionStateChanged()
        {
            // With no subscribers the event is null, and invoking it would throw.
            if (HostConnectionStateChanged != null)
            {
                HostConnectionStateChanged();
            }
        }

        protected virtual void SetLinkState()
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HostConfigPage));
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "HostConfigPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        }
        #endregion
    }
}
