using System.Drawing;
using System.Windows.Forms;
using VpxClientCommon.Localization;

namespace VpxClientCommon.WizardFramework
{
   /// <summary>
   /// The first page of a wizard: a large welcome line and a text that says what the wizard
   /// does. It asks for nothing, so it always validates.
   /// </summary>
   public class TocWelcomePage : TocWzPage
   {
      #region Designer fields

      protected Label mBigWelcome;
      protected Label mSmallWelcome;

      #endregion

      #region Constructors

      /// <summary>For the designer: the page belongs to no wizard.</summary>
      public TocWelcomePage()
      {
         InitializeComponent();
      }

      public TocWelcomePage(TocWizard myBoss, string bigWelcome, string smallWelcome) : base(myBoss)
      {
         InitializeComponent();
         mBigWelcome.Text = bigWelcome;
         mSmallWelcome.Text = smallWelcome;
         mTitle = bigWelcome;
         mTocEntry = Resource.GetString("WizardFramework.Welcome.TocEntry");
         // The page asks for nothing, so it adds no summary line.
         mSummaryOption = string.Empty;
      }

      #endregion

      #region Layout

      private void InitializeComponent()
      {
         mBigWelcome = new Label();
         mSmallWelcome = new Label();
         SuspendLayout();

         mBigWelcome.Font = new Font(Control.DefaultFont.FontFamily, 12f, FontStyle.Bold);
         mBigWelcome.Location = new Point(0, 0);
         mBigWelcome.Size = new Size(440, 40);
         mBigWelcome.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
         mBigWelcome.Name = "mBigWelcome";
         mSmallWelcome.Location = new Point(0, 48);
         mSmallWelcome.Size = new Size(440, 200);
         mSmallWelcome.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         mSmallWelcome.Name = "mSmallWelcome";

         Controls.Add(mSmallWelcome);
         Controls.Add(mBigWelcome);
         Name = "TocWelcomePage";
         Size = new Size(440, 290);
         ResumeLayout(false);
      }

      #endregion
   }
}
