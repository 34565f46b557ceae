namespace telmeRex.Utils {
    using System;

    /// <summary>
    /// Утилита для работы с карт.
    /// </summary>
    public static class CardUtil {
		/// <summary>
		/// Получить начало периода по правилу начисления.
		/// </summary>
		/// <param name="rule">Правила.</param>
		/// <param name="currentTimeUtc">Текущее время в UTC.</param>
		/// <returns>Начало периода в UTC</returns>
		public static DateTime GetPeriodStartUtc(ChargeRule rule, DateTime currentTimeUtc) {
			switch (rule) {
				case ChargeRule.Day:
					return currentTimeUtc.Date;

				case ChargeRule.Week:
					return Common.GetStartOfTheWeek(currentTimeUtc).ToUniversalTime();

				case ChargeRule.Month:
					return new DateTime(currentTimeUtc.Year, currentTimeUtc.Month, 1, 0, 0, 0, DateTimeKind.Utc);

				default:
					throw new NotSupportedException($"Нет правила начисления для {rule}");
			}
		}
    }
}
