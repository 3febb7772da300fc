using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using VirtualInfrastructure;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClientCommon;
using static Vmomi.Core.PropertyCollector;

namespace VpxClient
{
   /// <summary>
   /// The base of the Summary tabs: a scrolled page of sections (SummarySection) about the
   /// selected object. The page watches the object's Properties and shows them again
   /// (ShowSummary) whenever one changes. The Annotations section lists the object's custom
   /// attributes, with a link to edit them.
   /// </summary>
   public class SummaryViewBase : ViewData
   {
      private Panel mPage;
      private ArrayList mSections = new ArrayList();
      private SummarySection mAnnotations;

      public SummaryViewBase()
      {
         mPage = new Panel();
         mPage.Dock = DockStyle.Fill;
         mPage.AutoScroll = true;
         mPage.BackColor = Color.White;
         mPage.Padding = new Padding(8);
         Controls.Add(mPage);
         BackColor = Color.White;
      }

      #region Sections

      /// <summary>Adds a section below the ones added before.</summary>
      internal SummarySection AddSection(string caption)
      {
         SummarySection section = new SummarySection(caption);
         mSections.Add(section);
         mPage.SuspendLayout();
         mPage.Controls.Clear();
         // Docked controls are laid out from the last added, so the first section goes last.
         for (int i = mSections.Count - 1; i >= 0; i--)
         {
            mPage.Controls.Add((Control)mSections[i]);
         }
         mPage.ResumeLayout(true);
         return section;
      }

      /// <summary>Adds the Annotations section: the custom attributes and their edit link.</summary>
      internal SummarySection AddAnnotationsSection()
      {
         mAnnotations = AddSection(Resource.GetString("SummaryView.Annotations"));
         return mAnnotations;
      }

      #endregion

      #region Object

      /// <summary>The properties of the object that the page shows.</summary>
      protected virtual PropertyPath[] Properties
      {
         get { return new PropertyPath[] { new PropertyPath("summary"), new PropertyPath("customValue") }; }
      }

      protected override void RefreshManagedObjectRelatedData()
      {
         base.RefreshManagedObjectRelatedData();
         ShowSummary();
         PropertyPathArray paths = new PropertyPathArray();
         foreach (PropertyPath path in Properties)
         {
            paths.Append(path);
         }
         CreateFilter(mManagedObject, paths);
      }

      protected override void OnUpdates(FilterUpdateArray fUpdates)
      {
         if (mManagedObject != null)
         {
            ShowSummary();
         }
      }

      /// <summary>Shows the object's values in the sections.</summary>
      protected virtual void ShowSummary()
      {
         ShowAnnotations();
      }

      /// <summary>Lists the custom attributes that apply to the object, with their values.</summary>
      protected void ShowAnnotations()
      {
         Vmomi.ManagedEntity entity = mManagedObject as Vmomi.ManagedEntity;
         if (mAnnotations == null || entity == null)
         {
            return;
         }
         mAnnotations.RemoveRows("");
         Vmomi.CustomFieldsManager.ValueArray values = entity.GetCustomValue();
         foreach (Vmomi.CustomFieldsManager.FieldDef def in Globals.Vmomi.Service.CustomFields)
         {
            if (def.ManagedObjectType != null && def.ManagedObjectType != entity.GetType())
            {
               continue;
            }
            string text = "";
            foreach (Vmomi.CustomFieldsManager.Value value in values)
            {
               if (value.Key == def.Key && value is Vmomi.CustomFieldsManager.StringValue)
               {
                  text = ((Vmomi.CustomFieldsManager.StringValue)value).Value;
               }
            }
            mAnnotations.SetText("field." + def.Key, def.Name + ":", text);
         }
         mAnnotations.SetLink("edit", "", Resource.GetString("SummaryView.EditAnnotations"),
            new EventHandler(OnEditAnnotations));
      }

      /// <summary>Opens the custom attributes (and, for a virtual machine, notes) of the object.</summary>
      private void OnEditAnnotations(object sender, EventArgs e)
      {
         Vmomi.ManagedEntity entity = mManagedObject as Vmomi.ManagedEntity;
         if (entity == null)
         {
            return;
         }
         using (VpxClient.VM.FormCustomAttributes dialog = new VpxClient.VM.FormCustomAttributes(entity))
         {
            Vmomi.VirtualMachine vm = entity as Vmomi.VirtualMachine;
            if (vm != null && vm.GetConfig() != null)
            {
               dialog.Notes = vm.GetConfig().Annotation ?? "";
            }
            dialog.ShowDialog(this);
         }
         ShowSummary();
      }

      #endregion
   }
}
