/*
 * Collects a host name (optionally host:port), a user name and a password for the add-host wizard.
 * Every edit to the three text boxes calls ValidateText, which keeps the wizard's Next button
 * enabled only while host and user name are filled in. When the page is validated, the text is
 * checked, the values are copied into the owning NWz wizard, and a connection query is run with
 * the inputs disabled. A self-signed certificate the user accepts is stored on the wizard, and the
 * query is then retried.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClientCommon.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClientCommon.WizardFramework;
   
namespace VpxClient.AddHostWizard
{
   /// <summary>
   /// Add Host Wizard Page that asks user for connection parameters
   /// </summary>
   public class NWzConnectionSettings : TocWzPage
   {
      /// <summary>
      /// Port returns this when the host text does not split into exactly two parts at ':', and the
      /// value is passed on to the wizard unchanged.
      /// </summary>
      public const int DEFAULT_PORT = -1;

      private GroupBox groupBox1;
      public EvteTo.CustomControls.ValidatingTextBox mTextHost;
   private System.Windows.Forms.GroupBox groupBox2;
   private Label mLabelAuthInfo;
      private Label label3;
      private Label label5;
      private TextBox mTextUsername;
      private TextBox mTextPassword;
      private Label mLabelHostName;
      private Label mLabelConnectionInstruction;
      private Button mButtonBrowse;

      /// <summary>
      /// Assigned to mTextHost.InputFormat in the wizard constructor; the stricter FinalFormat set
      /// next to it is what FormatValid checks in ValidateData.
      /// </summary>
      private string HOST_CHAR_REGEX = "^([a-zA-Z0-9\\\\.\\\\:\\\\-]([a-zA-Z0-9\\\\.\\\\:\\\\-])*)$";

      /// <summary>
      /// The required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Builds the controls only; no titles, label texts or host formats are set, so FinalFormat
      /// keeps the designer's empty string.
      /// </summary>
      public NWzConnectionSettings()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="myBoss"></param>
      public NWzConnectionSettings( TocWizard myBoss )
         : base( myBoss )
      {
         InitializeComponent();
         mGroupDepth = 0; // always top group in own right            
         mTocEntry = Resource.GetString( "AddHostWizard.PageConnectionSettings.TOCEntry" );
         mTitle = Resource.GetString( "AddHostWizard.PageConnectionSettings.Title" );
         mSubtitle = Resource.GetString( "AddHostWizard.PageConnectionSettings.Subtitle" );

         mLabelConnectionInstruction.Text =
            Resource.GetString( "AddHostWizard.NWzConnectionSettings.HostName" );
         mLabelAuthInfo.Text = String.Format(
            Resource.GetString( "AddHostWizard.NWzConnectionSettings.AdministratorDetails" ), "EvteTo Infrastructure Client" );
         mTextHost.InputFormat = HOST_CHAR_REGEX;
         // Dot-separated labels that each start with a letter or digit and continue with letters,
         // digits, '-' or '_', plus an optional ":digits" suffix; "esx01.lab:902" matches, "-esx"
         // and "esx:" do not.
         mTextHost.FinalFormat = "^([a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)(\\.[a-zA-Z0-9]([a-zA-Z0-9]|-|_)*)*(:\\d+)?$";
      }

      public string Hostname
      {
         get
         {
            // Keeps only the text before the first ':', so "esx01:902" yields "esx01"; the setter
            // writes the raw text, which may include a port.
            string[] strs = mTextHost.Text.Split( new char[] { ':' } );
            return strs[ 0 ];
         }

         set
         {
            mTextHost.Text = value;
         }
      }

      public int Port
      {
         get
         {
            string[] strs = mTextHost.Text.Split( new char[] { ':' } );
            // Only a single ':' yields a port: "esx01:902" gives 902, while "esx01" or "a:b:c"
            // give DEFAULT_PORT; ValidateData rejects a non-numeric port before it reads this
            // property.
            if( strs.Length == 2 )
            {
               return Convert.ToInt32( strs[ 1 ] );
            }
            else
            {
               return DEFAULT_PORT;
            }
         }
      }

      public string Username
      {
         get
         {
            return mTextUsername.Text;
         }
         set
         {
            mTextUsername.Text = value;
         }
      }

      public string Password
      {
         get
         {
            return mTextPassword.Text;
         }
         set
         {
            mTextPassword.Text = value;
         }
      }

      /// <summary>
      /// Disables the inputs and shows the wait cursor while the blocking query runs; ValidateData
      /// re-enables them on both the error and the success exit.
      /// </summary>
      private void SetControlState( bool bState )
      {
         mTextHost.Enabled = bState;
         mTextUsername.Enabled = bState;
         mTextPassword.Enabled = bState;
         if( bState )
         {
            Cursor = Cursors.Default;
         }
         else
         {
            Cursor = Cursors.WaitCursor;
         }
      }

      /// <summary>
      /// Verify this page of the Wizard.
      /// </summary>
      /// <returns>result code</returns>
      public override PageValidationResult ValidateData()
      {
         // Runs before the format check, so text that fails this test gets the language error
         // rather than the host-name warning.
         if( !I18N.IsEnglishText( mTextHost.Text ) )
         {
             Dialogs.ShowError( Resource.GetString( "Common.Message.NameInEnglish" ),
                Resource.GetString( "Common.Util.Error" ) );
             mTextHost.Focus();
             return PageValidationResult.Abort;
         }

         int typedPort;
         string[] hostParts = mTextHost.Text.Split( new char[] { ':' } );
         // TryParse also catches ports that match \d+ but overflow Int32, such as
         // "esx01:99999999999", which would otherwise make the Port getter throw.
         if( !mTextHost.FormatValid() ||
            ( hostParts.Length == 2 && !Int32.TryParse( hostParts[ 1 ], out typedPort ) ) )
         {
            Dialogs.ShowWarning( Resource.GetString( "AddHostWizard.NWzConnectionSettings.InvalidHostName" ),
               Resource.GetString( "AddHostWizard.NWzConnectionSettings.InvalidHostNameCaption" ),
               MessageBoxButtons.OK, MessageBoxDefaultButton.Button1 );
            mTextHost.Focus();
            return PageValidationResult.Abort;
         }

         // copy toc wizard's data into NWz
         NWz mMyWizard = mWizard as NWz;
         // Must be copied before the query, which reads these values back from the wizard; an
         // SSLThumbprint stored on an earlier attempt is kept and sent again.
         mMyWizard.Hostname = Hostname;
         mMyWizard.Port = Port;
         mMyWizard.Username = Username;
         mMyWizard.Password = Password;

         SetControlState( false );
         
         // The loop repeats only when the user accepts a self-signed certificate; success breaks
         // out, and any other exception returns Abort after the inputs are re-enabled.
         while ( true )
         {
             try
             {
                 VpxDebug.Assert( null != mMyWizard.Datacenter,
                    "AddHostWizard: need Datacenter property set for connection settings page" );
                 // On success the connection info is stored on the wizard for later pages; any
                 // exception skips the assignment and goes to the handler below.
                 mMyWizard.ConnectInfo = new AsyncBlocker(90).QueryConnectionInfo(mMyWizard.Datacenter, mMyWizard.Hostname, mMyWizard.Port, mMyWizard.SSLThumbprint, mMyWizard.Username, mMyWizard.Password);
             }
             catch (Exception e)
             {
                 SetControlState(true);
                 // Controls are already re-enabled here so the user can correct the input after
                 // any dialog.
                 if (e is Vmomi.Fault.InvalidArgument)
                 {
                     Dialogs.ShowWarning(Resource.GetString("AddHostWizard.NWzConnectionSettings.NoPSWD"),
                     Resource.GetString("AddHostWizard.NWzConnectionSettings.NoPswdCaption"),
                     MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                 }
                 else if (e is Vmomi.Fault.SSLVerifyFault)
                 {
                     Vmomi.Fault.SSLVerifyFault sslFault = (Vmomi.Fault.SSLVerifyFault)e;
                     string msg = Resource.GetString("AddHostWizard.NWzConnectionSettings.BadCert_top")
                         + "\n\n" + sslFault.Thumbprint + "\n\n"
                         + Resource.GetString("AddHostWizard.NWzConnectionSettings.BadCert_bottom");
                     // Because of the short-circuit, no question is shown for a certificate that
                     // is not self-signed; declining or a non-self-signed fault shows an error and
                     // returns Abort.
                     if (sslFault.SelfSigned && (Dialogs.ShowYesNoQs(msg, Resource.GetString("AddHostWizard.NWzConnectionSettings.SecurityAlert")) == DialogResult.Yes))
                     {
                         // Recording the thumbprint is what lets the next QueryConnectionInfo call
                         // accept that certificate.
                         mMyWizard.SSLThumbprint = sslFault.Thumbprint;
                         continue;
                     }
                     else
                     {
                         Dialogs.ShowError(Resource.GetString("AddHostWizard.NWzConnectionSettings.SSLCertifValidated"));
                     }
                 }
                 else
                 {
                     Dialogs.ShowException(e);
                 }
                 return PageValidationResult.Abort;
             }
             break;
         }
         // Reached only after a query without an exception.
         SetControlState( true );

         return PageValidationResult.Success;
      }

      private void ValidateText()
      {
         // The password may stay empty; only host and user name gate the Next button.
         if( mTextHost.Text == "" ||
            mTextUsername.Text == "" )
         {
            mWizard.NextEnabled = false;
         }
         else
         {
            mWizard.NextEnabled = true;
         }
      }

      /// <summary>
      /// OnActivate()
      /// Sets focus to host field if
      /// no host selected, otherwise start in username field.
      /// </summary>
      public override void OnActivate()
      {
         // A host picked beforehand fills the host field from its inventory name, and focus then
         // goes to the user name.
         Vmomi.HostSystem selectedHost = ( ( NWz )mWizard ).HostToConnect;
         if( null != selectedHost )
         {
            mTextHost.Text = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(selectedHost).Name;
            mTextUsername.Focus();
            mTextUsername.Select();
         }
         else
         {
            mTextHost.Focus();
            mTextHost.Select();
         }

         // Called here as well because setting Text to an unchanged value does not raise
         // TextChanged.
         ValidateText();
      }

      /// <summary>
      /// Adds nothing to the summary list.
      /// </summary>
      public override void AddSummaryItems( ListView list )
      {
         // no summary fields for this wizard
      }


      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         // Only the designer container is disposed here; the controls themselves are released
         // through the base class call.
         if( disposing )
         {
            if( components != null )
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
      private void InitializeComponent()
      {
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NWzConnectionSettings));
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.mButtonBrowse = new System.Windows.Forms.Button();
         this.mLabelConnectionInstruction = new System.Windows.Forms.Label();
         this.mTextHost = new EvteTo.CustomControls.ValidatingTextBox();
         this.mLabelHostName = new System.Windows.Forms.Label();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.mTextPassword = new System.Windows.Forms.TextBox();
         this.mTextUsername = new System.Windows.Forms.TextBox();
         this.label3 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.mLabelAuthInfo = new System.Windows.Forms.Label();
         this.groupBox1.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox1
         // 
         this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
         this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
         this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
         this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
         this.groupBox1.Controls.Add(this.mButtonBrowse);
         this.groupBox1.Controls.Add(this.mLabelConnectionInstruction);
         this.groupBox1.Controls.Add(this.mTextHost);
         this.groupBox1.Controls.Add(this.mLabelHostName);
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
         // mButtonBrowse
         // 
         this.mButtonBrowse.AccessibleDescription = resources.GetString("mButtonBrowse.AccessibleDescription");
         this.mButtonBrowse.AccessibleName = resources.GetString("mButtonBrowse.AccessibleName");
         this.mButtonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mButtonBrowse.Anchor")));
         this.mButtonBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mButtonBrowse.BackgroundImage")));
         this.mButtonBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mButtonBrowse.Dock")));
         this.mButtonBrowse.Enabled = ((bool)(resources.GetObject("mButtonBrowse.Enabled")));
         this.mButtonBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mButtonBrowse.FlatStyle")));
         this.mButtonBrowse.Font = ((System.Drawing.Font)(resources.GetObject("mButtonBrowse.Font")));
         this.mButtonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("mButtonBrowse.Image")));
         this.mButtonBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowse.ImageAlign")));
         this.mButtonBrowse.ImageIndex = ((int)(resources.GetObject("mButtonBrowse.ImageIndex")));
         this.mButtonBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mButtonBrowse.ImeMode")));
         this.mButtonBrowse.Location = ((System.Drawing.Point)(resources.GetObject("mButtonBrowse.Location")));
         this.mButtonBrowse.Name = "mButtonBrowse";
         this.mButtonBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mButtonBrowse.RightToLeft")));
         this.mButtonBrowse.Size = ((System.Drawing.Size)(resources.GetObject("mButtonBrowse.Size")));
         this.mButtonBrowse.TabIndex = ((int)(resources.GetObject("mButtonBrowse.TabIndex")));
         this.mButtonBrowse.Text = resources.GetString("mButtonBrowse.Text");
         this.mButtonBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mButtonBrowse.TextAlign")));
         this.mButtonBrowse.Visible = ((bool)(resources.GetObject("mButtonBrowse.Visible")));
         // 
         // mLabelConnectionInstruction
         // 
         this.mLabelConnectionInstruction.AccessibleDescription = resources.GetString("mLabelConnectionInstruction.AccessibleDescription");
         this.mLabelConnectionInstruction.AccessibleName = resources.GetString("mLabelConnectionInstruction.AccessibleName");
         this.mLabelConnectionInstruction.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelConnectionInstruction.Anchor")));
         this.mLabelConnectionInstruction.AutoSize = ((bool)(resources.GetObject("mLabelConnectionInstruction.AutoSize")));
         this.mLabelConnectionInstruction.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelConnectionInstruction.Dock")));
         this.mLabelConnectionInstruction.Enabled = ((bool)(resources.GetObject("mLabelConnectionInstruction.Enabled")));
         this.mLabelConnectionInstruction.Font = ((System.Drawing.Font)(resources.GetObject("mLabelConnectionInstruction.Font")));
         this.mLabelConnectionInstruction.Image = ((System.Drawing.Image)(resources.GetObject("mLabelConnectionInstruction.Image")));
         this.mLabelConnectionInstruction.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelConnectionInstruction.ImageAlign")));
         this.mLabelConnectionInstruction.ImageIndex = ((int)(resources.GetObject("mLabelConnectionInstruction.ImageIndex")));
         this.mLabelConnectionInstruction.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelConnectionInstruction.ImeMode")));
         this.mLabelConnectionInstruction.Location = ((System.Drawing.Point)(resources.GetObject("mLabelConnectionInstruction.Location")));
         this.mLabelConnectionInstruction.Name = "mLabelConnectionInstruction";
         this.mLabelConnectionInstruction.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelConnectionInstruction.RightToLeft")));
         this.mLabelConnectionInstruction.Size = ((System.Drawing.Size)(resources.GetObject("mLabelConnectionInstruction.Size")));
         this.mLabelConnectionInstruction.TabIndex = ((int)(resources.GetObject("mLabelConnectionInstruction.TabIndex")));
         this.mLabelConnectionInstruction.Text = resources.GetString("mLabelConnectionInstruction.Text");
         this.mLabelConnectionInstruction.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelConnectionInstruction.TextAlign")));
         this.mLabelConnectionInstruction.Visible = ((bool)(resources.GetObject("mLabelConnectionInstruction.Visible")));
         // 
         // mTextHost
         // 
         this.mTextHost.AccessibleDescription = resources.GetString("mTextHost.AccessibleDescription");
         this.mTextHost.AccessibleName = resources.GetString("mTextHost.AccessibleName");
         this.mTextHost.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextHost.Anchor")));
         this.mTextHost.AutoSize = ((bool)(resources.GetObject("mTextHost.AutoSize")));
         this.mTextHost.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextHost.BackgroundImage")));
         this.mTextHost.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextHost.Dock")));
         this.mTextHost.Enabled = ((bool)(resources.GetObject("mTextHost.Enabled")));
         this.mTextHost.FinalFormat = "";
         this.mTextHost.Font = ((System.Drawing.Font)(resources.GetObject("mTextHost.Font")));
         this.mTextHost.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextHost.ImeMode")));
         this.mTextHost.InputFormat = "";
         this.mTextHost.Location = ((System.Drawing.Point)(resources.GetObject("mTextHost.Location")));
         this.mTextHost.MaxLength = ((int)(resources.GetObject("mTextHost.MaxLength")));
         this.mTextHost.Multiline = ((bool)(resources.GetObject("mTextHost.Multiline")));
         this.mTextHost.Name = "mTextHost";
         this.mTextHost.PasswordChar = ((char)(resources.GetObject("mTextHost.PasswordChar")));
         this.mTextHost.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextHost.RightToLeft")));
         this.mTextHost.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextHost.ScrollBars")));
         this.mTextHost.Size = ((System.Drawing.Size)(resources.GetObject("mTextHost.Size")));
         this.mTextHost.TabIndex = ((int)(resources.GetObject("mTextHost.TabIndex")));
         this.mTextHost.Text = resources.GetString("mTextHost.Text");
         this.mTextHost.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextHost.TextAlign")));
         this.mTextHost.Visible = ((bool)(resources.GetObject("mTextHost.Visible")));
         this.mTextHost.WordWrap = ((bool)(resources.GetObject("mTextHost.WordWrap")));
         this.mTextHost.TextChanged += new System.EventHandler(this.ConnectionTextChanged);
         // 
         // mLabelHostName
         // 
         this.mLabelHostName.AccessibleDescription = resources.GetString("mLabelHostName.AccessibleDescription");
         this.mLabelHostName.AccessibleName = resources.GetString("mLabelHostName.AccessibleName");
         this.mLabelHostName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelHostName.Anchor")));
         this.mLabelHostName.AutoSize = ((bool)(resources.GetObject("mLabelHostName.AutoSize")));
         this.mLabelHostName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelHostName.Dock")));
         this.mLabelHostName.Enabled = ((bool)(resources.GetObject("mLabelHostName.Enabled")));
         this.mLabelHostName.Font = ((System.Drawing.Font)(resources.GetObject("mLabelHostName.Font")));
         this.mLabelHostName.Image = ((System.Drawing.Image)(resources.GetObject("mLabelHostName.Image")));
         this.mLabelHostName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelHostName.ImageAlign")));
         this.mLabelHostName.ImageIndex = ((int)(resources.GetObject("mLabelHostName.ImageIndex")));
         this.mLabelHostName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelHostName.ImeMode")));
         this.mLabelHostName.Location = ((System.Drawing.Point)(resources.GetObject("mLabelHostName.Location")));
         this.mLabelHostName.Name = "mLabelHostName";
         this.mLabelHostName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelHostName.RightToLeft")));
         this.mLabelHostName.Size = ((System.Drawing.Size)(resources.GetObject("mLabelHostName.Size")));
         this.mLabelHostName.TabIndex = ((int)(resources.GetObject("mLabelHostName.TabIndex")));
         this.mLabelHostName.Text = resources.GetString("mLabelHostName.Text");
         this.mLabelHostName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelHostName.TextAlign")));
         this.mLabelHostName.Visible = ((bool)(resources.GetObject("mLabelHostName.Visible")));
         // 
         // groupBox2
         // 
         this.groupBox2.AccessibleDescription = resources.GetString("groupBox2.AccessibleDescription");
         this.groupBox2.AccessibleName = resources.GetString("groupBox2.AccessibleName");
         this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox2.Anchor")));
         this.groupBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox2.BackgroundImage")));
         this.groupBox2.Controls.Add(this.mTextPassword);
         this.groupBox2.Controls.Add(this.mTextUsername);
         this.groupBox2.Controls.Add(this.label3);
         this.groupBox2.Controls.Add(this.label5);
         this.groupBox2.Controls.Add(this.mLabelAuthInfo);
         this.groupBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox2.Dock")));
         this.groupBox2.Enabled = ((bool)(resources.GetObject("groupBox2.Enabled")));
         this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
         this.groupBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox2.ImeMode")));
         this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
         this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
         this.groupBox2.TabIndex = ((int)(resources.GetObject("groupBox2.TabIndex")));
         this.groupBox2.TabStop = false;
         this.groupBox2.Text = resources.GetString("groupBox2.Text");
         this.groupBox2.Visible = ((bool)(resources.GetObject("groupBox2.Visible")));
         // 
         // mTextPassword
         // 
         this.mTextPassword.AccessibleDescription = resources.GetString("mTextPassword.AccessibleDescription");
         this.mTextPassword.AccessibleName = resources.GetString("mTextPassword.AccessibleName");
         this.mTextPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextPassword.Anchor")));
         this.mTextPassword.AutoSize = ((bool)(resources.GetObject("mTextPassword.AutoSize")));
         this.mTextPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextPassword.BackgroundImage")));
         this.mTextPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextPassword.Dock")));
         this.mTextPassword.Enabled = ((bool)(resources.GetObject("mTextPassword.Enabled")));
         this.mTextPassword.Font = ((System.Drawing.Font)(resources.GetObject("mTextPassword.Font")));
         this.mTextPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextPassword.ImeMode")));
         this.mTextPassword.Location = ((System.Drawing.Point)(resources.GetObject("mTextPassword.Location")));
         this.mTextPassword.MaxLength = ((int)(resources.GetObject("mTextPassword.MaxLength")));
         this.mTextPassword.Multiline = ((bool)(resources.GetObject("mTextPassword.Multiline")));
         this.mTextPassword.Name = "mTextPassword";
         this.mTextPassword.PasswordChar = ((char)(resources.GetObject("mTextPassword.PasswordChar")));
         this.mTextPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextPassword.RightToLeft")));
         this.mTextPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextPassword.ScrollBars")));
         this.mTextPassword.Size = ((System.Drawing.Size)(resources.GetObject("mTextPassword.Size")));
         this.mTextPassword.TabIndex = ((int)(resources.GetObject("mTextPassword.TabIndex")));
         this.mTextPassword.Text = resources.GetString("mTextPassword.Text");
         this.mTextPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextPassword.TextAlign")));
         this.mTextPassword.Visible = ((bool)(resources.GetObject("mTextPassword.Visible")));
         this.mTextPassword.WordWrap = ((bool)(resources.GetObject("mTextPassword.WordWrap")));
         this.mTextPassword.TextChanged += new System.EventHandler(this.ConnectionTextChanged);
         // 
         // mTextUsername
         // 
         this.mTextUsername.AccessibleDescription = resources.GetString("mTextUsername.AccessibleDescription");
         this.mTextUsername.AccessibleName = resources.GetString("mTextUsername.AccessibleName");
         this.mTextUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTextUsername.Anchor")));
         this.mTextUsername.AutoSize = ((bool)(resources.GetObject("mTextUsername.AutoSize")));
         this.mTextUsername.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTextUsername.BackgroundImage")));
         this.mTextUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTextUsername.Dock")));
         this.mTextUsername.Enabled = ((bool)(resources.GetObject("mTextUsername.Enabled")));
         this.mTextUsername.Font = ((System.Drawing.Font)(resources.GetObject("mTextUsername.Font")));
         this.mTextUsername.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTextUsername.ImeMode")));
         this.mTextUsername.Location = ((System.Drawing.Point)(resources.GetObject("mTextUsername.Location")));
         this.mTextUsername.MaxLength = ((int)(resources.GetObject("mTextUsername.MaxLength")));
         this.mTextUsername.Multiline = ((bool)(resources.GetObject("mTextUsername.Multiline")));
         this.mTextUsername.Name = "mTextUsername";
         this.mTextUsername.PasswordChar = ((char)(resources.GetObject("mTextUsername.PasswordChar")));
         this.mTextUsername.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTextUsername.RightToLeft")));
         this.mTextUsername.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTextUsername.ScrollBars")));
         this.mTextUsername.Size = ((System.Drawing.Size)(resources.GetObject("mTextUsername.Size")));
         this.mTextUsername.TabIndex = ((int)(resources.GetObject("mTextUsername.TabIndex")));
         this.mTextUsername.Text = resources.GetString("mTextUsername.Text");
         this.mTextUsername.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTextUsername.TextAlign")));
         this.mTextUsername.Visible = ((bool)(resources.GetObject("mTextUsername.Visible")));
         this.mTextUsername.WordWrap = ((bool)(resources.GetObject("mTextUsername.WordWrap")));
         this.mTextUsername.TextChanged += new System.EventHandler(this.ConnectionTextChanged);
         // 
         // label3
         // 
         this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
         this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
         this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
         this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
         this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
         this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
         this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
         this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
         this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
         this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
         this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
         this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
         this.label3.Name = "label3";
         this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
         this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
         this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
         this.label3.Text = resources.GetString("label3.Text");
         this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
         this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
         // 
         // label5
         // 
         this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
         this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
         this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
         this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
         this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
         this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
         this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
         this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
         this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
         this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
         this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
         this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
         this.label5.Name = "label5";
         this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
         this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
         this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
         this.label5.Text = resources.GetString("label5.Text");
         this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
         this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
         // 
         // mLabelAuthInfo
         // 
         this.mLabelAuthInfo.AccessibleDescription = resources.GetString("mLabelAuthInfo.AccessibleDescription");
         this.mLabelAuthInfo.AccessibleName = resources.GetString("mLabelAuthInfo.AccessibleName");
         this.mLabelAuthInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mLabelAuthInfo.Anchor")));
         this.mLabelAuthInfo.AutoSize = ((bool)(resources.GetObject("mLabelAuthInfo.AutoSize")));
         this.mLabelAuthInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mLabelAuthInfo.Dock")));
         this.mLabelAuthInfo.Enabled = ((bool)(resources.GetObject("mLabelAuthInfo.Enabled")));
         this.mLabelAuthInfo.Font = ((System.Drawing.Font)(resources.GetObject("mLabelAuthInfo.Font")));
         this.mLabelAuthInfo.Image = ((System.Drawing.Image)(resources.GetObject("mLabelAuthInfo.Image")));
         this.mLabelAuthInfo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelAuthInfo.ImageAlign")));
         this.mLabelAuthInfo.ImageIndex = ((int)(resources.GetObject("mLabelAuthInfo.ImageIndex")));
         this.mLabelAuthInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mLabelAuthInfo.ImeMode")));
         this.mLabelAuthInfo.Location = ((System.Drawing.Point)(resources.GetObject("mLabelAuthInfo.Location")));
         this.mLabelAuthInfo.Name = "mLabelAuthInfo";
         this.mLabelAuthInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mLabelAuthInfo.RightToLeft")));
         this.mLabelAuthInfo.Size = ((System.Drawing.Size)(resources.GetObject("mLabelAuthInfo.Size")));
         this.mLabelAuthInfo.TabIndex = ((int)(resources.GetObject("mLabelAuthInfo.TabIndex")));
         this.mLabelAuthInfo.Text = resources.GetString("mLabelAuthInfo.Text");
         this.mLabelAuthInfo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mLabelAuthInfo.TextAlign")));
         this.mLabelAuthInfo.Visible = ((bool)(resources.GetObject("mLabelAuthInfo.Visible")));
         // 
         // NWzConnectionSettings
         // 
         this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
         this.AccessibleName = resources.GetString("$this.AccessibleName");
         this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
         this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
         this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.Controls.Add(this.groupBox2);
         this.Controls.Add(this.groupBox1);
         this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
         this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
         this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
         this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
         this.Name = "NWzConnectionSettings";
         this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
         this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
         this.groupBox1.ResumeLayout(false);
         this.groupBox2.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion

      /// <summary>
      /// Wired to TextChanged of the host, user name and password boxes in InitializeComponent.
      /// </summary>
      private void ConnectionTextChanged( object sender, EventArgs e )
      {
         ValidateText();
      }
   }
}
