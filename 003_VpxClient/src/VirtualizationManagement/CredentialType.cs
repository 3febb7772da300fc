/*
 * Credential kinds start at 1, so the zero default matches no named value.
 */
namespace VpxClient.VirtualizationManagement
{
   public enum CredentialType
   {
      VMWARE_DATA_COLLECTOR    = 1, 
      PHYSICAL_ENTITY_DEFAULT  = 2
   }
}
