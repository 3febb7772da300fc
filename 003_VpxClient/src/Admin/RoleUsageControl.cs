namespace VpxClient.Admin
{
   /// <summary>
   /// RoleUsageControl is written in RolesView.cs beside the view it belongs to; this part pairs
   /// it with its own designer resources, RoleUsageControl.resx, which its InitializeComponent
   /// reads apart from the view's.
   /// </summary>
   public partial class RoleUsageControl
   {
   }
}
