using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   /// <summary>
   /// Database Settings in View ViewVCSetting
   /// </summary>
   public interface IDatabaseSettings { 
      /// <summary>
      /// The password is exposed as a bindable text field.
      /// </summary>
      ITextField DBPassword { get; }
      INumericalField MaxDBConnection { get; }
   }

}
