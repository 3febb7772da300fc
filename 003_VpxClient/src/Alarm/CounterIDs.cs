/*
 * Short string keys naming the CPU, memory, network and disk counters.
 */
using System;
namespace VpxClient.Alarm
{
	public class CounterIDs
	{
		public static string CPU = "cpu";
		public static string Memory = "mem";
		public static string Network = "net";
		public static string Disk = "disk";
	}
}
