namespace telmeRex.Utils {
    using System;

    /// <summary>
    /// Инструметы для работы с <see cref="ChargeRule"/>.
    /// </summary>
    public static class ChargeRuleUtils {
        /// <summary>
        /// Получить строковое представление <see cref="ChargeRule"/>.
        /// </summary>
        /// <param name="rule">Входящее правило.</param>
        /// <returns></returns>
        public static string GetChargeRuleText(ChargeRule rule) {
            switch (rule) {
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
    }
}
