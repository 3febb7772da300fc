namespace VpxClient.ImageCustomization
{
   /// <summary>
   /// Help context ids of the guest customization wizard and of those of its pages that do not
   /// give theirs as a number; the pages number theirs from 1111 (name and organization) on.
   /// </summary>
   public enum WizardHelpID : uint
   {
      ID_WzCustomize = 1110,
      ID_WzCustomizeAdminPassword = 1114,
   }
}
