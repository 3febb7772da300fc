/*
 * Shows a question that a virtual machine is waiting on, with one radio button per choice, and
 * sends the chosen key back through the virtual machine. Init must run before the control is used,
 * since it stores the machine and question that a later OK click relies on. It also sizes the
 * question label, rebuilds the radio buttons beneath it, sets the control's height to fit, and
 * enables input only with the answer-question privilege. Success raises QuestionAnswered; failure
 * shows the exception and re-enables OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Vmomi;
using Vmomi.Vm;

namespace VpxClient.VM
{
	public class QuestionView : UserControl
	{
      private Label staticTitle;
      private Label mLabelQuestionText;
      private Container components = null;
      private Panel mPanelMain;
      private Button mButtonOK;

      private PictureBox mPictureBox;

      private VirtualMachine mVirtualMachine;
      private QuestionInfo mQuestionInfo;

      // The y position of the "next" control. CreateChoiceRadioButtons() starts it below the
      // question text and leaves it below the last radio button
      private int mNextControlY = 0;

      public event System.EventHandler QuestionAnswered;


		public QuestionView()
		{
         InitializeComponent();
         mPictureBox.Image = Resource.GetImage( "misc/vm-question" );
      }

      public void Init( VirtualMachine vm, QuestionInfo qInfo )
      {
         // mButtonOK_Click disables OK and only the failure path turns it back on, so a view
         // reused for a new question needs this reset.
         mButtonOK.Enabled = true;
         mVirtualMachine = vm;
         mQuestionInfo = qInfo;

         mLabelQuestionText.Text = qInfo.Text;
         FitQuestionLabel();
         CreateChoiceRadioButtons();

         // Fit window to controls height
         // (extra 16 pixels for controls bottom spacing, else button touches bottom)
         this.Height = mNextControlY + mButtonOK.Height + 16;

         // Disabling the panel also disables every radio button and OK inside it, so without the
         // privilege nothing can be answered.
         mPanelMain.Enabled = Helper.CheckPrivilegeOnEntity( mVirtualMachine,
            VmomiSupport.PrivilegeIds.VirtualMachine.Interact.AnswerQuestion );
      }

      public void UseParentBackgroundColor()
      {
         // Parent must already be set when this is called.
         this.BackColor = this.Parent.BackColor;
         this.mPanelMain.BackColor = this.Parent.BackColor;
      }
      
      void CreateChoiceRadioButtons()
      {
         mNextControlY = mLabelQuestionText.Bottom;

         // Walking backwards keeps removals from shifting the indexes still to be visited. Removed
         // buttons are disposed because removal alone does not free them.
         for ( int j = mPanelMain.Controls.Count - 1; j >= 0; j-- )
         {
            RadioButton oldButton = mPanelMain.Controls[j] as RadioButton;
            if ( oldButton != null )
            {
               mPanelMain.Controls.Remove( oldButton );
               oldButton.Dispose();
            }
         }

         for ( int i = 0; i < mQuestionInfo.Choice.ChoiceInfo.Count; i++ )
         {
            RadioButton radioButton = new RadioButton();

            Graphics graphics = this.CreateGraphics();
            // The choice key rides in Tag; mButtonOK_Click casts it back to string and passes it
            // to Answer.
            radioButton.Tag = mQuestionInfo.Choice.ChoiceInfo[i].Key;

            // If DefaultIndex matches no choice, no button starts checked and OK does nothing
            // until one is picked.
            if ( i == (int) mQuestionInfo.Choice.DefaultIndex )
            {
               radioButton.Checked = true;
            }

            int itemWidth = Convert.ToInt32(
               graphics.MeasureString( mQuestionInfo.Choice.ChoiceInfo[i].Summary, radioButton.Font ).Width );
            graphics.Dispose();

            radioButton.Size = new Size( 400, 24 );
            radioButton.Text = mQuestionInfo.Choice.ChoiceInfo[i].Summary;
            radioButton.Location = new Point( mLabelQuestionText.Left + 24, mNextControlY );

            mPanelMain.Controls.Add( radioButton );
            // Buttons stack directly under one another: with the label's Bottom at 60 and three
            // choices, they sit at 60, 84 and 108, leaving mNextControlY at 132 for Init's height.
            mNextControlY = radioButton.Bottom;
         }
      }

      private void FitQuestionLabel()
      {
         string lines = mLabelQuestionText.Text;
         int lineCount = 0;
         string [] array = lines.Split( '\n' );
         // Empty lines count as one line; others count as their measured width divided by the
         // label width, rounded up, so a 500-pixel line in a 200-pixel label counts as 3.
         foreach ( string line in array )
         {
            if ( line == "" )
            {
               lineCount++;
            }
            else
            {
               // Need to measure the width of each string to figure out how many extra lines are actually
               // displayed.
               Graphics graphics = CreateGraphics();
               SizeF size = graphics.MeasureString( line, this.Font );
               graphics.Dispose();

               double doubleLines = (double)size.Width / (double)mLabelQuestionText.Width;
               lineCount += (int)System.Math.Ceiling( doubleLines );
            }
         }

         // Word wrapping and the label's line spacing can take more lines than the widths give, so
         // the height of the wrapped text as measured is used when it is larger.
         Graphics g = CreateGraphics();
         int wrapped = (int)System.Math.Ceiling( g.MeasureString( lines, mLabelQuestionText.Font, mLabelQuestionText.Width ).Height ) + 2;
         g.Dispose();
         mLabelQuestionText.Height = System.Math.Max( lineCount * this.Font.Height, wrapped );
      }

		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
         {
            components.Dispose();
         }
			base.Dispose( disposing );
		}

	    /// <summary>
	    /// Nearly every property is read from the resource file by control name ("$this" for the
	    /// control itself), so localized resources can change layout and text.
	    /// </summary>
	    private void InitializeComponent()
      {
         System.Resources.ResourceManager resources =
            new System.Resources.ResourceManager( typeof(QuestionView) );
         this.mPanelMain = new System.Windows.Forms.Panel();
         this.mPictureBox = new System.Windows.Forms.PictureBox();
         this.mButtonOK = new System.Windows.Forms.Button();
         this.mLabelQuestionText = new System.Windows.Forms.Label();
         this.staticTitle = new System.Windows.Forms.Label();
         this.mPanelMain.SuspendLayout();
         this.SuspendLayout();
         // 
         // mPanelMain
         // 
         this.mPanelMain.AccessibleDescription = resources.GetString( "mPanelMain.AccessibleDescription" );
         this.mPanelMain.AccessibleName = resources.GetString( "mPanelMain.AccessibleName" );
         this.mPanelMain.Anchor = ( (System.Windows.Forms.AnchorStyles) ( resources.GetObject( "mPanelMain.Anchor" ) ) );
         this.mPanelMain.AutoScroll = ( (bool) ( resources.GetObject( "mPanelMain.AutoScroll" ) ) );
         this.mPanelMain.AutoScrollMargin = ( (System.Drawing.Size) ( resources.GetObject( "mPanelMain.AutoScrollMargin" ) ) );
         this.mPanelMain.AutoScrollMinSize = ( (System.Drawing.Size) ( resources.GetObject( "mPanelMain.AutoScrollMinSize" ) ) );
         this.mPanelMain.BackColor = System.Drawing.Color.LightYellow;
         this.mPanelMain.BackgroundImage = ( (System.Drawing.Image) ( resources.GetObject( "mPanelMain.BackgroundImage" ) ) );
         this.mPanelMain.Controls.Add( this.mPictureBox );
         this.mPanelMain.Controls.Add( this.mButtonOK );
         this.mPanelMain.Controls.Add( this.mLabelQuestionText );
         this.mPanelMain.Controls.Add( this.staticTitle );
         this.mPanelMain.Dock = ( (System.Windows.Forms.DockStyle) ( resources.GetObject( "mPanelMain.Dock" ) ) );
         this.mPanelMain.Enabled = ( (bool) ( resources.GetObject( "mPanelMain.Enabled" ) ) );
         this.mPanelMain.Font = ( (System.Drawing.Font) ( resources.GetObject( "mPanelMain.Font" ) ) );
         this.mPanelMain.ImeMode = ( (System.Windows.Forms.ImeMode) ( resources.GetObject( "mPanelMain.ImeMode" ) ) );
         this.mPanelMain.Location = ( (System.Drawing.Point) ( resources.GetObject( "mPanelMain.Location" ) ) );
         this.mPanelMain.Name = "mPanelMain";
         this.mPanelMain.RightToLeft = ( (System.Windows.Forms.RightToLeft) ( resources.GetObject( "mPanelMain.RightToLeft" ) ) );
         this.mPanelMain.Size = ( (System.Drawing.Size) ( resources.GetObject( "mPanelMain.Size" ) ) );
         this.mPanelMain.TabIndex = ( (int) ( resources.GetObject( "mPanelMain.TabIndex" ) ) );
         this.mPanelMain.Text = resources.GetString( "mPanelMain.Text" );
         this.mPanelMain.Visible = ( (bool) ( resources.GetObject( "mPanelMain.Visible" ) ) );
         // 
         // mPictureBox
         // 
         this.mPictureBox.AccessibleDescription = resources.GetString( "mPictureBox.AccessibleDescription" );
         this.mPictureBox.AccessibleName = resources.GetString( "mPictureBox.AccessibleName" );
         this.mPictureBox.Anchor = ( (System.Windows.Forms.AnchorStyles) ( resources.GetObject( "mPictureBox.Anchor" ) ) );
         this.mPictureBox.BackgroundImage = ( (System.Drawing.Image) ( resources.GetObject( "mPictureBox.BackgroundImage" ) ) );
         this.mPictureBox.Dock = ( (System.Windows.Forms.DockStyle) ( resources.GetObject( "mPictureBox.Dock" ) ) );
         this.mPictureBox.Enabled = ( (bool) ( resources.GetObject( "mPictureBox.Enabled" ) ) );
         this.mPictureBox.Font = ( (System.Drawing.Font) ( resources.GetObject( "mPictureBox.Font" ) ) );
         this.mPictureBox.Image = ( (System.Drawing.Image) ( resources.GetObject( "mPictureBox.Image" ) ) );
         this.mPictureBox.ImeMode = ( (System.Windows.Forms.ImeMode) ( resources.GetObject( "mPictureBox.ImeMode" ) ) );
         this.mPictureBox.Location = ( (System.Drawing.Point) ( resources.GetObject( "mPictureBox.Location" ) ) );
         this.mPictureBox.Name = "mPictureBox";
         this.mPictureBox.RightToLeft = ( (System.Windows.Forms.RightToLeft) ( resources.GetObject( "mPictureBox.RightToLeft" ) ) );
         this.mPictureBox.Size = ( (System.Drawing.Size) ( resources.GetObject( "mPictureBox.Size" ) ) );
         this.mPictureBox.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode) ( resources.GetObject( "mPictureBox.SizeMode" ) ) );
         this.mPictureBox.TabIndex = ( (int) ( resources.GetObject( "mPictureBox.TabIndex" ) ) );
         this.mPictureBox.TabStop = false;
         this.mPictureBox.Text = resources.GetString( "mPictureBox.Text" );
         this.mPictureBox.Visible = ( (bool) ( resources.GetObject( "mPictureBox.Visible" ) ) );
         // 
         // mButtonOK
         // 
         this.mButtonOK.AccessibleDescription = resources.GetString( "mButtonOK.AccessibleDescription" );
         this.mButtonOK.AccessibleName = resources.GetString( "mButtonOK.AccessibleName" );
         this.mButtonOK.Anchor = ( (System.Windows.Forms.AnchorStyles) ( resources.GetObject( "mButtonOK.Anchor" ) ) );
         this.mButtonOK.BackColor = System.Drawing.SystemColors.Control;
         this.mButtonOK.BackgroundImage = ( (System.Drawing.Image) ( resources.GetObject( "mButtonOK.BackgroundImage" ) ) );
         this.mButtonOK.Dock = ( (System.Windows.Forms.DockStyle) ( resources.GetObject( "mButtonOK.Dock" ) ) );
         this.mButtonOK.Enabled = ( (bool) ( resources.GetObject( "mButtonOK.Enabled" ) ) );
         this.mButtonOK.FlatStyle = ( (System.Windows.Forms.FlatStyle) ( resources.GetObject( "mButtonOK.FlatStyle" ) ) );
         this.mButtonOK.Font = ( (System.Drawing.Font) ( resources.GetObject( "mButtonOK.Font" ) ) );
         this.mButtonOK.Image = ( (System.Drawing.Image) ( resources.GetObject( "mButtonOK.Image" ) ) );
         this.mButtonOK.ImageAlign = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "mButtonOK.ImageAlign" ) ) );
         this.mButtonOK.ImageIndex = ( (int) ( resources.GetObject( "mButtonOK.ImageIndex" ) ) );
         this.mButtonOK.ImeMode = ( (System.Windows.Forms.ImeMode) ( resources.GetObject( "mButtonOK.ImeMode" ) ) );
         this.mButtonOK.Location = ( (System.Drawing.Point) ( resources.GetObject( "mButtonOK.Location" ) ) );
         this.mButtonOK.Name = "mButtonOK";
         this.mButtonOK.RightToLeft = ( (System.Windows.Forms.RightToLeft) ( resources.GetObject( "mButtonOK.RightToLeft" ) ) );
         this.mButtonOK.Size = ( (System.Drawing.Size) ( resources.GetObject( "mButtonOK.Size" ) ) );
         this.mButtonOK.TabIndex = ( (int) ( resources.GetObject( "mButtonOK.TabIndex" ) ) );
         this.mButtonOK.Text = resources.GetString( "mButtonOK.Text" );
         this.mButtonOK.TextAlign = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "mButtonOK.TextAlign" ) ) );
         this.mButtonOK.Visible = ( (bool) ( resources.GetObject( "mButtonOK.Visible" ) ) );
         this.mButtonOK.Click += new System.EventHandler( this.mButtonOK_Click );
         // 
         // mLabelQuestionText
         // 
         this.mLabelQuestionText.AccessibleDescription = resources.GetString( "mLabelQuestionText.AccessibleDescription" );
         this.mLabelQuestionText.AccessibleName = resources.GetString( "mLabelQuestionText.AccessibleName" );
         this.mLabelQuestionText.Anchor = ( (System.Windows.Forms.AnchorStyles) ( resources.GetObject( "mLabelQuestionText.Anchor" ) ) );
         this.mLabelQuestionText.AutoSize = ( (bool) ( resources.GetObject( "mLabelQuestionText.AutoSize" ) ) );
         this.mLabelQuestionText.Dock = ( (System.Windows.Forms.DockStyle) ( resources.GetObject( "mLabelQuestionText.Dock" ) ) );
         this.mLabelQuestionText.Enabled = ( (bool) ( resources.GetObject( "mLabelQuestionText.Enabled" ) ) );
         this.mLabelQuestionText.Font = ( (System.Drawing.Font) ( resources.GetObject( "mLabelQuestionText.Font" ) ) );
         this.mLabelQuestionText.Image = ( (System.Drawing.Image) ( resources.GetObject( "mLabelQuestionText.Image" ) ) );
         this.mLabelQuestionText.ImageAlign = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "mLabelQuestionText.ImageAlign" ) ) );
         this.mLabelQuestionText.ImageIndex = ( (int) ( resources.GetObject( "mLabelQuestionText.ImageIndex" ) ) );
         this.mLabelQuestionText.ImeMode = ( (System.Windows.Forms.ImeMode) ( resources.GetObject( "mLabelQuestionText.ImeMode" ) ) );
         this.mLabelQuestionText.Location = ( (System.Drawing.Point) ( resources.GetObject( "mLabelQuestionText.Location" ) ) );
         this.mLabelQuestionText.Name = "mLabelQuestionText";
         this.mLabelQuestionText.RightToLeft = ( (System.Windows.Forms.RightToLeft) ( resources.GetObject( "mLabelQuestionText.RightToLeft" ) ) );
         this.mLabelQuestionText.Size = ( (System.Drawing.Size) ( resources.GetObject( "mLabelQuestionText.Size" ) ) );
         this.mLabelQuestionText.TabIndex = ( (int) ( resources.GetObject( "mLabelQuestionText.TabIndex" ) ) );
         this.mLabelQuestionText.Text = resources.GetString( "mLabelQuestionText.Text" );
         this.mLabelQuestionText.TextAlign = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "mLabelQuestionText.TextAlign" ) ) );
         this.mLabelQuestionText.Visible = ( (bool) ( resources.GetObject( "mLabelQuestionText.Visible" ) ) );
         // 
         // staticTitle
         // 
         this.staticTitle.AccessibleDescription = resources.GetString( "staticTitle.AccessibleDescription" );
         this.staticTitle.AccessibleName = resources.GetString( "staticTitle.AccessibleName" );
         this.staticTitle.Anchor = ( (System.Windows.Forms.AnchorStyles) ( resources.GetObject( "staticTitle.Anchor" ) ) );
         this.staticTitle.AutoSize = ( (bool) ( resources.GetObject( "staticTitle.AutoSize" ) ) );
         this.staticTitle.Dock = ( (System.Windows.Forms.DockStyle) ( resources.GetObject( "staticTitle.Dock" ) ) );
         this.staticTitle.Enabled = ( (bool) ( resources.GetObject( "staticTitle.Enabled" ) ) );
         this.staticTitle.Font = ( (System.Drawing.Font) ( resources.GetObject( "staticTitle.Font" ) ) );
         this.staticTitle.Image = ( (System.Drawing.Image) ( resources.GetObject( "staticTitle.Image" ) ) );
         this.staticTitle.ImageAlign = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "staticTitle.ImageAlign" ) ) );
         this.staticTitle.ImageIndex = ( (int) ( resources.GetObject( "staticTitle.ImageIndex" ) ) );
         this.staticTitle.ImeMode = ( (System.Windows.Forms.ImeMode) ( resources.GetObject( "staticTitle.ImeMode" ) ) );
         this.staticTitle.Location = ( (System.Drawing.Point) ( resources.GetObject( "staticTitle.Location" ) ) );
         this.staticTitle.Name = "staticTitle";
         this.staticTitle.RightToLeft = ( (System.Windows.Forms.RightToLeft) ( resources.GetObject( "staticTitle.RightToLeft" ) ) );
         this.staticTitle.Size = ( (System.Drawing.Size) ( resources.GetObject( "staticTitle.Size" ) ) );
         this.staticTitle.TabIndex = ( (int) ( resources.GetObject( "staticTitle.TabIndex" ) ) );
         this.staticTitle.Text = resources.GetString( "staticTitle.Text" );
         this.staticTitle.TextAlign = ( (System.Drawing.ContentAlignment) ( resources.GetObject( "staticTitle.TextAlign" ) ) );
         this.staticTitle.Visible = ( (bool) ( resources.GetObject( "staticTitle.Visible" ) ) );
         // 
         // QuestionView
         // 
         this.AccessibleDescription = resources.GetString( "$this.AccessibleDescription" );
         this.AccessibleName = resources.GetString( "$this.AccessibleName" );
         this.AutoScroll = ( (bool) ( resources.GetObject( "$this.AutoScroll" ) ) );
         this.AutoScrollMargin = ( (System.Drawing.Size) ( resources.GetObject( "$this.AutoScrollMargin" ) ) );
         this.AutoScrollMinSize = ( (System.Drawing.Size) ( resources.GetObject( "$this.AutoScrollMinSize" ) ) );
         this.BackColor = System.Drawing.Color.Goldenrod;
         this.BackgroundImage = ( (System.Drawing.Image) ( resources.GetObject( "$this.BackgroundImage" ) ) );
         this.Controls.Add( this.mPanelMain );
         this.DockPadding.All = 1;
         this.Enabled = ( (bool) ( resources.GetObject( "$this.Enabled" ) ) );
         this.Font = ( (System.Drawing.Font) ( resources.GetObject( "$this.Font" ) ) );
         this.ImeMode = ( (System.Windows.Forms.ImeMode) ( resources.GetObject( "$this.ImeMode" ) ) );
         this.Location = ( (System.Drawing.Point) ( resources.GetObject( "$this.Location" ) ) );
         this.Name = "QuestionView";
         this.RightToLeft = ( (System.Windows.Forms.RightToLeft) ( resources.GetObject( "$this.RightToLeft" ) ) );
         this.Size = ( (System.Drawing.Size) ( resources.GetObject( "$this.Size" ) ) );
         this.mPanelMain.ResumeLayout( false );
         this.ResumeLayout( false );

      }

      /// <summary>
      /// Answer runs on the calling thread under a wait cursor, and QuestionAnswered is raised only
      /// after it returns without throwing. An exception from a QuestionAnswered handler is caught
      /// here too.
      /// </summary>
      private void ApplyChoice( string choiceValue )
      {
         try
         {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            mVirtualMachine.Answer( mQuestionInfo.Id, choiceValue );

            if ( QuestionAnswered != null )
            {
               QuestionAnswered( this, null );
            }

            this.Cursor = System.Windows.Forms.Cursors.Arrow;
         }
         catch ( Exception exception )
         {
            this.Cursor = System.Windows.Forms.Cursors.Arrow;
            VpxClientCommon.Util.Dialogs.ShowException( exception );
            mButtonOK.Enabled = true;
         }
      }

      /// <summary>
      /// The first checked button found is used; OK is disabled before answering so a second click
      /// cannot send it twice.
      /// </summary>
      private void mButtonOK_Click( object sender, EventArgs e )
      {
         foreach ( Control control in mPanelMain.Controls )
         {
            RadioButton radioButton = control as RadioButton;
            if ( radioButton != null )
            {
               if ( radioButton.Checked )
               {
                  mButtonOK.Enabled = false;
                  ApplyChoice( (string) radioButton.Tag );
                  return;
               }
            }
         }
      }
   }
}
