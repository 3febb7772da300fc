/*
 * Shows a web page in a dialog and registers the form as the page's scripting object, so script on
 * the page can call CloseWindow and SetTitle to close the dialog or change its caption.
 */
using System;
using System.Windows.Forms;

using VpxClient.Common.Util;

namespace VpxClient.PluginManager
{
    public partial class FormWebBrowser : Form
    {
        public FormWebBrowser()
        {
            InitializeComponent();
            DialogsDisplayParams.SetDialogDisplayParams(this);
            mWebBrowser.ObjectForScripting = this;
        }

        public void CloseWindow()
        {
            Close();
        }

        public void SetTitle(String title)
        {
            this.Text = title;
        }

        public Uri Url
        {
            set
            {
                mWebBrowser.Url = value;
            }
        }
    }
}
