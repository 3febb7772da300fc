namespace VpxClient.Admin
{
   /// <summary>
   /// LicenseListControl is written in LicenseList.cs beside its list; this part pairs it with its
   /// own designer resources, LicenseListControl.resx, which its InitializeComponent reads.
   /// </summary>
   public partial class LicenseListControl
   {
   }
}
