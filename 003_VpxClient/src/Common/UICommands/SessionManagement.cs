/*
 * Manages login sessions on the server. CurrentSession fetches the caller's own session on first
 * use and keeps it. TerminateSessions asks for confirmation and then ends a batch of sessions by
 * their keys. Server errors are shown in exception dialogs rather than thrown.
 */
using System;
using System.Collections;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClientCommon.Util;
using System.Windows.Forms;
using VpxClient.Common.Localization;


namespace VpxClient.Common.UICommands
{
    public class SessionManagement
	{
        //---[ Properties ]----------------------------------------------------------

        public static Vmomi.SessionManager SessionMgr
        {
            get { return Globals.Vmomi.ServiceContent.SessionManager; }
        }

        private static Vmomi.UserSession sCurrentSession = null;
        public static Vmomi.UserSession CurrentSession
        {
            get
            {
                // Stays null after a failed fetch, so the next read tries the server again and may
                // show another error dialog.
                if (sCurrentSession == null)
                {
                    try
                    {
                        sCurrentSession = SessionMgr.GetCurrentSession();
                    }
                    catch (System.Exception e)
                    {
                        Dialogs.ShowException(e);
                    }
                }

                return sCurrentSession;
            }
        }

        //---[ Wizard Methods ]------------------------------------------------------
        private SessionManagement() { }

        /// <summary>
        /// Collects the Key of every session in the list and hands the keys to the StringArray
        /// overload.
        /// </summary>
        public static void TerminateSessions(ArrayList sessions)
		{
			StringArray arr = new StringArray();
			foreach(Vmomi.UserSession session in sessions)
			{
				arr.Append ( session.Key );
			}

			TerminateSessions(arr);
		}

		public static void TerminateSessions(VirtualInfrastructure.StringArray sessionIds)
		{
			string msg;
			// The plural warning text is used only when more than one session is selected; one
			// session, or none, uses the singular text.
			if (sessionIds.Count > 1)
			{
				msg = Resource.GetString("SessionManagement.Terminate.Warning2");
			}
			else
			{
				msg = Resource.GetString("SessionManagement.Terminate.Warning");
			}
			// Fills the message's format placeholder with a fixed string literal.
			msg = string.Format(
				msg,
				"EvteTo Infrastructure Client");
			if( Dialogs.ShowWarning(
                    msg, 
                    Resource.GetString("SessionManagement.Caption"),
                    MessageBoxButtons.OKCancel, 
                    MessageBoxDefaultButton.Button1)  == DialogResult.Cancel )
				return;
			
            try
			{
				// All keys go to the server in one Terminate call; an error there is shown once
				// for the whole batch.
				SessionMgr.Terminate(sessionIds);
			}
			catch(System.Exception e)
			{
				Dialogs.ShowException(e);
			}		
		}
    }
}
