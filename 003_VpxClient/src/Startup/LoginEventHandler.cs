/*
 * Delegate for login messages with a variable argument list.
 */
namespace VpxClient.Startup
{
	public delegate void LoginEventHandler(string message, params object[] args);
}
