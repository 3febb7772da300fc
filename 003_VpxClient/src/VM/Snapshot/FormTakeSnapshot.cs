/*
 * A dialog that collects a snapshot name and description, and in create mode a choice about
 * memory, or that renames an existing snapshot in edit mode. The constructor that is called sets
 * the mode. The parameterless and bool constructors leave the snapshot work to the caller, which
 * reads SnapshotName, SnapshotDescription and MemorySnapshot after an OK result. The SnapshotTree
 * constructor fills in the fields and makes the OK handler call Rename on the tree's snapshot
 * itself. In both modes OK refuses a blank name and keeps the dialog open.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Vmomi.Vm;

namespace VpxClient.VM.Snapshot
{
	/// <summary>
	/// Summary description for FormTakeSnapshot.
	/// </summary>
   public class FormTakeSnapshot : System.Windows.Forms.Form
   {
      private System.Windows.Forms.Button mButtonCancel;
      private System.Windows.Forms.Button mButtonHelp;
      private System.Windows.Forms.Button mButtonOk;
      private System.Windows.Forms.GroupBox staticGroupName;
      private System.Windows.Forms.TextBox mTextName;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.TextBox mTextDescription;
      private System.Windows.Forms.CheckBox mSnapshotMemory;
      private SnapshotTree mTree;
      /// <summary>
      /// Only the SnapshotTree constructor sets this. It sends the OK handler down the rename path
      /// instead of just returning OK.
      /// </summary>
      private bool mEdit;
      private System.ComponentModel.Container components;

      public string SnapshotName
      {
         get
         {
            return mTextName.Text;
         }
         set
         {
            mTextName.Text = value;
         }
      }

      public string SnapshotDescription
      {
         get
         {
            return mTextDescription.Text;
         }
         set
         {
            mTextDescription.Text = value;
         }
      }

      public bool MemorySnapshot
      {
         get
         {
            return mSnapshotMemory.Checked;
         }
      }

      ///<summary>
      ///Default constructor
      ///</summary>
	   public FormTakeSnapshot()
	   {
		   InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams( this );
	   }

      ///<summary>
      ///Constructor showing ability to snapshot memory. May be called only for online machines.
      ///</summary>
	   public FormTakeSnapshot( bool canSnapshotMemory )
	   {
		   InitializeComponent();
         VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams( this );
         
         if ( canSnapshotMemory )
         {
            mSnapshotMemory.Checked = true;
         }
         else
         {
            mSnapshotMemory.Checked = false;
            // The box is unchecked and also disabled, so MemorySnapshot stays false for the whole
            // dialog.
            mSnapshotMemory.Enabled = false;
         }
      }

      ///<summary>
      ///Constructor called when expoloting an existing snapshot for edit.
      ///</summary>
      ///<param name="tree">the tree represents the snapshot to edit.</param>
      public FormTakeSnapshot( SnapshotTree tree )
      {
         InitializeComponent();
         this.Text = VpxClient.Common.Localization.Resource.GetString( "Edit.Snapshot" );

         mTree = tree;

         mSnapshotMemory.Visible = false;

         //move buttons as appropriated
         mButtonOk.Location = mButtonCancel.Location;
         // The order matters. OK first takes Cancel's old place, then Cancel takes Help's, so the
         // two visible buttons close the gap left by the hidden Help button.
         mButtonCancel.Location = mButtonHelp.Location;
         mButtonHelp.Visible = false;

         //move buttons up in vertical location
         mButtonOk.Location = new Point(mButtonOk.Location.X, mButtonOk.Location.Y-6);
         mButtonCancel.Location = new Point(mButtonCancel.Location.X, mButtonCancel.Location.Y-6);

         //shorten the dialog
         Height -= mSnapshotMemory.Height;

         mEdit = true;

         mTextName.Text = mTree.Name;
         // The OK handler compares the fields against these starting values to decide whether a
         // rename is needed.
         mTextDescription.Text = mTree.Description;
      }

      protected override void OnActivated( System.EventArgs e )
      {
         base.OnActivated( e );

         // This runs on every activation, so focus goes back to the name box whenever the dialog
         // becomes active again. CanFocus is false for a hidden or disabled box, and Focus is then
         // skipped.
         if ( mTextName.CanFocus )
         {
            mTextName.Focus();
         }
      }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTakeSnapshot));
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mButtonHelp = new System.Windows.Forms.Button();
            this.mButtonOk = new System.Windows.Forms.Button();
            this.staticGroupName = new System.Windows.Forms.GroupBox();
            this.mTextName = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mTextDescription = new System.Windows.Forms.TextBox();
            this.mSnapshotMemory = new System.Windows.Forms.CheckBox();
            this.staticGroupName.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Click += new System.EventHandler(this.mButtonCancel_Click);
            // 
            // mButtonHelp
            // 
            resources.ApplyResources(this.mButtonHelp, "mButtonHelp");
            this.mButtonHelp.Name = "mButtonHelp";
            this.mButtonHelp.Click += new System.EventHandler(this.mButtonHelp_Click);
            // 
            // mButtonOk
            // 
            resources.ApplyResources(this.mButtonOk, "mButtonOk");
            this.mButtonOk.Name = "mButtonOk";
            this.mButtonOk.Click += new System.EventHandler(this.mButtonOk_Click);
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.mTextDescription);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mTextDescription
            // 
            resources.ApplyResources(this.mTextDescription, "mTextDescription");
            this.mTextDescription.Name = "mTextDescription";
            // 
            // mSnapshotMemory
            // 
            resources.ApplyResources(this.mSnapshotMemory, "mSnapshotMemory");
            this.mSnapshotMemory.Name = "mSnapshotMemory";
            // 
            // FormTakeSnapshot
            // 
            this.AcceptButton = this.mButtonOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mSnapshotMemory);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.staticGroupName);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonHelp);
            this.Controls.Add(this.mButtonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormTakeSnapshot";
            this.staticGroupName.ResumeLayout(false);
            this.staticGroupName.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

			}
		#endregion

      private void mButtonOk_Click(object sender, System.EventArgs e)
      {
         //check name
         if ( mTextName.Text.Trim() == string.Empty )
         {
            // Setting DialogResult back to None keeps the dialog open after the error, also when
            // OK was triggered by Enter through AcceptButton. Because of the Trim, a name of only
            // spaces counts as blank.
            DialogResult = DialogResult.None;
            VpxClientCommon.Util.Dialogs.ShowError( VpxClient.Common.Localization.Resource.GetString( "Snapshot.FormTakeSnapshot.NameToContinue" ), VpxClient.Common.Localization.Resource.GetString("Common.Util.Error" ) );
            return;
         }

         if (mEdit == true)
         {
            try
            {
               // If neither field changed, no server call is made and DialogResult is never set to
               // OK, yet the finally block still closes the dialog.
               if ((mTree.Name != mTextName.Text) || (mTree.Description != mTextDescription.Text))
               {
                  System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                  mTree.Snapshot.Rename(mTextName.Text, mTextDescription.Text);
                  DialogResult = DialogResult.OK;
               }
            }
            catch (System.Exception ex)
            {
               // A failed rename is reported here, and the dialog then closes through finally
               // without an OK result.
               VpxClientCommon.Util.Dialogs.ShowException(ex);
            }
            finally
            {
               // This runs on success, on no change and on failure alike. The wait cursor is
               // always reset, and an edit dialog always closes after OK with a non-blank name.
               System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
               Close();
            }
         }
         else
         {
            // In create mode nothing is sent from here; the caller acts on the OK result and the
            // entered values.
            DialogResult = DialogResult.OK;
            Close();
         }
      }

      private void mButtonCancel_Click(object sender, System.EventArgs e)
      {
         DialogResult = DialogResult.Cancel;
         Close();
      }

      private void mButtonHelp_Click(object sender, System.EventArgs e)
      {
         // The cast passes 1133. Edit mode uses the same topic, though its Help button is hidden.
         VpxClient.Common.Util.Help.OpenHelp( (int)HelpIDs.IDH_SNAPSHOT_NEW );
      }
   }
}
