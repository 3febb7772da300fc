/*
 * Read-only session details for plugins: the internal constructor sets the key, user name and
 * locale once, with no validation.
 */
namespace VpxClient.PluginManager
{
   using EvteTo.VIClient.Plugins;

   internal class UserSessionImpl : UserSession
   {
      internal UserSessionImpl(string key, string userName, string locale)
      {
         mKey = key;
         mUserName = userName;
         mLocale = locale;
      }

      public string Key {
         get {
            return mKey;
         }
      }

      public string UserName {
         get {
            return mUserName;
         }
      }

      public string Locale {
         get {
            return mLocale;
         }
      }

      private string mKey;
      private string mUserName;
      private string mLocale;
   }
}
