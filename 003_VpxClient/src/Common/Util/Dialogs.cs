/*
 * Holds two small UI helpers. Profiler measures wall-clock time between StartTiming and StopTiming
 * and writes it to the trace log as a profile entry. DialogsDisplayParams gives a form the
 * application icon from an embedded resource and centres it on its parent.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClientCommon.Util;
using VpxClient.Common;
using VpxClient.Common.Localization;


namespace VpxClient.Common.Util
{
    public class Profiler
    {

        private DateTime mStartTime;
        private bool mProfiling = false;
        private string mDesc="";

        public Profiler(string desc)
        {
            mDesc = desc;
        }

        public void SetDescription(String jobDescription)
        {
            mDesc = jobDescription;
        }

        public void StartTiming()
        {
            mStartTime = DateTime.Now;
            mProfiling = true;
        }

        public bool ProfilerOn
        {
            set { mProfiling = value;}
            get { return mProfiling;}

        }
        /// <summary>
        /// Calling this without StartTiming measures from DateTime's default value, so the reported
        /// span is very large.
        /// </summary>
        public TimeSpan StopTiming()
        {
            mProfiling = false;
            
            TimeSpan span;
            DateTime stopTime = DateTime.Now;
            // The span is built from the tick difference of two local DateTime.Now readings.
            span = new TimeSpan(stopTime.Ticks - mStartTime.Ticks);
            VirtualInfrastructure.Utils.Log.Trace("Job " + mDesc + " time: " + span.TotalMilliseconds + "ms",
                "prof", Log.TraceType.PROFILE);
            return span;
        }
    }

    /// <summary>
    /// This is what the lazy programmer would use to specify the 
    /// image and starting position of the wizards
    /// </summary>
    public class DialogsDisplayParams
    {
        public static void SetDialogDisplayParams(Form form)
        {
            // Any failure is swallowed; because StartPosition is set after the icon, a failed icon
            // load also leaves the start position unchanged.
            try{
                if (Globals.TheApp != null)
                {
                    // Icon(Type, string) looks up the resource in the type's assembly, so the icon
                    // comes from the application's assembly when TheApp exists and from the form's
                    // assembly otherwise.
                    form.Icon = new Icon(Globals.TheApp.GetType(), 
                                "vpxClient.ico");
                }
                else
                {
                    form.Icon = new Icon(form.GetType(), "vpxClient.ico");
                }
                form.StartPosition = FormStartPosition.CenterParent;
            }catch 
            { }
        }
    }
}
