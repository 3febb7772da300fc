/*
 * Shows two buttons, print and export, with localized captions, tooltips and icons, and sends each
 * click to the current map of the view set through SetParent. A button is told apart only by its
 * ID string, so each constant must match a case in OnButtonClicked. SetParent has to be called
 * before the first click.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using EvteTo.CustomControls;
using VpxClient.Common.Localization;
using VpxClientCommon.Toolbars;

namespace VpxClient.Maps
{
	public class MapsToolbar : ToolbarBase
	{
        public const string BUTTON_PRINT = "print";
		public const string BUTTON_SAVE = "save";

		private System.ComponentModel.Container components = null;

        MapsPropView mParent;

		public MapsToolbar()
		{
			InitializeComponent();
			AddButton( MapsToolbar.BUTTON_PRINT,
                       Resource.GetString("Maps.MapsToolbar.PrintMap"),
					   Resource.GetString("Maps.MapsToolbar.PrintsCurrentMap"),
					   "buttons/print-maps" );
			AddButton( MapsToolbar.BUTTON_SAVE,
                       Resource.GetString("Maps.MapsToolbar.ExportMap"),
					   Resource.GetString("Maps.MapsToolbar.JPGOrBMP"),
					   "buttons/export-maps" );
		}

		public void SetParent(MapsPropView parent)
		{
			this.mParent = parent;
		}

		public override void OnButtonClicked(ButtonEx b)
		{
			// The parent is needed because the map to print or export comes from its CurrentMap;
			// the assert flags a click that arrives before SetParent.
			VpxDebug.Assert(mParent != null);
			base.OnButtonClicked(b); //this will raise the ButtonClicked event if one exists

            // The base call runs first, so ButtonClicked subscribers are notified before the print
            // or export window opens; IDs without a case here do nothing more.
            switch( b.ID )
            {
                case BUTTON_PRINT:
                        mParent.CurrentMap.CreatePrintWindow();
                    break;
                case BUTTON_SAVE:
                        mParent.CurrentMap.CreateExportWindow();
                    break;
            } 

		}

		#region Component Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MapsToolbar));
            // 
            // MapsToolbar
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "MapsToolbar";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

        }
		#endregion
	}
}
