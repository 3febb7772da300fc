/*
 * Base class for toolbars tied to one inventory object. It maps server method names to buttons
 * and, while an object is set, listens to that object's inventory node for data changes and
 * removal. It also listens to the permissions manager for disabled-method updates.
 * RefreshManagedObjectRelatedData registers these listeners, while CleanupManagedObjectRelatedData
 * and Dispose remove them, so registration is undone before ManagedObject changes. On a
 * disabled-method update, every mapped button is reset and the reported methods are disabled.
 * Redraw is suspended while the subclass hooks run.
 */
using System;
using System.Collections;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClientCommon.Toolbars;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using System.Windows.Forms;

namespace VpxClient.Toolbars
{
	public class InventoryToolbar : VpxClientCommon.Toolbars.ToolbarBase
	{
      private InventoryView mInventoryView;

 		/// <summary>
 		/// A later AddButton with the same method name replaces the earlier button in this map.
 		/// </summary>
 		private Hashtable mMethodHash; // string->ButtonEx
 		/// <summary>
 		/// Kept as fields so the same delegate instances can be removed later. The removal handler
 		/// is built anew each time, which still unsubscribes because delegates compare by target
 		/// and method.
 		/// </summary>
 		private InventoryNodeChangeHandler mInventoryChangeHandler;
 		private NotifyHandler<EntityDisabilityUpdateArgs> mDisabledMethodHandler;

      private InventoryToolbarContainer mToolbarContainer;

		public InventoryToolbar()
		{
         mMethodHash =  new Hashtable(32);
         // The container lays the toolbars side by side, each as wide as its buttons.
         AutoSizeToFitWidth = true;
		   mInventoryChangeHandler = new InventoryNodeChangeHandler(OnInventoryNodeChanged);
		   mDisabledMethodHandler = new VirtualInfrastructure.NotifyHandler<EntityDisabilityUpdateArgs>(OnDisabledMethodChange);
		}

		protected override void Dispose(bool disposing)
		{
         if (disposing)
         {
            UndoExternallyRegisteredHandlers();
         }

         base.Dispose(disposing);
      }


      public InventoryView InventoryView
      {
         get
         {
            return mInventoryView;
         }
         set
         {
            mInventoryView = value;
         }
      }

      public InventoryToolbarContainer ToolbarContainer
      {
         get
         {
           return mToolbarContainer;
         }
         set
         {
           mToolbarContainer = value;
         }
      }

      /// <summary>
      /// Only the first object drives the toolbar; a null or empty array clears it.
      /// </summary>
      public virtual void SetManagedObjects(ManagedObjectArray managedObjects)
      {
         if ((managedObjects == null) || (managedObjects.Count == 0))
            SetObject(null);
         else
            SetObject(managedObjects[0]);
      }

		private void UndoExternallyRegisteredHandlers()
		{
			InventoryData inventory = Globals.Vmomi.Service.Inventory;
			ManagedObject managedObject = ManagedObject;

			// GetNode is called only for objects the inventory contains.
			if (inventory.Contains(managedObject))
			{
				InventoryTreeNode invNode = inventory.GetNode(managedObject);
				if (invNode != null)
				{
					invNode.DataChangeListeners -= mInventoryChangeHandler;
					invNode.NodeRemovalListeners -= new InventoryNodeChangeHandler(OnAssociatedNodeRemoved);
				}
			}

			// Mirrors the AddHandler call in RefreshManagedObjectRelatedData for entity objects.
			if (mDisabledMethodHandler != null && managedObject is Vmomi.ManagedEntity)
			{
				Globals.Vmomi.Service.PermissionsManager.RemoveHandler(managedObject as Vmomi.ManagedEntity, mDisabledMethodHandler);
			}
		}

      protected override void CleanupManagedObjectRelatedData()
      {
		 UndoExternallyRegisteredHandlers();

         // Buttons left disabled for the old object return to Normal before the base cleanup runs.
         foreach (ButtonEx button in Buttons)
         {
            button.State = EvteTo.CustomControls.ButtonState.Normal;
         }
         base.CleanupManagedObjectRelatedData();
      }

      protected override void RefreshManagedObjectRelatedData()
      {
			// If the object has no inventory node, no node listeners are attached.
			InventoryTreeNode invNode = Globals.Vmomi.Service.Inventory.GetNode (ManagedObject);
			if (invNode != null)
			{
				invNode.DataChangeListeners += mInventoryChangeHandler;
				invNode.NodeRemovalListeners += new InventoryNodeChangeHandler(OnAssociatedNodeRemoved);
         }
         if (ManagedObject is Vmomi.ManagedEntity)
         {
            Globals.Vmomi.Service.PermissionsManager.AddHandler(ManagedObject as Vmomi.ManagedEntity, mDisabledMethodHandler);
         }
         base.RefreshManagedObjectRelatedData();
		}


      protected virtual void OnAssociatedNodeRemoved(InventoryTreeNode node)
      {
			// Reacts only when the removed node is this toolbar's object. SetObject(null) then
			// runs the cleanup path.
			if (node.ManagedObject == ManagedObject)
			{
            SetObject(null);
         }
      }

      /// <summary>
      /// Registers the button under methodName when one is given. The returned button is the one
      /// the base created.
      /// </summary>
      protected ButtonEx AddButton(string id, string text, string tooltip, string imageResId, VirtualInfrastructure.MethodName methodName)
      {
         ButtonEx button = base.AddButton(id, text, tooltip, imageResId);

         if (methodName != null)
            mMethodHash[methodName] = button;

         return button;
      }

      protected ButtonEx AddButton(string id, string text, string tooltip, string imageResId, VirtualInfrastructure.MethodName methodName, ButtonStyle style)
      {
         ButtonEx button = base.AddButton(id, text, tooltip, imageResId, style);

         if (methodName != null)
            mMethodHash[methodName] = button;

         return button;
      }

      protected ButtonEx InsertButton(string id, string text, string tooltip, string imageResId, VirtualInfrastructure.MethodName methodName, int insertIndex, int imageCount, ButtonStyle style)
      {
         ButtonEx button = base.InsertButton(id, text, tooltip, imageResId, insertIndex, imageCount, style);

         if (methodName != null)
            mMethodHash[methodName] = button;

         return button;
      }


		protected virtual void OnDisabledMethodChange(EntityDisabilityUpdateArgs e)
		{
         // Prevent toolbar flickering
         Helper.SetRedraw(this.Handle, 0);

         // Everything is reset first so that methods re-enabled on the server are restored. If a
         // previous update disabled CreateFolder and a new one lists only CreateCluster, the
         // folder button returns to Normal and the cluster button is disabled.
         foreach(ButtonEx b in mMethodHash.Values)
         {
            b.State = EvteTo.CustomControls.ButtonState.Normal;
            b.Enabled = true;
         }

         foreach(VirtualInfrastructure.MethodName method in e.DisabledMethods)
         {
            // Disabled methods that have no button return null from the Hashtable and are skipped.
            ButtonEx b = (ButtonEx)mMethodHash[method];
            if (b != null)
               b.State = EvteTo.CustomControls.ButtonState.Disabled;
         }

         OnInventoryNodeChanged(Globals.Vmomi.Service.Inventory.GetNode(mManagedObject));

         // Subclass privilege checks run last, so they can only disable buttons further.
         DisableNoPrivilegeButtons();

         // Prevent toolbar flickering
         Helper.SetRedraw(this.Handle, 1);
         // Redraw resumes, then the toolbar and its child buttons are repainted once.
         Invalidate(true); 
		}

		/// <summary>
		/// Hook for subclasses; it does nothing by default.
		/// </summary>
		protected virtual void OnInventoryNodeChanged(InventoryTreeNode node)
		{
		}

   }
}
