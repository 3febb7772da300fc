/*
 * Presents the triggers of an alarm as an editable four-column list (type, condition, warning,
 * alert). Each row's item tag is a MonitorItemInfo that wraps an AlarmExpression and caches its
 * AlarmMonitorFlags. AddSubItems builds the row cells from the expression and caches those flags.
 * Inline edits then pass through ValidateValue, which can reject text or move the alert value so
 * that the warning/alert order matches the condition operator. OnEndEdit writes accepted text back
 * into the expression. Selection changes and edit hints switch columns 2 and 3 between numeric,
 * percentage-list and state-text editors.
 */
using System;
using System.Collections.Specialized ;
using System.Text ;
using System.Windows.Forms ;
using VpxClientCommon.Util ;
using VpxClientCommon ;
using VpxClient ;
using VpxClient.Common.Util ;
using Helper = VpxClient.Common.Util.Helper;
using VpxClient.Common.Localization;
using VpxClient.Alarm ;
using VirtualInfrastructure.Utils;
using Vmomi.Alarm;

using EvteTo.CustomControls;
using EvteTo.CustomControls.Util;
using ColumnStyle = EvteTo.CustomControls.ColumnStyle;

namespace VpxClient {
    /// <summary>
    /// Column tags "type", "condition", "warning" and "alert" sit at sub-item positions 0 to 3. The
    /// methods below address the warning and alert cells by the literal indexes 2 and 3.
    /// </summary>
    public class TriggerList : ListViewData {
        #region Fields declaration
		/// <summary>
		/// Set only by SetReadOnly; DoDelete checks it so a read-only list refuses deletion.
		/// </summary>
		private bool mReadOnly = false ;
        /// <summary>
        /// List-level flags, separate from each row's cached flags. Only the Host and VM bits are
        /// read here, with Host tested first. When neither bit is set, SetTriggersWarningAlert
        /// writes nothing into the expression.
        /// </summary>
        private AlarmMonitorFlags mAlarmMonitorFlags = 0;
        #endregion

		#region Constructors

		public TriggerList() : base()
		{
		}

        /// <summary>
        /// One-way switch: nothing here sets mReadOnly back to false. Per-column CanEdit is cleared
        /// so that no column opens an inline editor.
        /// </summary>
        public void SetReadOnly()
        {
            mReadOnly = true ;
            EnableSubitemSelection = false ;
            foreach(ColumnHeaderEx col in Columns) {
                col.CanEdit = false ;
            }
        }

        /// <summary>
        /// Read by SetTriggerType, which adds Host or VM to the flags of a newly created default
        /// expression, and by SetTriggersWarningAlert, which uses it to pick the host or VM state
        /// tables.
        /// </summary>
        public AlarmMonitorFlags AlarmMonitorFlags {
            get { return mAlarmMonitorFlags; }
            set { mAlarmMonitorFlags = value; }
        }
		#endregion

        #region Overrides
        /// <summary>
        /// Every row gets a MonitorItemInfo, because the other methods cast item.Tag to it to reach
        /// the expression and its cached flags.
        /// </summary>
        public override ItemInfo CreateItemInfo(Object tag)
        {
            MonitorItemInfo info = new MonitorItemInfo();
            info.Tag = tag;
            info.ID = GetItemID(tag);
            return info;
        }

        /// <summary>
        /// Caps the combo-box edit text of the warning and alert columns at 3 characters, enough
        /// for a percentage up to "100". Other columns use the base limit.
        /// </summary>
        public override int GetCBEditTextMaxLength(object tag)
        {
            if (((string)tag == "warning") || ((string)tag == "alert"))
                return 3;
            else
                return base.GetCBEditTextMaxLength(tag);
        }

        /// <summary>
        /// Caps the plain text-box edit in the warning and alert columns at 9 characters, which
        /// bounds the numeric values typed for disk and network triggers.
        /// </summary>
        public override int GetEditTextMaxLength(object tag)
        {
            if ((((string)tag == "warning") || ((string)tag == "alert")))
                return 9;
            else
                return base.GetEditTextMaxLength(tag);
        }

        /// <summary>
        /// Percentage variant: the value must also become the selected entry of the cell's
        /// drop-down list.
        /// </summary>
        private void ResetObject(ListViewItem item, TextObject obj, int val,
                                 int colIndex)
        {
            string sVal = val.ToString();
            // If the value is missing, it is inserted into the list. The index is then looked up
            // again, because the insert can move entries, so valIndex may no longer be correct.
            int valIndex = Helper.IndexOf(obj.TextList, sVal);
            if (valIndex == -1)
                StringA.Insert(obj.TextList, sVal, true);
            obj.MultiLineIndex = Helper.IndexOf(obj.TextList, sVal);
            item.SubItems[colIndex].Text = sVal;
            // Passes colIndex == 2 as the warning flag. The callers in ValidateValue always pass
            // 3, so this updates the alert (Red) threshold of the expression.
            SetTriggersWarningAlert(item, sVal, colIndex == 2);
        }

        /// <summary>
        /// Numeric variant for disk and network rows: their cells are plain text with no TextObject
        /// list, so only the cell text and the expression are updated.
        /// </summary>
        private void ResetObject(ListViewItem item, int val, int colIndex)
        {
            string sVal = val.ToString();
            item.SubItems[colIndex].Text = sVal;
            SetTriggersWarningAlert(item, sVal, colIndex == 2);
        }

        /// <summary>
        /// Returns false to reject the edited text. It can also rewrite text into its canonical
        /// form, or change the alert cell as a side effect. A metric row keeps warning and alert
        /// strictly ordered by the operator: with "above", alert &gt; warning; otherwise warning
        /// &gt; alert.
        /// </summary>
        public override bool ValidateValue(ListViewItem item, object tag,
                                           ref string text)
        {
            AlarmMonitorFlags flags =
                ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;
            // Changing the operator does not reject the edit. It moves the alert value to the
            // nearest value that satisfies the new order.
            if (((string)tag == "condition")) {
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                    if ((Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) ||
                         Convert.ToBoolean((flags & AlarmMonitorFlags.Network)))) {
                        // Unparseable cells give -1, so the adjustment runs only when both cells
                        // hold numbers.
                        int warningVal = 
                            Helper.ConvertToInt32(item.SubItems[2].Text, -1);
                        int alertVal = 
                            Helper.ConvertToInt32(item.SubItems[3].Text, -1);
                        if ((warningVal != -1)
                            && (alertVal != -1))
                        {
							TextObject condOperObj = GetObject(item.SubItems[1]) as TextObject ;
							// The operator's position in the condition list is compared with the
							// MetricOperator enum value, so the list order must follow the enum
							// order.
							int index = Helper.IndexOf(condOperObj.TextList, text);
                            if (index == (int)MetricAlarmExpression.MetricOperator._isAbove) {
                                // Example: warning 500, alert 400, switching to "above" moves
                                // alert to 501.
                                if (alertVal <= warningVal) 
                                    ResetObject(item, warningVal + 1, 3) ;
                            }
                            else {
                                // Example: warning 400, alert 500, switching to "below" moves
                                // alert to 399. With warning 0 there is no lower value, so the
                                // edit is rejected.
                                if (warningVal <= alertVal) {
                                    warningVal = warningVal - 1;
                                    if (warningVal < 0)
                                        return false;
                                    ResetObject(item, warningVal, 3);
                                }
                            }
                        }
                    }
                    else {
                        // Percentage rows read the selected list entry instead of the cell text.
                        // An empty entry counts as 0 and an unparseable one as -1.
                        int warningPer = 0;
							
						// get warning value from text object (For Data Grid, it is %)
						TextObject warObj = GetObject(item.SubItems[2]) as TextObject ;
						if (warObj.TextList[warObj.MultiLineIndex] != "")
						{
							warningPer = Helper.ConvertToInt32(warObj.TextList[warObj.MultiLineIndex], -1) ;
						}

						int alertPer = 0;
						TextObject alertObj = GetObject(item.SubItems[3]) as TextObject ;
						if (alertObj.TextList[alertObj.MultiLineIndex] != "") 
						{
							alertPer = Helper.ConvertToInt32(alertObj.TextList[alertObj.MultiLineIndex], -1) ;
						}

						TextObject condOperObj = GetObject(item.SubItems[1]) as TextObject ;
						int index = Helper.IndexOf(condOperObj.TextList, text);
                        if (index == (int)MetricAlarmExpression.MetricOperator._isAbove) {
                            // Example: warning 80, alert 70, switching to "above" moves alert to
                            // 81. Warning 100 would need 101, which exceeds the percentage range,
                            // so the edit is rejected.
                            if (alertPer <= warningPer) {
                                warningPer = warningPer + 1;
                                if (warningPer > 100)
                                    return false;
                                ResetObject(item, alertObj, warningPer, 3);
                            }
                        }
                        else {
                            if (warningPer <= alertPer) 
                            {
                                // Same lowering as the numeric case: alert becomes warning minus
                                // one, and the edit is rejected when warning is 0.
                                if (--warningPer < 0)
                                    return false;
                                ResetObject(item, alertObj, warningPer, 3);
                            }
                        }
                    }
                }
            } else if ((string)tag == "warning")
            {
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                    // An empty threshold is rejected for metric rows. Non-numeric text parses to
                    // -1 and fails the range checks below.
                    if (text == "")
                        return false;
                    int alertVal = -1;
                    int warningVal = Helper.ConvertToInt32(text, -1);
                    if (Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) ||
                        Convert.ToBoolean((flags & AlarmMonitorFlags.Network))) {
                        if (warningVal < 0)
                            return false;
                        // An unparseable alert falls back to the new warning value, which then
                        // fails the strict ordering check below.
                        if (item.SubItems[3].Text != "")
                            alertVal = Helper.ConvertToInt32(item.SubItems[3].Text,
                                                             warningVal);
                    }
                    else {
                        // Percentage thresholds must be between 0 and 100 inclusive.
                        if ((warningVal < 0) || (warningVal > 100))
                            return false;
						// get alert value from text object (For Data Grid, it is %)
						TextObject alertObj = GetObject(item.SubItems[3]) as TextObject ;
						if (alertObj.TextList[alertObj.MultiLineIndex] != "") 
						{
							alertVal = Helper.ConvertToInt32(alertObj.TextList[alertObj.MultiLineIndex], warningVal) ;
						}
                        
                    }

                    // The order is checked only when the alert has a value. An empty alert cell
                    // skips the check and leaves text as typed.
                    if (alertVal != -1) {
						TextObject condOperObj = GetObject(item.SubItems[1]) as TextObject ;
						// Uses the condition cell's current selection, since the operator is not
						// the field being edited.
						int index = Helper.IndexOf(condOperObj.TextList, condOperObj.TextList[condOperObj.MultiLineIndex]);
                        if (index == (int)MetricAlarmExpression.MetricOperator._isAbove) {
                            if (alertVal <= warningVal)
                                return false;
                        }
                        else {
                            if (warningVal <= alertVal)
                                return false;
                        }
                        // Normalises the accepted text to the parsed integer, for example "050"
                        // becomes "50".
                        text = Convert.ToString(warningVal);
                    }
                }
                else if (Convert.ToBoolean((flags & AlarmMonitorFlags.State)))
                {
                    // For state rows, warning and alert may not name the same state, so the new
                    // warning is compared with the alert cell's selected entry.
                    TextObject condOperObj = GetObject(item.SubItems[3]) as TextObject ;
					string oper = condOperObj.TextList[condOperObj.MultiLineIndex];
                    if (text == oper)
                        return false;
                }
            } else if (tag.ToString() == "alert")
            {
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                    if (text == "")
                        return false;
                    int warningVal = -1;
                    int alertVal = Helper.ConvertToInt32(text, -1);
                    if (Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) ||
                        Convert.ToBoolean((flags & AlarmMonitorFlags.Network))) {
                        if (alertVal < 0)
                            return false;
                        if (item.SubItems[2].Text != "")
                            warningVal = Helper.ConvertToInt32(item.SubItems[2].Text,
                                                               alertVal);
                    }
                    else {
                        if ((alertVal < 0) || (alertVal > 100))
                            return false;
						// get warning value from text object (For Data Grid, it is %)
						TextObject warningObj = GetObject(item.SubItems[2]) as TextObject ;
						if (warningObj.TextList[warningObj.MultiLineIndex] != "") 
						{
							warningVal = Helper.ConvertToInt32(warningObj.TextList[warningObj.MultiLineIndex], alertVal) ;
						}
                    }
                    if (warningVal != -1) 
                    {
						TextObject condOperObj = GetObject(item.SubItems[1]) as TextObject ;
						int index = Helper.IndexOf(condOperObj.TextList, condOperObj.TextList[condOperObj.MultiLineIndex]);
                        if (index == (int)MetricAlarmExpression.MetricOperator._isAbove) {
                            if (alertVal <= warningVal)
                                return false;
                        }
                        else {
                            if (warningVal <= alertVal)
                                return false;
                        }
                        text = Convert.ToString(alertVal);
                    }
                }
                else if (Convert.ToBoolean((flags & AlarmMonitorFlags.State))) {
					// For state rows, the new alert may not equal the warning cell's selected
					// entry.
					TextObject condOperObj = GetObject(item.SubItems[2]) as TextObject ;
					string oper = condOperObj.TextList[condOperObj.MultiLineIndex];
                    if (text == oper)
                        return false;
                }
            }
            return true;
        }

		/// <summary>
		/// Flags are derived from the expression and cached on the row here. Every later edit reads
		/// the cached value, so the cache must change whenever the expression changes (see
		/// SetTriggerType).
		/// </summary>
		public override bool AddSubItems(ListViewItem item, Object obj)
		{
            AlarmExpression expression = (AlarmExpression)((MonitorItemInfo)item.Tag).Tag ;
            AlarmMonitorFlags flags = Helper.GetAlarmMonitorFlags(expression);
            ((MonitorItemInfo)item.Tag).AlarmMonitorFlags = flags;
            int index = 0;
            // Each Create* helper returns the display list and sets index to the entry that
            // matches the expression. The same index variable is reused for each column.
            StringCollection col = Helper.CreateTriggerTypeList(expression, flags, 
                                                                ref index);
            AddTextSubItem(item, col, index, (object)"type", 0);
            col = Helper.CreateTriggersConditionList(expression, flags, ref index);
            AddTextSubItem(item, col, index, (object)"condition", 1);
            col = Helper.CreateTriggersWarningAlert(expression, flags, true, 
                                                    ref index);
            // Disk and network thresholds are free numeric cells initialised from col[index]. All
            // other rows get drop-down text cells.
            if (Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) || 
                Convert.ToBoolean((flags & AlarmMonitorFlags.Network))) 
                AddNumericSubItem(item, (object)"warning", 2, col[index]);
            else
                AddTextSubItem(item, col, index, (object)"warning", 2);
            col = Helper.CreateTriggersWarningAlert(expression, flags, false,
                                                    ref index);
            if (Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) || 
                Convert.ToBoolean((flags & AlarmMonitorFlags.Network))) 
                AddNumericSubItem(item, (object)"alert", 3, col[index]);
            else
                AddTextSubItem(item, col, index, (object)"alert", 3);
            return true;
        }

        /// <summary>
        /// Called after an edit has been accepted. It forwards the text to the setter for the
        /// column's tag and always reports success.
        /// </summary>
        public override bool OnEndEdit(ListViewItem item, String text, 
                                       Object tag)
        {
            if ((string)tag == "type")
                SetTriggerType(item, text);
            else if ((string)tag == "condition") 
                SetTriggersCondition(item, text);
            else if ((string)tag == "warning")
                SetTriggersWarningAlert(item, text, true);
            else if ((string)tag == "alert") 
                SetTriggersWarningAlert(item, text, false);
            return true;
        }
        #endregion

        /// <summary>
        /// Configures the shared column editors and headers for one row's flags. Disk and network
        /// use numeric text boxes with a KBps header. Other metrics use a custom list with a
        /// percent header. State rows use text with plain headers. Flags with neither Metric nor
        /// State leave the columns unchanged.
        /// </summary>
        private void SetWarningAlertTextBoxType(AlarmMonitorFlags flags)
        {
            if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                if ((Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) ||
                     Convert.ToBoolean((flags & AlarmMonitorFlags.Network)))) {
                    ColumnsEx[2].ColumnStyle = ColumnStyle.Subitem;
                    ColumnsEx[2].TextBoxType = TextBoxType.Numeric;
                    ColumnsEx[3].ColumnStyle = ColumnStyle.Subitem;
                    ColumnsEx[3].TextBoxType = TextBoxType.Numeric;
                    if (Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) ||
                        Convert.ToBoolean((flags & AlarmMonitorFlags.Network))) {
                        SetWarningAlertHeaderText(Resource.GetString("Alarm.TriggerList.WarningKBps"), Resource.GetString("Alarm.TriggerList.AlertKBps"));
                    }
                    return ;
                }
                else {
                    ColumnsEx[2].ColumnStyle = ColumnStyle.List;
                    ColumnsEx[2].TextBoxType = TextBoxType.Custom;
                    ColumnsEx[3].ColumnStyle = ColumnStyle.List;
                    ColumnsEx[3].TextBoxType = TextBoxType.Custom;
                    SetWarningAlertHeaderText(Resource.GetString("Alarm.TriggerList.WarningPerc"), Resource.GetString("Alarm.TriggerList.AlertPerc"));
                    return;
                }
            }
            else if (Convert.ToBoolean((flags & AlarmMonitorFlags.State))) {
                ColumnsEx[2].TextBoxType = TextBoxType.Text;
                ColumnsEx[3].TextBoxType = TextBoxType.Text;
                SetWarningAlertHeaderText(Resource.GetString("Alarm.TriggerList.Warning"), Resource.GetString("Alarm.TriggerList.Alert"));
            }
        }

        /// <summary>
        /// Replaces the row's expression with a default one when the chosen trigger type changes
        /// its kind. The condition, warning and alert cells are then rebuilt from the new
        /// expression.
        /// </summary>
        private void SetTriggerType(ListViewItem item, String text) {
            AlarmExpression expression = (AlarmExpression)((MonitorItemInfo)item.Tag).Tag ;
            AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;
            AlarmExpression newExpression = null;
			TextObject typeObj = GetObject(item.SubItems[0]) as TextObject ;
			int index = Helper.IndexOf(typeObj.TextList, text);
			// Positions 4 and 5 of the type list are state triggers, and position 5 also carries
			// Heartbeat and HardwareHealth. Positions 0 to 3 are CPU, memory, network and disk
			// metrics.
			if (index == 4 || index == 5)
            {
                AlarmMonitorFlags oldFlags = (AlarmMonitorFlags)196856;
                AlarmMonitorFlags newFlags = AlarmMonitorFlags.State;
                if (index == 5) {
                    newFlags |= AlarmMonitorFlags.Heartbeat;
                    newFlags |= AlarmMonitorFlags.HardwareHealth;
                }
                // The helper updates flags in place and reports whether the expression must be
                // replaced. The updated flags, not newFlags, become the row's cached flags below.
                bool replace = Helper.ModifyAlarmMonitorFlags(oldFlags, newFlags,
                                                              ref flags);
                if (replace) {
                    // Host takes priority over VM. These bits go only into the flags for the new
                    // default expression.
                    if (Convert.ToBoolean((mAlarmMonitorFlags & 
                                            AlarmMonitorFlags.Host)))
                        newFlags |= AlarmMonitorFlags.Host;
                    else if (Convert.ToBoolean((mAlarmMonitorFlags & 
                                                AlarmMonitorFlags.VM)))
                        newFlags |= AlarmMonitorFlags.VM;
                    newExpression =
                        Helper.CreateDefaultAlarmExpression(newFlags);
                }
            }
            else
            {
                AlarmMonitorFlags oldFlags = (AlarmMonitorFlags)496;
                AlarmMonitorFlags newFlags = AlarmMonitorFlags.Metric;
                // Any other position, including -1 for text not in the list, leaves only the
                // Metric bit.
                if (index == 0)
                    newFlags |= AlarmMonitorFlags.CPU;
                else if (index == 1)
                    newFlags |= AlarmMonitorFlags.Memory;
                else if (index == 2)
                    newFlags |= AlarmMonitorFlags.Network;
                else if (index == 3)
                    newFlags |= AlarmMonitorFlags.Disk;
                bool replace = Helper.ModifyAlarmMonitorFlags(oldFlags, newFlags,
                                                              ref flags);
                if (replace) {
                    if (Convert.ToBoolean((mAlarmMonitorFlags & 
                                            AlarmMonitorFlags.Host)))
                        newFlags |= AlarmMonitorFlags.Host;
                    else if (Convert.ToBoolean((mAlarmMonitorFlags & 
                                                AlarmMonitorFlags.VM)))
                        newFlags |= AlarmMonitorFlags.VM;
                    newExpression = Helper.CreateDefaultAlarmExpression(newFlags);
                }
            }
            if (newExpression != null) {
                ((MonitorItemInfo)item.Tag).Tag = newExpression;
                ((MonitorItemInfo)item.Tag).AlarmMonitorFlags = flags;
                // Reset before reuse, because index still holds the type position found above.
                index = 0;
                StringCollection col = 
                    Helper.CreateTriggersConditionList(newExpression, flags,
                                                       ref index);
                ReplaceTextSubItemList(item, col, index, 1);
                col = Helper.CreateTriggersWarningAlert(newExpression, flags, true,
                                                        ref index);
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) || 
                    Convert.ToBoolean((flags & AlarmMonitorFlags.Network))) {
                    // Switching to disk or network removes the drop-down object and shows only the
                    // first default value as plain text.
                    RemoveObject(item.SubItems[2]);
                    UpdateSimpleTextSubitem(item,2, col[0]);
                }
                else {
                    // For other kinds, a fresh drop-down object is attached before its list is
                    // replaced.
                    AddTextObject(item, (object)"warning", 2);
                    ReplaceTextSubItemList(item, col, index, 2);
                }
                col = Helper.CreateTriggersWarningAlert(newExpression, flags, 
                                                        false, ref index);
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) || 
                    Convert.ToBoolean((flags & AlarmMonitorFlags.Network))) {
                    RemoveObject(item.SubItems[3]);
                    UpdateSimpleTextSubitem(item, 3, col[0]);
                }
                else {
                    AddTextObject(item, (object)"alert", 3);
                    ReplaceTextSubItemList(item, col, index, 3);
                }
                // Refreshes the editors at once, because the row being edited now has a different
                // kind.
                SetWarningAlertTextBoxType(flags);
            }
        }

        /// <summary>
        /// Maps the localised operator text to its server enum key and stores the matching
        /// operator. Text that is not the "above" (or "is") key selects the opposite operator.
        /// </summary>
        private void SetTriggersCondition(ListViewItem item, String text)
		{
			AlarmExpression expression = (AlarmExpression)((MonitorItemInfo)item.Tag).Tag ;
            AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;
            if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                if (((string)ServerEnumsList.mAlarmMetricOperator.GetKey(ServerEnumsList.mAlarmMetricOperator.IndexOfValue(text))) 
                    == TypeOps.ServerGivenEnumName(MetricAlarmExpression.MetricOperator._isAbove))
                    ((MetricAlarmExpression)expression).Operator = MetricAlarmExpression.MetricOperator._isAbove;
                else 
                    ((MetricAlarmExpression)expression).Operator = MetricAlarmExpression.MetricOperator.isBelow;
            }
            else if (Convert.ToBoolean((flags & AlarmMonitorFlags.State))) 
            {
                if (((string)ServerEnumsList.mAlarmStateOperator.GetKey(ServerEnumsList.mAlarmStateOperator.IndexOfValue(text)))
                    == TypeOps.ServerGivenEnumName(StateAlarmExpression.StateOperator._is))
                    ((StateAlarmExpression)expression).Operator = StateAlarmExpression.StateOperator._is;
                else 
                    ((StateAlarmExpression)expression).Operator = StateAlarmExpression.StateOperator.isNot;
            }
		}
		
        /// <summary>
        /// Writes one threshold from display text into the row's expression: Yellow for warning,
        /// Red for alert. The list-level Host/VM flag chooses how state text is translated to
        /// server values.
        /// </summary>
        private void SetTriggersWarningAlert(ListViewItem item, String text,
                                              bool warning)
		{
            AlarmExpression expression = (AlarmExpression)((MonitorItemInfo)item.Tag).Tag ;
            AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;
            int index;
            if (warning)
                index = 2;
            else
                index = 3;
            // For list-based cells, index is reused as the text's position in the drop-down list.
            // For disk and network rows, obj stays null and index keeps the column number.
            TextObject obj = null;
            if (!Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) && 
                !Convert.ToBoolean((flags & AlarmMonitorFlags.Network)))
            {
                obj = GetObject(item.SubItems[index]) as TextObject ;
                index = Helper.IndexOf(obj.TextList, text);
            }
            if (Convert.ToBoolean((mAlarmMonitorFlags & AlarmMonitorFlags.Host))) {
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                    // A typed percentage that is not yet offered is added to the list, so it stays
                    // selectable.
                    if ((obj != null) && (index == -1))
                        StringA.Insert(obj.TextList, text, true);
                    // Convert.ToInt32 throws on non-numeric text, so the text must already have
                    // passed ValidateValue.
                    int val = Convert.ToInt32(text);
                    // Percentages are stored multiplied by 100; for example "75" becomes 7500.
                    // Disk and network values are stored unchanged.
                    if (obj != null)
                        val = val * 100;
                    if (warning)
                        ((MetricAlarmExpression)expression).Yellow = val;
                    else
                        ((MetricAlarmExpression)expression).Red = val;
                }
                else if (Convert.ToBoolean((flags & AlarmMonitorFlags.State))) {
                    // The first entry of a state list clears the threshold to null.
                    if (index == 0) {
                        if (warning)
                            ((StateAlarmExpression)expression).Yellow = null;
                        else
                            ((StateAlarmExpression)expression).Red = null;
                    }
                    else {
                        if (Convert.ToBoolean((flags & 
                                                AlarmMonitorFlags.HardwareHealth)))
                        {
                            // Localised health text maps to "unknown", "green", "yellow" or "red".
                            // Unmatched text stores an empty string.
                            String healthStr = String.Empty;
                            if (text == Resource.GetString("Common.Util.UnknownHardwareHealth"))
                                healthStr = "unknown";
                            else if (text == Resource.GetString("Common.Util.GreenHardwareHealth"))
                                healthStr = "green";
                            else if (text == Resource.GetString("Common.Util.YellowHardwareHealth"))
                                healthStr = "yellow";
                            else if (text == Resource.GetString("Common.Util.RedHardwareHealth"))
                                healthStr = "red";
                            if (warning)
                                ((StateAlarmExpression)expression).Yellow = healthStr;
                            else
                                ((StateAlarmExpression)expression).Red = healthStr;
                        }
                        else {
                            // Host connection state text is translated back to its server key
                            // through the enum table.
                            if (warning)
                                ((StateAlarmExpression)expression).Yellow = (string)ServerEnumsList.mAlarmHostConnectionState.GetKey(ServerEnumsList.mAlarmHostConnectionState.IndexOfValue(text));
                            else
                                ((StateAlarmExpression)expression).Red = (string)ServerEnumsList.mAlarmHostConnectionState.GetKey(ServerEnumsList.mAlarmHostConnectionState.IndexOfValue(text));
                        }
                    }
                }
            }
            else if (Convert.ToBoolean((mAlarmMonitorFlags & 
                                      AlarmMonitorFlags.VM))) {
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                    if ((obj != null) && (index == -1))
                        StringA.Insert(obj.TextList, text, true);

                    int val = Convert.ToInt32(text);
                    if (obj != null)
                        val = val * 100;
                    if (warning)
                        ((MetricAlarmExpression)expression).Yellow = val;
                    else
                        ((MetricAlarmExpression)expression).Red = val;
                }
                else if (Convert.ToBoolean((flags & AlarmMonitorFlags.State))) {
                    if (index == 0) {
                        if (warning)
                            ((StateAlarmExpression)expression).Yellow = null;
                        else
                            ((StateAlarmExpression)expression).Red = null;
                    }
                    else {
                        if (Convert.ToBoolean((flags & 
                                                AlarmMonitorFlags.Heartbeat))) {
                            if (warning) {
                                // "No heartbeat" is stored as "red" and "intermittent" as
                                // "yellow". Any other text leaves the threshold unchanged.
                                if (text == Resource.GetString("Common.Util.NoHeartbeat"))
                                    ((StateAlarmExpression)expression).Yellow = "red";
                                else if (text == Resource.GetString("Common.Util.IntermittentHeartbeat"))
                                    ((StateAlarmExpression)expression).Yellow = "yellow";
                            }
                            else {
                                if (text == Resource.GetString("Common.Util.NoHeartbeat"))
                                    ((StateAlarmExpression)expression).Red = "red";
                                else if (text == Resource.GetString("Common.Util.IntermittentHeartbeat"))
                                    ((StateAlarmExpression)expression).Red = "yellow";
                            }
                        } else {
                            // VM power state text is translated back to its server key through the
                            // enum table.
                            if (warning)
                                ((StateAlarmExpression)expression).Yellow =
                                    (string)ServerEnumsList.mAlarmVMPowerState.GetKey(ServerEnumsList.mAlarmVMPowerState.IndexOfValue(text));
                            else
                                ((StateAlarmExpression)expression).Red =
                                    (string)ServerEnumsList.mAlarmVMPowerState.GetKey(ServerEnumsList.mAlarmVMPowerState.IndexOfValue(text));
                        }
                    }
                }
            }
		}

        #region ListViewData methods
        /// <summary>
        /// Refuses deletion on a read-only list or with nothing selected. Otherwise it asks for
        /// confirmation and deletes only when the user answers Yes.
        /// </summary>
        public override bool DoDelete()
        {
            if (mReadOnly)
                return false;
            if (SelectedItems.Count > 0) {
                if (Dialogs.ShowWarning(Resource.GetString("Alarm.TriggerList.RmSelectedTrigger"), Resource.GetString("Alarm.TriggerList.RmTrigger"), MessageBoxButtons.YesNo, 
                    MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                    return base.DoDelete();
                }
            }
            return false;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Focuses the list, selects the row and opens an inline text box on the warning (2) or
        /// alert (3) cell.
        /// </summary>
        public void SelectWarningAlertItem(ListViewItem item, bool warning)
        {
            Focus();
            item.Selected = true;
            int index;
            if (warning)
                index = 2;
            else
                index = 3;
            CreateTextBox(item, index);
        }

        /// <summary>
        /// Sets both headers together, since the two columns always change style as a pair.
        /// </summary>
        private void SetWarningAlertHeaderText(string warning, string alert)
        {
            ColumnsEx[2].Text = warning;
            ColumnsEx[3].Text = alert;
        }
        #endregion
        #region Overrides
        /// <summary>
        /// The shared column editors follow the single selected row's kind. With no selection or
        /// several rows selected, only the headers go back to the generic text, and the editor
        /// types stay as they were.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged (e);
            if (SelectedIndices.Count == 1) {
                ListViewItem item = Items[SelectedIndices[0]]; 
                AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;
                SetWarningAlertTextBoxType(flags);
            }
            else 
                SetWarningAlertHeaderText(Resource.GetString("Alarm.TriggerList.Warning"), Resource.GetString("Alarm.TriggerList.Alert"));
        }

        /// <summary>
        /// Only warning and alert cells of metric rows get a hint: Numeric for disk and network,
        /// Custom for percentages. Other cells keep the hint set by the base class.
        /// </summary>
        protected override void OnBeforeInlineEditHintType(object sender,
            BeforeInlineEditHintTypeEventArgs e)
        {
            base.OnBeforeInlineEditHintType(sender, e);
            Object tag = GetColumnHeaderTag(e.Col);
            if (((string)tag == "warning") || ((string)tag == "alert")) {
                AlarmMonitorFlags flags = ((MonitorItemInfo)e.Item.Tag).AlarmMonitorFlags;
                if (Convert.ToBoolean((flags & AlarmMonitorFlags.Metric))) {
                    if ((Convert.ToBoolean((flags & AlarmMonitorFlags.Disk)) ||
                            Convert.ToBoolean((flags & AlarmMonitorFlags.Network)))) {
                        e.HintType = TextBoxType.Numeric ;
                        return ;  
                    } else {
                        e.HintType = TextBoxType.Custom;
                    }
                }
            }
        }
        #endregion
    }
}
