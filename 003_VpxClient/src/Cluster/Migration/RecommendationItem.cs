/*
 * Draws one row of a RecommendationTable for a single cluster action. The row's text and linked
 * names depend on whether the action is a host power action, a migration or an initial placement.
 * The control paints its own star rating, type icon, link icon and separator lines, and it keeps a
 * checkbox whose state sets the background colour and the star image. Clicks on the row, its link
 * label or its reason go through SingleSelectionAction, while checkbox clicks are reported through
 * FindAndCheckAction. Parent is cast to RecommendationTable in several handlers, so the row must
 * sit directly inside one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common;
using VpxClient.Common.Localization;
using EvteTo.CustomControls;


namespace VpxClient.Cluster.Migration
{
   public class RecommendationItem : UserControl
   {
      /// <summary>
      /// Pixel gaps shared by OnPaint and ShowCheckbox; changing them moves the painted images and
      /// the checkbox together.
      /// </summary>
      private const int PADDING = 10;  // default padding between columns
      private const int SPACING = 5;   // extra padding between certain columns

      /// <summary>
      /// Width in pixels that the star image is stretched to, whatever its own size.
      /// </summary>
      private const int STAR_RATING_LENGTH = 46;  // smallest implementation
      private const int REASON_TEXT_WIDTH  = 150;
      private const int LINK_IMAGE_WIDTH   = 14;

      private const int FirstColumnX    = 5;
      private const int StarHeight      = 8;
      private const int ImageDimensions = 16;

      // custom colors for item highlighting
      private const int CUSTOM_R = 213;
      /// <summary>
      /// Together with CUSTOM_R, this forms the background of a checked row, RGB (213, 240, 255).
      /// </summary>
      private const int CUSTOM_G = 240;
      private const int CUSTOM_B = 255;

      /// <summary>
      /// Expected to be between 1 and 5; any other value triggers a debug assertion and no stars
      /// are painted.
      /// </summary>
      private int     mRating;
      private string  mReason;
      /// <summary>
      /// When true, OnPaint draws the link icon just to the left of the checkbox slot.
      /// </summary>
      private bool    mIsLinked;
      private Image   mRecIcon;
      /// <summary>
      /// Set only through SetTopAndBottomLines and reset to false at the end of the constructor.
      /// </summary>
      private bool    mTopLine;
      private bool    mBottomLine;

      /// <summary>
      /// Passed back to the parent table when the user clicks the checkbox.
      /// </summary>
      private RecommendationTable.RecInfo mRecommendation;
      private Vmomi.Cluster.Action        mAction;

      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.CheckBox mCheckbox;
      private System.Windows.Forms.LinkLabel mActionLinkLabel;
      private System.Windows.Forms.Label mReasonLabel;
      private System.Windows.Forms.ToolTip mActionToolTip;
      private System.Windows.Forms.ToolTip mReasonLabelTooltip;

      public Vmomi.Cluster.Action ItemAction
      {
         get { return mAction; }
      }

      /// <summary>
      /// Leaves the action null and builds no link text.
      /// </summary>
      public RecommendationItem()
      {
         InitializeComponent();
      }

      /// <summary>
      /// The designer creates the checkbox already checked, so a new row starts highlighted, with
      /// the selected star images, and with the checkbox hidden, until the parent calls
      /// CheckCheckbox or ShowCheckbox.
      /// </summary>
      public RecommendationItem(Vmomi.Cluster.Action action, int rating,
         string reason, bool linked, RecommendationTable.RecInfo rec)
      {
         InitializeComponent();

         ColorBackground();

         mRating = rating;
         mReason = reason;
         mIsLinked = linked;
         mAction = action;

         // This must run before the tooltips are set below, because the action tooltip copies the
         // link label's text.
         CreateLabel();
         ShowCheckbox(false);

         mRecommendation = rec;
         mReasonLabel.Text = mReason;
         // Both labels use AutoEllipsis, so the tooltips carry the full text when it is cut off.
         mReasonLabelTooltip.SetToolTip(mReasonLabel, mReasonLabel.Text);
         mActionToolTip.SetToolTip(mActionLinkLabel, mActionLinkLabel.Text);

         // Set the double buffer style to reduce flickering
         // and enable the necessary styles.
         SetStyle(ControlStyles.DoubleBuffer, true);
         SetStyle(ControlStyles.ResizeRedraw, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         mTopLine = false;
         mBottomLine = false;

         mActionLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(mActionLinkLabel_LinkClicked);
      }

      /// <summary>
      /// Tests the runtime type in this order. An action of any other type keeps the designer's
      /// label text and leaves mRecIcon null, so no type icon is painted.
      /// </summary>
      private void CreateLabel()
      {
         if (mAction is Vmomi.Cluster.HostPowerAction)
         {
            CreatePowerActionEntry();
         }
         else
            if (mAction is Vmomi.Cluster.MigrationAction)
         {
            CreateDRSMigrationEntry();
         }
         else if (mAction is Vmomi.Cluster.InitialPlacementAction)
         {
            CreateVMPlacementActionEntry();
         }
      }

      /// <summary>
      /// Only stores the flags; the lines appear on the next paint.
      /// </summary>
      public void SetTopAndBottomLines(bool hasTopLine, bool hasBottomLine)
      {
         mTopLine = hasTopLine;
         mBottomLine = hasBottomLine;
      }

      /// <summary>
      /// Formats the VM, source and destination names into one sentence, then makes each name a
      /// link by finding its first occurrence in that sentence.
      /// </summary>
      private void CreateDRSMigrationEntry()
      {
         string vmName = Globals.Vmomi.Service.Inventory.GetName(mAction.Target);
         string srcName = Globals.Vmomi.Service.Inventory.GetName(
                                    ((Vmomi.Cluster.MigrationAction)mAction).DrsMigration.Source);
         string dstName = Globals.Vmomi.Service.Inventory.GetName(
                                    ((Vmomi.Cluster.MigrationAction)mAction).DrsMigration.Destination);

         mActionLinkLabel.Text = string.Format(Resource.GetString("Migration.RecommendationItem.MigrateVM"),
                                                vmName, srcName, dstName);
         string labelText = mActionLinkLabel.Text;
         // Each link's LinkData is the managed object itself, which mActionLinkLabel_LinkClicked
         // reads back to navigate.
         mActionLinkLabel.Links.Add(labelText.IndexOf(vmName), vmName.Length, mAction.Target);
         mActionLinkLabel.Links.Add(labelText.IndexOf(srcName), srcName.Length, 
                                    ((Vmomi.Cluster.MigrationAction)mAction).DrsMigration.Source);
         mActionLinkLabel.Links.Add(labelText.IndexOf(dstName), dstName.Length, 
                                    ((Vmomi.Cluster.MigrationAction)mAction).DrsMigration.Destination);

         mRecIcon = Resource.GetImage("icons/DRSMigrations/virtualMachine");
      }

      private void CreatePowerActionEntry()
      {
         string hostName;
         // With no target the text uses a fixed fallback name, and the link data becomes null, so
         // clicking it does nothing.
         if (mAction.Target != null)
         {
            hostName = Globals.Vmomi.Service.Inventory.GetName(mAction.Target);
         }
         else
         {
            hostName = "unknown host";
         }
         // Any operation type other than powerOn is shown as a power-off.
         if (((Vmomi.Cluster.HostPowerAction)mAction).OperationType_ == Vmomi.Cluster.HostPowerAction.OperationType.powerOn)
         {
            // The DRS recommendation is to power on the host
            mActionLinkLabel.Text = string.Format(Resource.GetString("Migration.RecommendationItem.PowerOn"),
                                                   hostName);
            mRecIcon = Resource.GetImage("icons/DRSMigrations/PowerOn");
         }
         else
         {
            // The DRS recommendation is to power off the host
            mActionLinkLabel.Text = string.Format(Resource.GetString("Migration.RecommendationItem.PowerOff"),
                                                  hostName);
            mRecIcon = Resource.GetImage("icons/DRSMigrations/shutDown");
         }

         // Assumes the host name ends the formatted text. For example, text of length 30 and the
         // name "esx01" give LinkArea(25, 5). Setting LinkArea leaves exactly one link, so
         // Links[0] exists on the next line.
         mActionLinkLabel.LinkArea = new LinkArea(mActionLinkLabel.Text.Length - hostName.Length,
                                                  hostName.Length);
         mActionLinkLabel.Links[0].LinkData = mAction.Target;
      }

      /// <summary>
      /// Builds two links, one for the VM and one for the placement's target host, using the same
      /// first-occurrence lookup as the migration entry.
      /// </summary>
      private void CreateVMPlacementActionEntry()
      {
         string vmName = Globals.Vmomi.Service.Inventory.GetName(mAction.Target);
         string hostName = Globals.Vmomi.Service.Inventory.GetName(
                           ((Vmomi.Cluster.InitialPlacementAction)mAction).TargetHost);

         mActionLinkLabel.Text = string.Format(Resource.GetString("Migration.RecommendationItem.VMPowerOn"),vmName,hostName);
         mRecIcon = Resource.GetImage("icons/DRSMigrations/vm-poweron");
         string labelText = mActionLinkLabel.Text;
         mActionLinkLabel.Links.Add(labelText.IndexOf(vmName), vmName.Length, mAction.Target);
         mActionLinkLabel.Links.Add(labelText.IndexOf(hostName), hostName.Length,
                           ((Vmomi.Cluster.InitialPlacementAction)mAction).TargetHost);
      }

      /// <summary>
      /// Paints over the base control from left to right: stars at x = 5, the type icon at 5 + 46 +
      /// 2 * 10 = 71, and the link icon near the right edge. Each image is centred vertically.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {
         e.Graphics.Flush(System.Drawing.Drawing2D.FlushIntention.Sync);
         base.OnPaint(e);

         Graphics grp = e.Graphics;

         // Get the picture for the star rating
         Image ratingPicture = PickRatingPicture();

         // Paint Star-rating picture
         if (ratingPicture != null)
         {
            // First paint the rating pictures
            int starX = FirstColumnX;
            // Centring uses the image's own height, although the image is drawn StarHeight (8)
            // pixels tall.
            int starY = this.Size.Height / 2 - ratingPicture.Height / 2;

            grp.DrawImage(ratingPicture, new Rectangle(
                                          new Point(starX, starY),
                                          new Size(STAR_RATING_LENGTH, StarHeight)));
         }

         // Paint the recommendation type picture
         if (mRecIcon != null)
         {
            int starX = FirstColumnX + STAR_RATING_LENGTH + 2 * PADDING;
            int starY = this.Size.Height / 2 - mRecIcon.Height / 2;
            grp.DrawImage(mRecIcon, new Rectangle(
                                    new Point(starX, starY),
                                    new Size(ImageDimensions, ImageDimensions)));
         }

         // Paint link icon if this is part of a link in the main window
         if (mIsLinked)
         {
            // Leaves room for the checkbox between two SPACING gaps. For example, a width of 600
            // and a 15-pixel checkbox give x = 600 - (5 + 15 + 5 + 14) = 561.
            int starX = this.Size.Width - (SPACING + mCheckbox.Width + SPACING +LINK_IMAGE_WIDTH);
            int starY = this.Size.Height / 2 - LINK_IMAGE_WIDTH / 2;
            grp.DrawImage(Resource.GetImage("icons/DRSMigrations/linkicon"), new Rectangle(
               new Point(starX, starY), new Size(LINK_IMAGE_WIDTH, LINK_IMAGE_WIDTH)));
         }

         // paint top and/or bottom lines
         if (mTopLine)
         {
            // Each pen is disposed at the end of its single draw call.
            using (Pen pen = new Pen(Color.Black))
               grp.DrawLine(pen, new Point(0, 0), new Point(this.Width, 0));
         }

         if (mBottomLine)
         {
            // Height - 1 is the last pixel row inside the control, so the line stays visible.
            using (Pen pen = new Pen(Color.Black))
               grp.DrawLine(pen, new Point(0, this.Height - 1),
                                 new Point(this.Width, this.Height-1));
         }
      }

      /// <summary>
      /// Returns the highlighted star variant while the checkbox is checked and the plain variant
      /// otherwise, one image per rating from 1 to 5.
      /// </summary>
      private Image PickRatingPicture()
      {
         if (mCheckbox.Checked)
         {
            switch (mRating)
            {
               case 1:
                  return Resource.GetImage("icons/DRSMigrations/1StarsSelected");
               case 2:
                  return Resource.GetImage("icons/DRSMigrations/2StarsSelected");
               case 3:
                  return Resource.GetImage("icons/DRSMigrations/3StarsSelected");
               case 4:
                  return Resource.GetImage("icons/DRSMigrations/4StarsSelected");
               case 5:
                  return Resource.GetImage("icons/DRSMigrations/5StarsSelected");
               // A null return makes OnPaint skip the stars.
               default:
                  {
                     VpxDebug.Assert(false, "Invalid rating for DRS recommendation.");
                     return null;
                  }
            }
         }
         else
         {
            switch (mRating)
            {
               case 1:
                  return Resource.GetImage("icons/DRSMigrations/1Star");
               case 2:
                  return Resource.GetImage("icons/DRSMigrations/2Stars");
               case 3:
                  return Resource.GetImage("icons/DRSMigrations/3Stars");
               case 4:
                  return Resource.GetImage("icons/DRSMigrations/4Stars");
               case 5:
                  return Resource.GetImage("icons/DRSMigrations/5Stars");
               default:
                  {
                     VpxDebug.Assert(false, "Invalid rating for DRS recommendation.");
                     return null;
                  }
            }
         }
      }

      /*
       * Add to the tooltip of the recommendation
       */
      public void AddToTooltip(string tooltipAddition)
      {
         // Starts again from the label text on each call, so a second call replaces the previous
         // addition instead of appending to it.
         string tooltipText = mActionLinkLabel.Text;
         tooltipText += "\n" + tooltipAddition;
         mActionToolTip.SetToolTip(mActionLinkLabel, tooltipText);
      }

      /*
       * Show-Hide the checkbox.
       */
      public void ShowCheckbox(bool showCheckbox)
      {
         // A hidden box does not follow its anchors under Mono, so it is put at the right edge,
         // where OnPaint leaves room for it, before it shows.
         mCheckbox.Left = Width - (SPACING + mCheckbox.Width);
         mCheckbox.Visible = showCheckbox;
      }

      /*
       * Enable or disable the checkbox.  Only call if the RecommendationList
       * showCheckbox flag was set to true when your parent RecommendationList
       * was constructed.
       */
      public void EnableCheckbox(bool enable)
      {
         mCheckbox.Enabled = enable;
      }

      /*
       * Check or uncheck the checkbox.  Only call if the RecommendationList
       * showCheckbox flag was set to true when your parent RecommendationList
       * was constructed.  Color background too, in case it was enabled before.
       */
      public void CheckCheckbox(bool check)
      {
         // Setting Checked in code does not raise the checkbox's Click event, so the parent is not
         // notified, and the background has to be recoloured here.
         mCheckbox.Checked = check;
         ColorBackground();
      }

      public bool IsChecked()
      {
         return mCheckbox.Checked;
      }

      /// <summary>
      /// Checked rows get the custom blue and unchecked rows get white; the constructor and both
      /// check paths call this to keep the colour in step with the checkbox.
      /// </summary>
      private void ColorBackground()
      {
         if (mCheckbox.Checked)
         {
            BackColor = Color.FromArgb(CUSTOM_R, CUSTOM_G, CUSTOM_B);
         }
         else
         {
            BackColor = Color.White;
         }
      }


      /// <summary>
      /// Runs after the user's click has already toggled Checked, so the parent receives the new
      /// state.
      /// </summary>
      private void mCheckbox_Click(object sender, System.EventArgs e)
      {
         ColorBackground();
         ((RecommendationTable)Parent).FindAndCheckAction(mRecommendation,
            mCheckbox.Checked, true);
      }

      private void mActionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Marks the clicked link as visited before navigating.
         mActionLinkLabel.Links[mActionLinkLabel.Links.IndexOf(e.Link)].Visited = true;
         VirtualInfrastructure.ManagedObject targetObj = e.Link.LinkData as VirtualInfrastructure.ManagedObject;

         // Link data of any other kind, including null for an unknown host, is ignored.
         if ((targetObj is Vmomi.VirtualMachine) || (targetObj is Vmomi.HostSystem))
         {
            Globals.TheApp.NavigateTo(targetObj, EvteTo.CustomControls.ViewID.HostsAndClusters);
         }
      }

      /// <summary>
      /// When the row moves and its width differs from the parent's client width, the row is
      /// resized to the width the table reports, keeping its height.
      /// </summary>
      private void RecommendationItem_LocationChanged(object sender, EventArgs e)
      {
         if (Parent != null)
         {
            if (Width != Parent.ClientRectangle.Width)
            {
               // force width to extend fully across the scrollable area
               Size = new Size(((RecommendationTable)Parent).ReturnClientRectangleWidth(), Height);
            }
         }
      }

      /// <summary>
      /// Clicks on the row, the reason label and the link label all share this selection path.
      /// </summary>
      private void RecommendationItem_Click(object sender, EventArgs e)
      {
         SingleSelectionAction();
      }

      private void mReasonLabel_Click(object sender, EventArgs e)
      {
         SingleSelectionAction();
      }

      private void mActionLinkLabel_Click(object sender, EventArgs e)
      {
         SingleSelectionAction();
      }

      /*
       * Only have one check at a time - but don't uncheck if clicking the
       * only checked element
       */
      private void SingleSelectionAction()
      {
         // CheckAll(false) runs first so that this row ends up as the only checked row. Unlike a
         // checkbox click, this path does not call FindAndCheckAction.
         if ((((RecommendationTable)Parent).SingleSelect) && (!mCheckbox.Checked))
         {
            ((RecommendationTable)Parent).CheckAll(false);
            CheckCheckbox(true);
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// The tooltips are created with the components container, so Dispose releases them with it.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecommendationItem));
         this.mCheckbox = new System.Windows.Forms.CheckBox();
         this.mActionLinkLabel = new System.Windows.Forms.LinkLabel();
         this.mReasonLabel = new System.Windows.Forms.Label();
         this.mReasonLabelTooltip = new System.Windows.Forms.ToolTip(this.components);
         this.mActionToolTip = new System.Windows.Forms.ToolTip(this.components);
         this.SuspendLayout();
         // 
         // mCheckbox
         // 
         resources.ApplyResources(this.mCheckbox, "mCheckbox");
         this.mCheckbox.Checked = true;
         this.mCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
         this.mCheckbox.Name = "mCheckbox";
         this.mCheckbox.UseVisualStyleBackColor = true;
         this.mCheckbox.Click += new System.EventHandler(this.mCheckbox_Click);
         // 
         // mActionLinkLabel
         // 
         resources.ApplyResources(this.mActionLinkLabel, "mActionLinkLabel");
         this.mActionLinkLabel.AutoEllipsis = true;
         this.mActionLinkLabel.BackColor = System.Drawing.Color.Transparent;
         this.mActionLinkLabel.ForeColor = System.Drawing.Color.Black;
         this.mActionLinkLabel.LinkColor = System.Drawing.Color.Navy;
         this.mActionLinkLabel.Name = "mActionLinkLabel";
         this.mActionLinkLabel.TabStop = true;
         this.mActionToolTip.SetToolTip(this.mActionLinkLabel, resources.GetString("mActionLinkLabel.ToolTip"));
         this.mActionLinkLabel.Click += new System.EventHandler(this.mActionLinkLabel_Click);
         // 
         // mReasonLabel
         // 
         resources.ApplyResources(this.mReasonLabel, "mReasonLabel");
         this.mReasonLabel.AutoEllipsis = true;
         this.mReasonLabel.Name = "mReasonLabel";
         this.mReasonLabelTooltip.SetToolTip(this.mReasonLabel, resources.GetString("mReasonLabel.ToolTip"));
         this.mReasonLabel.Click += new System.EventHandler(this.mReasonLabel_Click);
         // 
         // RecommendationItem
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.White;
         this.Controls.Add(this.mActionLinkLabel);
         this.Controls.Add(this.mReasonLabel);
         this.Controls.Add(this.mCheckbox);
         this.Name = "RecommendationItem";
         this.LocationChanged += new System.EventHandler(this.RecommendationItem_LocationChanged);
         this.Click += new System.EventHandler(this.RecommendationItem_Click);
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion // Windows Form Designer generated code

   }
}
