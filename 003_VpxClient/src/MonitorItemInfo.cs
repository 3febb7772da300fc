/*
 * Extends ItemInfo with an AlarmMonitorFlags value that the property reads and writes straight
 * through its private field, unchecked.
 */
using EvteTo.CustomControls;
using VpxClient.Alarm;

namespace VpxClient
{
	public class MonitorItemInfo : ItemInfo
	{
		private AlarmMonitorFlags mAlarmMonitorFlags;

		public MonitorItemInfo()
		{
		}

		public AlarmMonitorFlags AlarmMonitorFlags
		{
			get { return mAlarmMonitorFlags; }
			set { mAlarmMonitorFlags = value; }
		}
	}
}
