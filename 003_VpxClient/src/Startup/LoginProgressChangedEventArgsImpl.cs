/*
 * Holds the status text of one login progress report. LoginWorker creates one for each
 * BackgroundWorker progress event and copies the reported string into ProgressText.
 */
namespace VpxClient.Startup
{
   public class LoginProgressChangedEventArgsImpl : LoginProgressChangedEventArgs
   {
      #region Fields
      private string _progressText;
      #endregion

      public LoginProgressChangedEventArgsImpl()
      {
      }

      #region Public properties
      public string ProgressText
      {
         get
         {
            return _progressText;
         }

         set
         {
            _progressText = value;
         }
      }
      #endregion
   }

}
