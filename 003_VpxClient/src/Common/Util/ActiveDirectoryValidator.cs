/*
 * Checks a set of user and group names against the server's user directory, making one
 * asynchronous RetrieveUserGroups call per name. The static BeginValidate builds a validator whose
 * private constructor wraps each non-empty name in a NameWorker, then starts every worker. Each
 * worker's reply or start-up failure calls IncProcessed on the shared validator, and the validator
 * raises the completion callback once the processed count reaches the worker count. After
 * completion, FailedList, ValidationFailed and the two error-string properties report the names
 * not found and the grouped error messages. ValidateUserName and ValidateGroupName instead make a
 * single blocking call and show any exception in a dialog.
 */
using System;
using System.Collections;
using System.Text;
using VirtualInfrastructure.Utils;
using VirtualInfrastructure;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient.Common.Util
{
    /// <summary>
    /// This class asynchronously validates a list of user and group names against Active Directory.
    /// </summary>
    public class ActiveDirectoryValidator
    {
        #region Declares

        /// <summary>
        /// Raised when every name has been processed, or straight away when there are no names; it
        /// receives the validator so the caller can read FailedList and the error strings.
        /// </summary>
        public delegate void CompletedHandler(ActiveDirectoryValidator validator);

        /// <summary>
        /// Tracks the lookup of one name: whether the name was found and, if the lookup failed, the
        /// exception message, which it also reports to the validator's shared error tally.
        /// </summary>
        private class NameWorker
        {
            private ActiveDirectoryValidator mValidator;
            private string mName;
            private bool mIsGroup;
            private bool mFound;

            /// <summary>
            /// The pending invocation. Abort turns off its return notification and drops it.
            /// </summary>
            private VirtualInfrastructure.MethodInvocation mCall;
            private string mErrorMessage;
            
            public NameWorker(ActiveDirectoryValidator validator, string name, bool isGroup)
            {
				VpxDebug.Assert(validator != null && name != null && name != string.Empty);
                mValidator = validator;
                mName = name;
                mIsGroup = isGroup;
            }

            public string Name
            {
                get { return mName; }
            }

            public string ErrorMessage
            {
                get { return mErrorMessage; }
                set { mErrorMessage = value; }
            }

            public bool IsGroup
            {
                get { return mIsGroup; }
            }

            public bool Found
            {
                get { return mFound; }
            }

            /// <summary>
            /// Does nothing if no call is pending, either because none was started or because Abort
            /// already ran.
            /// </summary>
            public void Abort()
            {
                if (mCall != null)
                {
                    mCall.ReturnNotificationEnabled = false;
                    mCall = null;
                }
            }

            public void BeginValidate()
            {
                try
                {
                    // Searches the validator's domain for this name. The two flags just before the
                    // handler ask for users when the name is a user and for groups when it is a
                    // group.
                    mCall = Globals.Vmomi.ServiceContent.UserDirectory.RetrieveUserGroups (
                        mValidator.Domain, this.Name, null, null, true, (this.IsGroup == false), this.IsGroup, new MethodInvocationReturnHandler(OnSingleValidationCompleted));
                }
                catch (Exception exp)
                {
                    // If the call cannot even be started, the error is recorded and the name is
                    // counted as processed at once, so the validator can still reach completion.
                    // Found stays false, so the name also lands in FailedList.
                    HandleException(exp);
                    mValidator.IncProcessed();
                }
            }

            private void OnSingleValidationCompleted(VirtualInfrastructure.MethodInvocation mi)
            {
                try
                {
                    // A non-empty result means the name exists. An empty result with no error
                    // leaves Found false without recording a message, so the name shows up only in
                    // FailedList.
                    Vmomi.UserSearchResultArray resultLst = mi.ReturnValue as Vmomi.UserSearchResultArray;
                    if (resultLst != null && resultLst.Count > 0)
                    {
                        mFound = true;
                    }
                    else if (mi.Error != null)
                    {
                        HandleException(mi.Error);
                    }
                }
                finally
                {
                    // Runs in finally so each reply counts exactly once toward completion, even if
                    // reading the result throws.
                    mValidator.IncProcessed();
                }
            }

            /// <summary>
            /// Logs the exception and keeps its message for ExceptionString. It also counts the
            /// message in the validator's tally, so names that fail with the same message can be
            /// merged into one line.
            /// </summary>
            public void HandleException(Exception exp)
            {
                Log.Trace(exp, "ActiveDir");
                ErrorMessage = exp.Message;
                mValidator.IncErrorCount(ErrorMessage);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates base on a delimited string of users and groups.
        /// </summary>
        /// <param name="users">A delimited string of the names of 0 or more users.</param>
        /// <param name="groups">A delimited string of the names of 0 or more groups.</param>
        /// <param name="domain">The domain to validate against.</param>
        /// <param name="callback">The method to callback when validation completed.</param>
        /// <returns>An ActiveDirectoryValidator for the call.</returns>
        public static ActiveDirectoryValidator BeginValidate(string users, string groups, string domain, CompletedHandler callback)
        {
            // Each delimited string is turned into an array by UniqueNameList.ToArray before
            // delegating to the array overload.
            return BeginValidate(UniqueNameList.ToArray(users), UniqueNameList.ToArray(groups), domain, callback);
        }

        /// <summary>
        /// Validates base on a string array of users and groups.
        /// </summary>
        /// <param name="users">A string array containing the names of 0 or more users.</param>
        /// <param name="groups">A string array containing the names of 0 or more groups.</param>
        /// <param name="domain">The domain to validate against.</param>
        /// <param name="callback">The method to callback when validation completed.</param>
        /// <returns>An ActiveDirectoryValidator for the call.</returns>
        public static ActiveDirectoryValidator BeginValidate(string[] users, string[] groups, string domain, CompletedHandler callback)
        {
            VpxDebug.Assert (callback != null, "A callback is required");
            // The callback is set before BeginProcessing because completion can happen inside that
            // call, either when there are no names or when every lookup fails to start.
            ActiveDirectoryValidator validator = new ActiveDirectoryValidator(domain, users, groups);
            validator.ValidationCompleted = callback;
            validator.BeginProcessing();
            return validator;
        }

        /// <summary>
        /// Validates a user name against Active Directory.
        /// </summary>
        /// <param name="name">The name of the user to validate.</param>
        /// <param name="domain">The domain to validate the user against.</param>
        /// <returns>True if the name is valid; otherwise false.</returns>
        public static bool ValidateUserName(string name, string domain)
        {
            return ValidateName(name, false, domain);
        }

        /// <summary>
        /// Validates a group name against Active Directory.
        /// </summary>
        /// <param name="name">The name of the group to validate.</param>
        /// <param name="domain">The domain to validate the group against.</param>
        /// <returns>True if the name is valid; otherwise false.</returns>
        public static bool ValidateGroupName(string name, string domain)
        {
            return ValidateName(name, true, domain);
        }

        /// <summary>
        /// Blocking single-name check. A null or whitespace-only name returns false without a
        /// server call, and a non-empty result returns true. Any exception is shown in a dialog and
        /// treated as not valid.
        /// </summary>
        private static bool ValidateName(string name, bool isGroup, string domain)
        {
            try
            {
                name = (name == null) ? string.Empty : name.Trim();
                if (name.Length == 0)
                {
                    return false;
                }

                Vmomi.UserSearchResultArray user =
                    Globals.Vmomi.ServiceContent.UserDirectory.RetrieveUserGroups (
                        domain, name, null, null, true, (isGroup == false), isGroup);

                if (user.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                Dialogs.ShowException(e, Resource.GetString("vpxClient.ActiveDirectoryValidator.Caption"));
                return false;
            }

            return false;
        }

        #endregion

        #region Properties

        public string Domain
        {
            get { return mDomain; }
        }

        /// <summary>
        /// Becomes true once the count of finished lookups reaches the number of workers. With no
        /// names it is true from the start.
        /// </summary>
        public bool IsDone
        {
            get { return NumProcessed >= Total; }
        }

        public bool ValidationFailed
        {
            get { return FailedList.Length > 0; }
        }

        /// <summary>
        /// Computed on first access and then cached. It lists, in worker order (users first, then
        /// groups), every name whose lookup did not find it, including names whose lookup failed.
        /// It is asserted to be read only after IsDone, because pending names would otherwise be
        /// cached as not found.
        /// </summary>
        public string[] FailedList
        {
            get
            {
                VpxDebug.Assert(IsDone, "This call can only be made when all names have been processed");
                if (mFailedList == null)
                {
                    ArrayList failed = new ArrayList();
                    foreach (NameWorker w in mNames)
                    {
                        if (!w.Found)
                        {
                            failed.Add(w.Name);
                        }
                    }
                    mFailedList = (string[])failed.ToArray( typeof(string) );
                }
                return mFailedList;
            }
        }

        /// <summary>
        /// Both error strings put the failed names into a resource message. They differ only in the
        /// resource key used.
        /// </summary>
        public string FailedAddString
        {
            get { return GetErrorString("ValidateUsersInActiveDirectory.ErrorMessage"); }
        }

        public string FailedVerifyString
        {
            get { return GetErrorString("ValidateUsersInActiveDirectory.VerifyErrorMessage"); }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Stops every pending lookup and clears the callback. Any later completion signal then
        /// finds nothing to call in OnValidationCompleted.
        /// </summary>
        public void Abort()
        {
            foreach (NameWorker w in mNames)
            {
                w.Abort();
            }
            this.mValidationCompleted = null;
        }

        #endregion

        #region Private Methods

        private ActiveDirectoryValidator(string domain, string[] users, string[] groups)
        {
            mDomain = domain;
            // The capacity covers all users plus groups, but null and empty names are skipped, so
            // Total can be smaller. For example, users {"a", "", null} with groups null gives
            // Total 1.
            ArrayList workers = new ArrayList((users == null ? 0 : users.Length) + (groups == null ? 0 : groups.Length));
            if (users != null)
            {
                foreach (string user in users)
                {
                    if (user != null && user.Length > 0)
                    {
                        workers.Add(new NameWorker(this, user, false));
                    }
                }
            }
            if (groups != null)
            {
                foreach (string group in groups)
                {
                    if (group != null && group.Length > 0)
                    {
                        workers.Add(new NameWorker(this, group, true));
                    }
                }
            }
            // Users come before groups in this order, which FailedList and ExceptionString's
            // five-worker cut both follow.
            mNames = (NameWorker[])workers.ToArray(typeof(NameWorker));
        }

        private int Total
        {
            get { return mNames.Length; }
        }

        private int NumProcessed
        {
            get { return mNumProcessed; }
        }

        /// <summary>
        /// Called once per finished worker, sometimes synchronously from BeginValidate. A count
        /// past Total is logged as an error. Completion can be signalled again, but
        /// OnValidationCompleted clears the delegate, so the callback runs at most once.
        /// </summary>
        private void IncProcessed()
        {
            mNumProcessed++;
            if (NumProcessed > Total)
            {
                Log.Trace(string.Format(
                    "ActiveDirectoryValidator.IsDone - NumProcessed ({0}) exceeded the Total {1} the callback fired too many times.", mNumProcessed, Total),
                    Log.TraceType.Error);
            }

            if (IsDone)
            {
                OnValidationCompleted();
            }
        }

        private CompletedHandler ValidationCompleted
        {
            get { return mValidationCompleted; }
            set { mValidationCompleted = value; }
        }

        /// <summary>
        /// The delegate is cleared after it is invoked, so any further completion signal does not
        /// call back again.
        /// </summary>
        private void OnValidationCompleted()
        {
            if (mValidationCompleted != null)
            {
                mValidationCompleted(this);
                mValidationCompleted = null;
            }
        }

        /// <summary>
        /// With no names, no worker would ever call IncProcessed, so completion is raised directly
        /// here.
        /// </summary>
        private void BeginProcessing()
        {
            if (this.Total == 0)
            {
                OnValidationCompleted();
                return;
            }
            foreach (NameWorker w in mNames)
            {
                w.BeginValidate();
            }
        }

        /// <summary>
        /// When no name failed, returns the merged exception text alone, which may be null.
        /// Otherwise the failed names are joined with ", " into the resource's {0}; for example,
        /// {"bob", "admins"} fills in "bob, admins". If there is exception text, it is appended
        /// after a blank line.
        /// </summary>
        private string GetErrorString(string resourceName)
        {
            string exceptionString = this.ExceptionString;
            string[] list = this.FailedList;
            if (list == null || list.Length == 0)
            {
                return exceptionString;
            }

            string messageString = Resource.GetString(resourceName);
            string userList = string.Join(", ", list);
            string result = string.Format(messageString, userList);
            if (exceptionString != null)
            {
                result = result + Environment.NewLine + Environment.NewLine + exceptionString;
            }
            return result;
        }

        /// <summary>
        /// Keeps a tally of how many workers failed with each distinct message. For example, two
        /// names failing with the same message give that message a count of 2.
        /// </summary>
        private void IncErrorCount(string errorMessage)
        {
            int count = 0;
            if (mExceptionOccurranceCount == null)
            {
                mExceptionOccurranceCount = new Hashtable();
            }
            else
            {
                object value = mExceptionOccurranceCount[errorMessage];
                if (value != null)
                {
                    count = (int)value;
                }
            }

            mExceptionOccurranceCount[errorMessage] = count + 1;
        }

        /// <summary>
        /// Returns null if no error was ever recorded. Otherwise the text is built once, cached in
        /// mExceptionMessage, and the tally is discarded.
        /// </summary>
        private string ExceptionString
        {
            get
            {
                if (mExceptionMessage != null) return mExceptionMessage;
                if (mExceptionOccurranceCount == null) return null;

                StringBuilder sb = new StringBuilder();
                sb.Append(Resource.GetString("ValidateUsersInActiveDirectory.CheckNameError"));

                string variant = Resource.GetString("ValidateUsersInActiveDirectory.CheckNameErrorItem");
                string multipleName = Resource.GetString("ValidateUsersInActiveDirectory.MultiplePeople");
 
                // Stops after five workers, counting workers that had no error. Each distinct
                // message is written once: with the multiple-people label if more than one worker
                // had it, otherwise with the worker's name. For example, if a, b and c all fail
                // with message X, the tally holds X→3; a writes one line with the multiple label
                // and sets X's entry to null, so b and c add nothing.
                int count = 0;
                foreach (NameWorker w in mNames)
                {
                    string message = w.ErrorMessage;
                    if (message != null)
                    {
                        object value = mExceptionOccurranceCount[message];
                        if (value != null)
                        {
                            if ((int)value > 1)
                            {
                                sb.AppendFormat(variant, multipleName, message);
                            }
                            else
                            {
                                sb.AppendFormat(variant, w.Name, message);
                            }
                            mExceptionOccurranceCount[message] = null;
                        }
                    }
                    count++;
                    if (count >= 5) break;
                }

                mExceptionOccurranceCount = null;
                mExceptionMessage = sb.ToString();
                return mExceptionMessage;
            }
        }
        
        #endregion

        private int mNumProcessed;
        private NameWorker[] mNames;
        private string mDomain;
        private CompletedHandler mValidationCompleted;
        private string[] mFailedList;
        /// <summary>
        /// Maps each message to its count. It is null until the first error, and null again after
        /// ExceptionString has consumed it.
        /// </summary>
        private Hashtable mExceptionOccurranceCount;
        private string mExceptionMessage;
    }
}
