using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VpxClient.VM {
   /// <summary>
   /// This class implements a simple user control with one label for an
   /// attribute's name and another for its value.
   /// The class also has a set accessor for the attribute name and a set accessor 
   /// for the attribute value that sets the Text property for the corresponding labels.
   /// </summary>
   public class AttributeRow : System.Windows.Forms.UserControl {
      private System.Windows.Forms.Label mLabelAttrValue;
      private System.Windows.Forms.Label mLabelAttrName;
      private System.ComponentModel.IContainer components;

      public AttributeRow() {
         InitializeComponent();
      }

      /// <summary>
      /// Write-only: the text lives only in the label. A long name is cut off with an ellipsis at
      /// the label's 96-pixel width instead of wrapping.
      /// </summary>
      public string AttributeName {
         set { mLabelAttrName.Text = value; }
      }

      /// <summary>
      /// Write-only like the name. The value is drawn in bold and likewise ends in an ellipsis past
      /// 232 pixels.
      /// </summary>
      public string AttributeValue {
         set { mLabelAttrValue.Text = value; }
      }

      #region Component Designer generated code
      protected override void Dispose(bool disposing) {
         if(disposing) {
            if(components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.mLabelAttrValue = new System.Windows.Forms.Label();
         this.mLabelAttrName = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mLabelAttrValue
         // 
         this.mLabelAttrValue.AutoEllipsis = true;
         this.mLabelAttrValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
         this.mLabelAttrValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.mLabelAttrValue.Location = new System.Drawing.Point(96, 0);
         this.mLabelAttrValue.Name = "mLabelAttrValue";
         this.mLabelAttrValue.Size = new System.Drawing.Size(232, 16);
         this.mLabelAttrValue.TabIndex = 49;
         // 
         // mLabelAttrName
         // 
         this.mLabelAttrName.AutoEllipsis = true;
         this.mLabelAttrName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
         this.mLabelAttrName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.mLabelAttrName.Location = new System.Drawing.Point(0, 0);
         this.mLabelAttrName.Name = "mLabelAttrName";
         this.mLabelAttrName.Size = new System.Drawing.Size(96, 16);
         this.mLabelAttrName.TabIndex = 50;
         // 
         // AttributeRow
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.mLabelAttrValue);
         this.Controls.Add(this.mLabelAttrName);
         this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
         this.Name = "AttributeRow";
         this.Size = new System.Drawing.Size(332, 16);
         this.ResumeLayout(false);
      }
      #endregion
   }
}
