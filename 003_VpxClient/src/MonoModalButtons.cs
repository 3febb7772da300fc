namespace VpxClient
{
   using System.Collections.Generic;
   using System.Reflection;
   using System.Windows.Forms;

   /// <summary>
   /// Under Mono a button with a DialogResult closes its modal form before the button's Click
   /// handlers run, so a handler that sets the form's DialogResult back to None (to refuse a bad
   /// input and keep the dialog open) cannot stop the close as it does on the desktop framework.
   /// This puts one more Click handler, run after the form's own, on each such button of every
   /// open form: when the form's DialogResult is None again, the pending close is called off.
   /// A modal form with an owner that is hidden rather than closed gets its owner enabled again,
   /// which Mono leaves disabled. On a runtime without those fields nothing is done.
   /// </summary>
   internal static class MonoModalButtons
   {
      private static readonly System.Reflection.FieldInfo sClosing = typeof(Form).GetField("closing", BindingFlags.NonPublic | BindingFlags.Instance);
      private static readonly System.Reflection.FieldInfo sCloseRaised = typeof(Form).GetField("close_raised", BindingFlags.NonPublic | BindingFlags.Instance);
      private static readonly HashSet<Form> sForms = new HashSet<Form>();

      public static void Install()
      {
         if (sClosing == null || sCloseRaised == null)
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
            if (button != null && button.DialogResult != DialogResult.None)
            {
               c.Click += delegate
               {
                  if (form.Modal && form.DialogResult == DialogResult.None)
                  {
                     sClosing.SetValue(form, false);
                     sCloseRaised.SetValue(form, false);
                  }
               };
            }
            Attach(form, c);
         }
      }
   }
}
