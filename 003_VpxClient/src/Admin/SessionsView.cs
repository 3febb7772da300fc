/*
 * Shows the server's user sessions, their active and idle counts, and an editable message of the
 * day. InitPropertyCollector registers a property-collector filter on the session manager's
 * session list and message; OnUpdate routes each change either to the MessageOfTheDay helper or to
 * OnSessionUpdate, which fills, adds, updates or removes rows in the SessionsListControl, and then
 * recounts. While the view is shown, a 10-second timer also refreshes the list and counts;
 * AfterViewActivated starts it and hiding the view stops it. Privileges on the inventory root
 * decide whether the message can be edited and whether counts are shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using VirtualInfrastructure;
using VirtualInfrastructure.Utils;
using static Vmomi.Core.PropertyCollector;
using EvteTo.CustomControls;
using VmomiSupport;
using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using VpxClientCommon.Util;
using Vmomi;
using Helper = VpxClient.Common.Util.Helper;
using PrivilegeIds = VmomiSupport.PrivilegeIds;

namespace VpxClient.Admin
{
	public class SessionsView : VpxClientCommon.ViewData
	{
		private Label activeSessionsLabel;
		private Label activeSessionsText;
		private Label idleSessionsText;
		private Label idleSessionsLabel;
		private SessionsListControl sessionsListControl;
		private Label messageOfTheDayLabel;
		private Label label1;
		private TextBox mMessageOfTheDayBox;
		private Button mChangeMessageBtn;
		/// <summary>
		/// Set by Init through a cast, so Init must run before AfterViewActivated, which calls into
		/// it.
		/// </summary>
		private AdminPropView mParent;
		/// <summary>
		/// Ticks every 10000 ms (10 s) between AfterViewActivated and the view becoming hidden.
		/// </summary>
		private Timer mRefreshTimer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Relays the list control's selection event with this view as sender and null event
		/// arguments.
		/// </summary>
		public event EventHandler SelectedSessionsChanged;
		public SessionsView()
		{
			InitializeComponent();
			sessionsListControl.SelectedSessionsChanged +=
				new EventHandler(sessionsListControl_SelectedSessionsChanged);

			// Built after InitializeComponent because it needs the text box and button to exist
			// already.
			m_msgOfDay = new MessageOfTheDay(this.mMessageOfTheDayBox, this.mChangeMessageBtn);
		}

		public ArrayList SelectedSessions
		{
			get
			{
				return sessionsListControl.SelectedSessions;
			}
		}

		public override void Init(Form main, Control parent, long styleEx)
		{
			// Throws InvalidCastException unless the parent is an AdminPropView.
			mParent = (AdminPropView) parent;
			sessionsListControl.Init();
		}

		public override void OnFirstActive()
		{
			base.OnFirstActive();
			// The filter is registered before the privilege check, so it stays in place even if
			// the check below throws.
			InitPropertyCollector();

			try {
				Vmomi.ManagedEntity ent;
				ent = (Vmomi.ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
				
				bool hasPriv = Helper.CheckPrivilegeOnEntity(ent, PrivilegeIds.Sessions.GlobalMessage);
				// Without the GlobalMessage privilege on the inventory root, message editing is
				// disabled; if the check throws, an error is shown and Enabled keeps its previous
				// value.
				m_msgOfDay.Enabled = hasPriv;
			}
			catch (Exception e)
			{
				Dialogs.ShowError(e.Message, Resource.GetString("Common.Util.Error"));
				return;
			}
		}

		public override void ViewActivated()
		{
			base.ViewActivated();
			
			/// Refresh the list of users on view activation.
			sessionsListControl.Init();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources
				= new System.ComponentModel.ComponentResourceManager(typeof(SessionsView));
			this.activeSessionsLabel = new System.Windows.Forms.Label();
			this.activeSessionsText = new System.Windows.Forms.Label();
			this.idleSessionsText = new System.Windows.Forms.Label();
			this.idleSessionsLabel = new System.Windows.Forms.Label();
			this.messageOfTheDayLabel = new System.Windows.Forms.Label();
			this.sessionsListControl = new SessionsListControl();
			this.mMessageOfTheDayBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.mChangeMessageBtn = new System.Windows.Forms.Button();
			this.mRefreshTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();

			resources.ApplyResources(this.activeSessionsLabel, "activeSessionsLabel");
			this.activeSessionsLabel.Name = "activeSessionsLabel";


			resources.ApplyResources(this.activeSessionsText, "activeSessionsText");
			this.activeSessionsText.Name = "activeSessionsText";


			resources.ApplyResources(this.idleSessionsText, "idleSessionsText");
			this.idleSessionsText.Name = "idleSessionsText";


			resources.ApplyResources(this.idleSessionsLabel, "idleSessionsLabel");
			this.idleSessionsLabel.Name = "idleSessionsLabel";


			resources.ApplyResources(this.messageOfTheDayLabel, "messageOfTheDayLabel");
			this.messageOfTheDayLabel.Name = "messageOfTheDayLabel";


			resources.ApplyResources(this.sessionsListControl, "sessionsListControl");
			this.sessionsListControl.Name = "sessionsListControl";

			resources.ApplyResources(this.mMessageOfTheDayBox, "mMessageOfTheDayBox");
			this.mMessageOfTheDayBox.Name = "mMessageOfTheDayBox";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.ForeColor = System.Drawing.SystemColors.Desktop;
			this.label1.Name = "label1";
			// 
			// mChangeMessageBtn
			// 
			resources.ApplyResources(this.mChangeMessageBtn, "mChangeMessageBtn");
			this.mChangeMessageBtn.BackColor = System.Drawing.SystemColors.Control;
			this.mChangeMessageBtn.Name = "mChangeMessageBtn";
			this.mChangeMessageBtn.UseVisualStyleBackColor = false;
			// 
			// mRefreshTimer
			// 
			this.mRefreshTimer.Interval = 10000;
			this.mRefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
			// 
			// SessionsView
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.mChangeMessageBtn);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.mMessageOfTheDayBox);
			this.Controls.Add(this.sessionsListControl);
			this.Controls.Add(this.messageOfTheDayLabel);
			this.Controls.Add(this.idleSessionsText);
			this.Controls.Add(this.idleSessionsLabel);
			this.Controls.Add(this.activeSessionsText);
			this.Controls.Add(this.activeSessionsLabel);
			resources.ApplyResources(this, "$this");
			this.Name = "SessionsView";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void sessionsListControl_SelectedSessionsChanged(object sender, EventArgs e)
		{
			if (SelectedSessionsChanged != null)
			{
				SelectedSessionsChanged(this, null);
			}
		}

		/**
 *@brief : Creates a filter for the session list and the message of the day.
 *@param : None.
 *return : void.
 **/
		public void InitPropertyCollector()
		{
			VmomiSupport.UpdatesManager mgr;
			mgr = Globals.Vmomi.Service.UpdatesManager;

			VirtualInfrastructure.ManagedObject _obj = (VirtualInfrastructure.ManagedObject)Globals.Vmomi.ServiceContent.SessionManager;

			// One object spec for the session manager and one property spec with All = false limit
			// updates to exactly the session list and the message.
			FilterSpec spec = FilterSpec.NewInstance();
			ObjectSpec objSpec = ObjectSpec.NewInstance();

			objSpec.Obj = _obj;
			spec.ObjectSet.Append(objSpec);

			PropertySpec ObjectPropertySpec = PropertySpec.NewInstance();
			ObjectPropertySpec.All = false;
			ObjectPropertySpec.PathSet.Append(MetaTypes.Vmomi.SessionManager.PropertyPath.SessionList);
			ObjectPropertySpec.PathSet.Append(MetaTypes.Vmomi.SessionManager.PropertyPath.Message);

			ObjectPropertySpec.Type = _obj.GetType();

			spec.PropSet.Append(ObjectPropertySpec);

			// OnUpdate receives every batch this filter produces.
			mgr.CreateFilter(null, spec, true, new VirtualInfrastructure.UpdatesHandler(OnUpdate));
		}

		/// <summary>
		/// Handles an MOB update.
		/// </summary>
		/// <param name="fUpdates">The FilterUpdate[] sent by the vCenter server.</param>
		public void OnUpdate(FilterUpdateArray fUpdates)
		{
			// Batches can still arrive after the view is disposed; returning early avoids touching
			// disposed controls.
			if (this.IsDisposed)
			{
				return;
			}

			foreach (FilterUpdate fu in fUpdates)
			{
				ObjectUpdateArray aous = fu.ObjectSet;
				foreach (ObjectUpdate objectUpdate in aous)
				{
					VpxDebug.Assert(objectUpdate != null);
					if (objectUpdate.ChangeSet.Count > 0)
					{
						// Loop for each set of changes.
						foreach (Change change in objectUpdate.ChangeSet)
						{
							// A change with a null value is skipped unless it is a removal,
							// because removals carry no value.
							if (change.Val != null || change.Op_ == Change.Op.Remove)
							{
								if (change.Name == MetaTypes.Vmomi.SessionManager.PropertyPath.Message)
								{
									m_msgOfDay.MessageUpdateHandler((string)change.Val);
								}
								else if (change.Name.IsSubPropertyOf(MetaTypes.Vmomi.SessionManager.PropertyPath.SessionList))
								{
									// Session set.
									OnSessionUpdate(objectUpdate, change);
								}
							}
						}
					} // done with one object update
				} // done with the object list
			} // done with the filter update.

			// Recounts once per batch, even when the batch held only a message change.
			UpdateSessionCount();
		}

		private void UpdateSessionCount()
		{
			Vmomi.ManagedEntity ent;
			ent = (Vmomi.ManagedEntity)Globals.Vmomi.Service.Inventory.Root.ManagedObject;
			// Counts are shown only with the TerminateSession privilege on the root; otherwise
			// both fields are blanked.
			if (Helper.CheckPrivilegeOnEntity(ent, PrivilegeIds.Sessions.TerminateSession))
			{
				SessionCount sessionCount = this.sessionsListControl.SessionCount;
				this.activeSessionsText.Text = sessionCount.Active.ToString();
				this.idleSessionsText.Text = sessionCount.Idle.ToString();
			}
			else
			{
				this.activeSessionsText.Text = "";
				this.idleSessionsText.Text = "";
			}
		}

		/// <summary>
		/// Applies a change of the session list to the sessions list control.
		/// Cf. SessionsListControl
		/// </summary>
		/// <param name="update">The ObjectUpdate for the change</param>
		/// <param name="change">The Change that has occurred</param>
		private void OnSessionUpdate(ObjectUpdate update, Change change)
		{
			// Enter delivers the initial full list as one assignment; Modify delivers per-element
			// changes addressed by the session's array key.
			if (update.Kind_ == ObjectUpdate.Kind.Enter)
			{
				if (change.Op_ == Change.Op.Assign)
				{
					if (change.Val is UserSessionArray)
					{
						sessionsListControl.FillSessionList((UserSessionArray) change.Val);
					}
				}
			}
			else if (update.Kind_ == ObjectUpdate.Kind.Modify)
			{
                // Key of the session element that the change path points into, used to find,
                // replace or remove its row.
                string sessKey = change.Name.GetArrayKeyAt(MetaTypes.Vmomi.SessionManager.PropertyPath.SessionList);
				if (change.Op_ == Change.Op.Assign)
				{
					PropertyPath nested = change.Name.GetNestedProperty(MetaTypes.Vmomi.SessionManager.PropertyPath.SessionList);
					// Only last-active-time assignments are applied; other nested assignments, and
					// sessions not yet in the list, are ignored.
					if (nested == MetaTypes.Vmomi.UserSession.PropertyPath.LastActiveTime)
					{
						UserSession session = sessionsListControl.GetSession(sessKey);
						if (session != null)
						{
							PropertyCollectorOps.ApplyChangeToDataObject(nested, change.Val, session);
							sessionsListControl.UpdateSession(session);
						}
					}
				}
				else if (change.Op_ == Change.Op.Add) // Member Add due to array set op (member assign).
				{
					// An added value that is not a UserSession is ignored.
					if (change.Val is UserSession)
					{
						UserSession session = (UserSession)change.Val;
						sessionsListControl.AddSession(session);
					}
				}
				else if(change.Op_ == Change.Op.Remove || change.Op_ == Change.Op.IndirectRemove)
				{
					// Remove the session.
					sessionsListControl.RemoveSession(sessKey);
				}
			}
		}

		public override void AfterViewActivated()
		{
			mParent.NewViewActivated();
			mRefreshTimer.Enabled = true;
			// List and counts are refreshed immediately rather than waiting for the first
			// 10-second tick.
			mRefreshTimer.Start();
			sessionsListControl.UpdateAll();
			UpdateSessionCount();
		}

		public override System.Collections.ArrayList GetCurrSelectionObject(
			bool ignoreFocus)
		{
			return SelectedSessions;
		}

		private void RefreshTimer_Tick(object sender, System.EventArgs e)
		{
			sessionsListControl.UpdateAll();
			UpdateSessionCount();
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// Only stopped here; AfterViewActivated is what restarts it.
			if (!Visible)
			{
				mRefreshTimer.Stop();
			}
		}

		private MessageOfTheDay m_msgOfDay;

	}
}
