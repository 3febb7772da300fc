/*
 * Shows the details of one selected task or event: a header with a close button, one row of
 * caption and value labels, and below it the events of the same event chain read from the server.
 * ShowTaskHeaderInfo or ShowEventHeaderInfo builds the row and stores in m_eventsOffsetY where the
 * event list starts, so it should run before ShowEvents. RemoveDetails strips the added labels,
 * links and pictures so the view can be rebuilt. When ShowEvents gets no usable chain id it raises
 * UpdateView instead, and OnPaint then draws a centred "task running" message until a later
 * ShowEvents call clears the flag. Target links carry an object identifier as link data, which
 * OnLinkClicked resolves and navigates to.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 
using System.ComponentModel;

using VirtualInfrastructure;
using Vmomi.Event;
using EvteTo.CustomControls;
using VmomiSupport;

using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;
using VpxClient.Common.Localization;

namespace VpxClient
{
    public class DetailsTaskView : UserControl
    {
        /// <summary>
        /// Reads every header and control property from the resource file. The fixed "Task Details"
        /// caption set here is replaced by the localized one in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DetailsTaskView));
            this.m_headerLabel = new VpxClient.HeaderLabel();
            this.SuspendLayout();
            // 
            // m_headerLabel
            // 
            this.m_headerLabel.AccessibleDescription = resources.GetString("m_headerLabel.AccessibleDescription");
            this.m_headerLabel.AccessibleName = resources.GetString("m_headerLabel.AccessibleName");
            this.m_headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_headerLabel.Anchor")));
            this.m_headerLabel.AutoScroll = ((bool)(resources.GetObject("m_headerLabel.AutoScroll")));
            this.m_headerLabel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_headerLabel.AutoScrollMargin")));
            this.m_headerLabel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_headerLabel.AutoScrollMinSize")));
            this.m_headerLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_headerLabel.BackgroundImage")));
            this.m_headerLabel.BorderStyle_ = VpxClient.HeaderLabel.Style.Box;
            this.m_headerLabel.Caption = "Task Details";
            this.m_headerLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_headerLabel.Dock")));
            this.m_headerLabel.Enabled = ((bool)(resources.GetObject("m_headerLabel.Enabled")));
            this.m_headerLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_headerLabel.Font")));
            this.m_headerLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_headerLabel.ImeMode")));
            this.m_headerLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_headerLabel.Location")));
            this.m_headerLabel.Name = "m_headerLabel";
            this.m_headerLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_headerLabel.RightToLeft")));
            this.m_headerLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_headerLabel.Size")));
            this.m_headerLabel.TabIndex = ((int)(resources.GetObject("m_headerLabel.TabIndex")));
            this.m_headerLabel.Visible = ((bool)(resources.GetObject("m_headerLabel.Visible")));
            // 
            // DetailsTaskView
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.m_headerLabel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "DetailsTaskView";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }

        private HeaderLabel m_headerLabel;
        /// <summary>
        /// Y coordinate where ShowEvents starts drawing. It is set from the header height at
        /// construction and moved lower by either header method.
        /// </summary>
        private int m_eventsOffsetY;
        /// <summary>
        /// While true, OnPaint covers the control with the "task running" message.
        /// </summary>
        private bool m_updateView = false;

        public DetailsTaskView()
        {  
            InitializeComponent();

            m_headerLabel.Caption = Resource.GetString("vpxClient.DetailsTaskView.TaskDetails");
            m_headerLabel.ShowCloseButton();

            // Default start for the event list when no header row is shown.
            m_eventsOffsetY = m_headerLabel.Height + 10;
        }

        public HeaderLabel HeaderLabel
        {
            get
            {
                return this.m_headerLabel;
            }
        }

        /// <summary>
        /// Lays the pairs out left to right on one row, each label's measured width moving x on.
        /// There is 1 px between a caption and its value and 20 px before the next pair. For
        /// example, a 40 px caption at x=6 puts the value at 47, and a 100 px value puts the next
        /// caption at 167. The target pair is skipped when target is null or empty. Controls from
        /// earlier calls stay until RemoveDetails removes them.
        /// </summary>
        public void ShowTaskHeaderInfo(string name, string target, string targetLink, string status, string reason)
        {
            int x = 6;
            int y = this.m_headerLabel.Height + 10;

            // task name
            LabelEx lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsTaskView.NameColon"),
                                            FontStyle.Regular, true);
            x += lbl.Size.Width + 1;
            lbl = Helper.AddLabel(this, x, y, name, FontStyle.Bold, true);           
            x += lbl.Size.Width + 20;

            // target
            if (target != null && target.Length > 0)
            {
                lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsTaskView.Target"),
                                      FontStyle.Regular, true);
                x += lbl.Size.Width + 1;

                LinkLabel link = Helper.CreateLinkLabel(this, x, y, new LinkLabelLinkClickedEventHandler(OnLinkClicked));
                link.Text = target;
                Helper.CalcSize(link, false, true);
                // A shown target needs a link identifier, which OnLinkClicked looks up. This is
                // checked only by the debug assertion.
                VpxDebug.Assert(targetLink != null && targetLink.Length > 0);
                // The whole target text becomes one link whose data is targetLink.
                link.Links.Add(0, target.Length, targetLink);
                x += link.Size.Width + 20;
            }

            // reason
            lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsTaskView.InitiatedBy"),
                                  FontStyle.Regular, true);
            x += lbl.Size.Width + 1;
            lbl = Helper.AddLabel(this, x, y, reason, FontStyle.Bold, true);
            x += lbl.Size.Width + 20;

            // status
            lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsTaskView.Status"),
                                  FontStyle.Regular, true);
            x += lbl.Size.Width + 1;
            lbl = Helper.AddLabel(this, x, y, status, FontStyle.Bold, true);

            // The event list starts 4 px below the row, measured from the status value label.
            m_eventsOffsetY = y + lbl.Size.Height + 4;
        }

        /// <summary>
        /// Uses the same row layout as ShowTaskHeaderInfo, with user, task and target each
        /// optional. It then adds a second row holding only the "Details" caption.
        /// </summary>
        public void ShowEventHeaderInfo(string type, string user, string time, string task, string target, string targetLink)
        {
            int x = 6;
            int y = this.m_headerLabel.Height + 10;

            // type
            LabelEx lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsEventView.Type"),
                                            FontStyle.Regular, true);
            x += lbl.Size.Width + 1;
            lbl = Helper.AddLabel(this, x, y, type, FontStyle.Bold, true);
            x += lbl.Size.Width + 20;

            // user
            if (user != null && user.Length > 0)
            {
                lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsEventView.User"),
                                      FontStyle.Regular, true);
                x += lbl.Size.Width + 1;
                lbl = Helper.AddLabel(this, x, y, user, FontStyle.Bold, true);
                x += lbl.Size.Width + 20;
            }

            // time
            lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsEventView.Time"),
                                  FontStyle.Regular, true);
            x += lbl.Size.Width + 1;
            lbl = Helper.AddLabel(this, x, y, time, FontStyle.Bold, true);
            x += lbl.Size.Width + 20;

            // task
            if (task != null && task.Length > 0)
            {
                lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsEventView.Task"),
                                      FontStyle.Regular, true);
                x += lbl.Size.Width + 1;
                lbl = Helper.AddLabel(this, x, y, task, FontStyle.Bold, true);
                x += lbl.Size.Width + 20;
            }

            // target
            if (target != null && target.Length > 0)
            {
                lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsEventView.Target"),
                                      FontStyle.Regular, true);
                x += lbl.Size.Width + 1;

                LinkLabel link = Helper.CreateLinkLabel(this, x, y, new LinkLabelLinkClickedEventHandler(OnLinkClicked));
                link.Text = target;
                Helper.CalcSize(link, false, true);
                VpxDebug.Assert(targetLink != null && targetLink.Length > 0);
                link.Links.Add(0, target.Length, targetLink);
            }

            x = 6;
            // The second row drops by the height of the last label added. When a target is shown,
            // that is its caption label, not the link.
            y += lbl.Size.Height + 10;

            // "Details:"
            lbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsEventView.Description"),
                                  FontStyle.Regular, true);

            m_eventsOffsetY = y + lbl.Size.Height + 4;
        }

        /// <summary>
        /// A chain id below 1 gives nothing to query, so the view switches to the running message.
        /// Otherwise evt, if given, is drawn first. After it come the other events sharing the
        /// chain id, from one collector read of at most 100 events.
        /// </summary>
        public void ShowEvents(Vmomi.Event.Event evt, int eventChainId, Object path)
        {
            if (eventChainId < 1)
            {
                UpdateView = true;
                return;
            }
            // Sets the field directly rather than through UpdateView, so no immediate repaint is
            // forced here.
            m_updateView = false;

            try
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                int x = 12;
                int y = m_eventsOffsetY;

                if (evt != null)
                {
                    PictureBox pictureBox = Helper.CreatePictureBox(this, x, y, "buttons/events");
                    LinkLabel link = Helper.CreateLinkLabel(this, x + pictureBox.Width + 4, y,
                                            new LinkLabelLinkClickedEventHandler(OnLinkClicked));

                    EventDescription.EventDetail desc = Globals.Vmomi.GetEventDescription(evt);
                    VpxDebug.Assert(desc != null);

                    string text;
                    // Extended events use the server's formatted message; other events use the
                    // description's format string.
                    if (evt is ExtendedEvent)
                    {
                        text = evt.FullFormattedMessage;
                    }
                    else
                    {
                        text = desc.FullFormat;
                    }
                    text = evt.CreatedTime.ToString() + ",  " + text;

                    Helper.FormatLinkLabelDescription(evt, text, path, link);
                    Helper.CalcSize(link, false, true);
                    y += link.Size.Height + 6;
                }

                EventFilterSpec evtFilter = new EventFilterSpec();
                evtFilter.EventChainId = eventChainId;
                EventManager evtManager = Globals.Vmomi.ServiceContent.EventManager;

                Vmomi.Event.EventHistoryCollector collector = evtManager.CreateCollector(evtFilter);
                Vmomi.Event.EventArray events = collector.ReadNext(100);
                
                if (events.Count > 0)
                {
                    if (events.Count == 1)
                    {
                        // If the only event in the chain is evt itself, there is nothing related
                        // to list. The collector is removed before the early return.
                        if (evt != null && evt.Key == events[0].Key)
                        {
                            ((Vmomi.HistoryCollector)collector).Remove();
                            return;
                        }                        
                    }

                    x = 6;
                    y += 4;

                    // "Related Events:"
                    LabelEx headerLbl = Helper.AddLabel(this, x, y, Resource.GetString("DetailsTaskView.RelatedEvents"), FontStyle.Regular, true);                    

                    x = 12;
                    y += headerLbl.Size.Height + 4;
                    int numEvents = 0;
                    foreach (Vmomi.Event.Event relatedEvent in events)
                    {
                        // Skips the event already drawn above the list.
                        if (evt != null && (relatedEvent.Key == evt.Key))
                        {
                            continue;
                        }
                        LinkLabel link = new LinkLabel();
                        link.AutoSize = true;
                        
                        EventDescription.EventDetail desc = Globals.Vmomi.GetEventDescription(relatedEvent);
                        VpxDebug.Assert(desc != null);

                        string text;
                        if (relatedEvent is ExtendedEvent)
                        {
                            text = relatedEvent.FullFormattedMessage;
                        }
                        else
                        {
                            text = desc.FullFormat;
                        }
                        text = relatedEvent.CreatedTime.ToString() + ",  " + text;

                        Helper.FormatLinkLabelDescription(relatedEvent, text, path, link);

                        // An event whose formatted text comes out empty gets no row, and its
                        // unused link is disposed.
                        if (link.Text.Length > 0)
                        {
                            PictureBox pictureBox = Helper.CreatePictureBox(this, x, y, "buttons/events");
                            link.Location = new Point(x + pictureBox.Width + 4, y);
                            Helper.CalcSize(link, false, true);
                            // The click handler is attached only when formatting produced at least
                            // one link.
                            if (link.Links.Count > 0)
                            {
                                link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(OnLinkClicked);
                            }
                            Controls.Add(link);
                            y += link.Size.Height;
                            ++numEvents;
                        }
                        else
                        {
                            link.Dispose();
                        }
                    }
                    // If every event was skipped, the "Related Events" heading is disposed, which
                    // also takes it off the control.
                    if (numEvents == 0)
                    {
                        headerLbl.Dispose();
                    }
                }
               
                ((Vmomi.HistoryCollector)collector).Remove();
            }
            catch(Exception e)
            {
                Dialogs.ShowException(e);
            }
            finally
            {
                // Runs on every exit, including the early return and after an exception dialog.
                System.Windows.Forms.Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Walks backwards so RemoveAt does not shift indices not yet visited. The exact type match
        /// means the header label, of type HeaderLabel, always stays.
        /// </summary>
        public void RemoveDetails()
        {
            for (int i = Controls.Count - 1; i >= 0; --i)
            {
                Control ctrl = Controls[i];
                if (ctrl.GetType() == typeof(LabelEx) || ctrl.GetType() == typeof(LinkLabel) || ctrl.GetType() == typeof(PictureBox))
                {
                    Controls.RemoveAt(i);
                    ctrl.Dispose();
                }
            }
            
            // Invalidate followed by Update repaints at once rather than on the next idle.
            Invalidate();
            Update();
        }

        /// <summary>
        /// Write-only. Every assignment triggers a synchronous repaint so OnPaint reflects the new
        /// flag.
        /// </summary>
        public bool UpdateView
        {
            set
            {
                m_updateView = value;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// LinkData holds the identifier string stored when the link was built. An unknown
        /// identifier yields null and the click does nothing. On a single-host inventory it opens
        /// the summary tab; otherwise it also passes the tasks and events view.
        /// </summary>
        private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagedObject mo = Globals.Vmomi.Service.ManagedObjectIdentifiedBy[(string) e.Link.LinkData];
            if (mo != null)
            {
                if (Globals.Vmomi.Service.Inventory.IsSingleHost)
                {
                    Globals.TheApp.NavigateTo(mo, ViewID.SummaryTab);
                }
                else
                {
                    Globals.TheApp.NavigateTo(mo, ViewID.TasksAndEvents, ViewID.SummaryTab);
                }
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (m_updateView)
            {
                // force drawing any ongoing graphics commands
                e.Graphics.Flush(System.Drawing.Drawing2D.FlushIntention.Sync);

                // fill background - don't use e.Graphics.Clear() because it messes up the graphics object
                using (SolidBrush brush = new SolidBrush(BackColor))
                {
                    // Fills the whole control with its back colour before drawing the message.
                    e.Graphics.FillRectangle(brush, 0, 0, Width, Height);
                }

                // render the "task running" message
                using (Brush brush = new SolidBrush(ForeColor))
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Center;
                    format.FormatFlags = StringFormatFlags.NoWrap;
                    PointF point = new PointF(0, 0);
                    SizeF size = e.Graphics.MeasureString(Resource.GetString("DetailsTaskView.TaskRunning"), Font, point, format);
                    // Centres the text horizontally, and vertically within the area below the
                    // header. For example, Width 400 and text width 100 give x=150. Height 300,
                    // header 20 and text height 16 give y=132, drawn at 152.
                    int x = (Width - (int)size.Width) / 2;
                    int y = (Height - m_headerLabel.Height - (int)size.Height) / 2;
                    Rectangle layoutRect = new Rectangle(x, y + m_headerLabel.Height, (int)size.Width + 2, (int)size.Height);
                    e.Graphics.DrawString(Resource.GetString("DetailsTaskView.TaskRunning"), Font, brush, layoutRect, format);
                }
            }
        }
    }
}
