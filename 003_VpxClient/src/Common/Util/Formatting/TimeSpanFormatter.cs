/*
 * Renders a TimeSpan as a comma-separated list of day, hour, minute and second parts, each built
 * from a localized format string. Four flags pick which units appear. Format walks the units from
 * largest to smallest and folds each hidden unit's value into the next smaller one. It hands each
 * shown unit to AppendFormat, which drops zero values unless that part is forced.
 */
using System;
using System.Text;

using VpxClient.Common.Localization;

namespace VpxClient.Common.Util.Formatting {

   public class TimeSpanFormatter {
      private bool mShowSeconds = true;
      private bool mShowMinutes = true;
      private bool mShowHours = true;
      private bool mShowDays = true;

      public TimeSpanFormatter() {
      }

      public bool ShowDays {
         get {
            return mShowDays;
         }
         set {
            mShowDays = value;
         }
      }

      public bool ShowHours {
         get {
            return mShowHours;
         }
         set {
            mShowHours = value;
         }
      }

      public bool ShowMinutes {
         get {
            return mShowMinutes;
         }
         set {
            mShowMinutes = value;
         }
      }

      public bool ShowSeconds {
         get {
            return mShowSeconds;
         }
         set {
            mShowSeconds = value;
         }
      }
      /// <summary>
      /// Milliseconds are never shown, and seconds are simply left out when ShowSeconds is off.
      /// Example: 1 day 2 h 3 min 0 s with ShowDays off gives hours 2 + 24 = 26, then parts for 26
      /// hours and 3 minutes; the zero seconds part is skipped. With all four flags off the result
      /// is an empty string.
      /// </summary>
      public string Format(TimeSpan ts) {
         StringBuilder builder = new StringBuilder();
      
         int days = ts.Days;
         int hours = ts.Hours;
         int minutes = ts.Minutes;
         int seconds = ts.Seconds;

         if (ShowDays) {
            // always force output if hours, minutes and seconds are all ommitted
            AppendFormat(builder, FORMAT_DAY, days, !ShowHours && !ShowMinutes && !ShowSeconds);
         } else {
            hours += days * 24;
         }

         if (ShowHours) {
            // must show if seconds and minutes are to be ommitted
            AppendFormat(builder, FORMAT_HOUR, hours, !ShowMinutes && !ShowSeconds);
         } else {
            minutes += hours * 60;
         }

         if (ShowMinutes) {
            // force output if seconds should be ommitted
            AppendFormat(builder, FORMAT_MINUTE, minutes, !ShowSeconds);
         } else {
            seconds += minutes * 60;
         }

         if (ShowSeconds) {
            // force output if it's last
            AppendFormat(builder, FORMAT_SECOND, seconds, true);
         }
       
         return builder.ToString();
      }

      /// <summary>
      /// Writes a part only for a nonzero value, or for a forced one while nothing has been written
      /// yet. Only the smallest shown unit is forced, so an all-zero span still yields exactly one
      /// part. The value is passed to the format as argument {0}.
      /// </summary>
      private void AppendFormat(StringBuilder builder, string format, int val, bool force) {
         VpxDebug.Assert(format != null && builder != null);

         if (val != 0 || (force && builder.Length == 0)) {
            if (builder.Length > 0) {
               builder.Append(", ");
            }
            builder.AppendFormat(format, val);
         }
      }

      private static string FORMAT_DAY = Resource.GetString("Common.Util.TimeSpanFormatter.Day");
      private static string FORMAT_HOUR = Resource.GetString("Common.Util.TimeSpanFormatter.Hour");
      private static string FORMAT_MINUTE = Resource.GetString("Common.Util.TimeSpanFormatter.Minute");
      private static string FORMAT_SECOND = Resource.GetString("Common.Util.TimeSpanFormatter.Second");
   }
}
