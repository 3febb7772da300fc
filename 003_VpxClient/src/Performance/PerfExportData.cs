/*
 * Performance export contract. The displayed metrics are set and read as a MetricIdArray.
 * SetSelections sets the range and the metric group together, while each is read back separately.
 * The contract also exposes the available ranges and groups, counter data, the managed object, the
 * chart type and two boolean UI switches.
 */
using System.Collections;
using System.Windows.Forms;
using Vmomi;
using static Vmomi.PerformanceManager;

namespace VpxClient.Performance
{
	public interface PerfExportData
	{
		void SetDisplayedMetrics (MetricIdArray metrics);
		MetricIdArray GetDisplayedMetrics ();

		void SetSelections (PerformanceView.RangeItem range, PerformanceView.MetricGroupItem group);
		PerformanceView.MetricGroupItem SelectedGroup {get;}
		PerformanceView.RangeItem SelectedRange {get;}
		ArrayList TimeRanges {get;}
		ArrayList MetricGroups {get;}
		PerfCounterData CounterData {get;}
		FormSelectMetrics CustomizeForm {get; set;}
		VirtualInfrastructure.ManagedObject ManagedObject {get;}

		bool ShowApply ();
		bool EnableMetricSelect ();

		PerformanceView.PerfChartTypes ChartType {get; set;}
	}
}
