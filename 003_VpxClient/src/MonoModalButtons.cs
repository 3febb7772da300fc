namespace VpxClient
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Reflection;
   using System.Windows.Forms;

   /// <summary>
   /// Under Mono a button with a DialogResult closes its modal form before the button's Click
   /// handlers run: the form's closed events fire and its owner is enabled again even when a
   /// handler then sets the form's DialogResult back to None (to refuse a bad input and keep the
   /// dialog open), as it can on the desktop framework. So each such button of every open form
   /// (but Cancel buttons, which nothing refuses and which code asks for their result) leaves the
   /// result to a Click handler put before the form's own: it sets the result as the desktop
   /// framework does, and while the form's own handlers run a result they set closes nothing; one
   /// put after them closes the form when its DialogResult is not None.
   /// A modal form with an owner that is hidden rather than closed gets its owner enabled again,
   /// which Mono leaves disabled. On a runtime without those fields nothing is done.
   /// </summary>
   internal static class MonoModalButtons
   {
      private static readonly System.Reflection.FieldInfo sClosing = typeof(Form).GetField("closing", BindingFlags.NonPublic | BindingFlags.Instance);
      private static readonly System.Reflection.FieldInfo sCloseRaised = typeof(Form).GetField("close_raised", BindingFlags.NonPublic | BindingFlags.Instance);
      private static readonly System.Reflection.FieldInfo sResult = typeof(Form).GetField("dialog_result", BindingFlags.NonPublic | BindingFlags.Instance);
      private static readonly System.Reflection.FieldInfo sClickEvent = typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static);
      private static readonly PropertyInfo sEvents = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
      private static readonly HashSet<Form> sForms = new HashSet<Form>();

      public static void Install()
      {
         if (sClosing == null || sCloseRaised == null || sResult == null || sClickEvent == null)
         {
            return;
         }
         Application.Idle += delegate
         {
            foreach (Form form in Application.OpenForms)
            {
               if (sForms.Add(form))
               {
                  Form f = form;
                  f.Disposed += delegate { sForms.Remove(f); };
                  Attach(f, f);
                  if (f.Modal && f.Owner != null)
                  {
                     // A modal form that is hidden rather than closed ends its dialog, but Mono
                     // leaves the owner disabled then: the owner is enabled again.
                     f.VisibleChanged += delegate
                     {
                        if (!f.Visible && f.Owner != null && !(bool)sClosing.GetValue(f))
                        {
                           f.Owner.Enabled = true;
                        }
                     };
                  }
               }
            }
         };
      }

      private static void Attach(Form form, Control parent)
      {
         foreach (Control c in parent.Controls)
         {
            IButtonControl button = c as IButtonControl;
            DialogResult result = button != null ? button.DialogResult : DialogResult.None;
            if (result != DialogResult.None && result != DialogResult.Cancel)
            {
               button.DialogResult = DialogResult.None;
               EventHandlerList events = (EventHandlerList)sEvents.GetValue(c, null);
               object key = sClickEvent.GetValue(null);
               events[key] = Delegate.Combine(
                  new EventHandler(delegate
                  {
                     sResult.SetValue(form, result);
                     // Mono raises no close events while it takes them as raised.
                     sCloseRaised.SetValue(form, form.Modal);
                  }),
                  events[key],
                  new EventHandler(delegate
                  {
                     sCloseRaised.SetValue(form, false);
                     if (form.Modal && form.DialogResult != DialogResult.None)
                     {
                        form.DialogResult = form.DialogResult;
                     }
                  }));
            }
            Attach(form, c);
         }
      }
   }
}
