/*
 * Progress delegate for a login worker, carrying the progress text.
 */
namespace VpxClient.Startup
{
	public delegate void LoginProgressChangedEventHandler ( LoginWorker worker, LoginProgressChangedEventArgs args );
	public interface LoginProgressChangedEventArgs {
		string ProgressText { get; }
	}

}
