using System;
using System.Drawing;
using System.Windows.Forms;

using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// The legend of the CPU identification mask editor: what each character a register's mask
   /// may hold means (the editor accepts "-01TFXHR"). It is a tool window the editor shows and
   /// hides; closing it only hides it, so the editor can show it again.
   /// </summary>
   public class CPUIDLegend : System.Windows.Forms.Form
   {
      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.ListView mList;
      private System.Windows.Forms.ColumnHeader mColChar;
      private System.Windows.Forms.ColumnHeader mColMeaning;
      private System.Windows.Forms.Button mBtnClose;

      /// <summary>The mask characters, in the order the editor lists them.</summary>
      protected static readonly string[] sCharacters = { "-", "0", "1", "T", "F", "X", "H", "R" };
      /// <summary>The resource names of their meanings, in the same order.</summary>
      protected static readonly string[] sMeanings = { "Default", "Zero", "One", "True", "False", "DontCare", "Host", "Required" };

      public CPUIDLegend()
      {
         InitializeComponent();
         for (int i = 0; i < sCharacters.Length; i++)
         {
            ListViewItem item = new ListViewItem(sCharacters[i]);
            item.SubItems.Add(Resource.GetString("CfgEdit.CPUIDLegend." + sMeanings[i]));
            mList.Items.Add(item);
         }
      }

      /// <summary>Closing the legend hides it; the editor that owns it shows it again.</summary>
      protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
      {
         e.Cancel = true;
         Hide();
         base.OnClosing(e);
      }

      private void mBtnClose_Click(object sender, EventArgs e)
      {
         Hide();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      private void InitializeComponent()
      {
         this.mList = new System.Windows.Forms.ListView();
         this.mColChar = new System.Windows.Forms.ColumnHeader();
         this.mColMeaning = new System.Windows.Forms.ColumnHeader();
         this.mBtnClose = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // mList
         // 
         this.mList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
         this.mList.Columns.AddRange(new ColumnHeader[] { this.mColChar, this.mColMeaning });
         this.mList.FullRowSelect = true;
         this.mList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
         this.mList.Location = new System.Drawing.Point(8, 8);
         this.mList.Name = "mList";
         this.mList.Size = new System.Drawing.Size(376, 200);
         this.mList.View = View.Details;
         // 
         // mColChar
         // 
         this.mColChar.Text = Resource.GetString("CfgEdit.CPUIDLegend.Character");
         this.mColChar.Width = 70;
         // 
         // mColMeaning
         // 
         this.mColMeaning.Text = Resource.GetString("CfgEdit.CPUIDLegend.Meaning");
         this.mColMeaning.Width = 290;
         // 
         // mBtnClose
         // 
         this.mBtnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.mBtnClose.Location = new System.Drawing.Point(300, 216);
         this.mBtnClose.Name = "mBtnClose";
         this.mBtnClose.Size = new System.Drawing.Size(84, 24);
         this.mBtnClose.Text = Resource.GetString("CfgEdit.CPUIDLegend.Close");
         this.mBtnClose.Click += new System.EventHandler(this.mBtnClose_Click);
         // 
         // CPUIDLegend
         // 
         this.CancelButton = this.mBtnClose;
         this.ClientSize = new System.Drawing.Size(392, 248);
         this.Controls.Add(this.mList);
         this.Controls.Add(this.mBtnClose);
         this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
         this.Name = "CPUIDLegend";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.Text = Resource.GetString("CfgEdit.CPUIDLegend.Title");
         this.ResumeLayout(false);
      }
      #endregion
   }
}
