/*
 * Lets the user choose where the VM's swap file is placed. SwapfileLocationFacade creates the page
 * and its editor lazily, and only when the options report swap placement support; it attaches the
 * editor before returning the page. SwapfileLocationEditor parses the original SwapPlacement
 * string into an enum-valued switch, and OPSwapfile binds its three radio buttons to that switch.
 * Each choice change writes the server's enum name into mCE.OutSpec.SwapPlacement and refreshes
 * the summary. Attach must precede OnLoad and Activate, because both dereference mEditor.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;
using Vmomi;
using Vm = Vmomi.Vm;
using VpxClientCommon.Util;
using VpxClient.Common.Localization;
using VpxClient.Common.ControlBinding;

namespace VpxClient.VMConfig
{
   public class OPSwapfile : GenericPage
   {
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.RadioButton radioButtonDefault;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.RadioButton radioButtonVMDirectory;
      private System.Windows.Forms.RadioButton radioButtonHostLocal;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Links the radio buttons to the editor's switch, using each button's Tag as its enum value.
      /// </summary>
      private ControlBinder mControlBinder = new ControlBinder();
      private SwapfileLocationEditor mEditor;

      public OPSwapfile()
      {
         InitializeComponent();
      }

      public OPSwapfile(ConfigEditor ce):base(ce)
      {
         InitializeComponent();
         mName = Resource.GetString("VMConfig.OPASwapfile.SwapfileLocation");
         mHelpID = 1208; 
      }

      /// <summary>
      /// A null editor is rejected, leaving mEditor unset.
      /// </summary>
      internal void Attach(SwapfileLocationEditor editor)
      {
         VpxDebug.Assert(null != editor);
         if (editor != null)
         {
            this.mEditor = editor;
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         BindCOntrols();
      }

      private void BindCOntrols()
      {
         // The Tags map each radio to a SwapPlacementType, which the binder uses to match the
         // switch's integer choice.
         radioButtonDefault.Tag = Vm.ConfigInfo.SwapPlacementType.inherit;
         radioButtonVMDirectory.Tag = Vm.ConfigInfo.SwapPlacementType.vmDirectory;
         radioButtonHostLocal.Tag = Vm.ConfigInfo.SwapPlacementType.hostLocal;

         mControlBinder.Bind(mEditor.SwapPlacementSwitch,
            new RadioButton[]{radioButtonDefault, radioButtonVMDirectory, radioButtonHostLocal});
      }

      public override string GetSummary()
      {
         // Round-trips through the string form: the switch choice becomes the server name, which
         // is parsed back case-insensitively to pick the summary text.
         Vm.ConfigInfo.SwapPlacementType type =
              (Vm.ConfigInfo.SwapPlacementType)Enum.Parse(
              typeof(Vm.ConfigInfo.SwapPlacementType),
              this.mEditor.MakeSwapPlacementString(), true);

         switch (type)
         {
            case Vm.ConfigInfo.SwapPlacementType.hostLocal :
               return Resource.GetString("SwapPlacementType.HostLocal");
            case Vm.ConfigInfo.SwapPlacementType.vmDirectory :
               return Resource.GetString("SwapPlacementType.VmDirectory");
            default:
               return Resource.GetString("SwapPlacementType.Inherit");
         }
      }

      public override void Activate(EvteTo.CustomControls.ListViewEx  list, ListViewItem item)
      {
         base.Activate(list, item);
         this.mIsActivated = true;;
         // Subscribes on each activation; the handler is what pushes changes into OutSpec, since
         // Deactivate writes nothing.
         this.mEditor.SwapPlacementSwitch.ChoiceChanged += new EventHandler(OnSwapPlacementChanged);
      }

      public override bool Deactivate()
      {
         return true;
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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPSwapfile));
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.label4 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.radioButtonHostLocal = new System.Windows.Forms.RadioButton();
         this.label2 = new System.Windows.Forms.Label();
         this.radioButtonVMDirectory = new System.Windows.Forms.RadioButton();
         this.label1 = new System.Windows.Forms.Label();
         this.radioButtonDefault = new System.Windows.Forms.RadioButton();
         this.groupBox1.SuspendLayout();
         this.SuspendLayout();
         // 
         // groupBox1
         // 
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.label4);
         this.groupBox1.Controls.Add(this.label3);
         this.groupBox1.Controls.Add(this.radioButtonHostLocal);
         this.groupBox1.Controls.Add(this.label2);
         this.groupBox1.Controls.Add(this.radioButtonVMDirectory);
         this.groupBox1.Controls.Add(this.label1);
         this.groupBox1.Controls.Add(this.radioButtonDefault);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // radioButtonHostLocal
         // 
         resources.ApplyResources(this.radioButtonHostLocal, "radioButtonHostLocal");
         this.radioButtonHostLocal.Name = "radioButtonHostLocal";
         this.radioButtonHostLocal.TabStop = true;
         this.radioButtonHostLocal.UseVisualStyleBackColor = true;
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // radioButtonVMDirectory
         // 
         resources.ApplyResources(this.radioButtonVMDirectory, "radioButtonVMDirectory");
         this.radioButtonVMDirectory.Name = "radioButtonVMDirectory";
         this.radioButtonVMDirectory.TabStop = true;
         this.radioButtonVMDirectory.UseVisualStyleBackColor = true;
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // radioButtonDefault
         // 
         resources.ApplyResources(this.radioButtonDefault, "radioButtonDefault");
         this.radioButtonDefault.Checked = true;
         this.radioButtonDefault.Name = "radioButtonDefault";
         this.radioButtonDefault.TabStop = true;
         this.radioButtonDefault.UseVisualStyleBackColor = true;
         // 
         // OPSwapfile
         // 
         this.Controls.Add(this.groupBox1);
         this.Name = "OPSwapfile";
         resources.ApplyResources(this, "$this");
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion

      private void OnSwapPlacementChanged(object sender, EventArgs e)
      {
         // The OutSpec value is the server-side enum name, not the localized text.
         mCE.OutSpec.SwapPlacement = this.mEditor.MakeSwapPlacementString();
         mCE.UpdateSummary( mList, mListItem );
      }
   }

   /// <summary>
   /// Holds the swap placement choice as an enum-backed switch, initialised from a ValueClone of
   /// the original VM config.
   /// </summary>
   internal class SwapfileLocationEditor
   {
      private Vm.ConfigInfo mConfigInfo = null;

      private IEnumImpl mSwapPlacementSwitch = new IEnumImpl(0);
      public VpxClient.Common.ControlBinding.IEnum SwapPlacementSwitch
      {
         get { return mSwapPlacementSwitch; }
      }

      public SwapfileLocationEditor(Vm.ConfigInfo configInfo)
      {
         if (configInfo != null)
         {
            // With a null config, Initialize is skipped and the switch keeps its constructed
            // choice.
            this.mConfigInfo = (Vm.ConfigInfo)(configInfo.ValueClone());
            this.Initialize();
         }
      }

      private void Initialize()
      {
         if (this.mConfigInfo != null)
         {
            // An unparseable SwapPlacement makes Enum.Parse throw; the assert reports it and the
            // switch is left unchanged.
            try {
               Vm.ConfigInfo.SwapPlacementType type =
               (Vm.ConfigInfo.SwapPlacementType)Enum.Parse(
               typeof(Vm.ConfigInfo.SwapPlacementType),
               this.mConfigInfo.SwapPlacement, true);

               mSwapPlacementSwitch.SetChoice((int)type);
            }
            catch(Exception ex)
            {
               VpxDebug.Assert(false, ex.Message);
            }
         }
      }

      /// <summary>
      /// Converts the current choice to the server's enum name; on any exception it shows an error
      /// dialog and returns an empty string.
      /// </summary>
      public string MakeSwapPlacementString()
      {
         string output = string.Empty;
         try {
            Vm.ConfigInfo.SwapPlacementType type =
               (Vm.ConfigInfo.SwapPlacementType)SwapPlacementSwitch.GetChoice();
            output = TypeOps.ServerGivenEnumName(type);
         }
         catch(Exception e)
         {
            Dialogs.ShowException(e);
         }
         return output;
      }

   }

   /// <summary>
   /// Owns the lazily created page and editor for one config editor, and hands out the same page on
   /// repeated calls.
   /// </summary>
   internal class SwapfileLocationFacade
   {
      private ConfigEditor mVmConfigEditor = null;
      private OPSwapfile mOPASwapfile = null;
      private SwapfileLocationEditor mEditor = null;

      public SwapfileLocationFacade(ConfigEditor configEditor)
      {
         mVmConfigEditor = configEditor;
      }

      public GenericPage GetPage()
      {
         // When CreatePage could not build the page (no editor, no options or no support), this
         // returns null.
         if (null != mOPASwapfile)
         {
            return mOPASwapfile;
         }

         this.CreatePage();
         return mOPASwapfile;
      }

      private void CreatePage()
      {
         if (null != this.mVmConfigEditor)
         {
            Vm.ConfigInfo origConfig = this.mVmConfigEditor.OrigConfig;
            if (null != mVmConfigEditor.Options)
            {
               Vm.Capability capa = mVmConfigEditor.Options.Capabilities;
               // A page is built only when the capabilities exist and report swap placement
               // support.
               if (null != capa && capa.SwapPlacementSupported)
               {
                  if (null == mOPASwapfile)
                  {
                     mOPASwapfile = new OPSwapfile(mVmConfigEditor);
                  }

                  if (null == mEditor)
                  {
                     mEditor = new SwapfileLocationEditor(origConfig);
                  }

                  // Attaches on every creation pass, so the page always has the editor before it
                  // loads.
                  mOPASwapfile.Attach(this.mEditor);
               }
            }
         }
      }
   }
}
