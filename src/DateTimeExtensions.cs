namespace telmeRex.Utils {
    using System;

    /// <summary>
    /// Расширения для даты и времени.
    /// </summary>
    public static class DateTimeExtensions {
        /// <summary>
        /// Converts to utc.
        /// </summary>
        /// <param name="dateTimeLocal">The dateTime value.</param>
        /// <param name="timeZone">The time zone.</param>
        /// <returns>UTC date time</returns>
        public static DateTime ToUtc(this DateTime dateTimeLocal, int timeZone) {
            return DateTime.SpecifyKind(dateTimeLocal.AddHours(-timeZone), DateTimeKind.Utc);
        }

        /// <summary>
        /// Converts to local.
        /// </summary>
        /// <param name="dateTimeUtc">The dateTime value.</param>
        /// <param name="timeZone">The time zone.</param>
        /// <returns>Local date time</returns>
        public static DateTime ToLocal(this DateTime dateTimeUtc, int timeZone) {
            return DateTime.SpecifyKind(dateTimeUtc.AddHours(timeZone), DateTimeKind.Local);
        }

        /// <summary>
        /// Помечает дату/время как UTC.
        /// </summary>
        /// <param name="dateTimeUtc">Дата/время.</param>
        /// <returns>Дата/время с пометкой UTC.</returns>
        public static DateTime AsUtc(this DateTime dateTimeUtc) {
            return DateTime.SpecifyKind(dateTimeUtc, DateTimeKind.Utc);
        }
    }
}
