/*
 * Holds one set of four VM health-monitoring values (failure interval, minimum uptime, maximum
 * failures and maximum failure window) and moves them between typed properties and an
 * OptionValueArray of "das.*" key/value options. Instances come from the Low, Medium and High
 * presets through CreateDasSettings, from explicit values, or from an option array, where missing
 * keys fall back to the static DefaultValues table. AdvancedOptions turns the current values back
 * into a fresh option array. Equality compares only the four values, never the settings type.
 */
using System;
using System.Collections.Generic;
using VirtualInfrastructure;
using Vmomi.Option;



namespace VpxClient.Cluster.ClusterProperties.DAS
{
   public class VMHmSettings
   {
      const string DAS_FAILURE_INTERVAL_NAME = "das.failureInterval";
      const string DAS_MIN_UPTIME_NAME = "das.minUptime";
      const string DAS_MAX_FAILURE_NAME = "das.maxFailures";
      const string DAS_MAX_FAILURE_WINDOW_NAME = "das.maxFailureWindow";

      const int DEFAULT_FAILURE_INTERVAL = 30;
      const int DEFAULT_MIN_UPTIME = 120;
      const uint DEFAULT_MAX_FAILURES = 3;
      /// <summary>
      /// As a TimeSpan this becomes minus one second, and CreateAdvancedOptions writes it back as
      /// -1.
      /// </summary>
      const int DEFAULT_MAX_FAILURE_WINDOW = -1;

      const int LOW_FAILURE_INTERVAL = 120;
      const int LOW_MIN_UPTIME = 480;
      const uint LOW_MAX_FAILURES = 3;
      const int LOW_MAX_FAILURE_WINDOW = 604800; // 1 week in seconds

      const int MEDIUM_FAILURE_INTERVAL = 60;
      const int MEDIUM_MIN_UPTIME = 240;
      const uint MEDIUM_MAX_FAILURES = 3;
      const int MEDIUM_MAX_FAILURE_WINDOW = 86400; // 1 day in seconds

      const int HIGH_FAILURE_INTERVAL = 30;
      const int HIGH_MIN_UPTIME = 120;
      const uint HIGH_MAX_FAILURES = 3;
      const int HIGH_MAX_FAILURE_WINDOW = 3600; // 1 hour in seconds

      /// <summary>
      /// The setters are protected, so outside code cannot change the four values after
      /// construction; only derived types can.
      /// </summary>
      private TimeSpan mFailureInterval;
      private TimeSpan mMinUptime;
      private uint mMaxFailures;
      private TimeSpan mMaxFailureWindow;
      /// <summary>
      /// Filled once by the static constructor and read by GetDefaultValue whenever an option is
      /// absent or null.
      /// </summary>
      protected static IDictionary<string, object> mDefaultValues;

      public static VMHmSettings Empty
      {
         get
         {
            // Builds a new instance on every read, typed Custom. It has the same interval, uptime
            // and failure count as High but a -1 second window, so it does not equal High.
            return new VMHmSettings(TimeSpan.FromSeconds(DEFAULT_FAILURE_INTERVAL),
               TimeSpan.FromSeconds(DEFAULT_MIN_UPTIME), DEFAULT_MAX_FAILURES,
               TimeSpan.FromSeconds(DEFAULT_MAX_FAILURE_WINDOW), VMHmSettingsType.Custom);
         }
      }


      public static VMHmSettings Low
      {
         // Each read builds a new instance, so callers never share or mutate a preset.
         get => CreateDasSettings(VMHmSettingsType.Low);
      }

      public static VMHmSettings Medium
      {
         get => CreateDasSettings(VMHmSettingsType.Medium);
      }

      public static VMHmSettings High
      {
         get => CreateDasSettings(VMHmSettingsType.High);
      }

      public TimeSpan FailureInterval
      {
         get => mFailureInterval;
         protected set => mFailureInterval = value;
      }

      public TimeSpan MinUptime
      {
         get => mMinUptime;
         protected set => mMinUptime = value;
      }

      public uint MaxFailures
      {
         get => mMaxFailures;
         protected set => mMaxFailures = value;
      }

      public TimeSpan MaxFailureWindow
      {
         get => mMaxFailureWindow;
         protected set => mMaxFailureWindow = value;
      }

      public VMHmSettingsType AdvancedDasSettingsType { get => mAdvancedDasSettingsType; set => mAdvancedDasSettingsType = value; }

      #region Public Static Data Members

      public static IDictionary<string, object> DefaultValues
      {
         get
         {
            return mDefaultValues;
         }
      }
      #endregion

      /// <summary>
      /// The field initializer runs before every constructor body, so the option-array constructor,
      /// which never sets the type, always leaves it Custom.
      /// </summary>
      private VMHmSettingsType mAdvancedDasSettingsType = VMHmSettingsType.Custom;

      static VMHmSettings()
      {
         mDefaultValues = new Dictionary<string, object>();
         mDefaultValues.Add(DAS_FAILURE_INTERVAL_NAME, DEFAULT_FAILURE_INTERVAL);
         mDefaultValues.Add(DAS_MIN_UPTIME_NAME, DEFAULT_MIN_UPTIME);
         // The value is boxed as uint while the other three are ints; GetDefaultValue converts
         // with Convert.ChangeType, so either boxed type can be read back as int or uint.
         mDefaultValues.Add(DAS_MAX_FAILURE_NAME, DEFAULT_MAX_FAILURES);
         mDefaultValues.Add(DAS_MAX_FAILURE_WINDOW_NAME, DEFAULT_MAX_FAILURE_WINDOW);
      }
      #region Constructors

      public VMHmSettings(OptionValueArray advancedOptions)
      {
         // Defaults are taken as a block only when none of the four keys has a non-null value.
         // Otherwise each key is read separately, so with only das.minUptime = 300 present,
         // MinUptime becomes 300 s and the other three get their defaults through GetOptionValue.
         if (EmptyAdvancedOptions(advancedOptions))
         {
            mFailureInterval = TimeSpan.FromSeconds(DEFAULT_FAILURE_INTERVAL);
            mMinUptime = TimeSpan.FromSeconds(DEFAULT_MIN_UPTIME);
            mMaxFailures = DEFAULT_MAX_FAILURES;
            mMaxFailureWindow = TimeSpan.FromSeconds(DEFAULT_MAX_FAILURE_WINDOW);
         }
         else
         {
            // The value passes through Convert.ChangeType, so a numeric string such as "60" works,
            // but an unconvertible value throws instead of falling back to the default.
            mFailureInterval = TimeSpan.FromSeconds((double)GetOptionValue<int>(advancedOptions, DAS_FAILURE_INTERVAL_NAME));
            mMinUptime = TimeSpan.FromSeconds((double)GetOptionValue<int>(advancedOptions, DAS_MIN_UPTIME_NAME));
            // A negative stored value makes the conversion to uint throw an OverflowException.
            mMaxFailures = GetOptionValue<uint>(advancedOptions, DAS_MAX_FAILURE_NAME);
            mMaxFailureWindow = TimeSpan.FromSeconds((double)GetOptionValue<int>(advancedOptions, DAS_MAX_FAILURE_WINDOW_NAME));
         }
      }


      public VMHmSettings(TimeSpan failureInterval, TimeSpan minUptime, uint maxFailures, TimeSpan maxFailureWindow, VMHmSettingsType advancedDasSettingsType)
      {
         mFailureInterval = failureInterval;
         mMinUptime = minUptime;
         mMaxFailures = maxFailures;
         mMaxFailureWindow = maxFailureWindow;
         mAdvancedDasSettingsType = advancedDasSettingsType;
      }

      /// <summary>
      /// Treats each int as whole seconds and delegates to the TimeSpan constructor, so both
      /// overloads store identical state.
      /// </summary>
      public VMHmSettings(int failureInterval, int minUptime, uint maxFailures, int maxFailureWindow, VMHmSettingsType advancedDasSettingsType) : this(TimeSpan.FromSeconds(failureInterval), TimeSpan.FromSeconds(minUptime), maxFailures, TimeSpan.FromSeconds(maxFailureWindow), advancedDasSettingsType)
      {
      }

      #endregion

      #region Utility Methods

      private static T GetDefaultValue<T>(string optionName)
      {
         // Throws KeyNotFoundException for a name not in the table; within this class it is only
         // called with the four das names.
         return (T)Convert.ChangeType(DefaultValues[optionName], typeof(T));
      }

      private OptionValueArray CreateOptionValueArray()
      {
         return new OptionValueArray();
      }

      protected static T GetOptionValue<T>(OptionValueArray advancedOptions, string optionName)
      {
         // A null array makes foreach throw. The first entry whose key matches with a non-null
         // value wins, so a later duplicate key is ignored.
         foreach (OptionValue option in advancedOptions)
         {
            if (option.Key == optionName && option.Value != null)
            {
               return (T)Convert.ChangeType(option.Value, typeof(T));
            }
         }
         return GetDefaultValue<T>(optionName);
      }

      protected static bool ContainsAdvancedOption(OptionValueArray advancedOptions, string optionName)
      {
         // Uses the same match rule as GetOptionValue, so a key present with a null value counts
         // as missing.
         foreach (OptionValue option in advancedOptions)
         {
            if (option.Key == optionName && option.Value != null)
            {
               return true;
            }
         }
         return false;
      }



      /// <summary>
      /// Virtual so derived types can add their own options. Entries are appended in the order
      /// interval, window, failures, uptime, which is harmless because the constructor looks
      /// options up by key.
      /// </summary>
      protected virtual OptionValueArray CreateAdvancedOptions()
      {
         OptionValueArray advancedOptions = CreateOptionValueArray();
         OptionValue option = new OptionValue();
         option.Key = DAS_FAILURE_INTERVAL_NAME;
         // Convert.ToInt32 on a double rounds to the nearest integer with ties to even, so 30.5 s
         // is written as 30 and 31.5 s as 32. Spans beyond the int range throw.
         option.Value = Convert.ToInt32(this.FailureInterval.TotalSeconds);
         advancedOptions.Append(option);

         option = new OptionValue();
         option.Key = DAS_MAX_FAILURE_WINDOW_NAME;
         option.Value = Convert.ToInt32(this.MaxFailureWindow.TotalSeconds);
         advancedOptions.Append(option);

         option = new OptionValue();
         option.Key = DAS_MAX_FAILURE_NAME;
         // Kept as uint, matching the type of the default value for this key.
         option.Value = this.MaxFailures;
         advancedOptions.Append(option);

         option = new OptionValue();
         option.Key = DAS_MIN_UPTIME_NAME;
         option.Value = Convert.ToInt32(this.MinUptime.TotalSeconds);
         advancedOptions.Append(option);

         return advancedOptions;
      }

      protected static bool EmptyAdvancedOptions(OptionValueArray advancedOptions)
      {
         // True only when all four keys are absent or null; a single usable key makes it false.
         return !ContainsAdvancedOption(advancedOptions, DAS_FAILURE_INTERVAL_NAME) &&
            !ContainsAdvancedOption(advancedOptions, DAS_MIN_UPTIME_NAME) &&
            !ContainsAdvancedOption(advancedOptions, DAS_MAX_FAILURE_NAME) &&
            !ContainsAdvancedOption(advancedOptions, DAS_MAX_FAILURE_WINDOW_NAME);
      }

      public override bool Equals(object obj)
      {
         if (object.ReferenceEquals(this, obj))
         {
            return true;
         }

         if (!(obj is VMHmSettings))
         {
            return false;
         }

         VMHmSettings settings = (VMHmSettings)obj;

         // AdvancedDasSettingsType is not compared, so a Custom instance built with High's four
         // values equals High.
         return (this.mFailureInterval == settings.FailureInterval &&
            this.mMinUptime == settings.MinUptime &&
            this.mMaxFailures == settings.MaxFailures &&
            this.mMaxFailureWindow == settings.MaxFailureWindow);
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      
      public static bool operator ==(VMHmSettings obj1, VMHmSettings obj2)
      {
         // Handles a null left operand here, because calling Equals on it would throw. A null
         // right operand reaches Equals and yields false.
         if (object.ReferenceEquals(obj1, null))
         {
            return object.ReferenceEquals(obj2, null);
         }
         return obj1.Equals(obj2);
      }

      
      public static bool operator !=(VMHmSettings obj1, VMHmSettings obj2)
      {
         return !(obj1 == obj2);
      }

      public static VMHmSettings CreateDasSettings(VMHmSettingsType settingsType)
      {
         VMHmSettings settings = null;
         // Any type other than High, Medium or Low, including Custom, leaves settings null, so
         // callers must check for null.
         switch (settingsType)
         {
            case VMHmSettingsType.High:
               settings = new VMHmSettings(TimeSpan.FromSeconds(HIGH_FAILURE_INTERVAL),
                  TimeSpan.FromSeconds(HIGH_MIN_UPTIME), HIGH_MAX_FAILURES,
                  TimeSpan.FromSeconds(HIGH_MAX_FAILURE_WINDOW), VMHmSettingsType.High);
               break;
            case VMHmSettingsType.Medium:
               settings = new VMHmSettings(TimeSpan.FromSeconds(MEDIUM_FAILURE_INTERVAL),
                  TimeSpan.FromSeconds(MEDIUM_MIN_UPTIME), MEDIUM_MAX_FAILURES,
                  TimeSpan.FromSeconds(MEDIUM_MAX_FAILURE_WINDOW), VMHmSettingsType.Medium);
               break;
            case VMHmSettingsType.Low:
               settings = new VMHmSettings(TimeSpan.FromSeconds(LOW_FAILURE_INTERVAL),
                  TimeSpan.FromSeconds(LOW_MIN_UPTIME), LOW_MAX_FAILURES,
                  TimeSpan.FromSeconds(LOW_MAX_FAILURE_WINDOW), VMHmSettingsType.Low);
               break;
            case VMHmSettingsType.Custom:
               settings = null;
               break;
         }

         return settings;
      }

      public OptionValueArray AdvancedOptions
      {
         // Builds a new array on every read, so editing the returned array never changes this
         // object.
         get => CreateAdvancedOptions();
      }
      #endregion

   }
}
