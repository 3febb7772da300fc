using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon;

namespace VpxClient.VirtualizationManagement.Discovery
{
   /// <summary>
   /// The physical systems the virtualization service finds: name, address, domain, and whether
   /// they are analysed. With FilterByDomain the list shows the systems of DomainFilter (all
   /// domains while it is empty); FireNewDiscovery asks the service again. Each row's id is the
   /// system's key.
   /// </summary>
   public class PhysicalEntityList : ListViewData
   {
      #region Constants

      private const int NAME_COL_INDEX = 0;
      private const int IP_COL_INDEX = 1;
      private const int DOMAIN_COL_INDEX = 2;
      private const int ANALYZING_COL_INDEX = 3;

      #endregion

      #region Variables

      private bool mFilterByDomain;
      private string mDomainFilter = string.Empty;

      #endregion

      #region Construction/Destruction

      public PhysicalEntityList()
      {
      }

      public PhysicalEntityList(IContainer container)
      {
         container.Add(this);
      }

      #endregion

      #region Properties

      public bool FilterByDomain
      {
         get { return mFilterByDomain; }
         set { mFilterByDomain = value; }
      }

      /// <summary>The domain whose systems are listed; setting it lists them.</summary>
      public string DomainFilter
      {
         get { return mDomainFilter; }
         set
         {
            mDomainFilter = value ?? string.Empty;
            if (IsHandleCreated)
            {
               FireNewDiscovery();
            }
         }
      }

      #endregion

      #region Public methods

      /// <summary>Lists the systems the service finds now.</summary>
      public void FireNewDiscovery()
      {
         Vmomi.VirtualizationManager manager = Helpers.VirtualizationManager;
         if (manager == null)
         {
            return;
         }
         BeginUpdate();
         try
         {
            RemoveItems(false);
            string domain = mFilterByDomain && mDomainFilter.Length > 0 ? mDomainFilter : null;
            foreach (Vmomi.VirtualizationManager.PhysicalEntity entity in manager.DiscoverPhysicalEntity(domain))
            {
               AddItem(entity);
            }
         }
         finally
         {
            EndUpdate();
         }
      }

      #endregion

      #region Overrides

      /// <summary>A row is known by its system's key.</summary>
      public override object GetItemID(object tag)
      {
         Vmomi.VirtualizationManager.PhysicalEntity entity = tag as Vmomi.VirtualizationManager.PhysicalEntity;
         return entity == null ? base.GetItemID(tag) : entity.Key;
      }

      public override bool AddSubItems(ListViewItem item, object obj)
      {
         Vmomi.VirtualizationManager.PhysicalEntity entity = obj as Vmomi.VirtualizationManager.PhysicalEntity;
         if (entity == null)
         {
            return false;
         }
         AddTextSubItem(item, null, NAME_COL_INDEX, entity.FullDNSName);
         AddTextSubItem(item, null, IP_COL_INDEX, entity.IpAddress ?? string.Empty);
         AddTextSubItem(item, null, DOMAIN_COL_INDEX, entity.Domain ?? string.Empty);
         AddTextSubItem(item, null, ANALYZING_COL_INDEX, Resource.GetString(
            entity.Analyzing ? "Trident.Discovery.Analyzing.Yes" : "Trident.Discovery.Analyzing.No"));
         return true;
      }

      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);
         FireNewDiscovery();
      }

      #endregion
   }
}
