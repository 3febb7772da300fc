/*
 * A dialog for creating or editing a group's ID and name and for queuing membership changes.
 * OnLoad copies the name and ID from the IGroupInfo given to the constructor, sets the title and
 * read-only state according to EditMode, and shows the member list. The Add and Remove buttons
 * check the typed name against the users collection and record it in one of two pending lists,
 * leaving the group's Users untouched. PopulateUsers merges those lists with the current members
 * for display. OK writes the parsed ID and name back to the group object and marks it dirty, and
 * callers read UsersToAdd and UsersToRemove from the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;

using VpxClientCommon.Util;

using VpxClient.Common.Localization;

using EvteTo.CustomControls;

namespace VpxClient.Host.UsersGroups.Forms
{
   /// <summary>
   /// Summary description for FormEditGroup.
   /// </summary>
   public class FormEditGroup : System.Windows.Forms.Form
   {
	   #region Inner types
     
      /// <summary>
      /// Pairs a user with a membership flag; Checked starts equal to MemberOfGroup and can then
      /// change independently.
      /// </summary>
      private class UserInfoItem
      {
         #region Fields

         private IUserInfo mUserInfo;
         private bool mMemberOfGroup;
         private bool mChecked;

         #endregion

         #region Constructors

         public UserInfoItem(IUserInfo userInfo, bool memberOfGroup)
         {
            mUserInfo = userInfo;
            mMemberOfGroup = memberOfGroup;
            mChecked = mMemberOfGroup;
         }

         #endregion

         #region Properties

         public bool Checked
         {
            get
            {
               return mChecked;
            }
            set
            {
               mChecked = value;
            }
         }

         public bool MemberOfGroup
         {
            get
            {
               return mMemberOfGroup;
            }
            set
            {
               mMemberOfGroup = value;
            }
         }

         public IUserInfo UserInfo
         {
            get
            {
               return mUserInfo;
            }
         }

         #endregion

         #region Public methods

         /// <summary>
         /// Gives the display text: the user's FullName, or an empty string when the user info or
         /// its FullName is null.
         /// </summary>
         public override string ToString()
         {
            if (mUserInfo != null && mUserInfo.FullName != null)
            {
               return mUserInfo.FullName;
            }
            return string.Empty;
         }

         #endregion
      }

	   #endregion
	   #region Fields

	   /// <summary>
	   /// Names the Add and Remove buttons accept; a typed name not found here is rejected with an
	   /// error.
	   /// </summary>
	   private StringCollection mUsers;
	   private IGroupInfo mGroupInfo;
	   private bool mEditMode = true;
	   private bool bManagePrivilege = true;

	   private System.Windows.Forms.GroupBox groupBox1;
	   private System.Windows.Forms.Label label1;
	   private System.Windows.Forms.TextBox mTextBoxGroupName;
	   private System.Windows.Forms.TextBox mTextBoxGroupID;
	   private System.Windows.Forms.Button mButtonOK;
	   private System.Windows.Forms.Button mButtonCancel;
	   private System.Windows.Forms.TextBox mTextBoxUsers;
	   private System.Windows.Forms.Button mButtonAddUser;
	   private System.Windows.Forms.Button mButtonRemoveUser;
	   private System.Windows.Forms.TextBox mTextBoxUser;
	   private PanelEx panelEx1;
	   private System.Windows.Forms.GroupBox staticGroupBoxUsers;
	   private System.Windows.Forms.Label staticUserName;
	   private System.Windows.Forms.Label mLabelGroupID;
	   private System.Windows.Forms.Label mLabelOptional;

	   /// <summary>
	   /// Required designer variable.
	   /// </summary>
	   private System.ComponentModel.Container components = null;

	   /// <summary>
	   /// Pending additions and removals. The click handlers never put a name in both lists: each
	   /// handler cancels an entry in the other list rather than adding to its own.
	   /// </summary>
	   private ArrayList mArrayAddUsers = new ArrayList();
	   private ArrayList mArrayRemUsers = new ArrayList();

	   private int mGroupID = 0;
	   private string mGroupName = string.Empty;
	   private string mGroupDescription = string.Empty;
	   #endregion

	   #region Constructors

	   /// <summary>
	   /// Only stores the references; the controls are filled in OnLoad, so EditMode and
	   /// ManagePrivilege can still be set before the form is shown.
	   /// </summary>
	   public FormEditGroup(IGroupInfo groupInfo, StringCollection users, bool editMode)
	   {
		   //
		   // Required for Windows Form Designer support
		   //
		   InitializeComponent();

		   mGroupInfo = groupInfo;
		   mUsers = users;

		   mEditMode = editMode;
	   }

	   #endregion

	   #region Public methods

	   #endregion

	   #region Properties

	   public bool EditMode
	   {
		   get
		   {
			   return mEditMode;
		   }

		   set
		   {
			   mEditMode = value;
		   }
	   }

	   /// <summary>
	   /// The setter applies the lock at once, and OnLoad applies it again after it has changed the
	   /// text boxes' ReadOnly state.
	   /// </summary>
	   public bool ManagePrivilege
	   {
		   get
		   {
			   return bManagePrivilege;
		   }
		   set
		   {
			   bManagePrivilege =  value;
			   OnManagePrivilegeChanged();
		   }
	   }

	   public ICollection UsersToAdd
	   {
		   get
		   {
			   return mArrayAddUsers;
		   }
	   }

	   public ICollection UsersToRemove
	   {
		   get
		   {
			   return mArrayRemUsers;
		   }
	   }

	   public int GroupID
	   {
		   get
		   {
			   return mGroupID;
		   }

		   set
		   {
			   mGroupID = value;
		   }
	   }

	   public string GroupName
	   {
		   get
		   {
			   return mGroupName;
		   }

		   set
		   {
			   mGroupName = value;
		   }
	   }

	   public string GroupDescription
	   {
		   get
		   {
			   return mGroupDescription;
		   }

		   set
		   {
			   mGroupDescription = value;
		   }
	   }

	   #endregion

	   #region Event handlers

	   #endregion
	   #region UI handlers

       /// <summary>
       /// Only locks controls down; setting ManagePrivilege back to true does not re-enable them
       /// here.
       /// </summary>
       void OnManagePrivilegeChanged()
       {
           if (!ManagePrivilege)
           {
               this.mButtonAddUser.Enabled = this.mButtonRemoveUser.Enabled = this.mButtonOK.Enabled = false;
               this.mTextBoxGroupID.ReadOnly = this.mTextBoxGroupName.ReadOnly = this.mTextBoxUser.ReadOnly = true;
           }
       }

	   /// <summary>
	   /// Clean up any resources being used.
	   /// </summary>
	   protected override void Dispose( bool disposing )
	   {
		   if( disposing )
		   {
			   if(components != null)
			   {
				   components.Dispose();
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
		   System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormEditGroup));
		   this.groupBox1 = new System.Windows.Forms.GroupBox();
		   this.mLabelOptional = new System.Windows.Forms.Label();
		   this.mLabelGroupID = new System.Windows.Forms.Label();
		   this.mTextBoxGroupID = new System.Windows.Forms.TextBox();
		   this.mTextBoxGroupName = new System.Windows.Forms.TextBox();
		   this.label1 = new System.Windows.Forms.Label();
		   this.mButtonOK = new System.Windows.Forms.Button();
		   this.mButtonCancel = new System.Windows.Forms.Button();
		   this.mTextBoxUsers = new System.Windows.Forms.TextBox();
		   this.mButtonAddUser = new System.Windows.Forms.Button();
		   this.mButtonRemoveUser = new System.Windows.Forms.Button();
		   this.mTextBoxUser = new System.Windows.Forms.TextBox();
		   this.panelEx1 = new EvteTo.CustomControls.PanelEx();
		   this.staticGroupBoxUsers = new System.Windows.Forms.GroupBox();
		   this.staticUserName = new System.Windows.Forms.Label();
		   this.groupBox1.SuspendLayout();
		   this.panelEx1.SuspendLayout();
		   this.staticGroupBoxUsers.SuspendLayout();
		   this.SuspendLayout();
		   // 
		   // groupBox1
		   // 
		   this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
		   this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
		   this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
		   this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
		   this.groupBox1.Controls.Add(this.mLabelOptional);
		   this.groupBox1.Controls.Add(this.mLabelGroupID);
		   this.groupBox1.Controls.Add(this.mTextBoxGroupID);
		   this.groupBox1.Controls.Add(this.mTextBoxGroupName);
		   this.groupBox1.Controls.Add(this.label1);
		   this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
		   this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
		   this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
		   this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
		   this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
		   this.groupBox1.Name = "groupBox1";
		   this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
		   this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
		   this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
		   this.groupBox1.TabStop = false;
		   this.groupBox1.Text = resources.GetString("groupBox1.Text");
		   this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
		   // 
		   // mLabelOptional
		   // 
		   this.mLabelOptional.AccessibleDescription = resources.GetString("mLabelOptional.AccessibleDescription");
		   this.mLabelOptional.AccessibleName = resources.GetString("mLabelOptional.AccessibleName");
		   this.mLabelOptional.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelOptional.Anchor")));
		   this.mLabelOptional.AutoSize = ((bool)(resources.GetObject("mLabelOptional.AutoSize")));
		   this.mLabelOptional.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelOptional.Dock")));
		   this.mLabelOptional.Enabled = ((bool)(resources.GetObject("mLabelOptional.Enabled")));
		   this.mLabelOptional.Font = ((System.Drawing.Font)(resources.GetObject("mLabelOptional.Font")));
		   this.mLabelOptional.Image = ((System.Drawing.Image)(resources.GetObject("mLabelOptional.Image")));
		   this.mLabelOptional.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelOptional.ImageAlign")));
		   this.mLabelOptional.ImageIndex = ((int)(resources.GetObject("mLabelOptional.ImageIndex")));
		   this.mLabelOptional.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelOptional.ImeMode")));
		   this.mLabelOptional.Location = ((System.Drawing.Point)(resources.GetObject("mLabelOptional.Location")));
		   this.mLabelOptional.Name = "mLabelOptional";
		   this.mLabelOptional.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelOptional.RightToLeft")));
		   this.mLabelOptional.Size = ((System.Drawing.Size)(resources.GetObject("mLabelOptional.Size")));
		   this.mLabelOptional.TabIndex = ((int)(resources.GetObject("mLabelOptional.TabIndex")));
		   this.mLabelOptional.Text = resources.GetString("mLabelOptional.Text");
		   this.mLabelOptional.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelOptional.TextAlign")));
		   this.mLabelOptional.Visible = ((bool)(resources.GetObject("mLabelOptional.Visible")));
		   // 
		   // mLabelGroupID
		   // 
		   this.mLabelGroupID.AccessibleDescription = resources.GetString("mLabelGroupID.AccessibleDescription");
		   this.mLabelGroupID.AccessibleName = resources.GetString("mLabelGroupID.AccessibleName");
		   this.mLabelGroupID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelGroupID.Anchor")));
		   this.mLabelGroupID.AutoSize = ((bool)(resources.GetObject("mLabelGroupID.AutoSize")));
		   this.mLabelGroupID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelGroupID.Dock")));
		   this.mLabelGroupID.Enabled = ((bool)(resources.GetObject("mLabelGroupID.Enabled")));
		   this.mLabelGroupID.Font = ((System.Drawing.Font)(resources.GetObject("mLabelGroupID.Font")));
		   this.mLabelGroupID.Image = ((System.Drawing.Image)(resources.GetObject("mLabelGroupID.Image")));
		   this.mLabelGroupID.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelGroupID.ImageAlign")));
		   this.mLabelGroupID.ImageIndex = ((int)(resources.GetObject("mLabelGroupID.ImageIndex")));
		   this.mLabelGroupID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelGroupID.ImeMode")));
		   this.mLabelGroupID.Location = ((System.Drawing.Point)(resources.GetObject("mLabelGroupID.Location")));
		   this.mLabelGroupID.Name = "mLabelGroupID";
		   this.mLabelGroupID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelGroupID.RightToLeft")));
		   this.mLabelGroupID.Size = ((System.Drawing.Size)(resources.GetObject("mLabelGroupID.Size")));
		   this.mLabelGroupID.TabIndex = ((int)(resources.GetObject("mLabelGroupID.TabIndex")));
		   this.mLabelGroupID.Text = resources.GetString("mLabelGroupID.Text");
		   this.mLabelGroupID.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelGroupID.TextAlign")));
		   this.mLabelGroupID.Visible = ((bool)(resources.GetObject("mLabelGroupID.Visible")));
		   // 
		   // mTextBoxGroupID
		   // 
		   this.mTextBoxGroupID.AccessibleDescription = resources.GetString("mTextBoxGroupID.AccessibleDescription");
		   this.mTextBoxGroupID.AccessibleName = resources.GetString("mTextBoxGroupID.AccessibleName");
		   this.mTextBoxGroupID.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxGroupID.Anchor")));
		   this.mTextBoxGroupID.AutoSize = ((bool)(resources.GetObject("mTextBoxGroupID.AutoSize")));
		   this.mTextBoxGroupID.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxGroupID.BackgroundImage")));
		   this.mTextBoxGroupID.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxGroupID.Dock")));
		   this.mTextBoxGroupID.Enabled = ((bool)(resources.GetObject("mTextBoxGroupID.Enabled")));
		   this.mTextBoxGroupID.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxGroupID.Font")));
		   this.mTextBoxGroupID.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxGroupID.ImeMode")));
		   this.mTextBoxGroupID.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxGroupID.Location")));
		   this.mTextBoxGroupID.MaxLength = ((int)(resources.GetObject("mTextBoxGroupID.MaxLength")));
		   this.mTextBoxGroupID.Multiline = ((bool)(resources.GetObject("mTextBoxGroupID.Multiline")));
		   this.mTextBoxGroupID.Name = "mTextBoxGroupID";
		   this.mTextBoxGroupID.PasswordChar = ((char)(resources.GetObject("mTextBoxGroupID.PasswordChar")));
		   this.mTextBoxGroupID.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxGroupID.RightToLeft")));
		   this.mTextBoxGroupID.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxGroupID.ScrollBars")));
		   this.mTextBoxGroupID.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxGroupID.Size")));
		   this.mTextBoxGroupID.TabIndex = ((int)(resources.GetObject("mTextBoxGroupID.TabIndex")));
		   this.mTextBoxGroupID.Text = resources.GetString("mTextBoxGroupID.Text");
		   this.mTextBoxGroupID.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxGroupID.TextAlign")));
		   this.mTextBoxGroupID.Visible = ((bool)(resources.GetObject("mTextBoxGroupID.Visible")));
		   this.mTextBoxGroupID.WordWrap = ((bool)(resources.GetObject("mTextBoxGroupID.WordWrap")));
		   this.mTextBoxGroupID.KeyPress+=new KeyPressEventHandler(mTextBoxGroupID_KeyPress);
		   this.mTextBoxGroupID.TextChanged += new System.EventHandler(this.mTextBoxGroupID_TextChanged);
		   // 
		   // mTextBoxGroupName
		   // 
		   this.mTextBoxGroupName.AccessibleDescription = resources.GetString("mTextBoxGroupName.AccessibleDescription");
		   this.mTextBoxGroupName.AccessibleName = resources.GetString("mTextBoxGroupName.AccessibleName");
		   this.mTextBoxGroupName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxGroupName.Anchor")));
		   this.mTextBoxGroupName.AutoSize = ((bool)(resources.GetObject("mTextBoxGroupName.AutoSize")));
		   this.mTextBoxGroupName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxGroupName.BackgroundImage")));
		   this.mTextBoxGroupName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxGroupName.Dock")));
		   this.mTextBoxGroupName.Enabled = ((bool)(resources.GetObject("mTextBoxGroupName.Enabled")));
		   this.mTextBoxGroupName.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxGroupName.Font")));
		   this.mTextBoxGroupName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxGroupName.ImeMode")));
		   this.mTextBoxGroupName.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxGroupName.Location")));
		   this.mTextBoxGroupName.MaxLength = ((int)(resources.GetObject("mTextBoxGroupName.MaxLength")));
		   this.mTextBoxGroupName.Multiline = ((bool)(resources.GetObject("mTextBoxGroupName.Multiline")));
		   this.mTextBoxGroupName.Name = "mTextBoxGroupName";
		   this.mTextBoxGroupName.PasswordChar = ((char)(resources.GetObject("mTextBoxGroupName.PasswordChar")));
		   this.mTextBoxGroupName.ReadOnly = true;
		   this.mTextBoxGroupName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxGroupName.RightToLeft")));
		   this.mTextBoxGroupName.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxGroupName.ScrollBars")));
		   this.mTextBoxGroupName.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxGroupName.Size")));
		   this.mTextBoxGroupName.TabIndex = ((int)(resources.GetObject("mTextBoxGroupName.TabIndex")));
		   this.mTextBoxGroupName.Text = resources.GetString("mTextBoxGroupName.Text");
		   this.mTextBoxGroupName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxGroupName.TextAlign")));
		   this.mTextBoxGroupName.Visible = ((bool)(resources.GetObject("mTextBoxGroupName.Visible")));
		   this.mTextBoxGroupName.WordWrap = ((bool)(resources.GetObject("mTextBoxGroupName.WordWrap")));
		   this.mTextBoxGroupName.TextChanged += new System.EventHandler(this.mTextBoxGroupName_TextChanged);
		   // 
		   // label1
		   // 
		   this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
		   this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
		   this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
		   this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
		   this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
		   this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
		   this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
		   this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
		   this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
		   this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
		   this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
		   this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
		   this.label1.Name = "label1";
		   this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
		   this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
		   this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
		   this.label1.Text = resources.GetString("label1.Text");
		   this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
		   this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
		   // 
		   // mButtonOK
		   // 
		   this.mButtonOK.AccessibleDescription = resources.GetString("mButtonOK.AccessibleDescription");
		   this.mButtonOK.AccessibleName = resources.GetString("mButtonOK.AccessibleName");
		   this.mButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonOK.Anchor")));
		   this.mButtonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonOK.BackgroundImage")));
		   this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
		   this.mButtonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonOK.Dock")));
		   this.mButtonOK.Enabled = ((bool)(resources.GetObject("mButtonOK.Enabled")));
		   this.mButtonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonOK.FlatStyle")));
		   this.mButtonOK.Font = ((System.Drawing.Font)(resources.GetObject("mButtonOK.Font")));
		   this.mButtonOK.Image = ((System.Drawing.Image)(resources.GetObject("mButtonOK.Image")));
		   this.mButtonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonOK.ImageAlign")));
		   this.mButtonOK.ImageIndex = ((int)(resources.GetObject("mButtonOK.ImageIndex")));
		   this.mButtonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonOK.ImeMode")));
		   this.mButtonOK.Location = ((System.Drawing.Point)(resources.GetObject("mButtonOK.Location")));
		   this.mButtonOK.Name = "mButtonOK";
		   this.mButtonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonOK.RightToLeft")));
		   this.mButtonOK.Size = ((System.Drawing.Size)(resources.GetObject("mButtonOK.Size")));
		   this.mButtonOK.TabIndex = ((int)(resources.GetObject("mButtonOK.TabIndex")));
		   this.mButtonOK.Text = resources.GetString("mButtonOK.Text");
		   this.mButtonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonOK.TextAlign")));
		   this.mButtonOK.Visible = ((bool)(resources.GetObject("mButtonOK.Visible")));
		   this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
		   // 
		   // mButtonCancel
		   // 
		   this.mButtonCancel.AccessibleDescription = resources.GetString("mButtonCancel.AccessibleDescription");
		   this.mButtonCancel.AccessibleName = resources.GetString("mButtonCancel.AccessibleName");
		   this.mButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonCancel.Anchor")));
		   this.mButtonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonCancel.BackgroundImage")));
		   this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		   this.mButtonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonCancel.Dock")));
		   this.mButtonCancel.Enabled = ((bool)(resources.GetObject("mButtonCancel.Enabled")));
		   this.mButtonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonCancel.FlatStyle")));
		   this.mButtonCancel.Font = ((System.Drawing.Font)(resources.GetObject("mButtonCancel.Font")));
		   this.mButtonCancel.Image = ((System.Drawing.Image)(resources.GetObject("mButtonCancel.Image")));
		   this.mButtonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonCancel.ImageAlign")));
		   this.mButtonCancel.ImageIndex = ((int)(resources.GetObject("mButtonCancel.ImageIndex")));
		   this.mButtonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonCancel.ImeMode")));
		   this.mButtonCancel.Location = ((System.Drawing.Point)(resources.GetObject("mButtonCancel.Location")));
		   this.mButtonCancel.Name = "mButtonCancel";
		   this.mButtonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonCancel.RightToLeft")));
		   this.mButtonCancel.Size = ((System.Drawing.Size)(resources.GetObject("mButtonCancel.Size")));
		   this.mButtonCancel.TabIndex = ((int)(resources.GetObject("mButtonCancel.TabIndex")));
		   this.mButtonCancel.Text = resources.GetString("mButtonCancel.Text");
		   this.mButtonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonCancel.TextAlign")));
		   this.mButtonCancel.Visible = ((bool)(resources.GetObject("mButtonCancel.Visible")));
		   // 
		   // mTextBoxUsers
		   // 
		   this.mTextBoxUsers.AccessibleDescription = resources.GetString("mTextBoxUsers.AccessibleDescription");
		   this.mTextBoxUsers.AccessibleName = resources.GetString("mTextBoxUsers.AccessibleName");
		   this.mTextBoxUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxUsers.Anchor")));
		   this.mTextBoxUsers.AutoSize = ((bool)(resources.GetObject("mTextBoxUsers.AutoSize")));
		   this.mTextBoxUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxUsers.BackgroundImage")));
		   this.mTextBoxUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxUsers.Dock")));
		   this.mTextBoxUsers.Enabled = ((bool)(resources.GetObject("mTextBoxUsers.Enabled")));
		   this.mTextBoxUsers.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxUsers.Font")));
		   this.mTextBoxUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxUsers.ImeMode")));
		   this.mTextBoxUsers.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxUsers.Location")));
		   this.mTextBoxUsers.MaxLength = ((int)(resources.GetObject("mTextBoxUsers.MaxLength")));
		   this.mTextBoxUsers.Multiline = ((bool)(resources.GetObject("mTextBoxUsers.Multiline")));
		   this.mTextBoxUsers.Name = "mTextBoxUsers";
		   this.mTextBoxUsers.PasswordChar = ((char)(resources.GetObject("mTextBoxUsers.PasswordChar")));
		   this.mTextBoxUsers.ReadOnly = true;
		   this.mTextBoxUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxUsers.RightToLeft")));
		   this.mTextBoxUsers.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxUsers.ScrollBars")));
		   this.mTextBoxUsers.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxUsers.Size")));
		   this.mTextBoxUsers.TabIndex = ((int)(resources.GetObject("mTextBoxUsers.TabIndex")));
		   this.mTextBoxUsers.Text = resources.GetString("mTextBoxUsers.Text");
		   this.mTextBoxUsers.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxUsers.TextAlign")));
		   this.mTextBoxUsers.Visible = ((bool)(resources.GetObject("mTextBoxUsers.Visible")));
		   this.mTextBoxUsers.WordWrap = ((bool)(resources.GetObject("mTextBoxUsers.WordWrap")));
		   // 
		   // mButtonAddUser
		   // 
		   this.mButtonAddUser.AccessibleDescription = resources.GetString("mButtonAddUser.AccessibleDescription");
		   this.mButtonAddUser.AccessibleName = resources.GetString("mButtonAddUser.AccessibleName");
		   this.mButtonAddUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonAddUser.Anchor")));
		   this.mButtonAddUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonAddUser.BackgroundImage")));
		   this.mButtonAddUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonAddUser.Dock")));
		   this.mButtonAddUser.Enabled = ((bool)(resources.GetObject("mButtonAddUser.Enabled")));
		   this.mButtonAddUser.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonAddUser.FlatStyle")));
		   this.mButtonAddUser.Font = ((System.Drawing.Font)(resources.GetObject("mButtonAddUser.Font")));
		   this.mButtonAddUser.Image = ((System.Drawing.Image)(resources.GetObject("mButtonAddUser.Image")));
		   this.mButtonAddUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonAddUser.ImageAlign")));
		   this.mButtonAddUser.ImageIndex = ((int)(resources.GetObject("mButtonAddUser.ImageIndex")));
		   this.mButtonAddUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonAddUser.ImeMode")));
		   this.mButtonAddUser.Location = ((System.Drawing.Point)(resources.GetObject("mButtonAddUser.Location")));
		   this.mButtonAddUser.Name = "mButtonAddUser";
		   this.mButtonAddUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonAddUser.RightToLeft")));
		   this.mButtonAddUser.Size = ((System.Drawing.Size)(resources.GetObject("mButtonAddUser.Size")));
		   this.mButtonAddUser.TabIndex = ((int)(resources.GetObject("mButtonAddUser.TabIndex")));
		   this.mButtonAddUser.Text = resources.GetString("mButtonAddUser.Text");
		   this.mButtonAddUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonAddUser.TextAlign")));
		   this.mButtonAddUser.Visible = ((bool)(resources.GetObject("mButtonAddUser.Visible")));
		   this.mButtonAddUser.Click += new System.EventHandler(this.mButtonAddUser_Click);
		   // 
		   // mButtonRemoveUser
		   // 
		   this.mButtonRemoveUser.AccessibleDescription = resources.GetString("mButtonRemoveUser.AccessibleDescription");
		   this.mButtonRemoveUser.AccessibleName = resources.GetString("mButtonRemoveUser.AccessibleName");
		   this.mButtonRemoveUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonRemoveUser.Anchor")));
		   this.mButtonRemoveUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonRemoveUser.BackgroundImage")));
		   this.mButtonRemoveUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonRemoveUser.Dock")));
		   this.mButtonRemoveUser.Enabled = ((bool)(resources.GetObject("mButtonRemoveUser.Enabled")));
		   this.mButtonRemoveUser.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonRemoveUser.FlatStyle")));
		   this.mButtonRemoveUser.Font = ((System.Drawing.Font)(resources.GetObject("mButtonRemoveUser.Font")));
		   this.mButtonRemoveUser.Image = ((System.Drawing.Image)(resources.GetObject("mButtonRemoveUser.Image")));
		   this.mButtonRemoveUser.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonRemoveUser.ImageAlign")));
		   this.mButtonRemoveUser.ImageIndex = ((int)(resources.GetObject("mButtonRemoveUser.ImageIndex")));
		   this.mButtonRemoveUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonRemoveUser.ImeMode")));
		   this.mButtonRemoveUser.Location = ((System.Drawing.Point)(resources.GetObject("mButtonRemoveUser.Location")));
		   this.mButtonRemoveUser.Name = "mButtonRemoveUser";
		   this.mButtonRemoveUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonRemoveUser.RightToLeft")));
		   this.mButtonRemoveUser.Size = ((System.Drawing.Size)(resources.GetObject("mButtonRemoveUser.Size")));
		   this.mButtonRemoveUser.TabIndex = ((int)(resources.GetObject("mButtonRemoveUser.TabIndex")));
		   this.mButtonRemoveUser.Text = resources.GetString("mButtonRemoveUser.Text");
		   this.mButtonRemoveUser.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonRemoveUser.TextAlign")));
		   this.mButtonRemoveUser.Visible = ((bool)(resources.GetObject("mButtonRemoveUser.Visible")));
		   this.mButtonRemoveUser.Click += new System.EventHandler(this.mButtonRemoveUser_Click);
		   // 
		   // mTextBoxUser
		   // 
		   this.mTextBoxUser.AccessibleDescription = resources.GetString("mTextBoxUser.AccessibleDescription");
		   this.mTextBoxUser.AccessibleName = resources.GetString("mTextBoxUser.AccessibleName");
		   this.mTextBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextBoxUser.Anchor")));
		   this.mTextBoxUser.AutoSize = ((bool)(resources.GetObject("mTextBoxUser.AutoSize")));
		   this.mTextBoxUser.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextBoxUser.BackgroundImage")));
		   this.mTextBoxUser.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextBoxUser.Dock")));
		   this.mTextBoxUser.Enabled = ((bool)(resources.GetObject("mTextBoxUser.Enabled")));
		   this.mTextBoxUser.Font = ((System.Drawing.Font)(resources.GetObject("mTextBoxUser.Font")));
		   this.mTextBoxUser.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextBoxUser.ImeMode")));
		   this.mTextBoxUser.Location = ((System.Drawing.Point)(resources.GetObject("mTextBoxUser.Location")));
		   this.mTextBoxUser.MaxLength = ((int)(resources.GetObject("mTextBoxUser.MaxLength")));
		   this.mTextBoxUser.Multiline = ((bool)(resources.GetObject("mTextBoxUser.Multiline")));
		   this.mTextBoxUser.Name = "mTextBoxUser";
		   this.mTextBoxUser.PasswordChar = ((char)(resources.GetObject("mTextBoxUser.PasswordChar")));
		   this.mTextBoxUser.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextBoxUser.RightToLeft")));
		   this.mTextBoxUser.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextBoxUser.ScrollBars")));
		   this.mTextBoxUser.Size = ((System.Drawing.Size)(resources.GetObject("mTextBoxUser.Size")));
		   this.mTextBoxUser.TabIndex = ((int)(resources.GetObject("mTextBoxUser.TabIndex")));
		   this.mTextBoxUser.Text = resources.GetString("mTextBoxUser.Text");
		   this.mTextBoxUser.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextBoxUser.TextAlign")));
		   this.mTextBoxUser.Visible = ((bool)(resources.GetObject("mTextBoxUser.Visible")));
		   this.mTextBoxUser.WordWrap = ((bool)(resources.GetObject("mTextBoxUser.WordWrap")));
		   this.mTextBoxUser.TextChanged += new System.EventHandler(this.mTextBoxUser_TextChanged);
		   // 
		   // panelEx1
		   // 
		   this.panelEx1.AccessibleDescription = resources.GetString("panelEx1.AccessibleDescription");
		   this.panelEx1.AccessibleName = resources.GetString("panelEx1.AccessibleName");
		   this.panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelEx1.Anchor")));
		   this.panelEx1.AutoScroll = ((bool)(resources.GetObject("panelEx1.AutoScroll")));
		   this.panelEx1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMargin")));
		   this.panelEx1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelEx1.AutoScrollMinSize")));
		   this.panelEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.BackgroundImage")));
		   this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
		   this.panelEx1.Controls.Add(this.groupBox1);
		   this.panelEx1.Controls.Add(this.mTextBoxUsers);
		   this.panelEx1.Controls.Add(this.staticGroupBoxUsers);
		   this.panelEx1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelEx1.Dock")));
		   this.panelEx1.Enabled = ((bool)(resources.GetObject("panelEx1.Enabled")));
		   this.panelEx1.Font = ((System.Drawing.Font)(resources.GetObject("panelEx1.Font")));
		   this.panelEx1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelEx1.ImeMode")));
		   this.panelEx1.Location = ((System.Drawing.Point)(resources.GetObject("panelEx1.Location")));
		   this.panelEx1.Name = "panelEx1";
		   this.panelEx1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelEx1.RightToLeft")));
		   this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
		   this.panelEx1.Size = ((System.Drawing.Size)(resources.GetObject("panelEx1.Size")));
		   this.panelEx1.TabIndex = ((int)(resources.GetObject("panelEx1.TabIndex")));
		   this.panelEx1.Text = resources.GetString("panelEx1.Text");
		   this.panelEx1.Visible = ((bool)(resources.GetObject("panelEx1.Visible")));
		   // 
		   // staticGroupBoxUsers
		   // 
		   this.staticGroupBoxUsers.AccessibleDescription = resources.GetString("staticGroupBoxUsers.AccessibleDescription");
		   this.staticGroupBoxUsers.AccessibleName = resources.GetString("staticGroupBoxUsers.AccessibleName");
		   this.staticGroupBoxUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticGroupBoxUsers.Anchor")));
		   this.staticGroupBoxUsers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("staticGroupBoxUsers.BackgroundImage")));
		   this.staticGroupBoxUsers.Controls.Add(this.staticUserName);
		   this.staticGroupBoxUsers.Controls.Add(this.mButtonAddUser);
		   this.staticGroupBoxUsers.Controls.Add(this.mButtonRemoveUser);
		   this.staticGroupBoxUsers.Controls.Add(this.mTextBoxUser);
		   this.staticGroupBoxUsers.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticGroupBoxUsers.Dock")));
		   this.staticGroupBoxUsers.Enabled = ((bool)(resources.GetObject("staticGroupBoxUsers.Enabled")));
		   this.staticGroupBoxUsers.Font = ((System.Drawing.Font)(resources.GetObject("staticGroupBoxUsers.Font")));
		   this.staticGroupBoxUsers.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticGroupBoxUsers.ImeMode")));
		   this.staticGroupBoxUsers.Location = ((System.Drawing.Point)(resources.GetObject("staticGroupBoxUsers.Location")));
		   this.staticGroupBoxUsers.Name = "staticGroupBoxUsers";
		   this.staticGroupBoxUsers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticGroupBoxUsers.RightToLeft")));
		   this.staticGroupBoxUsers.Size = ((System.Drawing.Size)(resources.GetObject("staticGroupBoxUsers.Size")));
		   this.staticGroupBoxUsers.TabIndex = ((int)(resources.GetObject("staticGroupBoxUsers.TabIndex")));
		   this.staticGroupBoxUsers.TabStop = false;
		   this.staticGroupBoxUsers.Text = resources.GetString("staticGroupBoxUsers.Text");
		   this.staticGroupBoxUsers.Visible = ((bool)(resources.GetObject("staticGroupBoxUsers.Visible")));
		   // 
		   // staticUserName
		   // 
		   this.staticUserName.AccessibleDescription = resources.GetString("staticUserName.AccessibleDescription");
		   this.staticUserName.AccessibleName = resources.GetString("staticUserName.AccessibleName");
		   this.staticUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticUserName.Anchor")));
		   this.staticUserName.AutoSize = ((bool)(resources.GetObject("staticUserName.AutoSize")));
		   this.staticUserName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticUserName.Dock")));
		   this.staticUserName.Enabled = ((bool)(resources.GetObject("staticUserName.Enabled")));
		   this.staticUserName.Font = ((System.Drawing.Font)(resources.GetObject("staticUserName.Font")));
		   this.staticUserName.Image = ((System.Drawing.Image)(resources.GetObject("staticUserName.Image")));
		   this.staticUserName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticUserName.ImageAlign")));
		   this.staticUserName.ImageIndex = ((int)(resources.GetObject("staticUserName.ImageIndex")));
		   this.staticUserName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticUserName.ImeMode")));
		   this.staticUserName.Location = ((System.Drawing.Point)(resources.GetObject("staticUserName.Location")));
		   this.staticUserName.Name = "staticUserName";
		   this.staticUserName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticUserName.RightToLeft")));
		   this.staticUserName.Size = ((System.Drawing.Size)(resources.GetObject("staticUserName.Size")));
		   this.staticUserName.TabIndex = ((int)(resources.GetObject("staticUserName.TabIndex")));
		   this.staticUserName.Text = resources.GetString("staticUserName.Text");
		   this.staticUserName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticUserName.TextAlign")));
		   this.staticUserName.Visible = ((bool)(resources.GetObject("staticUserName.Visible")));
		   // 
		   // FormEditGroup
		   // 
		   this.AcceptButton = this.mButtonOK;
		   this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
		   this.AccessibleName = resources.GetString("$this.AccessibleName");
		   this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
		   this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
		   this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
		   this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
		   this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
		   this.CancelButton = this.mButtonCancel;
		   this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
		   this.Controls.Add(this.panelEx1);
		   this.Controls.Add(this.mButtonCancel);
		   this.Controls.Add(this.mButtonOK);
		   this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
		   this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
		   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		   this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		   this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
		   this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
		   this.MaximizeBox = false;
		   this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
		   this.MinimizeBox = false;
		   this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
		   this.Name = "FormEditGroup";
		   this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
		   this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
		   this.Text = resources.GetString("$this.Text");
		   this.groupBox1.ResumeLayout(false);
		   this.panelEx1.ResumeLayout(false);
		   this.staticGroupBoxUsers.ResumeLayout(false);
		   this.ResumeLayout(false);

	   }
		#endregion

	   protected override void OnLoad(EventArgs e)
	   {
		   base.OnLoad (e);
		   VpxClient.Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);
		   if (mGroupInfo != null)
		   {
			   GroupName = mGroupInfo.GroupName;
			   GroupID = mGroupInfo.GroupID;

			   // Not in edit mode means a new group, so the ID and name become editable.
			   if (!EditMode)
			   {
				   this.mTextBoxGroupName.ReadOnly = false;
				   this.mTextBoxGroupID.ReadOnly = false;
				   this.Text = Resource.GetString("Forms.FormEditGroup.NewGroup");
			   }
			   else
			   {
				   this.mTextBoxGroupName.ReadOnly = true;
				   this.mTextBoxGroupID.ReadOnly = true;
				   this.Text = String.Format(Resource.GetString("Forms.FormEditGroup.EditGroup"),
																		  mGroupInfo.GroupName);
				   // In edit mode the optional hint is hidden and the ID box is widened to match
				   // the name box.
				   this.mLabelOptional.Visible	= false;
				   this.mTextBoxGroupID.Width		= this.mTextBoxGroupName.Width;
			   }
		   }

		   PopulateUsers();

		   this.mTextBoxGroupName.Text = GroupName;
		   if (mEditMode)
		   {
			   this.mTextBoxGroupID.Text = GroupID.ToString();
		   }
		   else
		   {
			   // For a new group the ID box starts empty, which ParseGroupID reads as 0, so it
			   // passes validation.
			   this.mTextBoxGroupID.Text = string.Empty;
			   this.mTextBoxGroupID.Focus();
		   }
		   // These run after the text boxes are filled so the button states match their contents;
		   // the privilege check runs last so it overrides the ReadOnly values set above.
		   UpdateButtonOKEnabled();
		   UpdateAddRemoveUserButtons();
		   OnManagePrivilegeChanged();
	   }

	   /// <summary>
	   /// Lists pending additions first, then current members not pending removal, joined by ", ".
	   /// Example: members {a, b}, additions {c}, removals {b} gives "c, a".
	   /// </summary>
	   private void PopulateUsers()
	   {
		   StringCollection users = mGroupInfo.Users;

		   System.Text.StringBuilder stBuilder = new System.Text.StringBuilder();
		   int count = 0;

		   foreach (string s in mArrayAddUsers)
		   {
				// The count decides whether a separator is needed, so the first name gets no
				// leading comma.
				if (count > 0)
				{
					stBuilder.Append(", ");
				}
				stBuilder.Append(s);
				count++;
		   }

		   foreach (string s in users)
		   {
			   if (!mArrayRemUsers.Contains(s))
			   {
					if (count > 0)
					{
						stBuilder.Append(", ");
					}
					stBuilder.Append(s);
					count++;
			   }
		   }

		   this.mTextBoxUsers.Text = stBuilder.ToString();
	   }

	   /// <summary>
	   /// The OK button's DialogResult closes the dialog after this runs. The group object is
	   /// updated in place, and the pending user lists are left for the caller.
	   /// </summary>
	   private void mButtonOK_Click(object sender, System.EventArgs e)
	   {
		   GroupID = ParseGroupID();
		   GroupName = this.mTextBoxGroupName.Text;
		   mGroupInfo.GroupName = GroupName;
		   mGroupInfo.GroupID = GroupID;
		   mGroupInfo.IsDirty = true;
	   }

	   /// <summary>
	   /// Returns 0 for empty text and -1 for text that doesn't parse, such as a number beyond
	   /// Int32 range, because the parse exception is swallowed. Examples: "12" gives 12, "" gives
	   /// 0, "99999999999" gives -1.
	   /// </summary>
	   private int ParseGroupID()
	   {
		   int groupID = -1;
		   if (this.mTextBoxGroupID.Text.Length > 0)
		   {
			   try
			   {
				   groupID = Int32.Parse(this.mTextBoxGroupID.Text);
			   }
			   catch (System.Exception)
			   {
			   }
		   }
		   else
		   {
			   groupID = 0;
		   }
		   return groupID;
	   }

	   private bool ValidateGroupID()
	   {
		   int groupID = ParseGroupID();
		   // Only the -1 failure value is negative, because the key filter blocks a minus sign.
		   return groupID >= 0;
	   }

	   private bool ValidateGroupName()
	   {
		   return (this.mTextBoxGroupName.Text.Length > 0);
	   }

	   private void UpdateButtonOKEnabled()
	   {
		   bool b = ValidateGroupID();
		   bool c	= ValidateGroupName();
		   // OK requires a valid ID, a non-empty name and the manage privilege.
		   this.mButtonOK.Enabled = b && c && ManagePrivilege;
	   }

	   private void UpdateAddRemoveUserButtons()
	   {
		   // The text is trimmed only for this check. The click handlers compare the untrimmed
		   // text, so a name with surrounding spaces enables the buttons but must still match
		   // exactly.
		   string text = this.mTextBoxUser.Text.Trim();
		   this.mButtonAddUser.Enabled = this.mButtonRemoveUser.Enabled = (text.Length > 0) && ManagePrivilege;
	   }

	   private void mTextBoxGroupName_TextChanged(object sender, System.EventArgs e)
	   {
		   UpdateButtonOKEnabled();
	   }

	   private void mTextBoxGroupID_TextChanged(object sender, System.EventArgs e)
	   {
		   UpdateButtonOKEnabled();
	   }

	   private void mButtonAddUser_Click(object sender, System.EventArgs e)
	   {
		   // Read user name
		   string userName = this.mTextBoxUser.Text;
		   
		   // Rejects names that are not in the users collection, using exact string equality.
		   if (!mUsers.Contains(userName))
		   {
			   string message = Resource.GetString("Forms.FormEditGroup.UserNot");
			   string caption = Resource.GetString("Forms.FormEditGroup.AddUser");
			   Dialogs.ShowError(message, caption);
			   return;
		   }

		   // A name already pending addition is ignored and the text box keeps its contents.
		   // Adding a name that is pending removal cancels that removal instead, and a current
		   // member is not added again.
		   if (!mArrayAddUsers.Contains(userName))
		   {
			   if (mArrayRemUsers.Contains(userName))
			   {
				   mArrayRemUsers.Remove(userName);
			   }
			   else if (!mGroupInfo.Users.Contains(userName))
			   {
				   mArrayAddUsers.Add(userName);
			   }
			   mTextBoxUser.Text = string.Empty;
			   PopulateUsers();
		   }
	   }

	   /// <summary>
	   /// Mirrors the Add handler. A pending addition is cancelled; otherwise the name is queued
	   /// for removal, even if it is not a current member.
	   /// </summary>
	   private void mButtonRemoveUser_Click(object sender, System.EventArgs e)
	   {
		   string userName = this.mTextBoxUser.Text;

		   if (!mUsers.Contains(userName))
		   {
			   string caption = Resource.GetString("Forms.FormEditGroup.RemoveUser");
			   string message = Resource.GetString("Forms.FormEditGroup.UserNot");
			   Dialogs.ShowError(message, caption);
			   return;
		   }

		   // A name that is already pending removal changes nothing, and the text box keeps its
		   // contents.
		   if (!mArrayRemUsers.Contains(userName))
		   {
			   if (!mArrayAddUsers.Contains(userName))
			   {
				   mArrayRemUsers.Add(userName);
			   }
			   else
			   {
				   mArrayAddUsers.Remove(userName);
			   }
			   mTextBoxUser.Text = string.Empty;
			   PopulateUsers();
		   }
	   }

	   private void mTextBoxUser_TextChanged(object sender, System.EventArgs e)
	   {
		   UpdateAddRemoveUserButtons();
	   }

	   private void mTextBoxGroupID_KeyPress(object sender, KeyPressEventArgs e)
	   {	
		   // Lets through only digits and control keys such as Backspace, so a minus sign or
		   // letters cannot be typed.
		   if(!Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar))
			   e.Handled = true;
	   }
	   #endregion
   }
}
