/*
 * Holds one statistics sampling interval as bindable fields. The fields start as zeros with
 * sampling enabled, or are filled by copying a Vmomi.HistoricalInterval, and callers then read or
 * replace the field objects through the interface properties.
 */
using System;
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig
{
   internal
      class IStatisticsSamplingImpl : IStatisticsSampling
   {
      bool mUpdating;

      INumericalField mKey = new NumericalField(0);
      INumericalField mSamplingInterval = new NumericalField(0);
      INumericalField mSamplesLength = new NumericalField(0);
      INumericalField mStatisticsLevel = new NumericalField(0);
      IBooleanImpl mSamplingEnabled = new IBooleanImpl(true);

      public IStatisticsSamplingImpl()
      {
      }

      /// <summary>
      /// Writes each interval value into the existing field objects rather than creating new ones;
      /// Length feeds SamplesLength and SamplingPeriod feeds SamplingInterval.
      /// </summary>
      public IStatisticsSamplingImpl( Vmomi.HistoricalInterval hi )
      {
         mKey.Value= hi.Key;
         mSamplesLength.Value= hi.Length;
         mSamplingInterval.Value= hi.SamplingPeriod;
         mStatisticsLevel.Value= (int) hi.Level;
         mSamplingEnabled.State= hi.Enabled;
      }

      #region IStatisticsSampling Members

      /// <summary>
      /// Key has only a getter, so its field object can't be swapped, though its Value stays
      /// writable through the field.
      /// </summary>
      public INumericalField Key
      {
         get { return mKey; }
      }

      public INumericalField SamplingInterval
      {
         get
         {
            return mSamplingInterval;
         }
         set
         {
            mSamplingInterval = value;
         }
      }
      
       public INumericalField SamplesLength
      {
         get
         {
            return mSamplesLength;
         }
         set
         {
            mSamplesLength = value;
         }
      }

       public INumericalField StatisticsLevel
      {
         get
         {
            return mStatisticsLevel;
         }
         set
         {
            mStatisticsLevel = value;
         }
      }

       public IBoolean SamplingEnabled { 
         get { return mSamplingEnabled;}
         set { mSamplingEnabled = value as IBooleanImpl; }
      }


       #endregion

       #region IObservable Members

       /// <summary>
       /// Updating is only stored here; no member of this class reads it.
       /// </summary>
       public bool Updating
       {
          get
          {
             return mUpdating;
          }
          set
          {
             mUpdating= value;
          }
       }

       #endregion

   }


}
