/*
 * Lists the reporting periods with Russian display names, numbered from 0 upward.
 */
using System.ComponentModel;

namespace telmeRex.Utils;

public enum PeriodType
{
	[Description("День")]
	Day = 0,

	[Description("Неделя")]
	Week = 1,

	[Description("Месяц")]
	Month = 2,

	[Description("Год")]
	Year = 3,
}
