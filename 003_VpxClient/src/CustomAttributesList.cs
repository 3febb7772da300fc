/*
 * Shows the server's custom field definitions as rows of name and scope, and sends add, rename and
 * delete requests to the server before changing the rows. AddItems builds one row per cached
 * definition and stores the definition as the row's tag. AddSubItems reads that tag back to fill
 * the Name and Type columns. DoAdd adds a row only when the server returns a definition, and
 * OnEndEdit changes a row's text only after the rename call returns.
 */
using System;
using System.Windows.Forms;
using VirtualInfrastructure;
using EvteTo.CustomControls;
using VpxClientCommon;
using VpxClientCommon.Util;
using VpxClient.Common;

namespace VpxClient
{
    public class CustomAttributesList :  ListViewData
	{
        public override void AddItems()
        {
            // This function assumes that the CustomFieldsManager cache is up to date.

            // Add custom fields to the attributes list.
            foreach (Vmomi.CustomFieldsManager.FieldDef fieldDef in Globals.Vmomi.Service.CustomFields)
            {
                // Each row's tag is the definition itself, with no extra object, which is what
                // AddSubItems reads back.
                AddItem(fieldDef, null);
            }
        }

        public override bool AddSubItems(ListViewItem item, object obj)
        {
            // obj == null

            Vmomi.CustomFieldsManager.FieldDef fieldDef = GetItemTag(item) as Vmomi.CustomFieldsManager.FieldDef;
            VpxDebug.Assert(fieldDef != null);

            // Add names of custom fields
            AddTextSubItem(item, "Name", 0, fieldDef.Name);

            // Add types of custom fields
            if (fieldDef.ManagedObjectType != null)
            {
                // A definition tied to an object type other than host or virtual machine gets a
                // Name cell but no Type cell.
                if (fieldDef.ManagedObjectType == typeof(Vmomi.HostSystem))
                {
                    AddTextSubItem(item, "Type", 1, FieldType.HOST);
                }
                else if (fieldDef.ManagedObjectType == typeof(Vmomi.VirtualMachine))
                {
                    AddTextSubItem(item, "Type", 1, FieldType.VIRTUAL_MACHINE);
                }
            }
            else
            {
                // A definition with no object type is shown with the global type text.
                AddTextSubItem(item, "Type", 1, FieldType.GLOBAL);
            }

            return true;
        }

        public void DoAdd()
        {
            using (VM.FormAddEditCustomAttribute dialog = new VM.FormAddEditCustomAttribute())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Vmomi.CustomFieldsManager.FieldDef fieldDef =
                        UiCommands.CustomFieldsManager.AddCustomField(dialog.AttributeName, dialog.Type);
                   
                    // A null result from the add command adds no row.
                    if (fieldDef!=null)
                    {
                      AddItem(fieldDef, null);
                    }
                }
            }

        }

        // Duplicate check
        public override bool DuplicateText(string name, int index)
        {
            // Whitespace is trimmed before the base comparison, so " Owner " counts as a duplicate
            // of an existing "Owner".
            name = name.Trim();
            bool isDuplicated = base.DuplicateText(name, index);
            if (isDuplicated)
            {
                DoDisplayMessage(VpxClient.Common.Localization.Resource.GetString("vpxClient.DuplicateName"));
            }
            return isDuplicated;
        }

        public override bool OnEndEdit(ListViewItem item, string text, object tag)
        {
            // This stays true on every path, so the edit box is always removed; failures are
            // marked through EscapeEdit instead.
            bool removeEditTextBox = true;

            text = text.Trim();

            // The wait cursor covers the server rename call below.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // Null name
                if (text == "")
                {
                    DoDisplayMessage(VpxClient.Common.Localization.Resource.GetString("vpxClient.CustomAttributesList.NameMustSpecified"));

                    // The edit is marked as escaped, and the row keeps its old text because the
                    // rename below never runs.
                    this.EscapeEdit = true;
                    return removeEditTextBox;
                }

                // Rename
                Vmomi.CustomFieldsManager.FieldDef fieldDef = (Vmomi.CustomFieldsManager.FieldDef)((ItemInfo)item.Tag).Tag;
                // The row text changes only after this call returns, so a rename the server
                // rejects leaves the old name visible.
                Globals.Vmomi.ServiceContent.CustomFieldsManager.RenameFieldDefinition(fieldDef.Key, text);

                item.SubItems[0].Text = text;
            }
            catch (Exception e)
            {
                // The exception message is shown and the edit is escaped, leaving the row text
                // unchanged.
                DoDisplayMessage(e.Message);
                this.EscapeEdit = true;
            }

            Cursor.Current = Cursors.Arrow;

            return removeEditTextBox;
        }

        public override bool DoDelete()
        {
            // Nothing is deleted unless the user answers Yes; any other answer returns false.
            if (VpxClientCommon.Util.Dialogs.ShowWarning(VpxClient.Common.Localization.Resource.GetString("vpxClient.CustomAttributesList.RmAttributes"), VpxClient.Common.Localization.Resource.GetString("vpxClient.CustomAttributesList.CnfrmRmAttributes"),
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Remove attributes
                for (int index = SelectedItems.Count - 1; index >= 0; --index)
                {
                    // The loop walks the selection from the last item to the first, so removing a
                    // row cannot shift the indexes still to be visited; with three rows selected
                    // it visits 2, 1, 0.
                    ListViewItem item = SelectedItems[index];
                    Vmomi.CustomFieldsManager.FieldDef fieldDef = base.GetItemTag(item) as Vmomi.CustomFieldsManager.FieldDef;
                    VpxDebug.Assert(fieldDef != null);

                    // The server delete runs before the row is removed, so an exception here
                    // leaves this row in the list.
                    UiCommands.CustomFieldsManager.DeleteCustomField(fieldDef.Key);

                    RemoveItem(item, false);
                }

                return true;
            }

            return false;
        }
	}
}
