namespace telmeRex.Utils {

	using System;

	/// <summary>
	/// Временной период с датами начала и завершения.
	/// </summary>
	public class CalculatedPeriod {
		public DateTime Start { get; set; }
		public DateTime End { get; set; }

		/// <summary>
		/// Получить временной период по типу.
		/// </summary>
		/// <param name="date">Дата для которой получается период.</param>
		/// <param name="type">Тип внутреннего периода.</param>
		/// <returns>Временной период.</returns>
		public static CalculatedPeriod GetPeriodByType(DateTime date, PeriodType type) {
			switch (type) {
				case PeriodType.Day: {
					DateTime start = new DateTime(date.Year, date.Month, date.Day);
					DateTime end = start;
					return new CalculatedPeriod { Start = start, End = end };
				}
				case PeriodType.Week: {
					DateTime start = Common.GetStartOfTheWeek(date).Date;
					DateTime end = start.AddDays(6).Date;
					return new CalculatedPeriod { Start = start, End = end };
				}
				case PeriodType.Month: {
					DateTime start = new DateTime(date.Year, date.Month, 1);
					DateTime end = start.AddMonths(1).AddDays(-1);
					return new CalculatedPeriod { Start = start, End = end };
				}
				case PeriodType.Year: {
					DateTime start = new DateTime(date.Year, 1, 1);
					DateTime end = start.AddYears(1).AddDays(-1);
					return new CalculatedPeriod { Start = start, End = end };
				}
				default:
					return null;
			}
		}

		/// <summary>
		/// Получить период по правилу начисления.
		/// </summary>
		/// <param name="date">Дата для которой получается временной период.</param>
		/// <param name="rule">Правило начисления.</param>
		/// <returns></returns>
		public static CalculatedPeriod GetPeriodByRule(DateTime date, ChargeRule rule) {
			switch (rule) {
				case ChargeRule.Day:
					return GetPeriodByType(date, PeriodType.Day);

				case ChargeRule.Week:
					return GetPeriodByType(date, PeriodType.Week);

				case ChargeRule.Month:
					return GetPeriodByType(date, PeriodType.Month);

				default:
					return null;
			}
		}

		/// <summary>
		/// Получить строковое представление левила начисления.
		/// </summary>
		/// <param name="rule">Правило начисления.</param>
		/// <returns></returns>
		public static string GetChargeRuleText(ChargeRule rule) {
			switch (rule)
			{
				case ChargeRule.Day:
					return "день";

				case ChargeRule.Week:
					return "неделю";

				case ChargeRule.Month:
					return "месяц";

				default:
					throw new ArgumentOutOfRangeException("rule", rule, null);
			}
		}

		/// <summary>
		/// Получить период (неделя).
		/// </summary>
		/// <param name="date">Дата.</param>
		/// <returns>Период.</returns>
		public static CalculatedPeriod GetWeekPeriod(DateTime date) {
			return GetPeriodByRule(date, ChargeRule.Week);
		}

		/// <summary>
		/// Получить временной период по правилу на основе местного времени.
		/// </summary>
		/// <param name="date">Дата для которой получается временной период.</param>
		/// <param name="rule">Правило начисления.</param>
		/// <returns>Временной период.</returns>
		public static CalculatedPeriod GetPeriodByRuleWithTimeUtc(DateTime date, ChargeRule rule) {
			var period = GetPeriodByRule(date, rule);

			if (period == null) {
				return null;
			}

			return new CalculatedPeriod {
				Start = period.Start.ToUniversalTime()
				,
				End = period.End.AddDays(1).AddMilliseconds(-1).ToUniversalTime()
			};
		}

		/// <summary>
		/// Получить временной период по типу на основе местного времени.
		/// </summary>
		/// <param name="date">Дата для которой получается временной период.</param>
		/// <param name="type">Тип внутреннего периода.</param>
		/// <param name="timeZone">Сдвиг события по времени (в часах).</param>
		/// <returns>Тименной период.</returns>
		public static CalculatedPeriod GetPeriodByTypeWithTimeUtc(DateTime date, PeriodType type, int timeZone) {
			var period = GetPeriodByType(date, type);

			if (period == null) {
				return null;
			}

			return new CalculatedPeriod {
				Start = period.Start.ToUtc(timeZone)
				, 
				End = period.End.AddDays(1).AddMilliseconds(-1).ToUtc(timeZone)
			};
		}

		/// <summary>
		/// Получить временной диапазон с учётом количества периодов.
		/// </summary>
		/// <param name="date">Дата от которой строится диапазон в глубь веков.</param>
		/// <param name="rule">Правило начисления.</param>
		/// <param name="amount">Количество прошедших периодов.</param>
		/// <returns>Временной период.</returns>
		public static CalculatedPeriod GetPastPeriodsWithAmount(DateTime date, ChargeRule rule, byte amount)
		{
			var end = date.Date;
			DateTime start;

			switch (rule) {
				case ChargeRule.Day: {
					start = end.AddDays(- amount + 1);
					break;
				}
				case ChargeRule.Week: {
					end = Common.GetStartOfTheWeek(date).Date.AddDays(6);
					start = end.AddDays(- 7 * amount).AddDays(1);

					break;
				}
				case ChargeRule.Month: {
					end = new DateTime(date.Year, date.Month, 1).AddMonths(1).AddDays(-1);
					start = new DateTime(date.Year, date.Month, 1).AddMonths(1).AddMonths(- amount);
					break;
				}
				default:
					return null;
			}

			return new CalculatedPeriod {
				Start = start.ToUniversalTime()
				, 
				End = end.AddDays(1).AddMilliseconds(-1).ToUniversalTime()
			};
		}
	}
}
