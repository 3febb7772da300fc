using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Vmomi.Host;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// The options of one service of the host. A table of contents on the left lists the pages:
   /// General (the service's status, its start and stop buttons and its startup policy) first,
   /// then the pages a caller adds with AddOptionToTOC (the NTP servers of the time service).
   /// The caller applies the chosen Policy after OK; the buttons of the general page act at once.
   /// Init may be called again while the dialog is open, when the service changed on the host.
   /// </summary>
   public class FormServiceOptionsHost : FormPropertiesBase
   {
      #region Fields

      private ListBox mListToc;
      private Panel mPanelPage;
      private Label mLabelPageTitle;
      private GeneralServicePanel mGeneralPanel;
      private readonly List<Control> mPages = new List<Control>();
      private Service mService;

      #endregion

      #region Constructor

      public FormServiceOptionsHost()
      {
         InitializeComponent();
         mHelpID = (int)HelpIDs.IDH_HOST_SECURITY_OPTS;

         mGeneralPanel = new GeneralServicePanel();
         AddOptionToTOC(Resource.GetString("HostConfig.FormServiceOptionsHost.General"), mGeneralPanel);
         mListToc.SelectedIndexChanged += new EventHandler(mListToc_SelectedIndexChanged);
         mListToc.SelectedIndex = 0;
      }

      private void InitializeComponent()
      {
         mListToc = new ListBox();
         mPanelPage = new Panel();
         mLabelPageTitle = new Label();
         SuspendLayout();

         mListToc.Location = new Point(10, 10);
         mListToc.Size = new Size(140, 330);
         mListToc.IntegralHeight = false;
         mListToc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
         mListToc.Name = "mListToc";

         mLabelPageTitle.Location = new Point(160, 10);
         mLabelPageTitle.Size = new Size(370, 20);
         mLabelPageTitle.Font = new Font(Font, FontStyle.Bold);
         mLabelPageTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mLabelPageTitle.Name = "mLabelPageTitle";

         mPanelPage.Location = new Point(160, 34);
         mPanelPage.Size = new Size(370, 306);
         mPanelPage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         mPanelPage.Name = "mPanelPage";

         ClientSize = new Size(540, 385);
         Controls.Add(mListToc);
         Controls.Add(mLabelPageTitle);
         Controls.Add(mPanelPage);
         Name = "FormServiceOptionsHost";
         ResumeLayout(false);
      }

      #endregion

      #region Properties

      /// <summary>The startup policy chosen on the general page (its server name).</summary>
      public string Policy
      {
         get { return mGeneralPanel.Policy; }
      }

      /// <summary>The service as last given to Init: what the list shows for it after the dialog.</summary>
      public Service ChangedServiceInfo
      {
         get { return mService; }
      }

      /// <summary>The host's service system: the general page's start, stop and restart go to it.</summary>
      public ServiceSystem ServiceSystem
      {
         set { mGeneralPanel.ServiceSystem = value; }
      }

      #endregion

      #region Methods

      /// <summary>
      /// Shows a service: the title names it (label), the general page shows its status and
      /// policy. Without a firewall system the automatic policy is worded without ports.
      /// </summary>
      public void Init(Service service, string label, FirewallSystem firewallSystem)
      {
         mService = service;
         Text = string.Format(Resource.GetString("HostConfig.FormServiceOptionsHost.Title"), label);
         mGeneralPanel.FirewallSystem = firewallSystem;
         mGeneralPanel.Service = service;
      }

      /// <summary>Adds a page, listed under name in the table of contents.</summary>
      public void AddOptionToTOC(string name, Control page)
      {
         page.Dock = DockStyle.Fill;
         page.Visible = false;
         mPages.Add(page);
         mPanelPage.Controls.Add(page);
         mListToc.Items.Add(name);
      }

      private void mListToc_SelectedIndexChanged(object sender, EventArgs e)
      {
         int index = mListToc.SelectedIndex;
         if (index < 0)
         {
            return;
         }
         for (int i = 0; i < mPages.Count; i++)
         {
            mPages[i].Visible = i == index;
         }
         mLabelPageTitle.Text = (string)mListToc.Items[index];
      }

      /// <summary>A page that names its own help topic (in its Tag) is helped with that topic.</summary>
      protected override void DetermineHelpID()
      {
         int index = mListToc.SelectedIndex;
         if (index >= 0 && mPages[index].Tag is HelpIDs)
         {
            mHelpID = (int)(HelpIDs)mPages[index].Tag;
         }
         else
         {
            mHelpID = (int)HelpIDs.IDH_HOST_SECURITY_OPTS;
         }
      }

      #endregion
   }
}
