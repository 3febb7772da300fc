// Stand-in for the outside control library, written from its callers: context menus whose items show images from a strip.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>Context menu with separators and an image strip its MenuItemEx items draw from.</summary>
   public class ContextMenuEx : ContextMenu
   {
      private readonly List<Image> mImages = new List<Image>();

      /// <summary>Adds a separator line.</summary>
      public void AddSeparator()
      {
         // A MenuItemEx, as callers walk the items as MenuItemEx.
         MenuItems.Add(new MenuItemEx("-"));
      }

      /// <summary>Cuts strip into images imageWidth pixels wide; transparent becomes see-through.</summary>
      public void SetImageList(Bitmap strip, int imageWidth, Color transparent)
      {
         mImages.Clear();
         if (strip == null || imageWidth <= 0)
         {
            return;
         }
         for (int x = 0; x + imageWidth <= strip.Width; x += imageWidth)
         {
            Bitmap image = strip.Clone(new Rectangle(x, 0, imageWidth, strip.Height), strip.PixelFormat);
            if (transparent != Color.Empty)
            {
               image.MakeTransparent(transparent);
            }
            mImages.Add(image);
         }
         foreach (MenuItem mi in MenuItems)
         {
            MenuItemEx ex = mi as MenuItemEx;
            if (ex != null)
            {
               ex.PostInit();
            }
         }
      }

      internal Image GetImage(int index)
      {
         return index >= 0 && index < mImages.Count ? mImages[index] : null;
      }

      internal bool HasImages
      {
         get { return mImages.Count > 0; }
      }
   }

   /// <summary>Menu item with an image (from its ContextMenuEx's strip) and a shortcut text.</summary>
   public class MenuItemEx : MenuItem
   {
      private const int ImageArea = 20;

      public MenuItemEx()
      {
         ImageIndex = -1;
      }

      public MenuItemEx(string text) : base(text)
      {
         ImageIndex = -1;
      }

      public MenuItemEx(string text, EventHandler onClick) : base(text, onClick)
      {
         ImageIndex = -1;
      }

      public MenuItemEx(string text, EventHandler onClick, int imageIndex) : base(text, onClick)
      {
         ImageIndex = imageIndex;
      }

      /// <summary>Image of the item in the menu's strip, or -1.</summary>
      public int ImageIndex { get; set; }

      /// <summary>Text drawn at the right (for example a key name).</summary>
      public string ShortcutText { get; set; }

      private ContextMenuEx OwnerMenu
      {
         get
         {
            Menu m = Parent;
            while (m is MenuItem)
            {
               m = ((MenuItem)m).Parent;
            }
            return m as ContextMenuEx;
         }
      }

      /// <summary>Call after the item is in its menu: draws it itself when there is an image or a shortcut text.</summary>
      public void PostInit()
      {
         ContextMenuEx menu = OwnerMenu;
         OwnerDraw = Text != "-" && ((menu != null && menu.HasImages) || !string.IsNullOrEmpty(ShortcutText));
      }

      protected override void OnMeasureItem(MeasureItemEventArgs e)
      {
         Font font = SystemInformation.MenuFont;
         Size text = TextRenderer.MeasureText(Text.Replace("&", string.Empty), font);
         int shortcut = string.IsNullOrEmpty(ShortcutText) ? 0 : TextRenderer.MeasureText(ShortcutText, font).Width + 16;
         e.ItemWidth = ImageArea + 4 + text.Width + shortcut + 8;
         e.ItemHeight = Math.Max(text.Height + 4, ImageArea);
         base.OnMeasureItem(e);
      }

      protected override void OnDrawItem(DrawItemEventArgs e)
      {
         Graphics g = e.Graphics;
         bool selected = (e.State & DrawItemState.Selected) != 0;
         Color back = selected && Enabled ? SystemColors.Highlight : SystemColors.Menu;
         Color fore = !Enabled ? SystemColors.GrayText : (selected ? SystemColors.HighlightText : SystemColors.MenuText);
         using (SolidBrush brush = new SolidBrush(back))
         {
            g.FillRectangle(brush, e.Bounds);
         }
         ContextMenuEx menu = OwnerMenu;
         Image image = menu != null ? menu.GetImage(ImageIndex) : null;
         if (image != null)
         {
            int y = e.Bounds.Top + (e.Bounds.Height - image.Height) / 2;
            g.DrawImage(image, e.Bounds.Left + 2, y, image.Width, image.Height);
         }
         else if (Checked)
         {
            ControlPaint.DrawMenuGlyph(g, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 16, 16), MenuGlyph.Checkmark);
         }
         Font font = SystemInformation.MenuFont;
         Rectangle textRect = new Rectangle(e.Bounds.Left + ImageArea + 4, e.Bounds.Top, e.Bounds.Width - ImageArea - 8, e.Bounds.Height);
         TextRenderer.DrawText(g, Text, font, textRect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
         if (!string.IsNullOrEmpty(ShortcutText))
         {
            TextRenderer.DrawText(g, ShortcutText, font, textRect, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
         }
         base.OnDrawItem(e);
      }
   }
}
