using System.Drawing;
using System.Windows.Forms;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// A link that acts as a button on the configuration pages ("Properties...", "Add
   /// Networking...", "Refresh"): the whole text is the link, in the pages' link colour, not
   /// underlined. A disabled link is drawn grey and does not answer clicks.
   /// </summary>
   public class LinkButton : LinkLabel
   {
      #region Constructor

      public LinkButton()
      {
         LinkBehavior = LinkBehavior.NeverUnderline;
         LinkColor = Color.FromArgb(0, 102, 255);
         VisitedLinkColor = Color.FromArgb(0, 102, 255);
         ActiveLinkColor = Color.Red;
         DisabledLinkColor = Color.Gray;
         TabStop = true;
         AutoSize = true;
      }

      #endregion

      #region Text

      /// <summary>A new text is all link.</summary>
      protected override void OnTextChanged(System.EventArgs e)
      {
         base.OnTextChanged(e);
         LinkArea = new LinkArea(0, Text == null ? 0 : Text.Length);
      }

      #endregion
   }
}
