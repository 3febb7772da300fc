/*
 * Builds localized display lists for server enum types and keeps them in static fields shared
 * across the client. Init has to run while connected, because the alarm and performance lists are
 * read from descriptions the server provides. EnumList maps each value of an enum type to a
 * display string, taken either from resources under a key prefix or from server element
 * descriptions, and supports lookups from value to label, label to value, and server name to
 * label. The alarm lists are SortedLists from the server's keys to its labels.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using VirtualInfrastructure;
using VirtualInfrastructure.Exceptions;
using Vmomi;
using VpxClient.Common.Localization;
using VirtualInfrastructure.Utils;
using VpxClientCommon.Util;

namespace VpxClient.Common.Util
{
	/// <summary>
	/// Holds localized lists of the server's enum values.
	/// </summary>
	public class ServerEnumsList
	{
		/// <summary>
		/// These fields are null until Init runs. The alarm SortedLists stay null when connected to
		/// a single host or when reading the alarm description fails.
		/// </summary>
		public static EnumList mSharesInfoLevels;
		public static EnumList mVirtMgrHealthValues;
		public static EnumList mVMPowerState;
		public static EnumList mHostSystemConnectionState;
    public static EnumList mDasPriorities;
    public static EnumList mDasResponses;
    public static EnumList mDrsAutomationLevel;
    public static EnumList mAutoStartManagerAction;
    public static SortedList mAlarmMetricOperator;
    public static SortedList mAlarmStateOperator;
    public static SortedList mAlarmHostConnectionState;
    public static SortedList mAlarmVMPowerState;
    public static SortedList mManagedEntityStatus;
    public static EnumList mPerfCounterInfoRollup;
    public static EnumList mPerfCounterInfoStats;

    public static void Init()
		{
			mSharesInfoLevels = CreateSharesInfoLevels();
			mVirtMgrHealthValues = CreateVirtualizationManagerHealthValues();
			mVMPowerState = CreateVMPowerState();
			mHostSystemConnectionState = CreateHostSystemConnectionState();
      mDasPriorities = CreateDasPriorities();
      mDasResponses = CreateDasResponses(); 
      mDrsAutomationLevel = CreateDrsAutomationLevel();
      mAutoStartManagerAction = CreateAutoStartManagerAction();
			// CreateAlarmDescription also fills the other alarm lists as a side effect; only the
			// metric operator list is assigned from its return value.
			if( !Globals.Vmomi.Service.Inventory.IsSingleHost )
				mAlarmMetricOperator = CreateAlarmDescription();
			CreatePerformanceDescription();
		}

		private static EnumList CreateSharesInfoLevels()
		{
			return( new EnumList( typeof( Vmomi.SharesInfo.Level ) ));
		}

		private static EnumList CreateVirtualizationManagerHealthValues()
		{
			 return( new EnumList( typeof( Vmomi.VirtualizationManager.HealthValue ) ));		
		}

		private static EnumList CreateVMPowerState()
		{
			return ( new EnumList( typeof( Vmomi.VirtualMachine.PowerState )));
		}

		private static EnumList CreateHostSystemConnectionState()
		{
			return ( new EnumList( typeof( Vmomi.HostSystem.ConnectionState )));
		}

    private static EnumList CreateDasPriorities()
    {
      return( new EnumList( typeof( Vmomi.Cluster.DasVmSettings.RestartPriority ) ) );
    }

    private static EnumList CreateDasResponses()
    {
      return ( new EnumList(typeof(Vmomi.Cluster.DasVmSettings.IsolationResponse),
                            "Common.Util.Isolation.") );        
    }

    public static EnumList CreateDrsAutomationLevel()
    {
      return ( new EnumList( typeof ( VpxClient.Cluster.ClusterProperties.DRS.DrsAutomation.Level ) ) );        
    }

    public static EnumList CreateAutoStartManagerAction()
    {
      return ( new EnumList(typeof(Vmomi.Host.AutoStartManager.Action),
                            "HostConfig.AutoStartManagerAction.") );        
    }

    /// <summary>
    /// Reads the alarm manager's description once and fills each of the five lists, key to label,
    /// only if that list is still null, so repeated calls keep the existing lists. It returns the
    /// metric operator list. Connection errors propagate to the caller, silent exceptions are only
    /// logged, and other exceptions are logged and shown in a dialog, leaving any unfilled lists
    /// null.
    /// </summary>
    public static SortedList CreateAlarmDescription()
    {
        Vmomi.Alarm.AlarmDescription alarmDescription;

        try
        {
            alarmDescription = Globals.Vmomi.ServiceContent.AlarmManager.GetDescription();
            if (mAlarmMetricOperator == null)
            {
                mAlarmMetricOperator = new SortedList(10);
                foreach (Vmomi.ElementDescription description in alarmDescription.MetricOperator)
                {
                    mAlarmMetricOperator.Add(description.Key, description.Label);
                }
            }
            if (mAlarmStateOperator == null)
            {
                mAlarmStateOperator = new SortedList(10);
                foreach (Vmomi.ElementDescription description in alarmDescription.StateOperator)
                {
                    mAlarmStateOperator.Add(description.Key, description.Label);
                }
            }
            if (mAlarmHostConnectionState == null)
            {
                mAlarmHostConnectionState = new SortedList(10);
                foreach (Vmomi.ElementDescription description in alarmDescription.HostSystemConnectionState)
                {
                    mAlarmHostConnectionState.Add(description.Key, description.Label);
                }
            }
            if (mAlarmVMPowerState == null)
            {
                mAlarmVMPowerState = new SortedList(10);
                foreach (Vmomi.ElementDescription description in alarmDescription.VirtualMachinePowerState)
                {
                    mAlarmVMPowerState.Add(description.Key, description.Label);
                }
            }
            if (mManagedEntityStatus == null)
            {
                mManagedEntityStatus = new SortedList(10);
                foreach (Vmomi.ElementDescription description in alarmDescription.EntityStatus)
                {
                    mManagedEntityStatus.Add(description.Key, description.Label);
                }
            }
        }
        catch (ConnectionError)
        {
            throw;
        }
        catch (SilentException silentEx)
        {
            string message = Resource.GetString("Common.Globals.ErrReadingAlarmDetails");
            Log.Trace(message, silentEx);
        }
        catch (Exception ex)
        {
            string message = Resource.GetString("Common.Globals.ErrReadingAlarmDetails");
            Log.Trace(message, ex);
            Dialogs.ShowError(message, Resource.GetString("Common.Util.Error"));
        }
        return mAlarmMetricOperator;
    }
  
		/// <summary>
		/// Labels the rollup and stats enum values with the server's performance description. It
		/// uses the same error handling as CreateAlarmDescription, and a failed fetch leaves both
		/// lists at their previous values.
		/// </summary>
		public static void CreatePerformanceDescription()
		{
			try 
			{
				Vmomi.PerformanceDescription perfDesc = Globals.Vmomi.ServiceContent.PerfManager.GetDescription();
				mPerfCounterInfoRollup = new EnumList(typeof( Vmomi.PerformanceManager.CounterInfo.RollupType ),
					perfDesc.CounterType);
				mPerfCounterInfoStats = new EnumList(typeof( Vmomi.PerformanceManager.CounterInfo.StatsType ),
					perfDesc.StatsType);
			}
			catch( ConnectionError )
			{
				throw;
			}
			catch (SilentException silentEx)
			{
                string message = Resource.GetString("Common.Globals.ErrReadingPerfDetails");
				Log.Trace(message, silentEx);
			} 
			catch( Exception e )
			{
				string message = Resource.GetString("Common.Globals.ErrReadingPerfDetails");
				Log.Trace(message, e);
				Dialogs.ShowError(message, Resource.GetString("Common.Util.Error"));
			}
		}

		/// <summary>
		/// Holds four views built in Enum.GetValues order: value to label, label to value, the
		/// ordered labels, and the ordered enum names. mDefault is the first value in that order,
		/// and CsKey returns it for an unknown label.
		/// </summary>
		public class EnumList
		{
			private HybridDictionary	mList;
			private HybridDictionary	mListReverse;
			private Type				mType;
			private StringCollection	mValues;
			private StringCollection	mKeys;
			private String[]			mValuesArr;
			private object				mDefault = null;
			private bool				bAsserted;

			public EnumList(Type type)
			{
				Init(type, "Common.Util.");
			}

			public EnumList(Type type, string resPrefix)
			{
				Init(type, resPrefix);
			}

			public EnumList(Type type, Vmomi.ElementDescriptionArray elements)
			{
				Init(type, elements);
			}

			/// <summary>
			/// Each label is the resource for the prefix plus the enum value's name; for example,
			/// prefix "Common.Util." and value X give the key "Common.Util.X". Labels must be
			/// distinct, because the reverse Add throws on a duplicate key.
			/// </summary>
			public void Init(Type type, string resPrefix)
			{
				mList = new HybridDictionary();
				mListReverse = new HybridDictionary();
				mValues = new StringCollection();
				mKeys = new StringCollection();
				mType = type;
				foreach(object o in Enum.GetValues(mType))
				{
					if (mDefault == null)
					{
						mDefault = o;
					}
					string aString = Resource.GetString(resPrefix + o.ToString());
					mList.Add(o, aString);
					mListReverse.Add(aString, o);
					mValues.Add(aString);
					mKeys.Add(o.ToString());
				}
				mValuesArr = new String[mValues.Count];
				mValues.CopyTo(mValuesArr, 0);
			}

			/// <summary>
			/// Each label is the Label of the first server element whose Key equals the server's
			/// name for the value. A value with no matching element keeps its own enum name as its
			/// label.
			/// </summary>
			public void Init(Type type, Vmomi.ElementDescriptionArray elements)
			{
				mList = new HybridDictionary();
				mListReverse = new HybridDictionary();
				mValues = new StringCollection();
				mKeys = new StringCollection();
				mType = type;
				foreach(object o in Enum.GetValues(mType))
				{
					if (mDefault == null)
					{
						mDefault = o;
					}
					string aString = o.ToString();
					string key = TypeOps.ServerGivenEnumName(o);
					foreach( Vmomi.ElementDescription e in elements )
					{
						if( e.Key == key)
						{
							aString = e.Label;
							break;
						}
					}
					mList.Add(o, aString);
					mListReverse.Add(aString, o);
					mValues.Add(aString);
					mKeys.Add(o.ToString());
				}
				mValuesArr = new String[mValues.Count];
				mValues.CopyTo(mValuesArr, 0);
			}

			/// <summary>
			/// Maps a label back to its enum value. An unknown label returns the first enum value,
			/// and the assert for it fires only the first time on each list.
			/// </summary>
			public object CsKey(string locValue)
			{
				if (!mListReverse.Contains(locValue))
				{
					if (!bAsserted)
					{
						VpxDebug.Assert(false, "Unrecognized enum value string provided for " + mType.ToString());
						bAsserted = true;
					}
					return mDefault;
				}
				return mListReverse[locValue];
			}

			/// <param name="locValue">localized value</param>
			public object VcKey(string locValue)
			{
				// An unknown label therefore yields the server name of the default value.
				return TypeOps.ServerGivenEnumName(CsKey(locValue));
			}

			/// <summary>
			/// Returns the value associated with a server enum value.
			/// </summary>
			/// <param name="vcKey">key from the server</param>
			/// <returns>Local Value</returns>
			public string VcVal(string vcKey)
			{
				// Converts the server's name to the enum value, then looks up that value's label.
				return Val(TypeOps.ValueForServiceGivenEnumName(mType, vcKey));
			}


			/// <summary>
			/// An unknown key asserts and falls back to the key's own text instead of a label.
			/// </summary>
			public string Val(Object key)
			{
				if( mList[key] != null )
				{
					return((string)mList[key]);
				}
				else
				{
					VpxDebug.Assert(false, "Unknown enum key");
					return key.ToString();
				}
					
			}

			/// <summary>
			/// The same collection instance is returned on every call, so a change made by one
			/// caller is seen by all users of this list.
			/// </summary>
			public StringCollection Values()
			{
				return mValues;
			}

			public string[] ValuesArray()
			{
				return mValuesArr;
			}


			/// <summary>
			/// Looks up by enum name, not by label. Positions match those of Values and
			/// ValuesArray. Returns -1, after an assert, when the name is absent.
			/// </summary>
			public int IndexOf(String key)
			{
				if (mKeys.IndexOf(key) >= 0)
				{
					return mKeys.IndexOf(key);
				}
				else
				{
					VpxDebug.Assert(false, "Unknown index value");
					return -1;
				}
			}
		}
  };
}
