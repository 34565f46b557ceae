namespace telmeRex.Utils {
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Linq.Expressions;
    using Newtonsoft.Json;

    /// <summary>
    /// Расширения
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Преобразует булево значение в строковое на указанном языке.
        /// </summary>
        /// <param name="value">Исходное значение.</param>
        /// <param name="cultureName">Культура (локаль)</param>
        /// <returns>Значение переведённое На указанном языке.</returns>
        public static string ToUserFriendlyString(this bool value, string cultureName = null)
        {
            string lang = null;

            if (cultureName == null) {
                cultureName = CultureInfo.InvariantCulture.Name;
            }

            lang = cultureName.Split('-')[0].ToLower();

            switch (lang) {
                case "ru":
                    if (!value) {
                        return "Нет";
                    }
                    return "Да";
                case "en":
                    if (value) {
                        return "Yes";
                    }
                    return "No";
                default:
                    return value.ToString(CultureInfo.CreateSpecificCulture(cultureName));
            }
        }

        /// <summary>
        /// Обрезает строку по краям, если строка пустая, вернёт null.
        /// </summary>
        /// <param name="value">Исходная строка.</param>
        /// <returns>Обрезанная строка или null, если она пустая.</returns>
        public static string TrimOrNull(this string value)
        {
            if (value == null) {
                return value;
            }

            var trimmedString = value.Trim();

            return trimmedString != string.Empty ? trimmedString : null;
        }

        /// <summary>
        /// Очистка исходной строки.
        /// </summary>
        /// <param name="value">Исходная строка.</param>
        /// <returns>Очищенная строка.</returns>
        public static string CleanInput(this string value) {
            if (value == null) {
                return null;
            }

            try {
                return Regex.Replace(Regex.Replace(value, @"[^\w\s@-]", ""), @"\s+", " ");
            }
            catch (Exception) {
                // Invalid Conversion, will do nothing.
                return string.Empty;
            }
        }

        /// <summary>
        /// Вспомогательный метод, для проверки строки на наличие подстроки без учёта регистра.  
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp) {
            return source.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// Метод расширения для преобразования из местного в Utc.
        /// </summary>
        /// <param name="value">Исходное значение.</param>
        /// <returns>Преобразованное в Utc значение.</returns>
        public static TimeSpan ToUniversalTime(this TimeSpan value) {
            var today = DateTime.Today;
            today = new DateTime(today.Ticks, DateTimeKind.Local);
            today = today.Add(value);
            today = today.ToUniversalTime();
            return today.TimeOfDay;
        }

        /// <summary>
        /// Метод расширения для преобразования из местного в Utc.
        /// </summary>
        /// <param name="value">Исходное значение с поддержкой null.</param>
        /// <returns>Преобразованное в Utc значение.</returns>
        public static TimeSpan? ToUniversalTime(this TimeSpan? value) {
            if (!value.HasValue) {
                return null;
            }

            return value.Value.ToUniversalTime();
        }

        /// <summary>
        /// Метод расширения для преобразования TimeSpan из UTC в местное время.
        /// </summary>
        /// <param name="value">Время UTC</param>
        /// <returns>Местное время</returns>
        public static TimeSpan ToLocalTime(this TimeSpan value) {
            var today = DateTime.Today;

            today = new DateTime(today.Ticks, DateTimeKind.Utc);
            today = today.Add(value);
            today = today.ToLocalTime();

            return today.TimeOfDay;
        }

        /// <summary>
        /// Метод расширения для преобразования TimeSpan? из UTC в местное время.
        /// </summary>
        /// <param name="value">Время UTC</param>
        /// <returns>Местное время</returns>
        public static TimeSpan? ToLocalTime(this TimeSpan? value) {
            if (!value.HasValue) {
                return null;
            }

            return value.Value.ToLocalTime();
        }

        /// <summary>
        /// Метод расширения для чтения Body
        /// </summary>
        public static async Task<string> ReadAsStringAsync(this System.IO.Stream requestBody, bool leaveOpen = false)
        {
            using (var reader = new System.IO.StreamReader(requestBody, leaveOpen: leaveOpen))
            {
                var result = await reader.ReadToEndAsync();

                requestBody.Position = 0;
                return result;
            }
        }

        /// <summary>
        /// Форматирует временной интервал в строку с количеством минут и часов
        /// </summary>
        /// <param name="value">Временной интервал</param>
        public static string ToHoursAndMinutes(this TimeSpan? value)
        {
            if (!value.HasValue)
            {
                return String.Empty;
            }

            return $"{(int)value.Value.TotalHours:D2}:{value.Value:mm}";
        }

        /// <summary>
        /// Попытка сериализации свойства в строку
        /// </summary>
        /// <param name="result">Результирующая строка</param>
        /// <returns>Произошла ли сериализация</returns>
        public static bool TrySerialize(this object value, out string result)
        {
            try
            {
                result = JsonConvert.SerializeObject(value);
                return true;
            }
            catch (Exception)
            {
                result = null;
                return false;
            }
        }

        public static string ToStringCustom(this float? value)
        {
            var valueToConvert = !value.HasValue || float.IsInfinity(value.Value) ? 0 : value;
            return valueToConvert.ToString();
        }
    }
}
