/*
 * Dialog that shows a QuestionView for a virtual machine's pending question and closes itself once
 * the view reports an answer. Call Init after construction with the machine and the question; it
 * fills the view and then sizes the form to fit.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.VM;

namespace VpxClient.VM
{
	public class FormQuestion : Form
	{
		private QuestionView mQuestionView;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Public constructor for this form 
		/// </summary>
		public FormQuestion()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			Common.Util.DialogsDisplayParams.SetDialogDisplayParams(this);

			mQuestionView.UseParentBackgroundColor();
			// The form ends only through this event, so the view decides when the dialog closes.
			mQuestionView.QuestionAnswered += new EventHandler(mQuestionView_QuestionAnswered);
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
		#region Init
		public void Init(Vmomi.VirtualMachine vm, Vmomi.Vm.QuestionInfo qInfo)
		{
			mQuestionView.Init(vm, qInfo);
			// Init must run first so the view's height is final; the form is the view's height
			// plus a fixed 30, for example a 200 view gives a 230 form.
			Height =  mQuestionView.Height + 30;
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormQuestion));
			mQuestionView = new QuestionView();
			this.SuspendLayout();
			// 
			// mQuestionView
			// 
			mQuestionView.AccessibleDescription = resources.GetString("mQuestionView.AccessibleDescription");
			mQuestionView.AccessibleName = resources.GetString("mQuestionView.AccessibleName");
			mQuestionView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mQuestionView.Anchor")));
			mQuestionView.AutoScroll = ((bool)(resources.GetObject("mQuestionView.AutoScroll")));
			mQuestionView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mQuestionView.AutoScrollMargin")));
			mQuestionView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mQuestionView.AutoScrollMinSize")));
			mQuestionView.BackColor = System.Drawing.Color.DarkKhaki;
			mQuestionView.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mQuestionView.BackgroundImage")));
			mQuestionView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mQuestionView.Dock")));
			mQuestionView.DockPadding.All = 1;
			mQuestionView.Enabled = ((bool)(resources.GetObject("mQuestionView.Enabled")));
			mQuestionView.Font = ((System.Drawing.Font)(resources.GetObject("mQuestionView.Font")));
			mQuestionView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mQuestionView.ImeMode")));
			mQuestionView.Location = ((System.Drawing.Point)(resources.GetObject("mQuestionView.Location")));
			mQuestionView.Name = "mQuestionView";
			mQuestionView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mQuestionView.RightToLeft")));
			mQuestionView.Size = ((System.Drawing.Size)(resources.GetObject("mQuestionView.Size")));
			mQuestionView.TabIndex = ((int)(resources.GetObject("mQuestionView.TabIndex")));
			mQuestionView.Visible = ((bool)(resources.GetObject("mQuestionView.Visible")));
			// 
			// FormQuestion
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(mQuestionView);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "FormQuestion";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Closes the dialog as soon as the view raises QuestionAnswered.
		/// </summary>
		private void mQuestionView_QuestionAnswered(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
