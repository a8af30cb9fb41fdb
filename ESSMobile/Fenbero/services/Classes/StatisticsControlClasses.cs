/*
 * Groups the enums that choose what statistics and dashboard screens show: at-a-glance control and
 * week-view row types, statistics views and slot groupings, dashboard layouts, and comparison
 * periods and baselines. Every enum here uses implicit numbering from 0 in declared order.
 */
namespace Fenbero.services.Classes
{
    public enum AtAGlanceControlType
    {
        Targets,
        Tasks,
        Messages,
        Schedule,
        Rankings,
        Events,
        SalesLeadership,
        Communications
    }

	/// <summary>
	/// Stored as a byte rather than an int, so the four values take 0 to 3 in one byte.
	/// </summary>
	public enum AtAGlanceWeekViewRowType : byte
	{
		Tasks,
		Events,
		Targets,
		Employees
	}

    public enum StatisticsViews
    {
        None,
        Grid,
        Chart,
        Compare,
        CompareChart,
        Employees
    }

    public enum StatisticsSlotViews
    {
        Slots,
        Stores,
        Segments,
        Locations,
        Weeks
    }

    public enum DashboardViewType
    {
        Values,
        Classic,
        Charts,
        Gauges,
        Executive,
        Pie,
        Progress,
        ValuesChart,
        Leaderboards,
        Quadrant
    }

    public enum ComparisonTimePeriod
    {
        Week,
        Period,
        Quarter,
        Season,
        Year
    }

    /// <summary>
    /// Prior, LastYear or a Specific chosen period as the comparison baseline.
    /// </summary>
    public enum StatisticsComparisons
    {
        Prior,
        LastYear,
        Specific
    }
}
