using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace SoldeTro
{
    internal sealed partial class _DTSOverviewWindowEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink helper still held and releases the connection point. Dispose calls
        /// this before it suppresses finalization. With no connection point looked up, there is
        /// nothing to release.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_DTSOverviewWindowEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    m_aEventSinkHelpers.Clear();
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }

    internal sealed partial class _DTSObjectInspectorEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink helper still held and releases the connection point. Dispose calls
        /// this before it suppresses finalization. With no connection point looked up, there is
        /// nothing to release.
        /// </summary>
        public void Finalize()
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_DTSObjectInspectorEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                    }
                    m_aEventSinkHelpers.Clear();
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
    }
}
