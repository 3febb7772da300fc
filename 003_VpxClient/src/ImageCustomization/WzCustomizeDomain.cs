/*
 * Edits the identification section of a Sysprep customization spec: whether the guest joins a
 * workgroup or a domain, and the domain admin name and password. OnActivate copies the spec's
 * values into the controls, ToggleControls enables only the inputs for the selected mode, and
 * ValidateData checks the entries, encrypts a changed password with a key fetched from the
 * server's customization spec manager, and writes the result back into the spec. AddSummaryItems
 * lists the choice for the wizard summary. The m_pwChanged flag decides whether the password box
 * still holds text that needs encrypting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;
using VirtualInfrastructure;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.ImageCustomization
{
	public class WzCustomizeDomain : TocWzPage
	{
      private System.Windows.Forms.RadioButton mRadioDomain;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.RadioButton mRadioWorkgroup;
      private System.Windows.Forms.Label headerlabel;
      private System.Windows.Forms.TextBox mTxtWorkgroup;
      private System.Windows.Forms.TextBox mTxtDomain;
      private System.Windows.Forms.TextBox mTxtUsername;
      private System.Windows.Forms.TextBox mTxtPassword;
      private System.Windows.Forms.TextBox mTxtConfirmPassword;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label4;

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components;

      /// <summary>
      /// True while the password box may hold unencrypted text. It is set by every TextChanged on
      /// the password box, taken from the spec's PlainText flag on activation, and cleared after a
      /// successful encryption.
      /// </summary>
      bool m_pwChanged;

      public WzCustomizeDomain( TocWizard wizard )
         : base( wizard )
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();

         mTitle = Resource.GetString( "ImageCustomization.WzCustomizeDomain.Title" );
         mSubtitle = Resource.GetString( "ImageCustomization.WzCustomizeDomain.SubTitle" );
         mTocEntry = mTitle;

		 // Both radio buttons sit in this page's control collection, so they form one group and
		 // checking either one raises this event on the workgroup button.
		 mRadioWorkgroup.CheckedChanged += new EventHandler( this.mRadioWorkgroup_CheckedChanged );

         mPageContextID = 1119;
	  }

      public override void OnActivate()
      {
         WzCustomize wa = (WzCustomize)mWizard;
         Vmomi.Vm.Customization.Sysprep sysPrep = 
            (Vmomi.Vm.Customization.Sysprep) wa.SpecData.Identity;
         bool pwPlainText = false;

         try
         {
            string joinDomain = sysPrep.Identification.JoinDomain;
            string joinWorkgroup = sysPrep.Identification.JoinWorkgroup;

            // Workgroup is the default. Checking the domain button below unchecks it, so a spec
            // with neither name opens on an empty workgroup entry.
            mRadioWorkgroup.Checked = true;               

            if ( joinDomain != null && joinDomain.Length != 0 )
            {
               string adminName = sysPrep.Identification.DomainAdmin;
               string adminPassword = 
                  sysPrep.Identification.DomainAdminPassword.Value;
               
               mRadioDomain.Checked = true;
               mTxtDomain.Text = joinDomain;               
               mTxtUsername.Text = (adminName == null) ? "" : adminName;
               if (adminPassword != null )
               {
                  // Setting Text raises TextChanged, which sets m_pwChanged; the finally block
                  // sets it again from the stored PlainText flag.
                  mTxtPassword.Text = adminPassword;
                  mTxtConfirmPassword.Text = adminPassword;
               }
               else
               {
                  mTxtPassword.Text = "";
                  mTxtConfirmPassword.Text = "";
               }
               // True means the stored value is plain text, so it must still be encrypted when the
               // page is validated.
               pwPlainText =
                 sysPrep.Identification.DomainAdminPassword.PlainText;
            }
            else
            if ( joinWorkgroup != null  && joinWorkgroup.Length > 0 )
            {
               mTxtWorkgroup.Text = joinWorkgroup;               
            }           
         }
         catch( Exception e )
         {
            // The page still opens after a read error, showing whatever was loaded before the
            // failure.
            VpxClient.Common.Util.Helper.ConsumeException(e);
            Dialogs.ShowError( Resource.GetString( "ImageCustomization.WzCustomize.ErrorReadingSpec" ), mTitle );
         }
         finally
         {
            // Runs after the loads above, whose TextChanged events set the flag, so a loaded
            // encrypted password is never encrypted a second time, while a plain text one is
            // encrypted on validation.
            m_pwChanged = pwPlainText;
            ToggleControls();
         }
         
         mWizard.FocusNext();
      }

      /// <summary>
      /// Checks run in order, and the first failure shows a dialog and returns Error1 before the
      /// spec is touched. The spec is written only after every check for the selected mode passes.
      /// </summary>
      public override PageValidationResult ValidateData()
      {
         if( mRadioWorkgroup.Checked )
         {
            // A name made only of spaces counts as blank. The Leave handlers trim the boxes, but
            // the text is written as it stands.
            if( mTxtWorkgroup.Text.Trim() == "" )
            {
               Dialogs.ShowError( Resource.GetString( "ImageCustomization.WzCustomizeDomain.BlankWorkgroupError" ), mTitle  );
               return PageValidationResult.Error1;
            }
            if (!I18N.IsEnglishText(mTxtWorkgroup.Text))
            {
               Dialogs.ShowError( Resource.GetString( "Common.Message.NameInEnglish" ), Resource.GetString( "Common.Util.Error" ) );
               return PageValidationResult.Error1;
            }
         }
         else
         {
            if( mTxtDomain.Text.Trim() == "" )
            {
               Dialogs.ShowError( Resource.GetString( "ImageCustomization.WzCustomizeDomain.BlankDomainError" ), mTitle );
               return PageValidationResult.Error1;
            }
            if (!I18N.IsEnglishText(mTxtDomain.Text))
            {
               Dialogs.ShowError( Resource.GetString( "Common.Message.NameInEnglish" ), Resource.GetString( "Common.Util.Error" ) );
               return PageValidationResult.Error1;
            }

            if( mTxtUsername.Text.Trim()=="" )
            {
               Dialogs.ShowError( Resource.GetString( "ImageCustomization.WzCustomizeDomain.BlankUserNameError" ), mTitle  );
               return PageValidationResult.Error1;
            }

            // Compared untrimmed. Two empty boxes match, so an empty password passes.
            if( mTxtPassword.Text != mTxtConfirmPassword.Text )
            {
               Dialogs.ShowError( Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.PasswordsDontMatch"), mTitle  );
               return PageValidationResult.Error1;
            }

            if (m_pwChanged)
            {
               VirtualInfrastructure.SbyteArray key = null;
               try
               {
                  Vmomi.ServiceInstanceContent serviceContent = Common.Globals.Vmomi.ServiceContent;
                  Vmomi.CustomizationSpecManager csm = serviceContent.CustomizationSpecManager;

                  // The key arrives as signed bytes, and the unchecked cast keeps their bit
                  // patterns, for example -1 becomes 255 and -128 becomes 128.
                  key = csm.GetEncryptionKey();
                  byte[] bytes = new byte[key.Count]; 

                  for (int i = 0; i < key.Count;i++)
                     bytes[i] = (byte)key[i];

                  // The box now holds ciphertext, so a later validation does not encrypt it again
                  // unless the user edits it.
                  mTxtPassword.Text = CryptoSupport.Encrypter.Encrypt(bytes, mTxtPassword.Text);
                  mTxtConfirmPassword.Text = mTxtPassword.Text;
                  // Must come after the assignments above, because setting the password text
                  // raises TextChanged, which sets the flag back to true.
                  m_pwChanged = false;
               }
               catch (Exception ex)
               {
                  // Clearing both boxes forces the user to retype the password. Clearing also sets
                  // m_pwChanged, so the new entry is encrypted next time.
                  mTxtPassword.Text = "";
                  mTxtConfirmPassword.Text = "";
                  Log.Trace(ex.Message);
                  Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomizeAdminPassword.EncryptionError"), mTitle);
                  return PageValidationResult.Error1;
               }
            }
         }

         WzCustomize wa = (WzCustomize) mWizard;
         Vmomi.Vm.Customization.Sysprep sysPrep = (Vmomi.Vm.Customization.Sysprep) wa.SpecData.Identity;

         // Only one mode is kept in the spec. The fields of the other mode are set to null.
         if( mRadioWorkgroup.Checked )
         {
            sysPrep.Identification.JoinWorkgroup = mTxtWorkgroup.Text;
            sysPrep.Identification.JoinDomain = null;
            sysPrep.Identification.DomainAdmin = null;
            sysPrep.Identification.DomainAdminPassword = null;
         }
         else 
         {
            sysPrep.Identification.JoinWorkgroup = null;
            sysPrep.Identification.JoinDomain = mTxtDomain.Text;
            sysPrep.Identification.DomainAdmin = mTxtUsername.Text;
            // A fresh Password object is marked as not plain text, because the box holds either
            // the text just encrypted or an encrypted value loaded from the spec.
            sysPrep.Identification.DomainAdminPassword = 
               new Vmomi.Vm.Customization.Password();
            sysPrep.Identification.DomainAdminPassword.Value = mTxtPassword.Text;            
            sysPrep.Identification.DomainAdminPassword.PlainText = false;
         }

         return PageValidationResult.Ok;
      }

      /// <summary>
      /// Disabled boxes keep their text, so switching modes back and forth loses nothing the user
      /// typed.
      /// </summary>
      private void ToggleControls()
      {
         bool workgroup = mRadioWorkgroup.Checked;
         mTxtWorkgroup.Enabled = workgroup;
         mTxtDomain.Enabled = !workgroup;         
         mTxtUsername.Enabled = !workgroup;
         mTxtPassword.Enabled = !workgroup;
         mTxtConfirmPassword.Enabled = !workgroup;
      }

	  /// <summary>
	  /// Adds one row for a workgroup, or two rows (domain, then user name) for a domain. The
	  /// password is never listed.
	  /// </summary>
	  public override void AddSummaryItems( ListView list )
      {
         ListViewItem item;

         if( mRadioWorkgroup.Checked )
         {
            item = new ListViewItem(Resource.GetString( "ImageCustomization.WzCustomizeDomain.Summary1" ) );
            item.SubItems.Add( mTxtWorkgroup.Text );
         }
         else
         {
            item = new ListViewItem(Resource.GetString( "ImageCustomization.WzCustomizeDomain.Summary2" ) );
            item.SubItems.Add( mTxtDomain.Text );
            // Adds the domain row here. The shared Add at the end adds the user name row.
            list.Items.Add( item );

            item = new ListViewItem(Resource.GetString( "ImageCustomization.WzCustomizeDomain.Summary3" ) );
            item.SubItems.Add( mTxtUsername.Text );
         }
		 
	     // Adds the single workgroup row or the second domain row.
	     list.Items.Add( item );  
      }

	  #region Component Designer generated code
	  /// <summary>
	  /// Clean up any resources being used.
	  /// </summary>
	  protected override void Dispose( bool disposing )
	  {
	     // The designer container is released only on explicit disposal, not from a finalizer.
	     if( disposing )
	     {
	        if(components != null)
	        {
	           components.Dispose();
	        }
	     }
	     base.Dispose( disposing );
	  }

	  /// <summary> 
	  /// Required method for Designer support - do not modify 
	  /// the contents of this method with the code editor.
	  /// </summary>
	  private void InitializeComponent()
	  {
	     System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WzCustomizeDomain));
	     this.mRadioDomain = new System.Windows.Forms.RadioButton();
	     this.label3 = new System.Windows.Forms.Label();
	     this.mRadioWorkgroup = new System.Windows.Forms.RadioButton();
	     this.headerlabel = new System.Windows.Forms.Label();
	     this.mTxtWorkgroup = new System.Windows.Forms.TextBox();
	     this.mTxtDomain = new System.Windows.Forms.TextBox();
	     this.mTxtUsername = new System.Windows.Forms.TextBox();
	     this.mTxtPassword = new System.Windows.Forms.TextBox();
	     this.mTxtConfirmPassword = new System.Windows.Forms.TextBox();
	     this.label1 = new System.Windows.Forms.Label();
	     this.label2 = new System.Windows.Forms.Label();
	     this.label4 = new System.Windows.Forms.Label();
	     this.SuspendLayout();
	     // 
	     // mRadioDomain
	     // 
	     this.mRadioDomain.AccessibleDescription = resources.GetString("mRadioDomain.AccessibleDescription");
	     this.mRadioDomain.AccessibleName = resources.GetString("mRadioDomain.AccessibleName");
	     this.mRadioDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioDomain.Anchor")));
	     this.mRadioDomain.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioDomain.Appearance")));
	     this.mRadioDomain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioDomain.BackgroundImage")));
	     this.mRadioDomain.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioDomain.CheckAlign")));
	     this.mRadioDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioDomain.Dock")));
	     this.mRadioDomain.Enabled = ((bool)(resources.GetObject("mRadioDomain.Enabled")));
	     this.mRadioDomain.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioDomain.FlatStyle")));
	     this.mRadioDomain.Font = ((System.Drawing.Font)(resources.GetObject("mRadioDomain.Font")));
	     this.mRadioDomain.Image = ((System.Drawing.Image)(resources.GetObject("mRadioDomain.Image")));
	     this.mRadioDomain.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioDomain.ImageAlign")));
	     this.mRadioDomain.ImageIndex = ((int)(resources.GetObject("mRadioDomain.ImageIndex")));
	     this.mRadioDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioDomain.ImeMode")));
	     this.mRadioDomain.Location = ((System.Drawing.Point)(resources.GetObject("mRadioDomain.Location")));
	     this.mRadioDomain.Name = "mRadioDomain";
	     this.mRadioDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioDomain.RightToLeft")));
	     this.mRadioDomain.Size = ((System.Drawing.Size)(resources.GetObject("mRadioDomain.Size")));
	     this.mRadioDomain.TabIndex = ((int)(resources.GetObject("mRadioDomain.TabIndex")));
	     this.mRadioDomain.Text = resources.GetString("mRadioDomain.Text");
	     this.mRadioDomain.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioDomain.TextAlign")));
	     this.mRadioDomain.Visible = ((bool)(resources.GetObject("mRadioDomain.Visible")));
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
	     // mRadioWorkgroup
	     // 
	     this.mRadioWorkgroup.AccessibleDescription = resources.GetString("mRadioWorkgroup.AccessibleDescription");
	     this.mRadioWorkgroup.AccessibleName = resources.GetString("mRadioWorkgroup.AccessibleName");
	     this.mRadioWorkgroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mRadioWorkgroup.Anchor")));
	     this.mRadioWorkgroup.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("mRadioWorkgroup.Appearance")));
	     this.mRadioWorkgroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mRadioWorkgroup.BackgroundImage")));
	     this.mRadioWorkgroup.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioWorkgroup.CheckAlign")));
	     this.mRadioWorkgroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mRadioWorkgroup.Dock")));
	     this.mRadioWorkgroup.Enabled = ((bool)(resources.GetObject("mRadioWorkgroup.Enabled")));
	     this.mRadioWorkgroup.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("mRadioWorkgroup.FlatStyle")));
	     this.mRadioWorkgroup.Font = ((System.Drawing.Font)(resources.GetObject("mRadioWorkgroup.Font")));
	     this.mRadioWorkgroup.Image = ((System.Drawing.Image)(resources.GetObject("mRadioWorkgroup.Image")));
	     this.mRadioWorkgroup.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioWorkgroup.ImageAlign")));
	     this.mRadioWorkgroup.ImageIndex = ((int)(resources.GetObject("mRadioWorkgroup.ImageIndex")));
	     this.mRadioWorkgroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mRadioWorkgroup.ImeMode")));
	     this.mRadioWorkgroup.Location = ((System.Drawing.Point)(resources.GetObject("mRadioWorkgroup.Location")));
	     this.mRadioWorkgroup.Name = "mRadioWorkgroup";
	     this.mRadioWorkgroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mRadioWorkgroup.RightToLeft")));
	     this.mRadioWorkgroup.Size = ((System.Drawing.Size)(resources.GetObject("mRadioWorkgroup.Size")));
	     this.mRadioWorkgroup.TabIndex = ((int)(resources.GetObject("mRadioWorkgroup.TabIndex")));
	     this.mRadioWorkgroup.Text = resources.GetString("mRadioWorkgroup.Text");
	     this.mRadioWorkgroup.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("mRadioWorkgroup.TextAlign")));
	     this.mRadioWorkgroup.Visible = ((bool)(resources.GetObject("mRadioWorkgroup.Visible")));
	     // 
	     // headerlabel
	     // 
	     this.headerlabel.AccessibleDescription = resources.GetString("headerlabel.AccessibleDescription");
	     this.headerlabel.AccessibleName = resources.GetString("headerlabel.AccessibleName");
	     this.headerlabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("headerlabel.Anchor")));
	     this.headerlabel.AutoSize = ((bool)(resources.GetObject("headerlabel.AutoSize")));
	     this.headerlabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("headerlabel.Dock")));
	     this.headerlabel.Enabled = ((bool)(resources.GetObject("headerlabel.Enabled")));
	     this.headerlabel.Font = ((System.Drawing.Font)(resources.GetObject("headerlabel.Font")));
	     this.headerlabel.Image = ((System.Drawing.Image)(resources.GetObject("headerlabel.Image")));
	     this.headerlabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("headerlabel.ImageAlign")));
	     this.headerlabel.ImageIndex = ((int)(resources.GetObject("headerlabel.ImageIndex")));
	     this.headerlabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("headerlabel.ImeMode")));
	     this.headerlabel.Location = ((System.Drawing.Point)(resources.GetObject("headerlabel.Location")));
	     this.headerlabel.Name = "headerlabel";
	     this.headerlabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("headerlabel.RightToLeft")));
	     this.headerlabel.Size = ((System.Drawing.Size)(resources.GetObject("headerlabel.Size")));
	     this.headerlabel.TabIndex = ((int)(resources.GetObject("headerlabel.TabIndex")));
	     this.headerlabel.Text = resources.GetString("headerlabel.Text");
	     this.headerlabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("headerlabel.TextAlign")));
	     this.headerlabel.Visible = ((bool)(resources.GetObject("headerlabel.Visible")));
	     // 
	     // mTxtWorkgroup
	     // 
	     this.mTxtWorkgroup.AccessibleDescription = resources.GetString("mTxtWorkgroup.AccessibleDescription");
	     this.mTxtWorkgroup.AccessibleName = resources.GetString("mTxtWorkgroup.AccessibleName");
	     this.mTxtWorkgroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtWorkgroup.Anchor")));
	     this.mTxtWorkgroup.AutoSize = ((bool)(resources.GetObject("mTxtWorkgroup.AutoSize")));
	     this.mTxtWorkgroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtWorkgroup.BackgroundImage")));
	     this.mTxtWorkgroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtWorkgroup.Dock")));
	     this.mTxtWorkgroup.Enabled = ((bool)(resources.GetObject("mTxtWorkgroup.Enabled")));
	     this.mTxtWorkgroup.Font = ((System.Drawing.Font)(resources.GetObject("mTxtWorkgroup.Font")));
	     this.mTxtWorkgroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtWorkgroup.ImeMode")));
	     this.mTxtWorkgroup.Location = ((System.Drawing.Point)(resources.GetObject("mTxtWorkgroup.Location")));
	     this.mTxtWorkgroup.MaxLength = ((int)(resources.GetObject("mTxtWorkgroup.MaxLength")));
	     this.mTxtWorkgroup.Multiline = ((bool)(resources.GetObject("mTxtWorkgroup.Multiline")));
	     this.mTxtWorkgroup.Name = "mTxtWorkgroup";
	     this.mTxtWorkgroup.PasswordChar = ((char)(resources.GetObject("mTxtWorkgroup.PasswordChar")));
	     this.mTxtWorkgroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtWorkgroup.RightToLeft")));
	     this.mTxtWorkgroup.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTxtWorkgroup.ScrollBars")));
	     this.mTxtWorkgroup.Size = ((System.Drawing.Size)(resources.GetObject("mTxtWorkgroup.Size")));
	     this.mTxtWorkgroup.TabIndex = ((int)(resources.GetObject("mTxtWorkgroup.TabIndex")));
	     this.mTxtWorkgroup.Text = resources.GetString("mTxtWorkgroup.Text");
	     this.mTxtWorkgroup.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTxtWorkgroup.TextAlign")));
	     this.mTxtWorkgroup.Visible = ((bool)(resources.GetObject("mTxtWorkgroup.Visible")));
	     this.mTxtWorkgroup.WordWrap = ((bool)(resources.GetObject("mTxtWorkgroup.WordWrap")));
	     this.mTxtWorkgroup.Leave += new System.EventHandler(this.mTxtWorkgroup_Leave);
	     // 
	     // mTxtDomain
	     // 
	     this.mTxtDomain.AccessibleDescription = resources.GetString("mTxtDomain.AccessibleDescription");
	     this.mTxtDomain.AccessibleName = resources.GetString("mTxtDomain.AccessibleName");
	     this.mTxtDomain.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtDomain.Anchor")));
	     this.mTxtDomain.AutoSize = ((bool)(resources.GetObject("mTxtDomain.AutoSize")));
	     this.mTxtDomain.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtDomain.BackgroundImage")));
	     this.mTxtDomain.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtDomain.Dock")));
	     this.mTxtDomain.Enabled = ((bool)(resources.GetObject("mTxtDomain.Enabled")));
	     this.mTxtDomain.Font = ((System.Drawing.Font)(resources.GetObject("mTxtDomain.Font")));
	     this.mTxtDomain.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtDomain.ImeMode")));
	     this.mTxtDomain.Location = ((System.Drawing.Point)(resources.GetObject("mTxtDomain.Location")));
	     this.mTxtDomain.MaxLength = ((int)(resources.GetObject("mTxtDomain.MaxLength")));
	     this.mTxtDomain.Multiline = ((bool)(resources.GetObject("mTxtDomain.Multiline")));
	     this.mTxtDomain.Name = "mTxtDomain";
	     this.mTxtDomain.PasswordChar = ((char)(resources.GetObject("mTxtDomain.PasswordChar")));
	     this.mTxtDomain.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtDomain.RightToLeft")));
	     this.mTxtDomain.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTxtDomain.ScrollBars")));
	     this.mTxtDomain.Size = ((System.Drawing.Size)(resources.GetObject("mTxtDomain.Size")));
	     this.mTxtDomain.TabIndex = ((int)(resources.GetObject("mTxtDomain.TabIndex")));
	     this.mTxtDomain.Text = resources.GetString("mTxtDomain.Text");
	     this.mTxtDomain.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTxtDomain.TextAlign")));
	     this.mTxtDomain.Visible = ((bool)(resources.GetObject("mTxtDomain.Visible")));
	     this.mTxtDomain.WordWrap = ((bool)(resources.GetObject("mTxtDomain.WordWrap")));
	     this.mTxtDomain.Leave += new System.EventHandler(this.mTxtDomain_Leave);
	     // 
	     // mTxtUsername
	     // 
	     this.mTxtUsername.AccessibleDescription = resources.GetString("mTxtUsername.AccessibleDescription");
	     this.mTxtUsername.AccessibleName = resources.GetString("mTxtUsername.AccessibleName");
	     this.mTxtUsername.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtUsername.Anchor")));
	     this.mTxtUsername.AutoSize = ((bool)(resources.GetObject("mTxtUsername.AutoSize")));
	     this.mTxtUsername.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtUsername.BackgroundImage")));
	     this.mTxtUsername.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtUsername.Dock")));
	     this.mTxtUsername.Enabled = ((bool)(resources.GetObject("mTxtUsername.Enabled")));
	     this.mTxtUsername.Font = ((System.Drawing.Font)(resources.GetObject("mTxtUsername.Font")));
	     this.mTxtUsername.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtUsername.ImeMode")));
	     this.mTxtUsername.Location = ((System.Drawing.Point)(resources.GetObject("mTxtUsername.Location")));
	     this.mTxtUsername.MaxLength = ((int)(resources.GetObject("mTxtUsername.MaxLength")));
	     this.mTxtUsername.Multiline = ((bool)(resources.GetObject("mTxtUsername.Multiline")));
	     this.mTxtUsername.Name = "mTxtUsername";
	     this.mTxtUsername.PasswordChar = ((char)(resources.GetObject("mTxtUsername.PasswordChar")));
	     this.mTxtUsername.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtUsername.RightToLeft")));
	     this.mTxtUsername.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTxtUsername.ScrollBars")));
	     this.mTxtUsername.Size = ((System.Drawing.Size)(resources.GetObject("mTxtUsername.Size")));
	     this.mTxtUsername.TabIndex = ((int)(resources.GetObject("mTxtUsername.TabIndex")));
	     this.mTxtUsername.Text = resources.GetString("mTxtUsername.Text");
	     this.mTxtUsername.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTxtUsername.TextAlign")));
	     this.mTxtUsername.Visible = ((bool)(resources.GetObject("mTxtUsername.Visible")));
	     this.mTxtUsername.WordWrap = ((bool)(resources.GetObject("mTxtUsername.WordWrap")));
	     this.mTxtUsername.Leave += new System.EventHandler(this.mTxtUsername_Leave);
	     // 
	     // mTxtPassword
	     // 
	     this.mTxtPassword.AccessibleDescription = resources.GetString("mTxtPassword.AccessibleDescription");
	     this.mTxtPassword.AccessibleName = resources.GetString("mTxtPassword.AccessibleName");
	     this.mTxtPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtPassword.Anchor")));
	     this.mTxtPassword.AutoSize = ((bool)(resources.GetObject("mTxtPassword.AutoSize")));
	     this.mTxtPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtPassword.BackgroundImage")));
	     this.mTxtPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtPassword.Dock")));
	     this.mTxtPassword.Enabled = ((bool)(resources.GetObject("mTxtPassword.Enabled")));
	     this.mTxtPassword.Font = ((System.Drawing.Font)(resources.GetObject("mTxtPassword.Font")));
	     this.mTxtPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtPassword.ImeMode")));
	     this.mTxtPassword.Location = ((System.Drawing.Point)(resources.GetObject("mTxtPassword.Location")));
	     this.mTxtPassword.MaxLength = ((int)(resources.GetObject("mTxtPassword.MaxLength")));
	     this.mTxtPassword.Multiline = ((bool)(resources.GetObject("mTxtPassword.Multiline")));
	     this.mTxtPassword.Name = "mTxtPassword";
	     this.mTxtPassword.PasswordChar = ((char)(resources.GetObject("mTxtPassword.PasswordChar")));
	     this.mTxtPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtPassword.RightToLeft")));
	     this.mTxtPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTxtPassword.ScrollBars")));
	     this.mTxtPassword.Size = ((System.Drawing.Size)(resources.GetObject("mTxtPassword.Size")));
	     this.mTxtPassword.TabIndex = ((int)(resources.GetObject("mTxtPassword.TabIndex")));
	     this.mTxtPassword.Text = resources.GetString("mTxtPassword.Text");
	     this.mTxtPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTxtPassword.TextAlign")));
	     this.mTxtPassword.Visible = ((bool)(resources.GetObject("mTxtPassword.Visible")));
	     this.mTxtPassword.WordWrap = ((bool)(resources.GetObject("mTxtPassword.WordWrap")));
	     this.mTxtPassword.TextChanged += new System.EventHandler(this.mTxtPassword_TextChanged);
	     // 
	     // mTxtConfirmPassword
	     // 
	     this.mTxtConfirmPassword.AccessibleDescription = resources.GetString("mTxtConfirmPassword.AccessibleDescription");
	     this.mTxtConfirmPassword.AccessibleName = resources.GetString("mTxtConfirmPassword.AccessibleName");
	     this.mTxtConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mTxtConfirmPassword.Anchor")));
	     this.mTxtConfirmPassword.AutoSize = ((bool)(resources.GetObject("mTxtConfirmPassword.AutoSize")));
	     this.mTxtConfirmPassword.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mTxtConfirmPassword.BackgroundImage")));
	     this.mTxtConfirmPassword.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mTxtConfirmPassword.Dock")));
	     this.mTxtConfirmPassword.Enabled = ((bool)(resources.GetObject("mTxtConfirmPassword.Enabled")));
	     this.mTxtConfirmPassword.Font = ((System.Drawing.Font)(resources.GetObject("mTxtConfirmPassword.Font")));
	     this.mTxtConfirmPassword.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mTxtConfirmPassword.ImeMode")));
	     this.mTxtConfirmPassword.Location = ((System.Drawing.Point)(resources.GetObject("mTxtConfirmPassword.Location")));
	     this.mTxtConfirmPassword.MaxLength = ((int)(resources.GetObject("mTxtConfirmPassword.MaxLength")));
	     this.mTxtConfirmPassword.Multiline = ((bool)(resources.GetObject("mTxtConfirmPassword.Multiline")));
	     this.mTxtConfirmPassword.Name = "mTxtConfirmPassword";
	     this.mTxtConfirmPassword.PasswordChar = ((char)(resources.GetObject("mTxtConfirmPassword.PasswordChar")));
	     this.mTxtConfirmPassword.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mTxtConfirmPassword.RightToLeft")));
	     this.mTxtConfirmPassword.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("mTxtConfirmPassword.ScrollBars")));
	     this.mTxtConfirmPassword.Size = ((System.Drawing.Size)(resources.GetObject("mTxtConfirmPassword.Size")));
	     this.mTxtConfirmPassword.TabIndex = ((int)(resources.GetObject("mTxtConfirmPassword.TabIndex")));
	     this.mTxtConfirmPassword.Text = resources.GetString("mTxtConfirmPassword.Text");
	     this.mTxtConfirmPassword.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("mTxtConfirmPassword.TextAlign")));
	     this.mTxtConfirmPassword.Visible = ((bool)(resources.GetObject("mTxtConfirmPassword.Visible")));
	     this.mTxtConfirmPassword.WordWrap = ((bool)(resources.GetObject("mTxtConfirmPassword.WordWrap")));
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
	     // label2
	     // 
	     this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
	     this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
	     this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
	     this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
	     this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
	     this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
	     this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
	     this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
	     this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
	     this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
	     this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
	     this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
	     this.label2.Name = "label2";
	     this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
	     this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
	     this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
	     this.label2.Text = resources.GetString("label2.Text");
	     this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
	     this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
	     // 
	     // label4
	     // 
	     this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
	     this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
	     this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
	     this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
	     this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
	     this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
	     this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
	     this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
	     this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
	     this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
	     this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
	     this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
	     this.label4.Name = "label4";
	     this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
	     this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
	     this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
	     this.label4.Text = resources.GetString("label4.Text");
	     this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
	     this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
	     // 
	     // WzCustomizeDomain
	     // 
	     this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
	     this.AccessibleName = resources.GetString("$this.AccessibleName");
	     this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
	     this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
	     this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
	     this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
	     this.Controls.Add(this.label4);
	     this.Controls.Add(this.label2);
	     this.Controls.Add(this.label1);
	     this.Controls.Add(this.mTxtConfirmPassword);
	     this.Controls.Add(this.mTxtPassword);
	     this.Controls.Add(this.mTxtUsername);
	     this.Controls.Add(this.mTxtDomain);
	     this.Controls.Add(this.mTxtWorkgroup);
	     this.Controls.Add(this.mRadioDomain);
	     this.Controls.Add(this.label3);
	     this.Controls.Add(this.mRadioWorkgroup);
	     this.Controls.Add(this.headerlabel);
	     this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
	     this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
	     this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
	     this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
	     this.Name = "WzCustomizeDomain";
	     this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
	     this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
	     this.ResumeLayout(false);

	  }
	  #endregion

		private void mRadioWorkgroup_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs on every change of the mode, including the programmatic Checked assignments in
			// OnActivate.
			ToggleControls();
		}

		private void mTxtPassword_TextChanged(object sender, System.EventArgs e)
		{
			// Programmatic assignments in OnActivate and ValidateData also land here, which is why
			// both methods set the flag again afterwards.
			m_pwChanged = true;
		}

      private void mTxtWorkgroup_Leave(object sender, System.EventArgs e)
      {
         // Trimming changes the text but never affects m_pwChanged, because only the password box
         // has a TextChanged handler.
         mTxtWorkgroup.Text = mTxtWorkgroup.Text.Trim();
      }

      private void mTxtDomain_Leave(object sender, System.EventArgs e)
      {
         mTxtDomain.Text = mTxtDomain.Text.Trim();     
      }

      private void mTxtUsername_Leave(object sender, System.EventArgs e)
      {
         mTxtUsername.Text= mTxtUsername.Text.Trim();            
      }
   }
}
