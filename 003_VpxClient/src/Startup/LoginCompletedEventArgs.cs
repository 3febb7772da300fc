/*
 * Completion report for a login worker: a status of Successful, Cancelled or Failed, plus an Error
 * exception.
 */
using System;

namespace VpxClient.Startup
{
	public delegate void LoginCompletedEventHandler ( LoginWorker worker, LoginCompletedEventArgs args );
	public interface LoginCompletedEventArgs
	{
		LoginCompletionStatus CompletionStatus { get; }
		Exception Error { get; }
	}

	public enum LoginCompletionStatus { Successful, Cancelled, Failed };
}
