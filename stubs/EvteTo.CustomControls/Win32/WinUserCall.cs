// Stand-in for the outside control library, written from its callers: window-message helpers, done with WinForms calls instead of user32.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace EvteTo.CustomControls.Win32
{
   /// <summary>Which border of a window the mouse is over while sizing.</summary>
   public enum HitTestSizing
   {
      None = 0,
      Left = 10,
      Right = 11,
      Top = 12,
      TopLeft = 13,
      TopRight = 14,
      Bottom = 15,
      BottomLeft = 16,
      BottomRight = 17,
   }

   /// <summary>
   /// Sends and posts window messages to WinForms controls by their handle. WM_SETREDRAW stops
   /// and restarts drawing; other messages are delivered to the control's WndProc.
   /// </summary>
   public static class WinUserCall
   {
      public const int WM_SETREDRAW = 0x000B;
      public const int WM_USER = 0x0400;
      public const int WM_APP = 0x8000;

      private static readonly MethodInfo WndProcMethod =
         typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

      /// <summary>Handles msg now and returns its result.</summary>
      public static int SendMessage(IntPtr hWnd, int msg, uint wParam, uint lParam)
      {
         Control control = Control.FromHandle(hWnd);
         if (control == null)
         {
            return 0;
         }
         if (msg == WM_SETREDRAW)
         {
            SetRedraw(control, wParam != 0);
            return 0;
         }
         return Deliver(control, hWnd, msg, wParam, lParam);
      }

      /// <summary>Queues msg for the control's thread; true when it was queued.</summary>
      public static bool PostMessage(IntPtr hWnd, int msg, uint wParam, uint lParam)
      {
         Control control = Control.FromHandle(hWnd);
         if (control == null || control.IsDisposed || !control.IsHandleCreated)
         {
            return false;
         }
         control.BeginInvoke((MethodInvoker)delegate
         {
            if (!control.IsDisposed)
            {
               if (msg == WM_SETREDRAW)
               {
                  SetRedraw(control, wParam != 0);
               }
               else
               {
                  Deliver(control, hWnd, msg, wParam, lParam);
               }
            }
         });
         return true;
      }

      private static void SetRedraw(Control control, bool on)
      {
         ListView list = control as ListView;
         TreeView tree = control as TreeView;
         if (on)
         {
            if (list != null)
            {
               list.EndUpdate();
            }
            else if (tree != null)
            {
               tree.EndUpdate();
            }
            else
            {
               control.ResumeLayout(true);
            }
            control.Invalidate(true);
         }
         else
         {
            if (list != null)
            {
               list.BeginUpdate();
            }
            else if (tree != null)
            {
               tree.BeginUpdate();
            }
            else
            {
               control.SuspendLayout();
            }
         }
      }

      private static int Deliver(Control control, IntPtr hWnd, int msg, uint wParam, uint lParam)
      {
         Message m = Message.Create(hWnd, msg, new IntPtr(unchecked((int)wParam)), new IntPtr(unchecked((int)lParam)));
         object[] args = new object[] { m };
         WndProcMethod.Invoke(control, args);
         return ((Message)args[0]).Result.ToInt32();
      }
   }
}
