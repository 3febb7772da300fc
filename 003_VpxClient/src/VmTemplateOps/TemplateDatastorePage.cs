using System;
using System.Windows.Forms;
using VpxClient.VMConfig;
using VpxClient.Common.Localization;

namespace VpxClient.VmTemplateOps
{
   /// <summary>
   /// The datastore page of a wizard whose result is a template, with the template's help texts
   /// and the choice of the disk format: the same as the source's, or compact (the disks take only
   /// the space their data uses).
   /// </summary>
   public class TemplateDatastorePage : NWzDatastorePage
   {
      private CheckBox mCompactDisks;

      public TemplateDatastorePage(NWz wizard) : base(wizard)
      {
         mCompactDisks = new CheckBox();
         mCompactDisks.Name = "mCompactDisks";
         mCompactDisks.Text = Resource.GetString("VmTemplateOps.TemplateDatastorePage.CompactDisks");
         mCompactDisks.Dock = DockStyle.Bottom;
         mCompactDisks.Height = 24;
         Controls.Add(mCompactDisks);
      }

      /// <summary>Whether the template's disks are to be compact.</summary>
      public bool MinimizeStorageUse
      {
         get { return mCompactDisks.Checked; }
      }

      protected override bool IsDestinationTemplate()
      {
         return true;
      }

      public override void AddSummaryItems(ListView list)
      {
         base.AddSummaryItems(list);
         ListViewItem item = new ListViewItem(Resource.GetString("VmTemplateOps.TemplateDatastorePage.DiskFormat"));
         item.SubItems.Add(Resource.GetString(MinimizeStorageUse ? "VmTemplateOps.TemplateDatastorePage.Compact"
                                                                  : "VmTemplateOps.TemplateDatastorePage.SameFormat"));
         list.Items.Add(item);
      }
   }
}
