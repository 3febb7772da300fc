/*
 * Stores and loads toolbar layout under the Preferences key, section "UI", value "ToolbarProp".
 * SaveToolbarProp and GetToolbarProp must use the same names so saved settings load back
 * correctly.
 */
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClient.Common.Util;

namespace VpxClient.Toolbars
{
   public class ToolbarContainer : ViewData
   {
      public ToolbarContainer()
      {}

      public override void SaveToolbarProp()
      {
         base.SaveToolbarProp(
                                Helper.VpxClientKey.Preferences,
                                "UI", "ToolbarProp"
                                );
      }
      
      public override void GetToolbarProp()
      {
         base.GetToolbarProp(
                                Helper.VpxClientKey.Preferences,
                                "UI", "ToolbarProp"
                                );
      }
   }
}
