/*
 * Shows one check box for background snapshots, started from the host's flags. OK sends a new
 * FlagInfo holding that one setting to the host through UpdateFlags and closes with OK. Cancel
 * closes with Cancel and sends nothing to the host.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.HostConfig
{
   /// <summary>
   /// Edits the host's background-snapshot flag: OK sends the changed flags to the host, which
   /// the Snapshot page then shows.
   /// </summary>
   public class FormSnapshot : Form
   {
      private Vmomi.HostSystem mHost;
      private Vmomi.Host.FlagInfo mFlags;
      private CheckBox mEnabled;

      public FormSnapshot(Vmomi.HostSystem host, Vmomi.Host.FlagInfo flags)
      {
         mHost = host;
         mFlags = flags;

         Text = Resource.GetString("FormSnapshot.Title");
         FormBorderStyle = FormBorderStyle.FixedDialog;
         MaximizeBox = false;
         MinimizeBox = false;
         StartPosition = FormStartPosition.CenterParent;
         ClientSize = new Size(340, 96);

         mEnabled = new CheckBox();
         mEnabled.Text = Resource.GetString("FormSnapshot.Enable");
         mEnabled.Location = new Point(16, 16);
         mEnabled.Size = new Size(308, 24);
         // Without flags, the box starts unchecked.
         mEnabled.Checked = flags != null && flags.BackgroundSnapshotsEnabled;
         Controls.Add(mEnabled);

         Button ok = new Button();
         ok.Text = Resource.GetString("FormSnapshot.OK");
         ok.Location = new Point(164, 58);
         ok.Size = new Size(76, 26);
         ok.Click += delegate { Save(); };
         Controls.Add(ok);

         Button cancel = new Button();
         cancel.Text = Resource.GetString("FormSnapshot.Cancel");
         cancel.Location = new Point(248, 58);
         cancel.Size = new Size(76, 26);
         cancel.DialogResult = DialogResult.Cancel;
         Controls.Add(cancel);

         // Enter runs Save through the OK button; Escape closes through the Cancel button's
         // DialogResult.
         AcceptButton = ok;
         CancelButton = cancel;
      }

      private void Save()
      {
         // A new FlagInfo is sent, holding only the check box's value rather than a copy of the
         // flags given.
         Vmomi.Host.FlagInfo flags = new Vmomi.Host.FlagInfo();
         flags.BackgroundSnapshotsEnabled = mEnabled.Checked;
         mHost.UpdateFlags(flags, AsyncError.Handler);
         // Errors of the update are passed to AsyncError.Handler; the dialog closes with OK once
         // UpdateFlags returns.
         DialogResult = DialogResult.OK;
      }
   }
}
