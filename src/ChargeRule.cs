/*
 * Lists the charge rules: how often a card is charged, numbered from 0 upward.
 */
using System.ComponentModel;

namespace telmeRex.Utils;

public enum ChargeRule
{
	[Description("День")]
	Day = 0,

	[Description("Неделя")]
	Week = 1,

	[Description("Месяц")]
	Month = 2,
}
