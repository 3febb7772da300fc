/*
 * Makes an asynchronous remote call behave like a blocking one. It starts the call, then polls a
 * completion flag every 50 ms while pumping Windows messages, so the UI stays responsive. The poll
 * stops on completion, on interruption, or when the iteration budget from the constructor runs
 * out. Interruption and timeout become exceptions, and a call error is rethrown to the caller.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Xml.XPath;

using VirtualInfrastructure;
using VpxClient.Common.Localization;

namespace VpxClient.Common.Util
{
    /// <summary>
    /// Class used to block wizards while request is completing
    /// </summary>
	internal class AsyncBlocker
	{
		private bool mCompleted = false;
		private bool mInterrupted = false;
		/// <summary>
		/// Holds the invocation of the most recent call; its ReturnValue and Error are read after
		/// the wait ends.
		/// </summary>
		private MethodInvocation	mInvocation;
		private int mMaxIterations;
		/// <summary>
		/// Counts calls so that a callback from an earlier, abandoned call cannot mark a newer one
		/// as complete.
		/// </summary>
		private int mCallId = 0;

		private static int WAIT_INTERVAL = 50;

		public AsyncBlocker(int totalWaitForCompletionInSecs)
		{
			// Converts seconds to 50 ms polls: 30 seconds gives 30000/50 = 600 iterations. A
			// negative argument gives a negative count, which WaitForCompletion treats as no
			// limit.
			mMaxIterations = (totalWaitForCompletionInSecs*1000)/WAIT_INTERVAL;
		}

		//!++[ Properties ]-----------------------------------------------------

		public bool WaitForCompletionEnabled
		{
			set 
            { 
                // Setting this to false marks the wait as interrupted, so the polling loop stops
                // at its next check.
                mInterrupted = !value; 
            }
		}
		
		//!++[ Remote Method Shims ]---------------------------------------------

		public Vmomi.Host.ConnectInfo QueryConnectionInfo(
			Vmomi.Datacenter dc,
			string hostname, int port,
			string sslThumbprint,
			string username, string password)
		{

            // The lambda captures this call's id; if a later call has raised mCallId by the time
            // the callback runs, the completion is ignored.
            int callId = ++mCallId;
            mCompleted = false;
            mInvocation = dc.QueryConnectionInfo(
                hostname, port, username, password, sslThumbprint,            
				(mi) => { if (callId == mCallId) OnMethodComplete(mi); });

			WaitForCompletion();
			return (Vmomi.Host.ConnectInfo) mInvocation.ReturnValue;
		}
		
		//!++[ Methods ]---------------------------------------------------------

		//  ---[ Exceptions ]---

		public class TimeoutException : System.Exception
		{
			public TimeoutException()
                : base(Resource.GetString("AsyncBlocker.Timeout"))
			{
			}
		}
        public class InterruptedBeforeCompletionException : System.Exception
        {
            public InterruptedBeforeCompletionException()
                : base(Resource.GetString("AsyncBlocker.Interrupted"))
            {
            }
        }
			
		//!++[ Utility ]---------------------------------------------------------

		private void WaitForCompletion()
		{
			// With mMaxIterations at zero the loop body never runs, so an unfinished call times
			// out at once.
			for (int i = 0; i < mMaxIterations || mMaxIterations < 0; i++)
			{
				if (mCompleted || mInterrupted) break;

				Application.DoEvents();
				Thread.Sleep(WAIT_INTERVAL);
			}

			// Completion wins over interruption: if both flags are set, no interruption exception
			// is thrown.
			if (mInterrupted && !mCompleted)
			{
				throw new InterruptedBeforeCompletionException();
			}

			if (!mCompleted)
			{
				throw new TimeoutException();
			}

			// Resets the flag so the next call starts from not completed.
			mCompleted = false;

			if (mInvocation.Error != null)
			{
				throw mInvocation.Error;
			}
		}
        
        private void OnMethodComplete(MethodInvocation mi)
		{
			mCompleted = true;
		}
	}
}
