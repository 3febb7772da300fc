/*
 * Provides a modal dialog that adds a new user account or edits an existing one. The constructor
 * copies the login, full name and UID from an IUserInfo, switches the controls to the add or edit
 * layout, and records the names of all known groups. OnLoad fills the fields in edit mode, and
 * every text or checkbox change re-runs validation to enable or disable OK. Group membership
 * changes are kept as pending add and remove lists, checked against the known groups, and shown
 * merged with the user's current groups. OK writes the name, login, UID, shell access and
 * change-password flag back into the same IUserInfo, while the password and pending group changes
 * are exposed as properties for the caller to read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClientCommon.Util;
using VpxClient.Common;
using VmomiSupport;
using Vmomi;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.Host.UsersGroups.Forms
{
    public class FormEditUser : System.Windows.Forms.Form
    {
        private Button mButtonOK;
        private Button mButtonCancel;
        private TextBox mTextBoxConfirm;
        private TextBox mTextBoxPassword;
        private TextBox mTextBoxUserID;
        private TextBox mTextBoxUserName;
        private TextBox mTextBoxLogin;
        private GroupBox groupBox3;
        private TextBox mTextBoxGroups;
        private TextBox mTextBoxGroupAdd;
        private CheckBox mCheckBoxChangePassword;
        private Button mButtonRemoveGroup;
        private Button mButtonAddGroup;
        private ComboBox mComboBoxGroupRemove;
        private System.ComponentModel.Container components = null;
        private PanelEx panelEx1;
        private Label mLabelUserID;
        private GroupBox mGroupBoxPassword;
        private Label mLabelConfirm;
        private Label mLabelPassword;
        private GroupBox mGroupBoxUserInfo;
        private Label mLabelLogin;
        private Label mLabelUserName;
        private Label mLabelGroups;
        private Label label1;
        /// <summary>
        /// Set by AttachUsersEditor and used there only for the manage-users privilege check.
        /// </summary>
        private IUsersEditor mUserEditor;
        /// <summary>
        /// The user record being edited: its values seed the fields, its GroupNames seed the group
        /// lists, and TransferUserInput writes the results back into it in place.
        /// </summary>
        private IUserInfo mUserInfo;
        private int mUserID;
        /// <summary>
        /// Names of every group passed to the constructor; the add-group button accepts a name only
        /// if it appears here, compared case-sensitively.
        /// </summary>
        private ArrayList mExistingGroups;
        private CheckBox mCheckBoxAllowShellAccess;
        private GroupBox groupBox1;

        /// <summary>
        /// True edits an existing user and false adds a new one; this picks the layout in the
        /// constructor and decides whether ValidatePassword requires a password.
        /// </summary>
        private bool mEditMode = true;

        /// <summary>
        /// Stays true unless OnLoad finds a single-host connection whose capability reports no
        /// shell access support, in which case the shell access box is hidden and ShellAccess is
        /// written as false.
        /// </summary>
        private bool mSetShellAccess = true;

        /// <summary>
        /// Once set, EnableButtonOK keeps OK disabled whatever validation says, because it runs
        /// again on every edit.
        /// </summary>
        private bool mPrivilegeDisabled = false;


        // User Login property
        private string mUserLogin = String.Empty;

        public string UserLogin 
        {
            get { return mUserLogin;  }
            set { mUserLogin = value; }
        }
                
        // User Name property
        private string mUserName = String.Empty;

        public string UserName 
        {
            get { return mUserName;  }
            set { mUserName = value; }
        }

        // Password property
        private string mPassword = String.Empty;

        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        public bool EditMode 
        {
            get { return mEditMode; } 
            set { mEditMode = value; }
        }


        /// <summary>
        /// Pending group changes: mGroupsToRemove holds current memberships to drop and
        /// mGroupsToAdd holds known groups to join; the add and remove handlers cancel an opposite
        /// pending entry first, so a name is kept in only one list.
        /// </summary>
        private ArrayList mGroupsToRemove = new ArrayList();
        private ArrayList mGroupsToAdd    = new ArrayList();

        /// <summary>
        /// Returns a copy, so callers cannot change the pending list through it.
        /// </summary>
        public ICollection GroupsToRemove
        {
            get 
            {  
                return mGroupsToRemove.Clone() as ICollection;                 
            }
        }

        public ICollection GroupsToAdd
        {
            get 
            {  
                return mGroupsToAdd.Clone() as ICollection;   
            }
        }
        
        // User ID property
        public int UserID 
        {
            get { return mUserID;  }
            set { mUserID = value; }
        }

        private string mPrimaryGroup = String.Empty;
        public string PrimaryGroup
        {
            get { return mPrimaryGroup; }
            set { mPrimaryGroup = value; }
        }
                                
        /// <summary>
        /// InitializeComponent must run first because the mode switch touches the controls, and
        /// mUserInfo must be set before SwitchToEditMode reads its LoginName; each element of
        /// groups is cast to IGroupInfo by the foreach.
        /// </summary>
        public FormEditUser( IUserInfo userInfo, ICollection groups, bool editMode )
        {
            InitializeComponent();
            EditMode  = editMode;
            mUserInfo = userInfo;           
            AttachUserInfo(mUserInfo);
            
            // Switch form if edit mode 
            if ( EditMode ) 
            {
                SwitchToEditMode();
            }
            else
            {
                SwitchToAddMode();
            }
            
            // Save existing group names
            mExistingGroups = new ArrayList( groups.Count );
            foreach( IGroupInfo info in groups )
            {
                mExistingGroups.Add( info.GroupName );
            }
        }

        /// <summary>
        /// In add mode the UID field is shown, the change-password box is hidden and both password
        /// fields stay enabled, so ValidatePassword requires a matching, non-empty password.
        /// </summary>
        private void SwitchToAddMode()
        {
            //change text in the window
            this.Text = Resource.GetString("Forms.FormEditUser.AddNewUser");

            //enable Uid control
            mTextBoxUserID.Visible = true;
            mLabelUserID.Visible = true;

            //disable change password control
            mCheckBoxChangePassword.Visible = false;

            //enable password 
            mTextBoxPassword.Enabled = true;
            mTextBoxConfirm.Enabled = true;


            //enable modification of login
            mTextBoxLogin.ReadOnly = false;
        }

        /// <summary>
        /// In edit mode the password fields stay disabled until the change-password box is checked,
        /// and the login cannot be edited.
        /// </summary>
        private void SwitchToEditMode()
        {
            // change the title of the form
            this.Text = String.Format( Resource.GetString("Forms.FormEditUser.EditUser"), mUserInfo.LoginName );

            // uncheck the change password control
            mCheckBoxChangePassword.Checked = false;

            // disable password text fiels  
            mTextBoxPassword.Enabled = false;
            mTextBoxConfirm.Enabled = false;

            // disable modification of login
            mTextBoxLogin.ReadOnly = true;
        }
                   
        
        /// <summary>
        /// A null editor leaves every control enabled; without the privilege the form is made
        /// read-only and OK stays off.
        /// </summary>
        public void AttachUsersEditor( IUsersEditor usersEditor )
        {
            mUserEditor = usersEditor;
            if (mUserEditor != null)
            {
                if (!mUserEditor.CheckManageUsersPrivilege())
                {
                    OnPrivilegeDisabled();
                }
            }
        }
        
        /// <summary>
        /// Disables every editing control, and the flag keeps later calls to EnableButtonOK from
        /// turning OK back on.
        /// </summary>
        private void OnPrivilegeDisabled()
        {
            mPrivilegeDisabled = true;
            mButtonAddGroup.Enabled = false;
            mButtonOK.Enabled = false;
            mButtonRemoveGroup.Enabled = false;
            mComboBoxGroupRemove.Enabled = false;
            mTextBoxConfirm.Enabled = false;
            mTextBoxGroupAdd.Enabled = false;
            mTextBoxGroups.ReadOnly = true;
            mTextBoxLogin.ReadOnly = true;
            mTextBoxPassword.Enabled = false;
            mTextBoxUserID.ReadOnly = true;
            mTextBoxUserName.ReadOnly = true;
            mCheckBoxChangePassword.Enabled = false;
            mCheckBoxAllowShellAccess.Enabled = false;
        }
        
        /// <summary>
        /// Copies only login, full name and UID; Password keeps its empty default, so in edit mode
        /// TransferData fills the password box with an empty string.
        /// </summary>
        private void AttachUserInfo( IUserInfo info )
        {
            this.UserLogin = info.LoginName;
            this.UserName  = info.FullName;          
            this.UserID    = info.UserID;            
        }                                        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditUser));
            this.mGroupBoxUserInfo = new System.Windows.Forms.GroupBox();
            this.mTextBoxLogin = new System.Windows.Forms.TextBox();
            this.mLabelLogin = new System.Windows.Forms.Label();
            this.mTextBoxUserID = new System.Windows.Forms.TextBox();
            this.mLabelUserID = new System.Windows.Forms.Label();
            this.mTextBoxUserName = new System.Windows.Forms.TextBox();
            this.mLabelUserName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.mTextBoxConfirm = new System.Windows.Forms.TextBox();
            this.mLabelConfirm = new System.Windows.Forms.Label();
            this.mTextBoxPassword = new System.Windows.Forms.TextBox();
            this.mLabelPassword = new System.Windows.Forms.Label();
            this.mButtonOK = new System.Windows.Forms.Button();
            this.mButtonCancel = new System.Windows.Forms.Button();
            this.mCheckBoxChangePassword = new System.Windows.Forms.CheckBox();
            this.mGroupBoxPassword = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.mLabelGroups = new System.Windows.Forms.Label();
            this.mButtonRemoveGroup = new System.Windows.Forms.Button();
            this.mComboBoxGroupRemove = new System.Windows.Forms.ComboBox();
            this.mButtonAddGroup = new System.Windows.Forms.Button();
            this.mTextBoxGroupAdd = new System.Windows.Forms.TextBox();
            this.mTextBoxGroups = new System.Windows.Forms.TextBox();
            this.panelEx1 = new EvteTo.CustomControls.PanelEx();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mCheckBoxAllowShellAccess = new System.Windows.Forms.CheckBox();
            this.mGroupBoxUserInfo.SuspendLayout();
            this.mGroupBoxPassword.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGroupBoxUserInfo
            // 
            this.mGroupBoxUserInfo.Controls.Add(this.mTextBoxLogin);
            this.mGroupBoxUserInfo.Controls.Add(this.mLabelLogin);
            this.mGroupBoxUserInfo.Controls.Add(this.mTextBoxUserID);
            this.mGroupBoxUserInfo.Controls.Add(this.mLabelUserID);
            this.mGroupBoxUserInfo.Controls.Add(this.mTextBoxUserName);
            this.mGroupBoxUserInfo.Controls.Add(this.mLabelUserName);
            this.mGroupBoxUserInfo.Controls.Add(this.label1);
            resources.ApplyResources(this.mGroupBoxUserInfo, "mGroupBoxUserInfo");
            this.mGroupBoxUserInfo.Name = "mGroupBoxUserInfo";
            this.mGroupBoxUserInfo.TabStop = false;
            // 
            // mTextBoxLogin
            // 
            resources.ApplyResources(this.mTextBoxLogin, "mTextBoxLogin");
            this.mTextBoxLogin.Name = "mTextBoxLogin";
            this.mTextBoxLogin.TextChanged += new System.EventHandler(this.mTextBoxes_TextChanged);
            // 
            // mLabelLogin
            // 
            resources.ApplyResources(this.mLabelLogin, "mLabelLogin");
            this.mLabelLogin.Name = "mLabelLogin";
            // 
            // mTextBoxUserID
            // 
            resources.ApplyResources(this.mTextBoxUserID, "mTextBoxUserID");
            this.mTextBoxUserID.Name = "mTextBoxUserID";
            this.mTextBoxUserID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mTextBoxUserID_KeyPress);
            this.mTextBoxUserID.TextChanged += new System.EventHandler(this.mTextBoxes_TextChanged);
            // 
            // mLabelUserID
            // 
            resources.ApplyResources(this.mLabelUserID, "mLabelUserID");
            this.mLabelUserID.Name = "mLabelUserID";
            // 
            // mTextBoxUserName
            // 
            resources.ApplyResources(this.mTextBoxUserName, "mTextBoxUserName");
            this.mTextBoxUserName.Name = "mTextBoxUserName";
            this.mTextBoxUserName.TextChanged += new System.EventHandler(this.mTextBoxes_TextChanged);
            // 
            // mLabelUserName
            // 
            resources.ApplyResources(this.mLabelUserName, "mLabelUserName");
            this.mLabelUserName.Name = "mLabelUserName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mTextBoxConfirm
            // 
            resources.ApplyResources(this.mTextBoxConfirm, "mTextBoxConfirm");
            this.mTextBoxConfirm.Name = "mTextBoxConfirm";
            this.mTextBoxConfirm.TextChanged += new System.EventHandler(this.mTextBoxes_TextChanged);
            // 
            // mLabelConfirm
            // 
            resources.ApplyResources(this.mLabelConfirm, "mLabelConfirm");
            this.mLabelConfirm.Name = "mLabelConfirm";
            // 
            // mTextBoxPassword
            // 
            resources.ApplyResources(this.mTextBoxPassword, "mTextBoxPassword");
            this.mTextBoxPassword.Name = "mTextBoxPassword";
            this.mTextBoxPassword.TextChanged += new System.EventHandler(this.mTextBoxes_TextChanged);
            // 
            // mLabelPassword
            // 
            resources.ApplyResources(this.mLabelPassword, "mLabelPassword");
            this.mLabelPassword.Name = "mLabelPassword";
            // 
            // mButtonOK
            // 
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.Click += new System.EventHandler(this.mButtonOK_Click);
            // 
            // mButtonCancel
            // 
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            // 
            // mCheckBoxChangePassword
            // 
            resources.ApplyResources(this.mCheckBoxChangePassword, "mCheckBoxChangePassword");
            this.mCheckBoxChangePassword.Name = "mCheckBoxChangePassword";
            this.mCheckBoxChangePassword.CheckedChanged += new System.EventHandler(this.mCheckBoxChangePassword_CheckedChanged);
            // 
            // mGroupBoxPassword
            // 
            this.mGroupBoxPassword.Controls.Add(this.mTextBoxConfirm);
            this.mGroupBoxPassword.Controls.Add(this.mLabelConfirm);
            this.mGroupBoxPassword.Controls.Add(this.mTextBoxPassword);
            this.mGroupBoxPassword.Controls.Add(this.mLabelPassword);
            resources.ApplyResources(this.mGroupBoxPassword, "mGroupBoxPassword");
            this.mGroupBoxPassword.Name = "mGroupBoxPassword";
            this.mGroupBoxPassword.TabStop = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.mLabelGroups);
            this.groupBox3.Controls.Add(this.mButtonRemoveGroup);
            this.groupBox3.Controls.Add(this.mComboBoxGroupRemove);
            this.groupBox3.Controls.Add(this.mButtonAddGroup);
            this.groupBox3.Controls.Add(this.mTextBoxGroupAdd);
            this.groupBox3.Controls.Add(this.mTextBoxGroups);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // mLabelGroups
            // 
            resources.ApplyResources(this.mLabelGroups, "mLabelGroups");
            this.mLabelGroups.Name = "mLabelGroups";
            // 
            // mButtonRemoveGroup
            // 
            resources.ApplyResources(this.mButtonRemoveGroup, "mButtonRemoveGroup");
            this.mButtonRemoveGroup.Name = "mButtonRemoveGroup";
            this.mButtonRemoveGroup.Click += new System.EventHandler(this.mButtonRemoveGroup_Click);
            // 
            // mComboBoxGroupRemove
            // 
            this.mComboBoxGroupRemove.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.mComboBoxGroupRemove, "mComboBoxGroupRemove");
            this.mComboBoxGroupRemove.Name = "mComboBoxGroupRemove";
            this.mComboBoxGroupRemove.SelectedIndexChanged += new System.EventHandler(this.mComboBoxGroupRemove_SelectedIndexChanged);
            // 
            // mButtonAddGroup
            // 
            resources.ApplyResources(this.mButtonAddGroup, "mButtonAddGroup");
            this.mButtonAddGroup.Name = "mButtonAddGroup";
            this.mButtonAddGroup.Click += new System.EventHandler(this.mButtonAddGroup_Click);
            // 
            // mTextBoxGroupAdd
            // 
            resources.ApplyResources(this.mTextBoxGroupAdd, "mTextBoxGroupAdd");
            this.mTextBoxGroupAdd.Name = "mTextBoxGroupAdd";
            this.mTextBoxGroupAdd.TextChanged += new System.EventHandler(this.mTextBoxGroupAdd_TextChanged);
            // 
            // mTextBoxGroups
            // 
            resources.ApplyResources(this.mTextBoxGroups, "mTextBoxGroups");
            this.mTextBoxGroups.Name = "mTextBoxGroups";
            this.mTextBoxGroups.ReadOnly = true;
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.BorderStyleEx = System.Windows.Forms.Border3DStyle.Raised;
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Controls.Add(this.mCheckBoxChangePassword);
            this.panelEx1.Controls.Add(this.groupBox3);
            this.panelEx1.Controls.Add(this.mGroupBoxUserInfo);
            this.panelEx1.Controls.Add(this.mGroupBoxPassword);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Side = System.Windows.Forms.Border3DSide.All;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mCheckBoxAllowShellAccess);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mCheckBoxAllowShellAccess
            // 
            resources.ApplyResources(this.mCheckBoxAllowShellAccess, "mCheckBoxAllowShellAccess");
            this.mCheckBoxAllowShellAccess.Name = "mCheckBoxAllowShellAccess";
            this.mCheckBoxAllowShellAccess.CheckedChanged += new System.EventHandler(this.mCheckBoxAllowShellAccess_CheckedChanged);
            // 
            // FormEditUser
            // 
            this.AcceptButton = this.mButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditUser";
            this.mGroupBoxUserInfo.ResumeLayout(false);
            this.mGroupBoxUserInfo.PerformLayout();
            this.mGroupBoxPassword.ResumeLayout(false);
            this.mGroupBoxPassword.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// Fields are filled only in edit mode, so add mode starts with empty inputs; OK and the
        /// group buttons are then enabled from the loaded state.
        /// </summary>
        override protected void OnLoad( EventArgs e )
        {
            base.OnLoad (e);
            DialogsDisplayParams.SetDialogDisplayParams(this);
            // populate controls
            if ( EditMode ) 
            {
                TransferData();
            }
            
            EnableButtonOK();
            
            this.mButtonAddGroup.Enabled    = mTextBoxGroupAdd.Text.Length > 0;
            this.mButtonRemoveGroup.Enabled = this.mComboBoxGroupRemove.SelectedIndex >= 0;

            // The shell access capability is read only for a single-host connection; otherwise
            // mSetShellAccess keeps its default of true.
            if (Globals.Vmomi.Service.Inventory.IsSingleHost)
            {
                IHostSystem hs = Globals.Vmomi.Service.Inventory.SingleHost;
                Vmomi.Capability cap = Globals.Vmomi.ServiceInstance.GetCapability();
                this.mSetShellAccess = cap.UserShellAccessSupported;
            }

            if (!mSetShellAccess)
            {
                groupBox1.Visible = false;
                // Shrinks the dialog by the hidden box's height plus 4 pixels of spacing so no
                // empty gap remains.
                this.Height -= groupBox1.Height + 4; // height includes spacing
            }
        }

        /// <summary>
        /// OK is enabled only when the privilege was not revoked and the input validates.
        /// </summary>
        private void EnableButtonOK()
        {
            mButtonOK.Enabled = !mPrivilegeDisabled && ValidateUserInput();
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler has copied the
        /// input into mUserInfo and the properties.
        /// </summary>
        private void mButtonOK_Click(object sender, EventArgs e)
        {
            TransferUserInput();
        }

        /// <summary>
        /// UID and role are fixed to true, so only the login and password checks decide the result.
        /// </summary>
        private bool ValidateUserInput()
        {
            bool bUID      = true;
            bool bLogin    = ValidateLogin();
            bool bRole     = true;
            bool bPassword = ValidatePassword();
            return (bUID && bLogin && bRole && bPassword);
        }
        
        private bool ValidateUserID()
        {
            return ParseUserID() > 0;
        }

        /// <summary>
        /// Returns -1 when the box is empty or its text does not parse, for example on overflow;
        /// "500" gives 500 and "" gives -1.
        /// </summary>
        private int ParseUserID()
        {
            int iUserID = -1;
            if ( mTextBoxUserID.Text.Length > 0 )
            {                      
                try
                {
                    iUserID =  Int32.Parse( mTextBoxUserID.Text );
                }
                catch( System.Exception )
                {
                }
            }

            return iUserID;           
        }
        
        private bool ValidateUserName()
        {
            return mTextBoxUserName.Text.Length > 0;
        }
        
        /// <summary>
        /// The login must be non-empty and entirely lowercase: "admin" passes, while "Admin" fails
        /// because ToLower changes it.
        /// </summary>
        private bool ValidateLogin()
        {
            if (mTextBoxLogin.Text.Length == 0)
            {
                return false;
            }
            if ( mTextBoxLogin.Text.ToLower() != mTextBoxLogin.Text)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// In edit mode with the box unchecked, no password is needed; otherwise both boxes must
        /// match and be non-empty, so "abc"/"abc" passes and ""/"" fails.
        /// </summary>
        private bool ValidatePassword()
        {
            if ( EditMode && !mCheckBoxChangePassword.Checked )
            {
                return true;
            }
                        
            return mTextBoxPassword.Text == mTextBoxConfirm.Text && 
                   String.Empty != mTextBoxPassword.Text;
        }

        /// <summary>
        /// Name and login are trimmed, but the password is taken as typed and kept only in the
        /// Password property, not in mUserInfo.
        /// </summary>
        private void TransferUserInput()
        {
            UserID    = ParseUserID();
            UserName  = mTextBoxUserName.Text.Trim();
            UserLogin = mTextBoxLogin.Text.Trim();
            Password  = mTextBoxPassword.Text;
            
            // update UserInfo
            mUserInfo.FullName  = UserName;
            mUserInfo.LoginName = UserLogin;
            
            // Set the uid only if the user has changed it
            if ( UserID >= 0 && UserID != mUserInfo.UserID )
            {
                mUserInfo.UserID = UserID;
                mUserInfo.UserIDSpecified = true;
            } else {
				mUserInfo.UserIDSpecified = false;
			}

            // When shell access is not supported, ShellAccess is always sent as false, whatever
            // the hidden checkbox holds.
            if (this.mSetShellAccess)
            {
                mUserInfo.ShellAccess = this.mCheckBoxAllowShellAccess.Checked;
            } 
            else
            {
                mUserInfo.ShellAccess = false;
            }
            mUserInfo.ChangePassword = mCheckBoxChangePassword.Checked;
        }

        /// <summary>
        /// Setting these texts raises TextChanged, and each change re-runs EnableButtonOK; the
        /// groups text comes from mUserInfo.Groups here, and from GroupNames after any later add or
        /// remove.
        /// </summary>
        private void TransferData()
        {
            // Transfer data to the user dialog
            mTextBoxUserID.Text = UserID.ToString();
            mTextBoxUserName.Text   = UserName;
            mTextBoxLogin.Text  = UserLogin;
            mTextBoxPassword.Text = Password;
            this.mTextBoxGroups.Text = this.mUserInfo.Groups;

            this.mCheckBoxAllowShellAccess.Checked = mUserInfo.ShellAccess;

            
            PopulateComboBoxGroupRemove();
            
        }
       
        /// <summary>
        /// Builds a comma-separated list of current groups minus pending removals, followed by
        /// pending additions: current {a, b}, remove {b} and add {c} give "a, c".
        /// </summary>
        private void PopulateTextBoxGroups()
        {
            if (mUserInfo != null)
            {
                ICollection groupsNames = mUserInfo.GroupNames;
                string buffer = String.Empty;
                foreach( string groupName in groupsNames )
                {
                    if ( !mGroupsToRemove.Contains( groupName ) )
                    {
                        if ( String.Empty != buffer )
                        {
                            buffer += ", ";
                        }
                        buffer += groupName;
                    }                                  
                }

                foreach( string groupName in mGroupsToAdd )
                {
                    if ( String.Empty != buffer )
                    {
                        buffer += ", ";
                    }
                    buffer += groupName;
                }

                this.mTextBoxGroups.Text = buffer;                
            }
        }
        
        /// <summary>
        /// Fills the combo with the same set of names shown in the groups text box; Items.Clear
        /// also drops the selection, so the remove button ends up disabled.
        /// </summary>
        private void PopulateComboBoxGroupRemove()
        {
            mComboBoxGroupRemove.Items.Clear();
            string groupName;            
            foreach( object group in this.mUserInfo.GroupNames )
            {
                groupName = group.ToString();   
                if ( !mGroupsToRemove.Contains( groupName ) )
                {
                    mComboBoxGroupRemove.Items.Add( group );
                }
            }

            // items from mGroupsToAdd list are never in mGroupsToRemove list
            string toAddGroupName;
            foreach( object toAddGroup in mGroupsToAdd )
            {
                toAddGroupName = toAddGroup.ToString(); 
                VpxDebug.Assert( !mGroupsToRemove.Contains( toAddGroupName ) );
                mComboBoxGroupRemove.Items.Add( toAddGroup );
            }

            mButtonRemoveGroup.Enabled = this.mComboBoxGroupRemove.SelectedIndex >= 0;
        }

        private void mTextBoxes_TextChanged(object sender, EventArgs e)
        {
            EnableButtonOK();
        }

        private void mCheckBoxChangePassword_CheckedChanged(object sender, EventArgs e)
        {
            // Both password boxes follow the checkbox, and OK is re-validated because
            // ValidatePassword depends on it.
            mTextBoxPassword.Enabled = mTextBoxConfirm.Enabled = mCheckBoxChangePassword.Checked;
            EnableButtonOK();
        }

        /// <summary>
        /// The typed name must exactly match a known group, otherwise an error is shown; a name
        /// pending removal has that removal cancelled, and a name that is neither pending nor a
        /// current membership is queued for adding.
        /// </summary>
        private void mButtonAddGroup_Click(object sender, EventArgs e)
        {
            string newGroupName = mTextBoxGroupAdd.Text;

            if (mExistingGroups.Contains( newGroupName ) )
            {
                if ( mGroupsToRemove.Contains( newGroupName ) )
                {
                    mGroupsToRemove.Remove( newGroupName );
                }
                else if ( !mGroupsToAdd.Contains( newGroupName ) &&
                          !new ArrayList( mUserInfo.GroupNames ).Contains( newGroupName ) )
                {
                    // The text box is cleared only when a new addition is queued.
                    mGroupsToAdd.Add( newGroupName );
                    mTextBoxGroupAdd.Text = String.Empty;
                }
            }
            else
            {
                Dialogs.ShowError( Resource.GetString("Forms.FormEditUser.GroupDoesNotExists"), Resource.GetString("Forms.FormEditUser.AddGroupMembership") );
            }

            // Both displays are rebuilt in every case, including after the error message.
            PopulateTextBoxGroups();
            PopulateComboBoxGroupRemove();
        }

        /// <summary>
        /// A selected group that is pending addition has that addition cancelled; any other
        /// selected group is queued for removal, and with nothing selected only the displays are
        /// refreshed.
        /// </summary>
        private void mButtonRemoveGroup_Click(object sender, EventArgs e)
        {
            object selectedItem = mComboBoxGroupRemove.SelectedItem;
            
            if ( selectedItem != null ) 
            {
                string newGroupName = selectedItem.ToString();                
                // Combo items are the objects taken from GroupNames or mGroupsToAdd, and Contains
                // compares them with Equals, so string items match by value.
                if ( mGroupsToAdd.Contains( selectedItem ) )
                {
                    mGroupsToAdd.Remove( selectedItem );
                }
                else if ( !mGroupsToRemove.Contains( selectedItem ) )
                {
                    mGroupsToRemove.Add( selectedItem );
                }                
            }

            PopulateTextBoxGroups();
            PopulateComboBoxGroupRemove();
        }

        private void mTextBoxGroupAdd_TextChanged(object sender, EventArgs e)
        {
            // Adding is possible only while some text is typed.
            this.mButtonAddGroup.Enabled = mTextBoxGroupAdd.Text.Length > 0;
        }

        private void mComboBoxGroupRemove_SelectedIndexChanged(object sender, EventArgs e)
        {
            mButtonRemoveGroup.Enabled = this.mComboBoxGroupRemove.SelectedIndex >= 0;
        }

        /// <summary>
        /// Blocks any typed character that is neither a digit nor a control character, so Backspace
        /// still works; text that does not parse still makes ParseUserID return -1.
        /// </summary>
        private void mTextBoxUserID_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ( !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar) )
            {
                e.Handled = true;                
            }
        }

        /// <summary>
        /// Nothing happens on toggle; the checkbox state is read only when OK is clicked.
        /// </summary>
        private void mCheckBoxAllowShellAccess_CheckedChanged(object sender, System.EventArgs e)
        {
        }

    }
}
