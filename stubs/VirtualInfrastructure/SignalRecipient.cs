// Stand-in for the outside client framework's plain notification delegate
// (VirtualInfrastructure.SignalRecipient): a handler called with no arguments. Written from the
// callers.
namespace VirtualInfrastructure
{
   public delegate void SignalRecipient();
}
