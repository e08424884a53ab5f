/*
 * Weekdays numbered from Monday as 0 to Sunday as 6, unlike System.DayOfWeek.
 */
namespace QuaneRen.MP2003.Globals	{	
	public enum DayOfWeekNum {
	Monday=0,	
	Tuesday=1,	
	Wednesday=2,	
	Thursday=3,	
	Friday=4,
	Saturday=5,	
	Sunday=6
	}
}
