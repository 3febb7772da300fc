using VpxClientCommon;
using Vim25Api = global::Vmomi;

namespace VpxClient.Host.SystemLog
{
    ///<summary>
    ///<para>This class deal with the communication with WS Method </para>
    ///</summary>
    class SystemLogBrowser 
    {
        /// <summary>
        /// True while no asynchronous Browse is outstanding. GetPage clears it before issuing the
        /// call, and only the completion callback sets it again.
        /// </summary>
        bool mDiagnosticManagerBrowseCompletion = true;
        Vim25Api.DiagnosticManager mDiagnosticManager;
        Vim25Api.DiagnosticManager.LogDescriptor mLogDescriptor;
        Vim25Api.HostSystem mHostSystem;

        ///<summary>
        ///<para>This Constructor initialize the instance variables of this class</para>
        ///</summary>
        public SystemLogBrowser(Vim25Api.DiagnosticManager diagnosticManager, Vim25Api.DiagnosticManager.LogDescriptor logDescriptor, Vim25Api.HostSystem hostSystem)
        {
            mDiagnosticManager = diagnosticManager;
            mLogDescriptor = logDescriptor;
            mHostSystem = hostSystem;
            VpxDebug.Assert(null != mDiagnosticManager );
            VpxDebug.Assert(null != mLogDescriptor);
        }

        ///<summary>
        ///<para>This method returns the display data of system logs</para>
        ///</summary>
        ///<returns>return the display data of system logs.</returns>
        public System.Collections.ICollection GetSystemLog()
        {
            Vim25Api.DiagnosticManager.LogHeader logHeader = null;
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            VirtualInfrastructure.StringArray logLines = new VirtualInfrastructure.StringArray();
            if (null != mDiagnosticManager)
            {
                // Each Browse call starts at lineStart with no end line. The server decides how
                // many lines to return, and the loop keeps asking until a call returns no lines.
                VirtualInfrastructure.IntOptional lineStart = 0;
                VirtualInfrastructure.IntOptional lineEnd = null;
                do
                {
                    logHeader = mDiagnosticManager.Browse(mHostSystem, mLogDescriptor.Key, lineStart, lineEnd);
                    // Each call adds one line array to the list, including the final empty one
                    // that ends the loop.
                    list.Add(logHeader.LineText );
                    lineStart = logHeader.LineEnd + 1;
                } while ((logHeader.LineText as VirtualInfrastructure.ArrayObject).Count != 0);
            }
            if ((logHeader.LineText as VirtualInfrastructure.ArrayObject).Count == 0)
            {
                    // Return empty Representation
                    return list;
            }

            return list;
        }

        ///<summary>
        ///<para>This Dels with Event Viewer for system logs</para>
        ///</summary>
        public VirtualInfrastructure.StringArray GetPage(int start, int count, out int end)
        {
            // GetPage can be re-entered from the Application.DoEvents call below while a Browse is
            // still pending. The nested call does not reach the server and returns an empty page.
            // For example, start 200 gives end 199, which means zero lines.
            if (false == mDiagnosticManagerBrowseCompletion)
            {
                // We reach here if we skip server invoke to prevent dead lock.
                end = start - 1;
                return new VirtualInfrastructure.StringArray();
            }

            mDiagnosticManagerBrowseCompletion = false;
            VirtualInfrastructure.MethodInvocation invoke = mDiagnosticManager.Browse(mHostSystem, mLogDescriptor.Key, start,
                                                                           count, OnDiagnosticManagerBrowseCompletion);
            // The UI thread pumps messages and polls until the callback fires. Other event
            // handlers, including another GetPage call, may run during this wait.
            while (false == mDiagnosticManagerBrowseCompletion)
            {
                System.Windows.Forms.Application.DoEvents();    // Leave CPU to system
                System.Threading.Thread.Sleep(50);              // Let SDK have some time
            }

            // If ReturnValue is not a LogHeader, the same empty-page convention (end = start - 1)
            // is used.
            Vim25Api.DiagnosticManager.LogHeader logHeader = invoke.ReturnValue as Vim25Api.DiagnosticManager.LogHeader;
            if (null != logHeader)
            {
                end = (int)logHeader.LineEnd;
                return logHeader.LineText;
            }

            end = start - 1;
            return new VirtualInfrastructure.StringArray();
        }

        void OnDiagnosticManagerBrowseCompletion(VirtualInfrastructure.MethodInvocation method)
        {
            mDiagnosticManagerBrowseCompletion = true;
        }
    }
}
