namespace VpxClient.Admin
{
   /// <summary>
   /// The columns of the licence list, in the order LicenseListControl adds them: feature, cost,
   /// licences remaining, licences in total.
   /// </summary>
   internal enum LicenseListSubItemIndex
   {
      FeatureIndex = 0,
      CostIndex = 1,
      RemainingIndex = 2,
      TotalIndex = 3,
   }
}
