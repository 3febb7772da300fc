namespace VpxClientCommon.WizardFramework
{
   /// <summary>
   /// What a page's ValidateData answers when the user leaves it forward. A page that passes lets
   /// the wizard move on; any other answer keeps the user on the page (the page has already told
   /// the user why). Pages name the two answers in many ways, so each way is a name of one of the
   /// two values.
   /// </summary>
   public enum PageValidationResult
   {
      #region The page passed: the wizard moves on

      Success = 0,
      Valid = Success,
      OK = Success,
      Ok = Success,
      SUCCESS = Success,
      success = Success,
      Successful = Success,
      VALID = Success,
      VALIDATION_PASS = Success,
      Pass = Success,
      Good = Success,
      Accept = Success,
      NoInvalidFields = Success,
      eValOK = Success,
      no_error = Success,

      #endregion

      #region The page failed: the wizard keeps the user on it

      Invalid = 1,
      INVALID = Invalid,
      Fail = Invalid,
      Failed = Invalid,
      Failure = Invalid,
      FAILURE = Invalid,
      FailStay = Invalid,
      Stay = Invalid,
      KeepPage = Invalid,
      Abort = Invalid,
      Cancel = Invalid,
      Bad = Invalid,
      Error = Invalid,
      Error1 = Invalid,
      INCOMPLETE = Invalid,
      InvalidGoingForward = Invalid,
      NOT_OK = Invalid,
      OneOrMoreInvalidFields = Invalid,
      ShowWarning = Invalid,
      retry_error = Invalid,
      VALIDATION_FAIL = Invalid,

      #endregion
   }
}
