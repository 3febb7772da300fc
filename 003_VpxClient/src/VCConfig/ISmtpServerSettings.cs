/*
 * SMTP host and account, each exposed as a bindable text field.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface ISmtpServerSettings {
      ITextField SmtpServerHost { get; }
      ITextField SmtpServerAccount { get; }
   }
}
