/*
 * A modal picker built from a datastore explorer and a file-name box. The constructor sets the
 * mode flags and the file type. Each change of the explorer's selection copies the file's path
 * into the box. Activating a file or pressing OK runs Accept, which checks the name against the
 * flags, sets Path and File, and closes the dialog with OK. Callers read Path and File only after
 * ShowDialog returns OK; after Cancel, both stay null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Vmomi;
using Vmomi.Host;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;

namespace VpxClientCommon.DatastoreBrowserClient
{
   /// <summary>
   /// The dialog in which the user picks a file of one kind on a datastore, or (when a new file
   /// may be named) types the name of a file to make in the folder shown.
   /// </summary>
   internal class DatastoreBrowseDialog : Form
   {
      #region Fields

      private DatastoreExplorerControl mExplorer;
      private Label mLabelFileName;
      private TextBox mTextFileName;
      private Label mLabelFileType;
      private Button mButtonOK;
      private Button mButtonCancel;
      private Panel mPanelBottom;

      /// <summary>
      /// This is true whenever either constructor flag is set, because a file that must be new has
      /// to be nameable.
      /// </summary>
      private bool mAllowNew;
      private bool mMustBeNew;
      private string mPath;
      private DatastoreBrowser.FileInfo mFile;

      #endregion

      /// <summary>
      /// A dialog for files of the given kind. allowNew lets the user name a file that is not
      /// there; mustBeNew asks for a name no file has yet.
      /// </summary>
      public DatastoreBrowseDialog(IDictionary<Datastore, DatastoreBrowser> browsers, SearchFileTypes type,
                                   bool allowNew, bool mustBeNew)
      {
         InitializeComponent();
         // For example, allowNew false and mustBeNew true makes the box editable, while Accept
         // still refuses a file that is already selected.
         mAllowNew = allowNew || mustBeNew;
         mMustBeNew = mustBeNew;
         // When no new name is allowed, the name can only come from the explorer's selection.
         mTextFileName.ReadOnly = !mAllowNew;
         mLabelFileType.Text = string.Format(Resource.GetString("DatastoreBrowser.FilesOfType"),
                                             Resource.GetString("DatastoreBrowser.Type." + type));
         mExplorer.SetDatastores(browsers);
         mExplorer.FileType = type;
      }

      #region Properties

      /// <summary>The datastore path chosen.</summary>
      public string Path
      {
         get { return mPath; }
      }

      /// <summary>What the browser told of the file chosen; null for a new file.</summary>
      public DatastoreBrowser.FileInfo File
      {
         get { return mFile; }
      }

      #endregion

      #region Event handlers

      private void mExplorer_SelectedFileChanged(object sender, EventArgs e)
      {
         DatastoreBrowser.FileInfo file = mExplorer.SelectedFile;
         if (file != null)
         {
            mTextFileName.Text = file.Path;
         }
         else if (!mAllowNew)
         {
            // With new names allowed, clearing the selection keeps whatever the user typed in the
            // box.
            mTextFileName.Text = string.Empty;
         }
      }

      private void mExplorer_FileActivated(object sender, EventArgs e)
      {
         Accept();
      }

      private void mButtonOK_Click(object sender, EventArgs e)
      {
         Accept();
      }

      /// <summary>Takes the file selected or named; a new name must be valid and, when asked, new.</summary>
      private void Accept()
      {
         string name = mTextFileName.Text.Trim();
         string folder = mExplorer.CurrentFolder;
         // A name made only of blanks trims to empty, so it is refused here as no file.
         if (name.Length == 0 || folder == null)
         {
            Dialogs.ShowError(Resource.GetString("DatastoreBrowser.NoFile"), Text);
            return;
         }
         DatastoreBrowser.FileInfo selected = mExplorer.SelectedFile;
         // Whether the file exists is judged from the selection alone. For example, selection
         // "a.vmdk" and box text " a.vmdk " trim to the same string, so exists is true. A typed
         // name that matches no selected file counts as new.
         bool exists = selected != null && selected.Path == name;
         if (!exists && !mAllowNew)
         {
            Dialogs.ShowError(Resource.GetString("DatastoreBrowser.NoFile"), Text);
            return;
         }
         if (exists && mMustBeNew)
         {
            Dialogs.ShowError(string.Format(Resource.GetString("DatastoreBrowser.FileExists"), name), Text);
            return;
         }
         // This check runs after the existence checks, so the name of a selected file is tested as
         // well.
         if (name.IndexOfAny(new char[] { '/', '\\', '[', ']' }) >= 0)
         {
            Dialogs.ShowError(Resource.GetString("DatastoreBrowser.BadName"), Text);
            return;
         }
         mPath = DatastoreExplorerControl.Combine(folder, name);
         // File is null for a new name, which tells the caller whether the file at Path was
         // already listed by the browser.
         mFile = exists ? selected : null;
         // Setting DialogResult before Close makes ShowDialog return OK; the Cancel button returns
         // Cancel through its own DialogResult and leaves mPath null.
         DialogResult = DialogResult.OK;
         Close();
      }

      #endregion

      #region Layout

      private void InitializeComponent()
      {
         mExplorer = new DatastoreExplorerControl();
         mPanelBottom = new Panel();
         mLabelFileName = new Label();
         mTextFileName = new TextBox();
         mLabelFileType = new Label();
         mButtonOK = new Button();
         mButtonCancel = new Button();
         mPanelBottom.SuspendLayout();
         SuspendLayout();

         mExplorer.Dock = DockStyle.Fill;
         mExplorer.Name = "mExplorer";
         mExplorer.SelectedFileChanged += new EventHandler(mExplorer_SelectedFileChanged);
         mExplorer.FileActivated += new EventHandler(mExplorer_FileActivated);

         mPanelBottom.Dock = DockStyle.Bottom;
         mPanelBottom.Size = new Size(560, 72);
         mPanelBottom.Name = "mPanelBottom";
         mLabelFileName.Text = Resource.GetString("DatastoreBrowser.FileName");
         mLabelFileName.Location = new Point(8, 12);
         mLabelFileName.Size = new Size(90, 16);
         mTextFileName.Location = new Point(100, 8);
         mTextFileName.Size = new Size(360, 20);
         mTextFileName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mTextFileName.Name = "mTextFileName";
         mLabelFileType.Location = new Point(8, 42);
         mLabelFileType.Size = new Size(360, 16);
         mLabelFileType.Name = "mLabelFileType";
         mButtonOK.Text = Resource.GetString("DatastoreBrowser.Open");
         mButtonOK.Location = new Point(472, 6);
         mButtonOK.Size = new Size(80, 24);
         mButtonOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mButtonOK.Name = "mButtonOK";
         mButtonOK.Click += new EventHandler(mButtonOK_Click);
         mButtonCancel.Text = Resource.GetString("DatastoreBrowser.Cancel");
         mButtonCancel.DialogResult = DialogResult.Cancel;
         mButtonCancel.Location = new Point(472, 38);
         mButtonCancel.Size = new Size(80, 24);
         mButtonCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
         mButtonCancel.Name = "mButtonCancel";
         mPanelBottom.Controls.Add(mLabelFileName);
         mPanelBottom.Controls.Add(mTextFileName);
         mPanelBottom.Controls.Add(mLabelFileType);
         mPanelBottom.Controls.Add(mButtonOK);
         mPanelBottom.Controls.Add(mButtonCancel);

         ClientSize = new Size(560, 400);
         Controls.Add(mExplorer);
         Controls.Add(mPanelBottom);
         AcceptButton = mButtonOK;
         CancelButton = mButtonCancel;
         MinimizeBox = false;
         ShowInTaskbar = false;
         StartPosition = FormStartPosition.CenterParent;
         Text = Resource.GetString("DatastoreBrowser.Title");
         Name = "DatastoreBrowseDialog";
         mPanelBottom.ResumeLayout(false);
         ResumeLayout(false);
      }

      #endregion
   }
}
