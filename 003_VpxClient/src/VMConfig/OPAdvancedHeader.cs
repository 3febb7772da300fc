using System;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
	/// <summary>
	/// Header page of the advanced section. It holds only a static note.
	/// </summary>
	public class OPAdvancedHeader : GenericPage
	{
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.Label staticNote;

      public OPAdvancedHeader()
      {
         /// Required Windows Form Designer support.
         InitializeComponent();
      }

		public OPAdvancedHeader(ConfigEditor ce) : base(ce) 
		{
         /// Required Windows Form Designer support.
         InitializeComponent();
			mName = Resource.GetString("CfgEdit.OPAdvancedHeader.Title");
         mHelpID = 1085;
		}

		/// <summary>
		/// The header has no setting of its own, so its summary is always empty.
		/// </summary>
		public override string GetSummary()
		{
			return String.Empty;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPAdvancedHeader));
			this.staticNote = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// staticNote
			// 
			resources.ApplyResources(this.staticNote, "staticNote");
			this.staticNote.Name = "staticNote";
			// 
			// OPAdvancedHeader
			// 
			this.Controls.Add(this.staticNote);
			this.Name = "OPAdvancedHeader";
			this.ResumeLayout(false);

      }
      #endregion

	}
}
