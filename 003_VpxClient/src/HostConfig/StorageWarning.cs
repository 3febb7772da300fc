/*
 * Shows one of three panels that fill the same area: add storage, configuring, or getting started.
 * Each Show method sets all three panels' visibility, and the two query methods read that
 * visibility back as the control's state. Link clicks are passed on to the matching event only
 * when a handler is attached.
 */
using System.Windows.Forms;
namespace VpxClient.HostConfig
{
    public partial class StorageWarning : UserControl
    {
        public delegate void AddStorageLinkClicked();
        public delegate void GoToGettingStarted();

        public event AddStorageLinkClicked OnAddStorageLinkClicked;
        public event GoToGettingStarted OnGoToGettingStarted;
        public StorageWarning()
        {
            InitializeComponent();
            // This reads the link text, so it must run after InitializeComponent.
            SpecifyAddStorageLink();
            ShowAddStoragePanel();
        }

        public void ShowWaitingPanel()
        {
            mAddStorageTextPanel.Visible = false;
            mGettingStartedPanel.Visible = false;
            mConfiguringTextPanel.Visible = true;
        }

        public void ShowAddStoragePanel()
        {
            mAddStorageTextPanel.Visible = true;
            mGettingStartedPanel.Visible = false;
            mConfiguringTextPanel.Visible = false;
        }

        public void ShowCongratulationsPanel()
        {
            mAddStorageTextPanel.Visible = false;
            mGettingStartedPanel.Visible = true;
            mConfiguringTextPanel.Visible = false;
        }

        public bool IsDoneProcessing()
        {
            // This is true in both the add-storage state and the congratulations state.
            return !mConfiguringTextPanel.Visible;
        }

        public bool WaitingForUserAction()
        {
            return mAddStorageTextPanel.Visible;
        }

        private void SpecifyAddStorageLink()
        {
            // With the 55-character designer text, the link covers characters 20 through 54, from
            // "click" to the end. Texts under 54 characters get no added link range.
            if (mCreateStorageLink.Text.Length >= 54)
            {
                mCreateStorageLink.Links.Add(20, 35);
            }

            mCreateStorageLink.LinkBehavior = LinkBehavior.NeverUnderline;
        }

        private void mCreateStorageLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When nothing has subscribed, the click is ignored.
            if (OnAddStorageLinkClicked != null)
            {
                OnAddStorageLinkClicked();
            }
        }

        private void mGettingStartedLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (OnGoToGettingStarted != null)
            {
                OnGoToGettingStarted();
            }
        }
    }
}
