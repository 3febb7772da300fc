/*
 * Shows a dialog listing one virtual machine's snapshots as a tree and lets the user revert to,
 * delete, edit or rename them. Init stores the machine and registers a property filter on its
 * snapshot property. Each update lands in OnUpdates, which caches the snapshot info and calls
 * RefreshForm to rebuild the tree and then refresh the selected node's details. Tree selection
 * drives the name, description and button states. A rename is recorded in BeforeSelect and applied
 * in AfterSelect. Button states follow privilege checks and are recomputed when the permissions
 * manager reports a change in disabled methods, and Dispose removes both the permission handler
 * and the update filter.
 */
namespace VpxClient.VM.Snapshot
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   using VirtualInfrastructure;
   using VirtualInfrastructure.Utils;
   using VmomiSupport;
   using Vmomi;
   using Vmomi.Vm;
   using static Vmomi.Core.PropertyCollector;

   using EvteTo.CustomControls;

   using VpxClient.Common.Util;
   using VpxClient.Common.Localization;

   public class FormManager : Form
   {
      /// <summary>
      /// Image indexes for tree nodes; each value is the position of an image added by InitImages,
      /// so the enum order and the order of the Add calls must stay in step.
      /// </summary>
      internal enum TreeImages
      {
         VirtualMachine = 0,
         Snapshot,
         SnapshotPoweredOn,
         SnapshotSuspended,
         YouAreHere
      }

      /// <summary>
      /// Description text captured by mTree_BeforeSelect for a pending rename; it is passed to
      /// Rename together with mRenameText.
      /// </summary>
      private string mRenameTextDescription = "";
      private PanelEx panelEx1;
      private TreeViewEx mTree;
      private GroupBox staticGroupName;
      private GroupBox groupBox1;
      private System.Windows.Forms.Button mButtonHelp;
      private System.Windows.Forms.Button mButtonClose;
      private System.Windows.Forms.Button mButtonRestore;
      private System.Windows.Forms.Button mButtonDelete;
      private System.ComponentModel.Container components = null;

      //Snapshot related members
      private Vmomi.VirtualMachine    mVirtualMachine;
      /// <summary>
      /// Latest value of the machine's snapshot property, set only by OnUpdates; when it is null,
      /// BuildSnapshotTree shows just the machine node and the you-are-here marker.
      /// </summary>
      private Vmomi.Vm.SnapshotInfo  mSnapshotInfo;
      private System.Windows.Forms.Button mButtonDeleteAll;
      private TreeNode mCurrentSnapshotNode = null;
      /// <summary>
      /// Suid of the snapshot to select after a rebuild; it is set from the user's selection in
      /// mTree_AfterSelect, or from the current snapshot during a build while it is still null.
      /// </summary>
      private string   mCurrentSnapshotNodeSuid;
      /// <summary>
      /// Marker node placed under the current snapshot or under the machine node; its Tag is null,
      /// so selecting it clears and disables the detail controls.
      /// </summary>
      private TreeNode mYahNode = null;
      /// <summary>
      /// Handler registered with the permissions manager for this machine; it is kept so it can be
      /// removed before re-registering and again on Dispose.
      /// </summary>
      private NotifyHandler<EntityDisabilityUpdateArgs> mDisabledMethodHandler;
      /// <summary>
      /// Snapshot whose name and description are recorded in mTree_BeforeSelect and applied in
      /// mTree_AfterSelect while mDoRename is set.
      /// </summary>
      private Vmomi.Vm.Snapshot mRenameSnapshot = null;
      private string   mRenameText = null;
      private Label mTextName;
      private System.Windows.Forms.Button mEdit;
      /// <summary>
      /// Snapshot tree last edited through FormTakeSnapshot; Edit stays disabled while this tree is
      /// selected, until OnUpdates clears it.
      /// </summary>
      private Vmomi.Vm.SnapshotTree mEditedTree = null;
      private TextBox mTextDescription;

      private bool   mDoRename;

      public FormManager()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
         DialogsDisplayParams.SetDialogDisplayParams( this );
         // Must follow InitializeComponent, which creates mTree.
         InitImages();
      }

      private void InitImages()
      {
         mTree.ImageList = new ImageList();
         mTree.ImageList.Images.Add( Resource.GetImage("icons/virtualMachine") );
         mTree.ImageList.Images.Add( Resource.GetImage("icons/snapshot") );
         mTree.ImageList.Images.Add( Resource.GetImage("icons/snapshot-poweredOn") );
         mTree.ImageList.Images.Add( Resource.GetImage("icons/snapshot-suspended") );
         mTree.ImageList.Images.Add( Resource.GetImage("icons/snapshot-youarehere") );
      }

      /// <summary>
      /// Must be called before the form is used: the filter needs mVirtualMachine, and the
      /// selection handlers are hooked here rather than in InitializeComponent.
      /// </summary>
      public void Init( Vmomi.VirtualMachine vm )
      {    
         mVirtualMachine = vm;
         mTree.BeforeSelect += new TreeViewCancelEventHandler(this.mTree_BeforeSelect);
         mTree.AfterSelect  += new TreeViewEventHandler(this.mTree_AfterSelect);
         CreateFilter();
      }

      /// <summary>
      /// Called by the permissions manager when disabled methods change; it recomputes only the
      /// three action buttons from the event's entity and method set, with the same checks
      /// RefreshSelection uses. A selection with no Tag, such as the machine root or the marker,
      /// keeps everything disabled.
      /// </summary>
      protected virtual void OnDisabledMethodChange( EntityDisabilityUpdateArgs e )
      {
         if(mTree.SelectedNode == null || mTree.SelectedNode.Tag == null)
         {
            mTextName.Text = "";
            mTextName.Enabled = false;
            mTextDescription.Text = "";
            mTextDescription.Enabled = false;
            mButtonRestore.Enabled = false;
            mButtonDelete.Enabled = false;
            mButtonDeleteAll.Enabled = false;
            return;
         }

         mButtonRestore.Enabled = Common.Util.Helper.HasPrivilege( e.Entity, e.DisabledMethods, MetaTypes.Vmomi.VirtualMachine.RevertToCurrentSnapshot, PrivilegeIds.VirtualMachine.State.RevertToSnapshot );
         mButtonDelete.Enabled = Common.Util.Helper.HasPrivilege( e.Entity, e.DisabledMethods, MetaTypes.Vmomi.VirtualMachine.RemoveAllSnapshots, PrivilegeIds.VirtualMachine.State.RemoveSnapshot );
         // Delete All also requires the Helper host check on the machine to be false, as in
         // RefreshSelection.
         mButtonDeleteAll.Enabled = Common.Util.Helper.HasPrivilege( e.Entity, e.DisabledMethods, MetaTypes.Vmomi.VirtualMachine.RemoveAllSnapshots, PrivilegeIds.VirtualMachine.State.RemoveSnapshot ) && !Common.Util.Helper.IsVMOnVMwareServerHost( mVirtualMachine );
      }

      /// <summary>
      /// Registers a property-collector filter on this machine's snapshot property alone, with
      /// OnUpdates as its callback; Dispose removes it through the same handler.
      /// </summary>
      void CreateFilter()
      {
         UpdatesManager updatesMgr = (UpdatesManager) Common.Globals.Vmomi.Service.UpdatesManager;
         FilterSpec spec = FilterSpec.NewInstance();
         
         ObjectSpec objSpec = ObjectSpec.NewInstance();
         objSpec.Obj = mVirtualMachine;
         
         PropertySpec propSpec = PropertySpec.NewInstance();
         propSpec.Type = typeof( Vmomi.VirtualMachine );         
         propSpec.PathSet.Append( MetaTypes.Vmomi.VirtualMachine.PropertyPath.Snapshot );
         
         spec.ObjectSet.Append( objSpec );
         spec.PropSet.Append( propSpec );

         updatesMgr.CreateFilter( spec, false, new UpdatesHandler( OnUpdates ) );         
      }

      /// <summary>
      /// Receives snapshot property changes. A change replaces the cached info, clears mEditedTree
      /// and re-enables Edit. The form is rebuilt after every batch, even when no snapshot change
      /// was in it.
      /// </summary>
      void OnUpdates( FilterUpdateArray fUpdates )
      {
         VpxDebug.Assert( fUpdates.Count == 1, "Snapshot.FormManager: assuming only one filter is created" );

         ObjectUpdateArray objUpdates = fUpdates[0].ObjectSet; 

         foreach( ObjectUpdate objUpdate in objUpdates )
         {
            foreach( Change change in objUpdate.ChangeSet )
            {
               if ( change.Name == MetaTypes.Vmomi.VirtualMachine.PropertyPath.Snapshot )
               {
                  mSnapshotInfo = (Vmomi.Vm.SnapshotInfo) change.Val;
                  mEditedTree = null;
                  mEdit.Enabled = true;
               }
            }
         }
         RefreshForm();
      }

      /// <summary>
      /// Rebuilds the title and tree, then the detail controls; RefreshSelection must come after
      /// BuildSnapshotTree because it reads the node that the build selected. Errors are shown in a
      /// dialog, and the cursor is restored in finally.
      /// </summary>
      private void RefreshForm()
      {
         try
         {
            Cursor = Cursors.WaitCursor;
            Text = string.Format( Resource.GetString( "Snapshot.FormManager.Snapshots" ), 
                                  Common.Globals.Vmomi.Service.Inventory.GetName(mVirtualMachine));

            BuildSnapshotTree();
            RefreshSelection();
            Cursor = Cursors.Arrow;

         }
         catch (Exception exception)
         {
            VpxClientCommon.Util.Dialogs.ShowException(exception);
         }
         finally
         {
            Cursor = Cursors.Arrow;
         }
      }

      /// <summary>
      /// Rebuilds all nodes from mSnapshotInfo and reselects the node whose snapshot Suid equals
      /// mCurrentSnapshotNodeSuid. Root snapshots are matched here and deeper ones in the recursive
      /// overload; both set mCurrentSnapshotNode.
      /// </summary>
      private void BuildSnapshotTree()
      {
         // When the tree's Tag holds a SnapshotTree, that snapshot's Suid becomes the one to
         // reselect.
         if(mTree.Tag != null)
         {        
            Vmomi.Vm.SnapshotTree rootTree = (Vmomi.Vm.SnapshotTree)mTree.Tag;
            mCurrentSnapshotNodeSuid = rootTree.Snapshot.Suid;
         }

         mTree.Nodes.Clear();

         TreeNode rootNode = new TreeNode();
         rootNode.Text = Common.Globals.Vmomi.Service.Inventory.GetName( mVirtualMachine );
         rootNode.ImageIndex = (int)TreeImages.VirtualMachine;

         if (mSnapshotInfo != null)
         {
            foreach(Vmomi.Vm.SnapshotTree tree in mSnapshotInfo.RootSnapshotList)
            {
               TreeNode subNode = BuildSnapshotTree(tree);
               rootNode.Nodes.Add(subNode);

               if(tree.Snapshot.Suid == mCurrentSnapshotNodeSuid)
               {
                  mCurrentSnapshotNode = subNode;
               }
            }
         
            // The recursive build adds the marker under the current snapshot; the marker goes
            // under the machine node only while mYahNode is still null.
            if(mYahNode == null)
            {
               AddYahNode(rootNode);
            }
         }
         else
         {
            AddYahNode(rootNode);
         }

         mTree.Nodes.Add(rootNode);
         // Selecting a node in code raises the BeforeSelect and AfterSelect handlers hooked in
         // Init.
         mTree.SelectedNode = mCurrentSnapshotNode;
         
         // Expands each ancestor of the marker, from its parent up to the machine node, so the
         // marker is visible.
         for(TreeNode node = mYahNode.Parent; node != null; node = node.Parent)
         {
            node.Expand();
         }
      }

      /// <summary>
      /// Builds the node for one snapshot and, recursively, its children. Example: on the first
      /// build, with snapshot B the current one and a child of root A, building B sets
      /// mCurrentSnapshotNodeSuid to B's Suid. Back in A's loop, B's node then matches and becomes
      /// mCurrentSnapshotNode.
      /// </summary>
      private TreeNode BuildSnapshotTree( Vmomi.Vm.SnapshotTree tree )
      {
         TreeNode node = new TreeNode();
         node.Text = tree.Name;

         // Power state picks the icon: poweredOn gives index 2, suspended gives 3, and any other
         // state gives 1.
         int nImage = 0;
         if(tree.State == Vmomi.VirtualMachine.PowerState.poweredOn)
         {
            nImage = (int)TreeImages.SnapshotPoweredOn;
         }
         else if (tree.State == Vmomi.VirtualMachine.PowerState.suspended)
         {
            nImage = (int)TreeImages.SnapshotSuspended;
         }
         else
         {
            nImage = (int)TreeImages.Snapshot;
         }
         node.ImageIndex = nImage;
         node.SelectedImageIndex = nImage;
         node.Tag        = tree;

         // The current snapshot gets the marker as its first child, before its own child snapshots
         // are added.
         if(   mSnapshotInfo.CurrentSnapshot != null 
            && tree.Snapshot.Suid == mSnapshotInfo.CurrentSnapshot.Suid )
         {
            if(mCurrentSnapshotNodeSuid == null)
            {
               mCurrentSnapshotNodeSuid = tree.Snapshot.Suid;
            }

            AddYahNode(node);
         }

         foreach(Vmomi.Vm.SnapshotTree subTree in tree.ChildSnapshotList)
         {
            TreeNode subNode = BuildSnapshotTree(subTree);
            node.Nodes.Add(subNode);

            if(subTree.Snapshot.Suid == mCurrentSnapshotNodeSuid)
            {
               mCurrentSnapshotNode = subNode;
            }
         }

         return node;
      }

      /// <summary>
      /// Replaces mYahNode with a new marker under the given node; the marker has no Tag.
      /// </summary>
      private void AddYahNode( TreeNode node )
      {
         mYahNode = new TreeNode();
         mYahNode.Text = Resource.GetString("Snapshot.FormManager.URHere");
         mYahNode.ImageIndex = (int)TreeImages.YouAreHere;
         mYahNode.SelectedImageIndex = (int)TreeImages.YouAreHere;
         node.Nodes.Add(mYahNode);
      }

      /// <summary>
      /// Fills the name and description from the selected snapshot and sets control states from
      /// privileges. A selection with no Tag, the machine root or the marker, clears and disables
      /// everything, Edit included.
      /// </summary>
      private void RefreshSelection()
      {
         if(mTree.SelectedNode == null || mTree.SelectedNode.Tag == null)
         {
            mTextName.Text = "";
            mTextName.Enabled = false;
            mTextDescription.Text = "";
            mTextDescription.Enabled = false;
            mButtonRestore.Enabled = false;
            mButtonDelete.Enabled = false;
            mButtonDeleteAll.Enabled = false;
            mEdit.Enabled = false;
            return;
         }
         Vmomi.Vm.SnapshotTree subTree = mTree.SelectedNode.Tag as Vmomi.Vm.SnapshotTree;
         // Edit is off for the snapshot just edited, compared by reference, and whenever the
         // Helper host check is true.
         mEdit.Enabled = mEditedTree != subTree && !Common.Util.Helper.IsVMOnVMwareServerHost( mVirtualMachine );
         mTextName.Text = subTree.Name;
         mTextName.Enabled = Common.Util.Helper.CheckPrivilegeOnEntity( mVirtualMachine, PrivilegeIds.VirtualMachine.State.RenameSnapshot );
         mTextDescription.Text = subTree.Description;
         mTextDescription.Enabled = Common.Util.Helper.CheckPrivilegeOnEntity( mVirtualMachine, PrivilegeIds.VirtualMachine.State.RenameSnapshot );

         // Methods the permissions manager reports as disabled on this machine; HasPrivilege
         // weighs these together with the named privilege.
         MethodNameISet methodSet = Common.Globals.Vmomi.Service.PermissionsManager.MethodsDisabledOnEntity( mVirtualMachine );

         mButtonRestore.Enabled = Common.Util.Helper.HasPrivilege( mVirtualMachine , methodSet, MetaTypes.Vmomi.VirtualMachine.RevertToCurrentSnapshot, PrivilegeIds.VirtualMachine.State.RevertToSnapshot );
         mButtonDelete.Enabled = Common.Util.Helper.HasPrivilege( mVirtualMachine, methodSet, MetaTypes.Vmomi.VirtualMachine.RemoveAllSnapshots, PrivilegeIds.VirtualMachine.State.RemoveSnapshot );
         mButtonDeleteAll.Enabled = Common.Util.Helper.HasPrivilege( mVirtualMachine, methodSet, MetaTypes.Vmomi.VirtualMachine.RemoveAllSnapshots, PrivilegeIds.VirtualMachine.State.RemoveSnapshot ) && !Common.Util.Helper.IsVMOnVMwareServerHost( mVirtualMachine );

         // Removing the previous handler first keeps one registration per form, because this runs
         // on every selection change.
         if( mDisabledMethodHandler != null )
         {
            Common.Globals.Vmomi.Service.PermissionsManager.RemoveHandler(mVirtualMachine, mDisabledMethodHandler);
         }
         mDisabledMethodHandler = new NotifyHandler<EntityDisabilityUpdateArgs>(OnDisabledMethodChange);
         Common.Globals.Vmomi.Service.PermissionsManager.AddHandler(mVirtualMachine, mDisabledMethodHandler);
      }

      /// <summary>
      /// Reverts the machine to the selected snapshot; the tree is not rebuilt here, so the new
      /// current snapshot appears when the filter reports the change.
      /// </summary>
      private void DoGotoSnapshot()
      {
         try
         {
            Cursor = Cursors.WaitCursor;
            Vmomi.Vm.SnapshotTree tree = mTree.SelectedNode.Tag as Vmomi.Vm.SnapshotTree;
            VpxDebug.Assert(tree != null);
            VpxDebug.Assert(tree.Snapshot != null);

            Common.UiCommands.VirtualMachine.GotoSnapshot( mVirtualMachine, tree.Snapshot );
            Cursor = Cursors.Arrow;
         }
         catch (Exception exception)
         {
            VpxClientCommon.Util.Dialogs.ShowException(exception);
         }
         finally
         {
            Cursor = Cursors.Arrow;
         }
      }

      /// <summary>
      /// Deletes the selected snapshot after a Yes/No warning whose default is No. The lock flag is
      /// read from the snapshot's config, and a missing flag counts as unlocked; a locked snapshot
      /// only produces an error message.
      /// </summary>
      private void DoDeleteSnapshot()
      {
         Vmomi.Vm.SnapshotTree tree = mTree.SelectedNode.Tag as Vmomi.Vm.SnapshotTree;
         VpxDebug.Assert(tree != null);
         VpxDebug.Assert(tree.Snapshot != null);

         try
         {
            if ( VpxClientCommon.Util.Dialogs.ShowWarning( 
                     Resource.GetString( "Snapshot.FormManager.DeleteThisSnapshot" ),
                     Resource.GetString( "Snapshot.FormManager.ConfirmDelete" ),
                     MessageBoxButtons.YesNo,
                     MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
               BoolOptional locked = tree.Snapshot.GetConfig().Flags.SnapshotLocked;

               if (locked == null || !(bool)locked)
               {
                  Cursor = Cursors.WaitCursor;
                  tree.Snapshot.Remove(false);
                  Cursor = Cursors.Arrow;
               }
               else
               {
                  VpxClientCommon.Util.Dialogs.ShowError( Resource.GetString( "Snapshot.FormManager.SnapshotLocked") );
               }
            }
         }
         catch (Exception exception)
         {
            VpxClientCommon.Util.Dialogs.ShowException(exception);
         }
         finally
         {
            Cursor = Cursors.Arrow;
         }
      }

      /// <summary>
      /// Removes every snapshot of the machine after a Yes/No warning that defaults to No.
      /// </summary>
      private void DoDeleteAllSnapshots()
      {
         try
         {
            if ( VpxClientCommon.Util.Dialogs.ShowWarning( 
                     Resource.GetString( "Snapshot.FormManager.DeleteSnapshotForVM" ),
                     Resource.GetString( "Snapshot.FormManager.ConfirmDelete" ),
                     MessageBoxButtons.YesNo,
                     MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
               Cursor = Cursors.WaitCursor;
               mVirtualMachine.RemoveAllSnapshots();
               //We don't really have to refresh the form here, but its safer to do that
               //just incase the update from filter fails or is late
               RefreshForm();
               Cursor = Cursors.Arrow;
            }
         }
         catch (Exception exception)
         {
            VpxClientCommon.Util.Dialogs.ShowException(exception);
         }
         finally
         {
            Cursor = Cursors.Arrow;
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
               components.Dispose();
            
            // The handler exists only after a snapshot node has been selected, so both checks
            // guard the removal.
            if( mDisabledMethodHandler != null && mVirtualMachine != null )
            {
               Common.Globals.Vmomi.Service.PermissionsManager.RemoveHandler(mVirtualMachine, mDisabledMethodHandler);
            }
            // The snapshot updates of CreateFilter stop with the form.
            if( mVirtualMachine != null )
            {
               Common.Globals.Vmomi.Service.UpdatesManager.RemoveAssociatedFilters( new UpdatesHandler( OnUpdates ) );
            }
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManager));
         this.panelEx1 = new EvteTo.CustomControls.PanelEx();
         this.mButtonDeleteAll = new System.Windows.Forms.Button();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.mTextDescription = new System.Windows.Forms.TextBox();
         this.staticGroupName = new System.Windows.Forms.GroupBox();
         this.mTextName = new System.Windows.Forms.Label();
         this.mTree = new EvteTo.CustomControls.TreeViewEx();
         this.mButtonDelete = new System.Windows.Forms.Button();
         this.mButtonRestore = new System.Windows.Forms.Button();
         this.mEdit = new System.Windows.Forms.Button();
         this.mButtonHelp = new System.Windows.Forms.Button();
         this.mButtonClose = new System.Windows.Forms.Button();
         this.panelEx1.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.staticGroupName.SuspendLayout();
         this.SuspendLayout();
         // 
         // panelEx1
         //
         resources.ApplyResources(this.panelEx1, "panelEx1");
         this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
         this.panelEx1.Controls.Add(this.mButtonDeleteAll);
         this.panelEx1.Controls.Add(this.groupBox1);
         this.panelEx1.Controls.Add(this.staticGroupName);
         this.panelEx1.Controls.Add(this.mTree);
         this.panelEx1.Controls.Add(this.mButtonDelete);
         this.panelEx1.Controls.Add(this.mButtonRestore);
         this.panelEx1.Controls.Add(this.mEdit);
         this.panelEx1.Name = "panelEx1";
         this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
         // 
         // mButtonDeleteAll
         // 
         resources.ApplyResources(this.mButtonDeleteAll, "mButtonDeleteAll");
         this.mButtonDeleteAll.Name = "mButtonDeleteAll";
         this.mButtonDeleteAll.Click += new System.EventHandler(this.mButtonDeleteAll_Click);
         // 
         // groupBox1
         //
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.mTextDescription);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // mTextDescription
         //
         this.mTextDescription.BackColor = System.Drawing.SystemColors.Control;
         this.mTextDescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
         resources.ApplyResources(this.mTextDescription, "mTextDescription");
         this.mTextDescription.Name = "mTextDescription";
         this.mTextDescription.ReadOnly = true;
         this.mTextDescription.TabStop = false;
         // 
         // staticGroupName
         //
         resources.ApplyResources(this.staticGroupName, "staticGroupName");
         this.staticGroupName.Controls.Add(this.mTextName);
         this.staticGroupName.Name = "staticGroupName";
         this.staticGroupName.TabStop = false;
         // 
         // mTextName
         //
         resources.ApplyResources(this.mTextName, "mTextName");
         this.mTextName.Name = "mTextName";
         // 
         // mTree
         // 
         resources.ApplyResources(this.mTree, "mTree");
         this.mTree.AntiAliasedText = false;
         this.mTree.BackColor = System.Drawing.Color.White;
         this.mTree.DisplayMessage = "";
         this.mTree.ItemHeight = 16;
         this.mTree.MaxLengthInlineEditing = 80;
         this.mTree.Name = "mTree";
         this.mTree.PropagateUp = true;
         this.mTree.SelectionOnly = false;
         this.mTree.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.mTree_BeforeLabelEdit);
         // 
         // mButtonDelete
         // 
         resources.ApplyResources(this.mButtonDelete, "mButtonDelete");
         this.mButtonDelete.Name = "mButtonDelete";
         this.mButtonDelete.Click += new System.EventHandler(this.mButtonDelete_Click);
         // 
         // mButtonRestore
         // 
         resources.ApplyResources(this.mButtonRestore, "mButtonRestore");
         this.mButtonRestore.Name = "mButtonRestore";
         this.mButtonRestore.Click += new System.EventHandler(this.mButtonRestore_Click);
         // 
         // mEdit
         // 
         resources.ApplyResources(this.mEdit, "mEdit");
         this.mEdit.Name = "mEdit";
         this.mEdit.Click += new System.EventHandler(this.mEdit_Click);
         // 
         // mButtonHelp
         // 
         resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
         this.mButtonHelp.Name = "mButtonHelp";
         this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
         // 
         // mButtonClose
         //
         resources.ApplyResources(this.mButtonClose, "mButtonClose");
         this.mButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mButtonClose.Name = "mButtonClose";
         this.mButtonClose.Click += new System.EventHandler(this.mButtonClose_Click);
         // 
         // FormManager
         // 
         this.AcceptButton = this.mButtonClose;
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.mButtonClose;
         this.Controls.Add(this.mButtonClose);
         this.Controls.Add(this.mButtonHelp);
         this.Controls.Add(this.panelEx1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.Name = "FormManager";
         this.panelEx1.ResumeLayout(false);
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.staticGroupName.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      #region "Event Handlers"

      /// <summary>
      /// Also reached through AcceptButton and CancelButton, which InitializeComponent both sets to
      /// the Close button.
      /// </summary>
      private void mButtonClose_Click(object sender, System.EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Runs after the selection has moved. RefreshSelection overwrites the name and description
      /// controls with the new node's values, which is why BeforeSelect captured the old texts
      /// first. The pending rename is then applied to the previously selected snapshot, and
      /// exceptions from Rename are not caught here.
      /// </summary>
      private void mTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
      {
         RefreshSelection();
         if( e.Node.Tag != null)
         {
            // Remembered so that a rebuild from the next update reselects this snapshot.
            mCurrentSnapshotNodeSuid = ((Vmomi.Vm.SnapshotTree)e.Node.Tag).Snapshot.Suid;
         }

         if (mDoRename) 
         {
            mRenameSnapshot.Rename( mRenameText, mRenameTextDescription );
            mDoRename = false;
         }
      } //mTree_AfterSelect

      /// <summary>
      /// Runs while the old node is still selected. If its name or description controls differ from
      /// the snapshot's values, the snapshot and both texts are stored and mDoRename is set for
      /// AfterSelect. When the old selection is empty or has no snapshot Tag, nothing is recorded.
      /// </summary>
      private void mTree_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
      {
         try
         {
            Cursor = Cursors.WaitCursor;
            if (mTree.SelectedNode == null) return;

            SnapshotTree subTree = mTree.SelectedNode.Tag as SnapshotTree;
            if (subTree == null) return;

            if (subTree.Name == mTextName.Text && 
                 subTree.Description == mTextDescription.Text) return;

            mRenameSnapshot = subTree.Snapshot;
            mRenameText = mTextName.Text;
            mRenameTextDescription = mTextDescription.Text;
            mDoRename = true;
         }
         catch(Exception exc)
         {
             VpxClientCommon.Util.Dialogs.ShowException(exc);
             Log.Trace(exc.StackTrace);
         }
         finally
         {
            Cursor = Cursors.Arrow;
         }
      }//mTree_BeforeSelect

      private void mButtonRestore_Click(object sender, System.EventArgs e)
      {
         DoGotoSnapshot();
      }

      private void mButtonDelete_Click(object sender, System.EventArgs e)
      {
         DoDeleteSnapshot();
      }

      private void mButtonDeleteAll_Click(object sender, System.EventArgs e)
      {
         DoDeleteAllSnapshots();
      }

      private void mButtonHelp_Click(object sender, System.EventArgs e)
      {
         Common.Util.Help.OpenHelp( 1132 );
      }

      /// <summary>
      /// Opens FormTakeSnapshot on the selected snapshot. On OK the tree is marked as edited, and
      /// Edit stays disabled until another node is selected or OnUpdates clears the mark.
      /// </summary>
      private void mEdit_Click(object sender, System.EventArgs e)
      {
         try
         {
            if (mTree.SelectedNode == null) return;

            SnapshotTree subTree = mTree.SelectedNode.Tag as SnapshotTree;
            if (subTree == null) return;

            using (FormTakeSnapshot dialog = new FormTakeSnapshot(subTree))
            {
               if( dialog.ShowDialog() == DialogResult.OK )
               {
                  mEditedTree = subTree;
                  mEdit.Enabled = false;
               }
            }
         }
         catch(Exception exc)
         {
            VpxClientCommon.Util.Dialogs.ShowException(exc);
            Log.Trace(exc.StackTrace);
         }
      } //mEdit_Click

      private void mTree_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
      {
         // The machine node is recognised by its image index, because the marker node also has no
         // Tag.
         if( e.Node != null && e.Node.ImageIndex == (int)TreeImages.VirtualMachine )
         {
            e.CancelEdit = true; // don't allow the virtual machine node to be edited
         }
      } //mTree_BeforeLabelEdit

      #endregion //Event Handlers
   }
}
