/*
 * Holds a plugin toolbar: ToolbarImpl owns a ToolbarButtonArrayImpl of buttons and the view the
 * toolbar belongs to, and it turns on context-change notices for itself. Buttons are created
 * through Add from an image and text. A button raises its one-time activation notice when a
 * Windows Forms Button is first attached while a listener is present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteTo.VIClient.Plugins;

namespace VpxClient.PluginManager
{
   internal class ToolbarImpl : ExtensionInternalImpl, Toolbar
   {
      private EvteTo.VIClient.Plugins.ToolbarButtonArray mToolbarButtons;
      private EvteTo.VIClient.Plugins.View mView;

      public ToolbarImpl()
      {
         // Sets the base-class flag that NotifyContextChange reads, so a toolbar passes context
         // changes on to its listeners.
         NotifyActivationOnContextChange = true;
         mToolbarButtons = new ToolbarButtonArrayImpl();
      }

      public EvteTo.VIClient.Plugins.ToolbarButtonArray Buttons
      {
         get { return mToolbarButtons; }
         // Only a ToolbarButtonArrayImpl is kept; any other value stores null.
         set { mToolbarButtons = value as ToolbarButtonArrayImpl; }
      }

      public EvteTo.VIClient.Plugins.View View
      {
         get { return mView; }
         set { mView = value; }
      }
   }

   public class ToolbarButtonArrayImpl : CollectionBase, ToolbarButtonArray
   {
      #region IToolbarButtonArray Members

      public ToolbarButton this[int index]
      {
         get
         {
            return (ToolbarButton)List[index];
         }

         set
         {
            // An index at or past the count goes through Insert, so an index equal to Count
            // appends; lower indexes replace the existing entry.
            if (index >= List.Count)
            {
               List.Insert(index, value);
            }
            else
            {
               List[index] = value;
            }
         }
      }

      #endregion

      #region IToolbarButtonArray Members
      public ToolbarButton Add(Bitmap bmp, String text)
      {
         ToolbarButtonImpl btn = new ToolbarButtonImpl(bmp, text);
         this.List.Add(btn);
         return btn;
      }
      #endregion
   }

   internal class ToolbarButtonImpl : ExtensionInternalImpl, ToolbarButton
   {
      private Image mImage;
      private String mText;
      private Button mButton;
      public Button Button
      {
         get { return mButton; }
         // Attaching the button calls NotifyActivation, which fires once per button and only when
         // a handler is present.
         set { mButton = value; NotifyActivation(); }
      }
      public String Text
      {
         get { return mText; }         
      }

      public ToolbarButtonImpl(Bitmap image, String text)
      {
         mImage = image;
         mText = text;
      }

      public Image Image
      {
         get { return mImage; }
      }
   }
}
