namespace VpxClient.VCConfig
{
   /// <summary>
   /// The keys of the server's statistics intervals. The first interval's sampling period and
   /// length can be chosen; of the others only the past year's length can.
   /// </summary>
   internal class VCStatIntervalTypes
   {
      public const int FUTURE_PERIOD = 1;
      public const int PAST_WEEK = 2;
      public const int PAST_MONTH = 3;
      public const int PAST_YEAR = 4;
   }

   /// <summary>
   /// The statistics intervals by the span they cover, as the settings page lists them: the same
   /// keys as VCStatIntervalTypes.
   /// </summary>
   internal class StatisticsIntervals
   {
      internal class IntervalUnit
      {
         public const int DAY = VCStatIntervalTypes.FUTURE_PERIOD;
         public const int WEEK = VCStatIntervalTypes.PAST_WEEK;
         public const int MONTH = VCStatIntervalTypes.PAST_MONTH;
         public const int YEAR = VCStatIntervalTypes.PAST_YEAR;
      }
   }

   /// <summary>
   /// The help topics of the settings pages that name theirs rather than give the number.
   /// </summary>
   internal class PageContext
   {
      public const int Statistics = 1026;
   }

   internal enum HelpContextID
   {
      VirtualCenter_Connection_Options_Page = 1032
   }
}
