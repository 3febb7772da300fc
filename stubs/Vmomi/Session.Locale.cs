// Stand-in for the outside client framework's user session (Vmomi.UserSession): the locale the
// session was opened with, which the plug-in manager hands to plug-ins. The stand-in's sessions
// are opened in English unless the login set another.
namespace Vmomi
{
   public partial class UserSession
   {
      private string mLocale;

      public string Locale
      {
         get { return mLocale ?? "en"; }
         set { mLocale = value; }
      }
   }
}
