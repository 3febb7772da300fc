/*
 * Lists the custom attributes that apply to one managed entity, with each attribute's name, value
 * and type, and lets the user add, delete and edit values in place. ManagedEntity must be set
 * before AddItems or any command runs. AddItems makes one FieldInfo per applicable definition,
 * each stored as a row tag that AddSubItems turns into columns. DoAdd, DoDelete and OnEndEdit
 * change the fields through UiCommands or the entity and then update the rows to match. The
 * entity's values are fetched once and kept in mCustomeValue.
 */
namespace VpxClient
{
    using System;
    using System.Data;
    using System.Text;
    using System.Windows.Forms;
    using VirtualInfrastructure;
    using EvteTo.CustomControls;
    using Vmomi;
    using VmomiSupport;
    using VpxClient;
    using VpxClient.Common;
    using VpxClient.Common.Localization;
    using VpxClient.VM;
    using VpxClientCommon;
    using VpxClientCommon.Util;

    public class ManagedEntityCustomAttributesList : ListViewData
    {
        /// <summary>
        /// Only settable, never read back; every method here acts on it.
        /// </summary>
        ManagedEntity mManagedEntity = null;

        public ManagedEntity ManagedEntity
        {
            set
            {
                mManagedEntity = value;
            }
        }

        /// <summary>
        /// Filled on the first AddItems call; later calls reuse it without fetching again.
        /// </summary>
        CustomFieldsManager.ValueArray mCustomeValue = null;

        public override void AddItems()
        {
            // Clearing first keeps a refill from duplicating rows.
            Items.Clear();

            VpxDebug.Assert(mManagedEntity != null);

            if (mCustomeValue == null)
            {
                // Prefers the values held by the entity's inventory node and asks the entity only
                // when no node is found.
                InventoryTreeNode inventNode = Globals.Vmomi.Service.Inventory.GetNode(mManagedEntity);

                if (inventNode != null)
                {
                    mCustomeValue = inventNode.CustomValue;
                }
                else
                {
                    mCustomeValue = mManagedEntity.GetCustomValue();
                }
            }

            // get local field definions
            foreach (CustomFieldsManager.FieldDef def in Globals.Vmomi.Service.CustomFields)
            {
                // A null ManagedObjectType marks a global field that applies to every entity;
                // otherwise the type must equal this entity's runtime type exactly, so a host
                // field is skipped for a virtual machine.
                if (def.ManagedObjectType == null
                    || def.ManagedObjectType == mManagedEntity.GetType())
                {
                    FieldInfo fieldInfo = new FieldInfo();
                    fieldInfo.FieldDef = def;

                    if (mCustomeValue != null)
                    {
                        // Scans all values for the matching key and takes only string values,
                        // trimmed; if several match, the last one wins, and with none Value stays
                        // null.
                        foreach (CustomFieldsManager.Value value in mCustomeValue)
                        {
                            if (value.Key == def.Key)
                            {
                                if (value is CustomFieldsManager.StringValue)
                                {
                                    CustomFieldsManager.StringValue strValue = (CustomFieldsManager.StringValue)value;
                                    fieldInfo.Value = strValue.Value.Trim();
                                }
                            }
                        }
                    }
                    // Every applicable definition gets a row, including those with no value.
                    this.AddItem(fieldInfo, null);
                }
            }
        }

        public override bool AddSubItems(ListViewItem item, object elem)
        {
            FieldInfo fieldInfo = GetItemTag(item) as FieldInfo;
            VpxDebug.Assert(fieldInfo != null);

            AddTextSubItem(item, "Name", 0, fieldInfo.FieldName);

            // A null Value is shown as an empty cell.
            if(fieldInfo.Value != null)
                AddTextSubItem(item, "Value", 1, fieldInfo.Value);
            else
                AddTextSubItem(item, "Value", 1, string.Empty);

            // A field for a type other than host or virtual machine gets no Type cell at all.
            if (fieldInfo.FieldDef.ManagedObjectType != null)
            {
                if (fieldInfo.FieldDef.ManagedObjectType == typeof(HostSystem))
                {
                    AddTextSubItem(item, "Type", 2, FieldType.HOST);
                }
                else if (fieldInfo.FieldDef.ManagedObjectType == typeof(VirtualMachine))
                {
                    AddTextSubItem(item, "Type", 2, FieldType.VIRTUAL_MACHINE);
                }
            }
            else
            {
                AddTextSubItem(item, "Type", 2, FieldType.GLOBAL);
            }

            // Leaves this item as the only selected one, so the most recently filled row ends up
            // selected.
            SelectedItems.Clear();
            item.Selected = true;

            return true;
        }

        public void DoAdd()
        {
            using (FormAddEditCustomAttribute dialog = new FormAddEditCustomAttribute(mManagedEntity))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The value is set only if creation returned a definition and the dialog value
                    // is not empty.
                    CustomFieldsManager.FieldDef newFieldDef = UiCommands.CustomFieldsManager.AddCustomField(dialog.AttributeName, dialog.Type);
                    if (newFieldDef != null)
                    {
                        FieldInfo fieldInfo = new FieldInfo();
                        fieldInfo.FieldDef = newFieldDef;

                        if (dialog.AttributeValue != string.Empty)
                        {
                            mManagedEntity.SetCustomValue(newFieldDef.Name, dialog.AttributeValue);
                            fieldInfo.Value = dialog.AttributeValue;
                        }
                    
                        AddItem(fieldInfo, null);
                    }
                }
            }
        }

        public override bool DoDelete()
        {
            if (Dialogs.ShowWarning(Resource.GetString("vpxClient.CustomAttributesList.RmAttributes"),
                Resource.GetString("vpxClient.CustomAttributesList.CnfrmRmAttributes"),
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // Walks from the end so the indexes still to visit stay valid if removing a row
                // shrinks the selection.
                for (int i = SelectedItems.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = SelectedItems[i];

                    // Get associated FieldInfo object
                    FieldInfo fieldInfo = GetItemTag(item) as FieldInfo;
                    VpxDebug.Assert(fieldInfo != null);

                    // Each selected field is deleted by its key before its row is removed.
                    UiCommands.CustomFieldsManager.DeleteCustomField(fieldInfo.FieldDef.Key);
                    RemoveItem(item, false);
                }

                // True once the user confirms, even with nothing selected; false when the user
                // declines.
                return true;
            }

            return false;
        }

        public override bool OnEndEdit(ListViewItem item, string text, object tag)
        {
            bool success = true;

            // Trimmed like the values AddItems shows, so the cell matches what is stored.
            text = text.Trim();

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Get associated FieldInfo object
                FieldInfo fieldInfo = GetItemTag(item) as FieldInfo;
                VpxDebug.Assert(fieldInfo != null);

                // The Value column, index 1, is updated only after the entity accepts the new
                // text.
                mManagedEntity.SetCustomValue(fieldInfo.FieldDef.Name.ToString(), text);

                item.SubItems[1].Text = text;
            }
            catch (Exception e) 
            {
                // On failure the message is shown and EscapeEdit is set, leaving the cell
                // unchanged.
                DoDisplayMessage(e.Message);
                EscapeEdit = true;
            }

            // The catch takes every Exception, so this reset runs on both paths.
            Cursor.Current = Cursors.Arrow;
            return success;
        }
    }
}
