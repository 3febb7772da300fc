/*
 * A host configuration page that shows a host's DNS name, domain, DNS servers, lookup method,
 * search domains and default gateways, and opens a dialog to edit them.
 * RefreshManagedObjectRelatedData resolves the host's name on the client to get a reference name
 * and domain, then creates a property filter on the host's network system for three properties.
 * Updates from that filter reach OnUpdates, which stores each new value in a field and calls
 * UpdatePage to redraw the rows from those fields. CleanupManagedObjectRelatedData removes the
 * filters, and the properties link hands the stored values to FormDNSConfig.
 */
using System;
using System.Net;
using System.Windows.Forms;

using VirtualInfrastructure;


using EvteTo.CustomControls;
using VmomiSupport;
using Vmomi.Core;
using static Vmomi.Core.PropertyCollector;
using Vmomi.Host;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

using VpxClientCommon;
using VpxClientCommon.Util;

namespace VpxClient.HostConfig
{
   public class DNSConfig : VpxClient.HostConfig.HostConfigPage 
   {
      private System.ComponentModel.IContainer components;

      private LinkButton mPropertiesLinkButton;
      private HeaderLabel headerLabel1;
      private NetworkSystem mNetworkSystem;
      private HeaderLabel headerLabel4;
      private ConfigSummaryRow mRowName;
      private ConfigSummaryRow mRowDomain;
      private HeaderLabel headerLabel2;
      private ConfigSummaryRow mRowDNS1;
      private ConfigSummaryRow mRowDNSMethod;
      private ConfigSummaryRow mRowDNS2;
      private HeaderLabel headerLabel5;
      private ConfigSummaryRow mRowVmkGateway;
      private ConfigSummaryRow mRowConsoleGateway;
      private HeaderLabel headerLabel3;
      private LabelEx mLabelSearchDomains;      
      private DnsConfig mDnsConfig;
      private IpRouteConfig mConsoleRouteConfig;
      private IpRouteConfig mHostRouteConfig;
      private NetCapabilities mNetCapabilities;
      private string mHostName;
      private string mDomainName;


      /// <summary>
      /// False when no managed object is set; otherwise true only if the user holds the host
      /// network configuration privilege on that entity.
      /// </summary>
      public bool
      HasModifyPrivilege
      {
         get
         {
            return (ManagedObject != null) &&
                   Common.Util.Helper.CheckPrivilegeOnEntity(ManagedObject as Vmomi.ManagedEntity,
                                                             VmomiSupport.PrivilegeIds.Host.Config.Network);
         }
      }

      /// <summary>
      /// The Constructor.
      /// </summary>
      public
      DNSConfig()
      {
         InitializeComponent();

         headerLabel1.Caption        = Resource.GetString("HostConfig.DNSConfig.HostIdentification");
         headerLabel4.Caption        = Resource.GetString("HostConfig.DNSConfig.DNSandRouting");
         headerLabel2.Caption        = Resource.GetString("HostConfig.DNSConfig.DNSServers");
         headerLabel5.Caption        = Resource.GetString("HostConfig.DNSConfig.SearchDomains");
         headerLabel3.Caption        = Resource.GetString("HostConfig.DNSConfig.DefaultGateways");

         mRowName.RowName            = Resource.GetString("HostConfig.DNSConfig.DNSName");
         mRowDomain.RowName          = Resource.GetString("HostConfig.DNSConfig.Domain");
         mRowDNS1.RowName            = Resource.GetString("HostConfig.DNSConfig.PrefDNSServer");
         mRowDNSMethod.RowName       = Resource.GetString("HostConfig.DNSConfig.Method");
         mRowDNS2.RowName            = Resource.GetString("HostConfig.DNSConfig.AltDNSServer");
         mRowConsoleGateway.RowName  = Resource.GetString("HostConfig.DNSConfig.ServiceConsole");
         mRowVmkGateway.RowName      = Resource.GetString("HostConfig.DNSConfig.VMkernel");

         // Makes the whole link text clickable.
         mPropertiesLinkButton.LinkArea = new LinkArea(0, mPropertiesLinkButton.Text.Length);

         // Records the designer size as the page's minimum size, in a field the base page
         // declares.
         mMinSize = Size;
      }

      protected override void
      RefreshManagedObjectRelatedData()
      {
         base.RefreshManagedObjectRelatedData();

         try
         {
            ConfigManager cm = ((Vmomi.HostSystem) ManagedObject).GetConfigManager();
            
            if (cm != null)
            {
               Summary summary = ((Vmomi.HostSystem) ManagedObject).GetSummary();               
               string systemName = summary.Config.Name;
               IPHostEntry hostEntry;
               string fqdn;

               try
               {
                  // Splits the resolved name at the first dot, so "h1.dom.lan" gives host "h1" and
                  // domain "dom.lan". A name with no dot makes the first Substring throw, because
                  // IndexOf returns -1, and the catch then sets both parts to "--".
                  hostEntry = Dns.GetHostEntry(systemName);
                  fqdn = hostEntry.HostName;

                  mHostName = fqdn.Substring(0, fqdn.IndexOf('.'));
                  mDomainName = fqdn.Substring(fqdn.IndexOf('.') + 1);
               }
               catch (Exception)
               {
                  // "--" marks a failed lookup, and UpdatePage checks for it to suppress the
                  // restart warnings.
                  mHostName = "--";
                  mDomainName = "--";
               } 

               mNetworkSystem = cm.NetworkSystem;
               mNetCapabilities = mNetworkSystem.GetCapabilities();

               // Without a service console NIC, the console gateway row is hidden and the VMkernel
               // row moves into its place so no gap is left.
               if (!mNetCapabilities.UsesServiceConsoleNic)
               {
                  mRowConsoleGateway.Visible = false;
                  mRowVmkGateway.Location = mRowConsoleGateway.Location;
               }

               // These three paths must match the names OnUpdates compares against, or their
               // changes are never picked up.
               PropertyPathArray ppa = new PropertyPathArray();
               ppa.Append(MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.NetworkInfo.DnsConfig);
               ppa.Append(MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.ConsoleIpRouteConfig);
               ppa.Append(MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.IpRouteConfig);
                      
               CreateFilter(mNetworkSystem, ppa);
            }
            else
            {
               // With no config manager no filter is created, and because UpdatePage can only
               // clear Enabled, the link stays disabled.
               mPropertiesLinkButton.Enabled = false;
            }
         }
         catch (Exception e)
         {
            Dialogs.ShowException(e);
         }
      }

      protected override void
      CleanupManagedObjectRelatedData()
      {
         // Removes the filters that deliver to OnUpdates before the base cleanup runs.
         UpdatesManager um = Globals.Vmomi.Service.UpdatesManager;
         um.RemoveAssociatedFilters(this.OnUpdates);

         base.CleanupManagedObjectRelatedData();
      }

      protected override void
      OnUpdates(FilterUpdateArray fUpdates)
      {
         foreach(FilterUpdate fUpdate in fUpdates)
         {
            ObjectUpdateArray oUpdates = fUpdate.ObjectSet;

            for (int i = 0; i < oUpdates.Count; i++)
            {
               ObjectUpdate oUpdate = oUpdates[i];
               
               foreach(Change chg in oUpdate.ChangeSet)
               {
                  // A change whose value is null is ignored, so the last stored value stays. Each
                  // matching change redraws the whole page, so one batch can call UpdatePage
                  // several times.
                  if(chg.Name == MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.NetworkInfo.DnsConfig &&
                     chg.Val != null)
                  {
                     mDnsConfig = (DnsConfig) chg.Val;
                     UpdatePage();
                  }
                  else if(chg.Name == MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.ConsoleIpRouteConfig && 
                     chg.Val != null)
                  {
                     mConsoleRouteConfig = (IpRouteConfig) chg.Val;
                     UpdatePage();
                  }
                  else if(chg.Name == MetaTypes.Vmomi.Host.NetworkSystem.PropertyPath.IpRouteConfig && 
                     chg.Val != null)
                  {
                     mHostRouteConfig = (IpRouteConfig) chg.Val;
                     UpdatePage();
                  }
               }               
            }
         }
      }

      private void
      UpdatePage()
      {
         try
         {
            // The &= can only switch the link off: after it is disabled, whether here or in
            // RefreshManagedObjectRelatedData, nothing in this class enables it again.
            mPropertiesLinkButton.Enabled &= HasModifyPrivilege;
                         
            if(mDnsConfig != null)
            {
               mRowName.RowValue = mDnsConfig.HostName;
               // Warns when the configured name differs from the one DNS resolved, for example
               // configured "h2" against resolved "h1". No warning is shown when the lookup
               // failed.
               mRowName.ShowRestartWarning (mHostName != "--" && 
                                            mRowName.RowValue != mHostName);

               mRowDomain.RowValue = mDnsConfig.DomainName;
               mRowDomain.ShowRestartWarning(mDomainName != "--" && 
                                             mRowDomain.RowValue != mDomainName);

               if(mDnsConfig.Dhcp)
               {
                  mRowDNSMethod.RowValue = "DHCP";
               }
               else
               {
                  mRowDNSMethod.RowValue = Resource.GetString("HostConfig.DNSConfig.Static");
               }

               // Until the first DNS config arrives, the DNS rows keep their designer value "--".
               StringArray dnsServerAddrs = mDnsConfig.Address;

               // Only counts 0, 1 and 2 match a case. Any other count leaves both server rows as
               // they were.
               switch (dnsServerAddrs.Count)
               {
                  case 0:
                     mRowDNS1.RowValue = "";
                     mRowDNS2.RowValue = "";
                     break;
                  
                  case 1:
                     mRowDNS1.RowValue = dnsServerAddrs [0];
                     mRowDNS2.RowValue = "";
                     break;

                  case 2:
                     mRowDNS1.RowValue = dnsServerAddrs [0];
                     mRowDNS2.RowValue = dnsServerAddrs [1];
                     break;
               }

               // Cleared first so repeated updates replace the list instead of appending to it.
               // The loop joins the domains with ", ", so ["a", "b"] becomes "a, b".
               mLabelSearchDomains.Text = "";
               
               foreach (string searchDomain in mDnsConfig.SearchDomain)
               {
                  if (mLabelSearchDomains.Text != "")
                     mLabelSearchDomains.Text += ", ";

                  mLabelSearchDomains.Text += searchDomain;
               }
            }

            // Each gateway row changes only once its route config has arrived, and until then
            // shows "--".
            if(mConsoleRouteConfig != null)
            {
               mRowConsoleGateway.RowValue = mConsoleRouteConfig.DefaultGateway;
            }

            if(mHostRouteConfig != null)
            {
               mRowVmkGateway.RowValue = mHostRouteConfig.DefaultGateway;
            }
         }
         catch(Exception e)
         {
            Dialogs.ShowException(e);
         }
      }


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Designer components are disposed only on an explicit Dispose, not from a finalizer.
         if (disposing)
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
      private void
      InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DNSConfig));
		   this.mPropertiesLinkButton = new VpxClient.HostConfig.LinkButton();
		   this.headerLabel1 = new VpxClient.HeaderLabel();
		   this.headerLabel4 = new VpxClient.HeaderLabel();
		   this.mRowName = new VpxClient.HostConfig.ConfigSummaryRow();
		   this.mRowDomain = new VpxClient.HostConfig.ConfigSummaryRow();
		   this.headerLabel2 = new VpxClient.HeaderLabel();
		   this.mRowDNS1 = new VpxClient.HostConfig.ConfigSummaryRow();
		   this.mRowDNSMethod = new VpxClient.HostConfig.ConfigSummaryRow();
		   this.mRowDNS2 = new VpxClient.HostConfig.ConfigSummaryRow();
		   this.headerLabel5 = new VpxClient.HeaderLabel();
		   this.mRowVmkGateway = new VpxClient.HostConfig.ConfigSummaryRow();
		   this.mRowConsoleGateway = new VpxClient.HostConfig.ConfigSummaryRow();
		   this.headerLabel3 = new VpxClient.HeaderLabel();
		   this.mLabelSearchDomains = new EvteTo.CustomControls.LabelEx();
		   this.SuspendLayout();
		   // 
		   // mPropertiesLinkButton
		   // 
		   this.mPropertiesLinkButton.AccessibleDescription = resources.GetString("mPropertiesLinkButton.AccessibleDescription");
		   this.mPropertiesLinkButton.AccessibleName = resources.GetString("mPropertiesLinkButton.AccessibleName");
		   this.mPropertiesLinkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mPropertiesLinkButton.Anchor")));
		   this.mPropertiesLinkButton.AutoSize = ((bool)(resources.GetObject("mPropertiesLinkButton.AutoSize")));
		   this.mPropertiesLinkButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mPropertiesLinkButton.Dock")));
		   this.mPropertiesLinkButton.Enabled = ((bool)(resources.GetObject("mPropertiesLinkButton.Enabled")));
		   this.mPropertiesLinkButton.Font = ((System.Drawing.Font)(resources.GetObject("mPropertiesLinkButton.Font")));
		   this.mPropertiesLinkButton.Image = ((System.Drawing.Image)(resources.GetObject("mPropertiesLinkButton.Image")));
		   this.mPropertiesLinkButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mPropertiesLinkButton.ImageAlign")));
		   this.mPropertiesLinkButton.ImageIndex = ((int)(resources.GetObject("mPropertiesLinkButton.ImageIndex")));
		   this.mPropertiesLinkButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mPropertiesLinkButton.ImeMode")));
		   this.mPropertiesLinkButton.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("mPropertiesLinkButton.LinkArea")));
		   this.mPropertiesLinkButton.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
		   this.mPropertiesLinkButton.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(102)), ((System.Byte)(255)));
		   this.mPropertiesLinkButton.Location = ((System.Drawing.Point)(resources.GetObject("mPropertiesLinkButton.Location")));
		   this.mPropertiesLinkButton.Name = "mPropertiesLinkButton";
		   this.mPropertiesLinkButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mPropertiesLinkButton.RightToLeft")));
		   this.mPropertiesLinkButton.Size = ((System.Drawing.Size)(resources.GetObject("mPropertiesLinkButton.Size")));
		   this.mPropertiesLinkButton.TabIndex = ((int)(resources.GetObject("mPropertiesLinkButton.TabIndex")));
		   this.mPropertiesLinkButton.TabStop = true;
		   this.mPropertiesLinkButton.Text = resources.GetString("mPropertiesLinkButton.Text");
		   this.mPropertiesLinkButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mPropertiesLinkButton.TextAlign")));
		   this.mPropertiesLinkButton.Visible = ((bool)(resources.GetObject("mPropertiesLinkButton.Visible")));
		   this.mPropertiesLinkButton.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(102)), ((System.Byte)(255)));
		   this.mPropertiesLinkButton.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mPropertiesLinkButton_LinkClicked);
		   // 
		   // headerLabel1
		   // 
		   this.headerLabel1.AccessibleDescription = resources.GetString("headerLabel1.AccessibleDescription");
		   this.headerLabel1.AccessibleName = resources.GetString("headerLabel1.AccessibleName");
		   this.headerLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("headerLabel1.Anchor")));
		   this.headerLabel1.AutoScroll = ((bool)(resources.GetObject("headerLabel1.AutoScroll")));
		   this.headerLabel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("headerLabel1.AutoScrollMargin")));
		   this.headerLabel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("headerLabel1.AutoScrollMinSize")));
		   this.headerLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("headerLabel1.BackgroundImage")));
		   this.headerLabel1.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
		   this.headerLabel1.Caption = "Host Identification";
		   this.headerLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("headerLabel1.Dock")));
		   this.headerLabel1.Enabled = ((bool)(resources.GetObject("headerLabel1.Enabled")));
		   this.headerLabel1.Font = ((System.Drawing.Font)(resources.GetObject("headerLabel1.Font")));
		   this.headerLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("headerLabel1.ImeMode")));
		   this.headerLabel1.Location = ((System.Drawing.Point)(resources.GetObject("headerLabel1.Location")));
		   this.headerLabel1.Name = "headerLabel1";
		   this.headerLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("headerLabel1.RightToLeft")));
		   this.headerLabel1.Size = ((System.Drawing.Size)(resources.GetObject("headerLabel1.Size")));
		   this.headerLabel1.TabIndex = ((int)(resources.GetObject("headerLabel1.TabIndex")));
		   this.headerLabel1.Visible = ((bool)(resources.GetObject("headerLabel1.Visible")));
		   // 
		   // headerLabel4
		   // 
		   this.headerLabel4.AccessibleDescription = resources.GetString("headerLabel4.AccessibleDescription");
		   this.headerLabel4.AccessibleName = resources.GetString("headerLabel4.AccessibleName");
		   this.headerLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("headerLabel4.Anchor")));
		   this.headerLabel4.AutoScroll = ((bool)(resources.GetObject("headerLabel4.AutoScroll")));
		   this.headerLabel4.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("headerLabel4.AutoScrollMargin")));
		   this.headerLabel4.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("headerLabel4.AutoScrollMinSize")));
		   this.headerLabel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("headerLabel4.BackgroundImage")));
		   this.headerLabel4.BorderStyle_ = VpxClient.HeaderLabel.Style.Line;
		   this.headerLabel4.Caption = "DNS and Routing";
		   this.headerLabel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("headerLabel4.Dock")));
		   this.headerLabel4.Enabled = ((bool)(resources.GetObject("headerLabel4.Enabled")));
		   this.headerLabel4.Font = ((System.Drawing.Font)(resources.GetObject("headerLabel4.Font")));
		   this.headerLabel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("headerLabel4.ImeMode")));
		   this.headerLabel4.Location = ((System.Drawing.Point)(resources.GetObject("headerLabel4.Location")));
		   this.headerLabel4.Name = "headerLabel4";
		   this.headerLabel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("headerLabel4.RightToLeft")));
		   this.headerLabel4.Size = ((System.Drawing.Size)(resources.GetObject("headerLabel4.Size")));
		   this.headerLabel4.TabIndex = ((int)(resources.GetObject("headerLabel4.TabIndex")));
		   this.headerLabel4.Visible = ((bool)(resources.GetObject("headerLabel4.Visible")));
		   // 
		   // mRowName
		   // 
		   this.mRowName.AccessibleDescription = resources.GetString("mRowName.AccessibleDescription");
		   this.mRowName.AccessibleName = resources.GetString("mRowName.AccessibleName");
		   this.mRowName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRowName.Anchor")));
		   this.mRowName.AutoScroll = ((bool)(resources.GetObject("mRowName.AutoScroll")));
		   this.mRowName.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRowName.AutoScrollMargin")));
		   this.mRowName.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRowName.AutoScrollMinSize")));
		   this.mRowName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRowName.BackgroundImage")));
		   this.mRowName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRowName.Dock")));
		   this.mRowName.Enabled = ((bool)(resources.GetObject("mRowName.Enabled")));
		   this.mRowName.Font = ((System.Drawing.Font)(resources.GetObject("mRowName.Font")));
		   this.mRowName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRowName.ImeMode")));
		   this.mRowName.Location = ((System.Drawing.Point)(resources.GetObject("mRowName.Location")));
		   this.mRowName.Name = "mRowName";
		   this.mRowName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRowName.RightToLeft")));
		   this.mRowName.RowName = "Name";
		   this.mRowName.RowValue = "--";
		   this.mRowName.Size = ((System.Drawing.Size)(resources.GetObject("mRowName.Size")));
		   this.mRowName.TabIndex = ((int)(resources.GetObject("mRowName.TabIndex")));
		   this.mRowName.Visible = ((bool)(resources.GetObject("mRowName.Visible")));
		   // 
		   // mRowDomain
		   // 
		   this.mRowDomain.AccessibleDescription = resources.GetString("mRowDomain.AccessibleDescription");
		   this.mRowDomain.AccessibleName = resources.GetString("mRowDomain.AccessibleName");
		   this.mRowDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRowDomain.Anchor")));
		   this.mRowDomain.AutoScroll = ((bool)(resources.GetObject("mRowDomain.AutoScroll")));
		   this.mRowDomain.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRowDomain.AutoScrollMargin")));
		   this.mRowDomain.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRowDomain.AutoScrollMinSize")));
		   this.mRowDomain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRowDomain.BackgroundImage")));
		   this.mRowDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRowDomain.Dock")));
		   this.mRowDomain.Enabled = ((bool)(resources.GetObject("mRowDomain.Enabled")));
		   this.mRowDomain.Font = ((System.Drawing.Font)(resources.GetObject("mRowDomain.Font")));
		   this.mRowDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRowDomain.ImeMode")));
		   this.mRowDomain.Location = ((System.Drawing.Point)(resources.GetObject("mRowDomain.Location")));
		   this.mRowDomain.Name = "mRowDomain";
		   this.mRowDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRowDomain.RightToLeft")));
		   this.mRowDomain.RowName = "Domain";
		   this.mRowDomain.RowValue = "--";
		   this.mRowDomain.Size = ((System.Drawing.Size)(resources.GetObject("mRowDomain.Size")));
		   this.mRowDomain.TabIndex = ((int)(resources.GetObject("mRowDomain.TabIndex")));
		   this.mRowDomain.Visible = ((bool)(resources.GetObject("mRowDomain.Visible")));
		   // 
		   // headerLabel2
		   // 
		   this.headerLabel2.AccessibleDescription = resources.GetString("headerLabel2.AccessibleDescription");
		   this.headerLabel2.AccessibleName = resources.GetString("headerLabel2.AccessibleName");
		   this.headerLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("headerLabel2.Anchor")));
		   this.headerLabel2.AutoScroll = ((bool)(resources.GetObject("headerLabel2.AutoScroll")));
		   this.headerLabel2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("headerLabel2.AutoScrollMargin")));
		   this.headerLabel2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("headerLabel2.AutoScrollMinSize")));
		   this.headerLabel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("headerLabel2.BackgroundImage")));
		   this.headerLabel2.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
		   this.headerLabel2.Caption = "DNS Servers";
		   this.headerLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("headerLabel2.Dock")));
		   this.headerLabel2.Enabled = ((bool)(resources.GetObject("headerLabel2.Enabled")));
		   this.headerLabel2.Font = ((System.Drawing.Font)(resources.GetObject("headerLabel2.Font")));
		   this.headerLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("headerLabel2.ImeMode")));
		   this.headerLabel2.Location = ((System.Drawing.Point)(resources.GetObject("headerLabel2.Location")));
		   this.headerLabel2.Name = "headerLabel2";
		   this.headerLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("headerLabel2.RightToLeft")));
		   this.headerLabel2.Size = ((System.Drawing.Size)(resources.GetObject("headerLabel2.Size")));
		   this.headerLabel2.TabIndex = ((int)(resources.GetObject("headerLabel2.TabIndex")));
		   this.headerLabel2.Visible = ((bool)(resources.GetObject("headerLabel2.Visible")));
		   // 
		   // mRowDNS1
		   // 
		   this.mRowDNS1.AccessibleDescription = resources.GetString("mRowDNS1.AccessibleDescription");
		   this.mRowDNS1.AccessibleName = resources.GetString("mRowDNS1.AccessibleName");
		   this.mRowDNS1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRowDNS1.Anchor")));
		   this.mRowDNS1.AutoScroll = ((bool)(resources.GetObject("mRowDNS1.AutoScroll")));
		   this.mRowDNS1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRowDNS1.AutoScrollMargin")));
		   this.mRowDNS1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRowDNS1.AutoScrollMinSize")));
		   this.mRowDNS1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRowDNS1.BackgroundImage")));
		   this.mRowDNS1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRowDNS1.Dock")));
		   this.mRowDNS1.Enabled = ((bool)(resources.GetObject("mRowDNS1.Enabled")));
		   this.mRowDNS1.Font = ((System.Drawing.Font)(resources.GetObject("mRowDNS1.Font")));
		   this.mRowDNS1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRowDNS1.ImeMode")));
		   this.mRowDNS1.Location = ((System.Drawing.Point)(resources.GetObject("mRowDNS1.Location")));
		   this.mRowDNS1.Name = "mRowDNS1";
		   this.mRowDNS1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRowDNS1.RightToLeft")));
		   this.mRowDNS1.RowName = "Preferred DNS Server";
		   this.mRowDNS1.RowValue = "--";
		   this.mRowDNS1.Size = ((System.Drawing.Size)(resources.GetObject("mRowDNS1.Size")));
		   this.mRowDNS1.TabIndex = ((int)(resources.GetObject("mRowDNS1.TabIndex")));
		   this.mRowDNS1.Visible = ((bool)(resources.GetObject("mRowDNS1.Visible")));
		   // 
		   // mRowDNSMethod
		   // 
		   this.mRowDNSMethod.AccessibleDescription = resources.GetString("mRowDNSMethod.AccessibleDescription");
		   this.mRowDNSMethod.AccessibleName = resources.GetString("mRowDNSMethod.AccessibleName");
		   this.mRowDNSMethod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRowDNSMethod.Anchor")));
		   this.mRowDNSMethod.AutoScroll = ((bool)(resources.GetObject("mRowDNSMethod.AutoScroll")));
		   this.mRowDNSMethod.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRowDNSMethod.AutoScrollMargin")));
		   this.mRowDNSMethod.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRowDNSMethod.AutoScrollMinSize")));
		   this.mRowDNSMethod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRowDNSMethod.BackgroundImage")));
		   this.mRowDNSMethod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRowDNSMethod.Dock")));
		   this.mRowDNSMethod.Enabled = ((bool)(resources.GetObject("mRowDNSMethod.Enabled")));
		   this.mRowDNSMethod.Font = ((System.Drawing.Font)(resources.GetObject("mRowDNSMethod.Font")));
		   this.mRowDNSMethod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRowDNSMethod.ImeMode")));
		   this.mRowDNSMethod.Location = ((System.Drawing.Point)(resources.GetObject("mRowDNSMethod.Location")));
		   this.mRowDNSMethod.Name = "mRowDNSMethod";
		   this.mRowDNSMethod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRowDNSMethod.RightToLeft")));
		   this.mRowDNSMethod.RowName = "Method";
		   this.mRowDNSMethod.RowValue = "--";
		   this.mRowDNSMethod.Size = ((System.Drawing.Size)(resources.GetObject("mRowDNSMethod.Size")));
		   this.mRowDNSMethod.TabIndex = ((int)(resources.GetObject("mRowDNSMethod.TabIndex")));
		   this.mRowDNSMethod.Visible = ((bool)(resources.GetObject("mRowDNSMethod.Visible")));
		   // 
		   // mRowDNS2
		   // 
		   this.mRowDNS2.AccessibleDescription = resources.GetString("mRowDNS2.AccessibleDescription");
		   this.mRowDNS2.AccessibleName = resources.GetString("mRowDNS2.AccessibleName");
		   this.mRowDNS2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRowDNS2.Anchor")));
		   this.mRowDNS2.AutoScroll = ((bool)(resources.GetObject("mRowDNS2.AutoScroll")));
		   this.mRowDNS2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRowDNS2.AutoScrollMargin")));
		   this.mRowDNS2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRowDNS2.AutoScrollMinSize")));
		   this.mRowDNS2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRowDNS2.BackgroundImage")));
		   this.mRowDNS2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRowDNS2.Dock")));
		   this.mRowDNS2.Enabled = ((bool)(resources.GetObject("mRowDNS2.Enabled")));
		   this.mRowDNS2.Font = ((System.Drawing.Font)(resources.GetObject("mRowDNS2.Font")));
		   this.mRowDNS2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRowDNS2.ImeMode")));
		   this.mRowDNS2.Location = ((System.Drawing.Point)(resources.GetObject("mRowDNS2.Location")));
		   this.mRowDNS2.Name = "mRowDNS2";
		   this.mRowDNS2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRowDNS2.RightToLeft")));
		   this.mRowDNS2.RowName = "Alternate DNS Server";
		   this.mRowDNS2.RowValue = "--";
		   this.mRowDNS2.Size = ((System.Drawing.Size)(resources.GetObject("mRowDNS2.Size")));
		   this.mRowDNS2.TabIndex = ((int)(resources.GetObject("mRowDNS2.TabIndex")));
		   this.mRowDNS2.Visible = ((bool)(resources.GetObject("mRowDNS2.Visible")));
		   // 
		   // headerLabel5
		   // 
		   this.headerLabel5.AccessibleDescription = resources.GetString("headerLabel5.AccessibleDescription");
		   this.headerLabel5.AccessibleName = resources.GetString("headerLabel5.AccessibleName");
		   this.headerLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("headerLabel5.Anchor")));
		   this.headerLabel5.AutoScroll = ((bool)(resources.GetObject("headerLabel5.AutoScroll")));
		   this.headerLabel5.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("headerLabel5.AutoScrollMargin")));
		   this.headerLabel5.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("headerLabel5.AutoScrollMinSize")));
		   this.headerLabel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("headerLabel5.BackgroundImage")));
		   this.headerLabel5.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
		   this.headerLabel5.Caption = "Search Domains";
		   this.headerLabel5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("headerLabel5.Dock")));
		   this.headerLabel5.Enabled = ((bool)(resources.GetObject("headerLabel5.Enabled")));
		   this.headerLabel5.Font = ((System.Drawing.Font)(resources.GetObject("headerLabel5.Font")));
		   this.headerLabel5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("headerLabel5.ImeMode")));
		   this.headerLabel5.Location = ((System.Drawing.Point)(resources.GetObject("headerLabel5.Location")));
		   this.headerLabel5.Name = "headerLabel5";
		   this.headerLabel5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("headerLabel5.RightToLeft")));
		   this.headerLabel5.Size = ((System.Drawing.Size)(resources.GetObject("headerLabel5.Size")));
		   this.headerLabel5.TabIndex = ((int)(resources.GetObject("headerLabel5.TabIndex")));
		   this.headerLabel5.Visible = ((bool)(resources.GetObject("headerLabel5.Visible")));
		   // 
		   // mRowVmkGateway
		   // 
		   this.mRowVmkGateway.AccessibleDescription = resources.GetString("mRowVmkGateway.AccessibleDescription");
		   this.mRowVmkGateway.AccessibleName = resources.GetString("mRowVmkGateway.AccessibleName");
		   this.mRowVmkGateway.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRowVmkGateway.Anchor")));
		   this.mRowVmkGateway.AutoScroll = ((bool)(resources.GetObject("mRowVmkGateway.AutoScroll")));
		   this.mRowVmkGateway.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRowVmkGateway.AutoScrollMargin")));
		   this.mRowVmkGateway.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRowVmkGateway.AutoScrollMinSize")));
		   this.mRowVmkGateway.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRowVmkGateway.BackgroundImage")));
		   this.mRowVmkGateway.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRowVmkGateway.Dock")));
		   this.mRowVmkGateway.Enabled = ((bool)(resources.GetObject("mRowVmkGateway.Enabled")));
		   this.mRowVmkGateway.Font = ((System.Drawing.Font)(resources.GetObject("mRowVmkGateway.Font")));
		   this.mRowVmkGateway.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRowVmkGateway.ImeMode")));
		   this.mRowVmkGateway.Location = ((System.Drawing.Point)(resources.GetObject("mRowVmkGateway.Location")));
		   this.mRowVmkGateway.Name = "mRowVmkGateway";
		   this.mRowVmkGateway.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRowVmkGateway.RightToLeft")));
		   this.mRowVmkGateway.RowName = "VMkernel";
		   this.mRowVmkGateway.RowValue = "--";
		   this.mRowVmkGateway.Size = ((System.Drawing.Size)(resources.GetObject("mRowVmkGateway.Size")));
		   this.mRowVmkGateway.TabIndex = ((int)(resources.GetObject("mRowVmkGateway.TabIndex")));
		   this.mRowVmkGateway.Visible = ((bool)(resources.GetObject("mRowVmkGateway.Visible")));
		   // 
		   // mRowConsoleGateway
		   // 
		   this.mRowConsoleGateway.AccessibleDescription = resources.GetString("mRowConsoleGateway.AccessibleDescription");
		   this.mRowConsoleGateway.AccessibleName = resources.GetString("mRowConsoleGateway.AccessibleName");
		   this.mRowConsoleGateway.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRowConsoleGateway.Anchor")));
		   this.mRowConsoleGateway.AutoScroll = ((bool)(resources.GetObject("mRowConsoleGateway.AutoScroll")));
		   this.mRowConsoleGateway.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mRowConsoleGateway.AutoScrollMargin")));
		   this.mRowConsoleGateway.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mRowConsoleGateway.AutoScrollMinSize")));
		   this.mRowConsoleGateway.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRowConsoleGateway.BackgroundImage")));
		   this.mRowConsoleGateway.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRowConsoleGateway.Dock")));
		   this.mRowConsoleGateway.Enabled = ((bool)(resources.GetObject("mRowConsoleGateway.Enabled")));
		   this.mRowConsoleGateway.Font = ((System.Drawing.Font)(resources.GetObject("mRowConsoleGateway.Font")));
		   this.mRowConsoleGateway.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRowConsoleGateway.ImeMode")));
		   this.mRowConsoleGateway.Location = ((System.Drawing.Point)(resources.GetObject("mRowConsoleGateway.Location")));
		   this.mRowConsoleGateway.Name = "mRowConsoleGateway";
		   this.mRowConsoleGateway.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRowConsoleGateway.RightToLeft")));
		   this.mRowConsoleGateway.RowName = "Service Console";
		   this.mRowConsoleGateway.RowValue = "--";
		   this.mRowConsoleGateway.Size = ((System.Drawing.Size)(resources.GetObject("mRowConsoleGateway.Size")));
		   this.mRowConsoleGateway.TabIndex = ((int)(resources.GetObject("mRowConsoleGateway.TabIndex")));
		   this.mRowConsoleGateway.Visible = ((bool)(resources.GetObject("mRowConsoleGateway.Visible")));
		   // 
		   // headerLabel3
		   // 
		   this.headerLabel3.AccessibleDescription = resources.GetString("headerLabel3.AccessibleDescription");
		   this.headerLabel3.AccessibleName = resources.GetString("headerLabel3.AccessibleName");
		   this.headerLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("headerLabel3.Anchor")));
		   this.headerLabel3.AutoScroll = ((bool)(resources.GetObject("headerLabel3.AutoScroll")));
		   this.headerLabel3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("headerLabel3.AutoScrollMargin")));
		   this.headerLabel3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("headerLabel3.AutoScrollMinSize")));
		   this.headerLabel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("headerLabel3.BackgroundImage")));
		   this.headerLabel3.BorderStyle_ = VpxClient.HeaderLabel.Style.DottedLine;
		   this.headerLabel3.Caption = "Default Gateways";
		   this.headerLabel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("headerLabel3.Dock")));
		   this.headerLabel3.Enabled = ((bool)(resources.GetObject("headerLabel3.Enabled")));
		   this.headerLabel3.Font = ((System.Drawing.Font)(resources.GetObject("headerLabel3.Font")));
		   this.headerLabel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("headerLabel3.ImeMode")));
		   this.headerLabel3.Location = ((System.Drawing.Point)(resources.GetObject("headerLabel3.Location")));
		   this.headerLabel3.Name = "headerLabel3";
		   this.headerLabel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("headerLabel3.RightToLeft")));
		   this.headerLabel3.Size = ((System.Drawing.Size)(resources.GetObject("headerLabel3.Size")));
		   this.headerLabel3.TabIndex = ((int)(resources.GetObject("headerLabel3.TabIndex")));
		   this.headerLabel3.Visible = ((bool)(resources.GetObject("headerLabel3.Visible")));
		   // 
		   // mLabelSearchDomains
		   // 
		   this.mLabelSearchDomains.AccessibleDescription = resources.GetString("mLabelSearchDomains.AccessibleDescription");
		   this.mLabelSearchDomains.AccessibleName = resources.GetString("mLabelSearchDomains.AccessibleName");
		   this.mLabelSearchDomains.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelSearchDomains.Anchor")));
		   this.mLabelSearchDomains.AntiAliasedText = false;
		   this.mLabelSearchDomains.AutoSize = ((bool)(resources.GetObject("mLabelSearchDomains.AutoSize")));
		   this.mLabelSearchDomains.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelSearchDomains.Dock")));
		   this.mLabelSearchDomains.Enabled = ((bool)(resources.GetObject("mLabelSearchDomains.Enabled")));
		   this.mLabelSearchDomains.Font = ((System.Drawing.Font)(resources.GetObject("mLabelSearchDomains.Font")));
		   this.mLabelSearchDomains.Image = ((System.Drawing.Image)(resources.GetObject("mLabelSearchDomains.Image")));
		   this.mLabelSearchDomains.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelSearchDomains.ImageAlign")));
		   this.mLabelSearchDomains.ImageIndex = ((int)(resources.GetObject("mLabelSearchDomains.ImageIndex")));
		   this.mLabelSearchDomains.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelSearchDomains.ImeMode")));
		   this.mLabelSearchDomains.Location = ((System.Drawing.Point)(resources.GetObject("mLabelSearchDomains.Location")));
		   this.mLabelSearchDomains.Name = "mLabelSearchDomains";
		   this.mLabelSearchDomains.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelSearchDomains.RightToLeft")));
		   this.mLabelSearchDomains.Size = ((System.Drawing.Size)(resources.GetObject("mLabelSearchDomains.Size")));
		   this.mLabelSearchDomains.TabIndex = ((int)(resources.GetObject("mLabelSearchDomains.TabIndex")));
		   this.mLabelSearchDomains.Text = resources.GetString("mLabelSearchDomains.Text");
		   this.mLabelSearchDomains.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelSearchDomains.TextAlign")));
		   this.mLabelSearchDomains.Visible = ((bool)(resources.GetObject("mLabelSearchDomains.Visible")));
		   // 
		   // $this
		   // 
		   this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		   this.AccessibleName = resources.GetString("$this.AccessibleName");
		   this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		   this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		   this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		   this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		   this.Controls.Add(this.mLabelSearchDomains);
		   this.Controls.Add(this.mRowVmkGateway);
		   this.Controls.Add(this.mRowConsoleGateway);
		   this.Controls.Add(this.headerLabel3);
		   this.Controls.Add(this.headerLabel5);
		   this.Controls.Add(this.mRowDNS2);
		   this.Controls.Add(this.mRowDNS1);
		   this.Controls.Add(this.mRowDNSMethod);
		   this.Controls.Add(this.headerLabel2);
		   this.Controls.Add(this.mRowDomain);
		   this.Controls.Add(this.mRowName);
		   this.Controls.Add(this.headerLabel1);
		   this.Controls.Add(this.mPropertiesLinkButton);
		   this.Controls.Add(this.headerLabel4);
		   this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		   this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		   this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		   this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		   this.Name = "DNSConfig";
		   this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		   this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
		   this.ResumeLayout(false);

      }
      #endregion

      private void 
      mPropertiesLinkButton_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
      {
         // The dialog receives the cached configs, so all three filter updates are expected to
         // have arrived before the link is clicked.
         VpxDebug.Assert(mDnsConfig != null);
         VpxDebug.Assert(mConsoleRouteConfig != null);
         VpxDebug.Assert(mHostRouteConfig != null);

         using(FormDNSConfig fpp = new FormDNSConfig())
         {
            fpp.Init(mNetworkSystem, mDnsConfig, mConsoleRouteConfig, 
                     mHostRouteConfig, mNetCapabilities);
            fpp.ShowDialog();
         }
      }
   }
}
