/*
 * Shows alarm triggering actions as list-view rows, each with an action-type column and a value
 * column holding email recipients or script text, and writes edits back to the action objects.
 * Each row's MonitorItemInfo holds the row's AlarmTriggeringAction and its combined monitor flags.
 * AddSubItems fills these in, OnEndEdit reads them and may replace them, and the transition
 * setters and GetTransitionAction reach them through the single selected row. After SetReadOnly,
 * columns cannot be edited and DoDelete refuses to remove rows.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Collections.Specialized;
using EvteTo.CustomControls;
using VpxClient.Common.Util;

using Vmomi.Alarm;

using Vmomi.Action;

namespace VpxClient {
	public class ActionList : VpxClientCommon.ListViewData {

		/// <summary>
		/// Set only by SetReadOnly and never cleared, so DoDelete stays blocked for the life of the
		/// list.
		/// </summary>
		private bool mReadOnly;
		/// <summary>
		/// List-wide flags that AddSubItems ORs into every row's own action flags.
		/// </summary>
		private Alarm.AlarmMonitorFlags mAlarmMonitorFlags;
      
		public ActionList() {
		}

        public void SetReadOnly()
        {
            mReadOnly = true;
            this.EnableSubitemSelection = false;
            foreach (ColumnHeaderEx col in this.Columns) {
                col.CanEdit = false;
            }
        }
		public Alarm.AlarmMonitorFlags AlarmMonitorFlags
        {
            get
            {
                return mAlarmMonitorFlags;
            }
            set
            {
                mAlarmMonitorFlags = value;
            }
        }

		/// <summary>
		/// The ID comes from GetItemID on the same tag, so rows for the same object get matching
		/// IDs.
		/// </summary>
		public override ItemInfo CreateItemInfo(object tag) {
			return new MonitorItemInfo(){Tag = tag, ID = GetItemID(tag)};
		}
  
		/// <summary>
		/// Expects item.Tag to already be a MonitorItemInfo whose Tag is an AlarmTriggeringAction;
		/// any other object throws an InvalidCastException.
		/// </summary>
		public override bool AddSubItems(ListViewItem item, object obj) {

			AlarmTriggeringAction aa = (AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;

			// The OR also brings in the list-wide flags, so a flag set in mAlarmMonitorFlags
			// affects every row's column text and value.
			Alarm.AlarmMonitorFlags flags = Helper.GetAlarmActionFlags(aa) | mAlarmMonitorFlags;
			((MonitorItemInfo)item.Tag).AlarmMonitorFlags = flags;

			int index = 0;
			// Helper fills index through ref, and index then picks the entry shown in column 0.
			StringCollection transitionList = Helper.CreateAlarmActionList(flags, ref index);
			
			AddTextSubItem(item, transitionList, index, "action", 0);

			// Email is tested before RunScript, so if both bits are set the recipient list is
			// shown and the action is cast to SendEmailAction.
			string value = "";
			if (Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.Email))
			{
				value = ((SendEmailAction)aa.Action).ToList;
			}
			else if (Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.RunScript))
			{
				value = ((RunScriptAction)aa.Action).Script;
			}

			//editable
			TextObject tobj = AddTextSubItem(item, "value", 1, value);

			// Actions of these kinds carry no editable text, so their value cell is disabled.
			if (Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.SNMPTrap) ||
				Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.PowerOn) ||
				Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.PowerOff) ||
				Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.Suspend) ||
				Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.Reset))
			{
				tobj.Disabled = true;
			}

			return true;
		}

		/// <summary>
		/// The tag names the edited column: "action" means a new action type was chosen, and
		/// "value" means the recipient or script text changed. Any other tag does nothing, and true
		/// is returned in every case.
		/// </summary>
		public override bool OnEndEdit(ListViewItem item, string text, object tag) {

			if ((string)tag == "action")
			{
				Alarm.AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;

				TextObject tobj = GetObject(item.SubItems[0]) as TextObject;
				// The position of the chosen text in column 0's list picks the branch. Positions 0
				// to 6 map to Email, SNMPTrap, RunScript, PowerOn, PowerOff, Suspend and Reset,
				// and any other position matches no branch.
				Int32 index = Helper.IndexOf(tobj.TextList, text);

				tobj = GetObject(item.SubItems[1]) as TextObject;

				AlarmTriggeringAction newAction = null;

				// Each branch enables the value cell only for Email and RunScript. It builds a
				// default action only when ModifyAlarmMonitorFlags returns true, and that call
				// also rewrites flags through ref.
				if (index == 0)
				{
					bool result = Helper.ModifyAlarmMonitorFlags(flags, Alarm.AlarmMonitorFlags.Email, ref flags);
					if (result)
					{
						newAction = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.Email);
					}
					tobj.Disabled = false;
				}
				else if (index == 1)
				{
					bool result = Helper.ModifyAlarmMonitorFlags(flags, Alarm.AlarmMonitorFlags.SNMPTrap, ref flags);
					if (result)
					{
						newAction = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.SNMPTrap);

					}
					tobj.Disabled = true;

				}
				else if (index == 2)
				{
					bool result = Helper.ModifyAlarmMonitorFlags(flags, Alarm.AlarmMonitorFlags.RunScript, ref flags);
					if (result)
					{
						newAction = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.RunScript);
					}
					tobj.Disabled = false;
				}
				else if (index == 3)
				{
					bool result = Helper.ModifyAlarmMonitorFlags(flags, Alarm.AlarmMonitorFlags.PowerOn, ref flags);
					if (result)
					{
						newAction = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.PowerOn);
					}
					tobj.Disabled = true;
				}
				else if (index == 4)
				{
					bool result = Helper.ModifyAlarmMonitorFlags(flags, Alarm.AlarmMonitorFlags.PowerOff, ref flags);
					if (result)
					{
						newAction = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.PowerOff);
					}
					tobj.Disabled = true;
				}
				else if (index == 5)
				{
					bool result = Helper.ModifyAlarmMonitorFlags(flags, Alarm.AlarmMonitorFlags.Suspend, ref flags);
					if (result)
					{
						newAction = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.Suspend);
					}
                    tobj.Disabled = true;
				}
                else if (index == 6)
                {
                    bool result = Helper.ModifyAlarmMonitorFlags(flags, Alarm.AlarmMonitorFlags.Reset, ref flags);                    
					if (result)
					{
				        newAction = Helper.CreateDefaultAlarmAction(Alarm.AlarmMonitorFlags.Reset);
					}
					tobj.Disabled = true;
				}

				//this old aa action has been overwritten
				if (newAction != null)
                {
					SetTransitionAction(newAction);
					((MonitorItemInfo)item.Tag).Tag = newAction;
					((MonitorItemInfo)item.Tag).AlarmMonitorFlags = flags;
					tobj.TextList[0] = "";
					item.SubItems[1].Text = tobj.TextList[0];
				}
			}
			else if ((string)tag == "value")
			{
				// The edit is applied to the action object in place, with no replacement.
				AlarmTriggeringAction aa = (AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;
				Alarm.AlarmMonitorFlags flags = ((MonitorItemInfo)item.Tag).AlarmMonitorFlags;

				if (Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.Email))
				{
					string inputEmail = "";
					string invalidEmail = "";


					string[] list = text.Split(new Char[] { ',', ';' });
					
					foreach (string email in list)
                    {
						string valueTrimmed = email.Trim();
						if (valueTrimmed.Length <= 0) continue;
						if (!CheckEmail(valueTrimmed))
						{
							invalidEmail = invalidEmail + valueTrimmed + " ";
						}
						else
						{
							inputEmail = inputEmail + valueTrimmed + ";"; //concatenate valid email values
						}
					}

					//check for invalid email entries. if any display error message
					invalidEmail = invalidEmail.Trim();
					// Invalid entries are reported but left out, and ToList is still overwritten
					// with only the valid ones.
					if (invalidEmail.Length > 0)
					{
						DoDisplayMessage(invalidEmail + " " + Common.Localization.Resource.GetString("AlarmEdit.InvalidEmail"));
					}

					((SendEmailAction)aa.Action).ToList = inputEmail;
				}
				else if(Convert.ToBoolean(flags & Alarm.AlarmMonitorFlags.RunScript))
				{
					((RunScriptAction)aa.Action).Script = text;
				}
			}
			return true;
		}

		/// <summary>
		/// This and the three setters below change only the action in the single selected row. With
		/// zero or several rows selected they do nothing.
		/// </summary>
		public void SetY2GTransition(bool val) {
			if(SelectedItems.Count == 1) {
				VpxClientCommon.TextImageItem item = SelectedItems[0];
				AlarmTriggeringAction	aa  =
						(AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;

				aa.Yellow2green = val;
			}
		}

		/**
		 * Set alarm transition action.
		 */
		public void SetR2YTransition(bool val) {
			if(SelectedItems.Count == 1) {
				VpxClientCommon.TextImageItem item = SelectedItems[0];
				AlarmTriggeringAction	aa  =
						(AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;

				aa.Red2yellow = val;
			}
		}

		/**
		 * Set alarm transition action.
		 */
		public void SetY2RTransition(bool val) {
			if(SelectedItems.Count == 1) {
				VpxClientCommon.TextImageItem item = SelectedItems[0];
				AlarmTriggeringAction	aa  =
						(AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;

				aa.Yellow2red = val;
			}
		}

		/**
		 * Set alarm transition action.
		 */
		public void SetG2YTransition(bool val) {
			if(SelectedItems.Count == 1) {
				VpxClientCommon.TextImageItem item = SelectedItems[0];
				AlarmTriggeringAction	aa  =
						(AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;

				aa.Green2yellow= val;
			}
		}

        /// <summary>
        /// Only an exact AlarmEdit parent type matches, since GetType is compared, not tested with
        /// "is". In that case all four flags are copied from the parent; otherwise only Yellow2red
        /// is set to true.
        /// </summary>
        private void SetTransitionAction(AlarmTriggeringAction aa)
        {
            if (this.Parent.GetType() == typeof(VpxClient.Alarm.AlarmEdit))
            {
                Alarm.TransitionAction ta = ((VpxClient.Alarm.AlarmEdit)this.Parent).GetTransitionAction();
                aa.Green2yellow = ta.G2Y;
                aa.Red2yellow = ta.R2Y;
                aa.Yellow2green = ta.Y2G;
                aa.Yellow2red = ta.Y2R;
            }
            else
            {
                aa.Yellow2red = true;
             }
        }

		/// <summary>
		/// Returns all four flags as false unless exactly one row is selected.
		/// </summary>
		public Alarm.TransitionAction GetTransitionAction()
        {
			Alarm.TransitionAction ret;
			ret.G2Y = false;
			ret.R2Y = false;
			ret.Y2G = false;
			ret.Y2R = false;
			
			if (this.SelectedItems.Count == 1)
            {
                VpxClientCommon.TextImageItem item = SelectedItems[0];
                AlarmTriggeringAction aa = (AlarmTriggeringAction)((MonitorItemInfo)item.Tag).Tag;
                ret.G2Y = aa.Green2yellow;
                ret.R2Y = aa.Red2yellow;
                ret.Y2G = aa.Yellow2green;
                ret.Y2R = aa.Yellow2red;
                
            }
			return ret;
        }
        /// <summary>
        /// Confirm Action deletion
        /// </summary>
        /// <returns></returns>
        public override bool DoDelete()
        {

            // A read-only list returns false before any dialog is shown.
            if (mReadOnly)
            {
                //Should not delete
                return false;
            }

            if (SelectedItems.Count == 0)
            {
                return false;
            }

            // The base deletion runs only when the user answers Yes to the warning.
            if (VpxClientCommon.Util.Dialogs.ShowWarning(Common.Localization.Resource.GetString("Alarm.ActionList.RmSelectedAction"), Common.Localization.Resource.GetString("Alarm.ActionList.RemoveAction"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return false;
            }

            return base.DoDelete();
        }

        /// <summary>
        /// Returns false for null or empty input, then requires both the pattern match and the
        /// length limits.
        /// </summary>
        private static bool CheckEmail(string email)
        {
            if (string.IsNullOrEmpty(email))
            {
                return false;
            }

            email = email.Trim();

            // The pattern accepts a dotted or quoted local part, then '@', then either a bracketed
            // dotted numeric address or dot-separated labels ending in a top-level label of at
            // least two letters.
            Regex emailor = new Regex("^(([^<>()[\\]\\\\.,;:\\s@\\\"]+(\\.[^<>()[\\]\\\\.,;:\\s@\\\"]+)*)|(\\\".+\\\"))@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\])|(([a-zA-Z\\-0-9]+\\.)+[a-zA-Z]{2,}))$");

            if(emailor.IsMatch(email))
            {
                int index = email.LastIndexOf('@');
                if(index >= 0 && index <= 64 && email.Length - index < 256)
                {
                       return true;
                }
            }
            return false;
        }
	}
}
