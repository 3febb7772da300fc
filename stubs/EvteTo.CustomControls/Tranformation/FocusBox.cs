// Stand-in for the outside control library, written from its callers: a focus frame drawn around a control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvteTo.CustomControls.Tranformation
{
   /// <summary>Draws a dotted frame on the parent around a control while the control has the focus.</summary>
   public static class FocusBox
   {
      public static void Apply(Control control)
      {
         if (control == null)
         {
            return;
         }
         Control hooked = null;
         PaintEventHandler paint = delegate(object sender, PaintEventArgs e)
         {
            if (control.Visible && control.Focused)
            {
               Rectangle r = control.Bounds;
               r.Inflate(2, 2);
               ControlPaint.DrawFocusRectangle(e.Graphics, r);
            }
         };
         MethodInvoker hook = delegate
         {
            if (hooked != null)
            {
               hooked.Paint -= paint;
            }
            hooked = control.Parent;
            if (hooked != null)
            {
               hooked.Paint += paint;
            }
         };
         control.ParentChanged += delegate { hook(); };
         control.GotFocus += delegate { Redraw(control); };
         control.LostFocus += delegate { Redraw(control); };
         hook();
      }

      private static void Redraw(Control control)
      {
         if (control.Parent != null)
         {
            Rectangle r = control.Bounds;
            r.Inflate(3, 3);
            control.Parent.Invalidate(r);
         }
      }
   }
}
