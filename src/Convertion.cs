namespace telmeRex.Utils {
    using Microsoft.Win32;
    using ImageMagick;

    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net.Mail;
    using System.Security.Policy;
    using System.Text;
    using System.Web;

    /// <summary>
    /// Методы преобразования.
    /// </summary>
    public static class Convertion {
        /// <summary>
        /// Парсит строку в Nullable T. Если не получилось, то возвращает null.
        /// https://stackoverflow.com/a/12937429
        /// </summary>
        /// <returns>Nullable T</returns>
        /// <param name="value">Исходная строка.</param>
        public static T? Parse<T>(string value) where T : struct {
            var trimmed = value.TrimOrNull();
            if (string.IsNullOrWhiteSpace(trimmed)) {
                return null;
            }

            try {
                var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(T));
                if (converter != null) {
                    var res = converter.ConvertFromString(trimmed);
                    if(res != null) {
                        return (T)res;
                    }
                }
            }
            catch (FormatException) {
            }
            catch (NotSupportedException) {
            }
            catch (ArgumentException) {
            }

            return null;
        }

        /// <summary>
        /// Попытаться получить из строки валюту. При неудаче null.
        /// </summary>
        /// <param name="value">Исходная строка.</param>
        /// <returns>Валюта или null.</returns>
        public static decimal? ParseCurrency(string value) {
            if (string.IsNullOrWhiteSpace(value.TrimOrNull())) {
                return null;
            }

            try {
                return decimal.Parse(value, NumberStyles.Currency, CultureInfo.GetCultureInfo("Ru-ru"));
            }
            catch (FormatException) {
            }

            return null;
        }

        /// <summary>
        /// Попытаться преобразовать строку в DateTime.
        /// </summary>
        /// <param name="value">Значение.</param>
        /// <returns>Дата/время.</returns>
        public static DateTime? ParseDateTime(string value) {
            var trimmedString = value.TrimOrNull();
            if (string.IsNullOrWhiteSpace(trimmedString)) {
                return null;
            }

            DateTime dateTime;
            if (DateTime.TryParse(trimmedString, out dateTime)) {
                return dateTime;
            }

            return null;
        }

        /// <summary>
        /// Конвертировать дату в формат linux.
        /// </summary>
        /// <param name="dateUtc">Дата.</param>
        /// <returns>Линуксовое время.</returns>
        public static int ConvertToLinuxTime(DateTime dateUtc) {
            return (int)dateUtc.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
        }

        /// <summary>
        /// Из линукс-го времени парсим дату.
        /// </summary>
        /// <param name="linuxTime">Линукс-овое время.</param>
        /// <returns>Дата в UTC.</returns>
        public static DateTime ParseDateFromLinuxTime(int linuxTime) {
            return new DateTime(1970, 1, 1).AddSeconds(linuxTime);
        }

        /// <summary>
        /// Преобразовать номер телефона в строку со скобками.
        /// </summary>
        /// <param name="phone">Телефон.</param>
        /// <returns>Строку с телефоном в скобках.</returns>
        public static string PhoneToStringWithBrackets(string phone) {
            if (string.IsNullOrEmpty(phone)) {
                return null;
            }

            return $"+7 ({phone.Substring(1, 3)}) {phone.Substring(4, 3)}-{phone.Substring(7, 2)}-{phone.Substring(9, 2)}";
        }

        /// <summary>
        /// Отфильтровать телефон от лишних символов.
        /// </summary>
        /// <param name="str">Исходная строка с телефоном.</param>
        /// <returns></returns>
        public static string StringToPhone(string str) {
            if (!string.IsNullOrEmpty(str)) {
                return
                    str.Replace("+", string.Empty)
                    .Replace("(", string.Empty)
                    .Replace(")", string.Empty)
                    .Replace("-", string.Empty)
                    .Replace(" ", string.Empty);
            }

            return null;
        }

        /// <summary>
        /// Преобразуем строку в число.
        /// Если строка - XXXXXXXXXXXXXXXX - возвращаем null.
        /// </summary>
        /// <param name="cardNumberString">The card number string.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">Incorrect card number format </exception>
        public static uint? CardNumberWithXXXCheck(string cardNumberString) {
            // XXXXXXXXXXXXXXXX - передают далеко не всегда номер карты
            // простая проверка иначе может при преобразовании в uint бросить исключение
            uint? cardNumber = null;
            if (cardNumberString != "XXXXXXXXXXXXXXXX") {
                uint number;
                if (!uint.TryParse(cardNumberString, NumberStyles.HexNumber, null, out number)) {
                    throw new Exception("CardNumberWithXXXCheck Incorrect card number format: " + cardNumberString);
                }

                cardNumber = number;
            }

            return cardNumber;
        }

        /// <summary>
        /// Получаем значение даты/времени из строк
        /// </summary>
        /// <param name="date">Дата в формате: yyyy-mm-dd</param>
        /// <param name="time">Время в формате: hh:mm:ss.fff</param>
        /// <returns>
        /// Дата/время
        /// </returns>
        /// <exception cref="System.Exception">Incorrect dateTime format </exception>
        public static DateTime GetDateTime(string date, string time) {
            DateTime dateTime;

            string dateTimestring = date + " " + time;

            if (!DateTime.TryParse(dateTimestring, out dateTime)) {
                throw new Exception("GetDateTime Incorrect dateTime format: " + dateTimestring);
            }

            return dateTime;
        }

        /// <summary>
        /// Преобразуем строку в int.
        /// </summary>
        /// <param name="value">Исходное значение в строковом представлении.</param>
        /// <returns>Целочисленное значение.</returns>
        /// <exception cref="System.Exception">Incorrect value format </exception>
        public static int GetInt(string value) {
            int result;
            if (!int.TryParse(value, out result)) {
                throw new Exception("GetInt Incorrect value format : " + value);
            }
            return result;
        }

        /// <summary>
        /// Преобразуем строку в short.
        /// </summary>
        /// <param name="value">Исходное значение в строковом представлении.</param>
        /// <returns>Целочисленное значение.</returns>
        /// <exception cref="System.Exception">Incorrect value format </exception>
        public static short GetInt16(string value) {
            short result;
            if (!short.TryParse(value, out result)) {
                throw new Exception("GetShort Incorrect value format : " + value);
            }
            return result;
        }

        /// <summary>
        /// Получить склонение для числа, независимо больше 100.
        /// </summary>
        /// <param name="number">Число для которого требуется склонение.</param>
        /// <param name="nominativ">Число в начальной форме.</param>
        /// <param name="genetiv">Число в родительном падеже.</param>
        /// <param name="plural">Множественное число.</param>
        /// <returns></returns>
        public static string GetDeclension(int number, string nominativ, string genetiv, string plural) {
            number = number % 100;
            if ((number >= 11) && (number <= 19)) {
                return plural;
            }

            var i = number % 10;
            switch (i) {
                case (1):
                    return nominativ;
                case (2):
                case (3):
                case (4):
                    return genetiv;
                default:
                    return plural;
            }
        }

        /// <summary>
        /// Конвертирует время в (string) 00:00.
        /// </summary>
        /// <param name="time">Время местное (целочисленное)</param>
        /// <returns></returns>
        public static string ConvrTimeFormatString(int time) {
            if (time == 0) {
                return string.Empty;
            }

            TimeSpan tSTime = TimeSpan.FromMinutes(time);

            return String.Format("{0:D2}:{1:D2}", tSTime.Hours,
               tSTime.Minutes);
        }

        /// <summary>
        /// Перевести из TimeSpan в строку (00:00)
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string ConvertTimeToString(TimeSpan? time) {
            if (time == null) {
                return string.Empty;
            }

            return String.Format("{0:D2}:{1:D2}", time.Value.Hours,
                time.Value.Minutes);
        }

        /// <summary>
        /// Преобразует строку в TimeSpan.
        /// </summary>
        /// <param name="value">Строка для преобразования (00:00)</param>
        /// <returns>Преобразованное значение</returns>
        public static TimeSpan? ConvertStringToTime(string value) {
            if (!string.IsNullOrEmpty(value)) {
                return TimeSpan.Parse(value);
            }

            return null;
        }

        /// <summary>
        /// Преобразует время в строку часы:минуты для сравнения даты создания блюда (00:00)
        /// </summary>
        /// <param name="timestr">Строка для преобразования в минуты</param>
        /// <returns>Преобразованное значение</returns>
        public static int ConvertTimeStringToInt(string timestr) {
            if (!string.IsNullOrEmpty(timestr)) {
                return (int)TimeSpan.Parse(timestr).TotalMinutes;
            }

            return 0;
        }

        /// <summary>
        /// Получить строковое представление дня недели.
        /// </summary>
        /// <param name="dayOfWeek">День недели.</param>
        /// <returns>День недели в строковом представлении.</returns>
        public static string GetRussianDayOfWeek(DayOfWeek dayOfWeek) {
            var culture = new CultureInfo("ru-RU");
            return culture.DateTimeFormat.GetDayName(dayOfWeek);
        }

        /// <summary>
        /// Преобразовать дату в строковое представление для указанной культуры.
        /// </summary>
        /// <param name="dateTime">Дата/время.</param>
        /// <param name="format">Формат строки.</param>
        /// <param name="culture">Наименование культуры.</param>
        /// <returns>Строковое представление даты.</returns>
        public static string DateToString(DateTime dateTime, string format, string culture = "Ru-ru") {
            return dateTime.ToString(format, CultureInfo.GetCultureInfo(culture));
        }

        /// <summary>
        /// Получит сумму разложенную по разрядам.
        /// </summary>
        /// <param name="sum">Исходная сумма.</param>
        /// <param name="currencySymbol">Символ валюты.</param>
        /// <returns>Сумма по разрядам.</returns>
        public static string DecimalToSumString(decimal sum, string currencySymbol = "₽") {
            var f = CultureInfo.CurrentCulture.NumberFormat;
            f = (NumberFormatInfo)f.Clone();
            f.CurrencySymbol = string.Empty;

            string total = Math.Abs(sum) % 1 > 0
                ? string.Format(f, "{0:C2}", sum)
                : string.Format(f, "{0:C0}", sum);

            return $"{total.Trim()} {currencySymbol}";
        }

        /// <summary>
        /// Преобразовать e-mail в валидый и проверить его корректность. Если e-mail не валиден, то вернёт null.
        /// </summary>
        /// <param name="email">Исходный e-mail.</param>
        /// <returns>e-mail или null, если не валиден.</returns>
        public static string ToValidEmail(string email) {
            try {
                email = email.TrimOrNull();
                var mailAddress = new MailAddress(email);
                return mailAddress.Address == email ? email : null;
            }
            catch {
                return null;
            }
        }


        /// <summary>
        /// Replaces the new line characters with line breaks.
        /// </summary>
        /// <param name="text">Текст, в котором нужно преобразовать переносы строк для Html.</param>
        /// <returns>The text with each linebreaks converted to br element.</returns>
        public static string ConvertNewLineToHtmlBreaks(string text) {
            if (string.IsNullOrEmpty(text)) {
                return text;
            }

            var result = new StringBuilder();
            var split = text.Split('\n');
            for (var i = 0; i < split.Length; i++) {
                if (i > 0) {
                    result.Append("<br/>\n");
                }

                result.Append(HttpUtility.HtmlEncode(split[i]));
            }

            return result.ToString();
        }

        /// <summary>
        /// Convert string of Id's for services with comma for List<int>
        /// </summary>
        /// <param name="idsInString">List of Id's in string with comma</param>
        /// <returns></returns>
        public static List<int> ConvertStringToIntList(string idsInString) {
            List<int> idsList = new List<int>();
            if (!string.IsNullOrEmpty(idsInString)) {
                foreach (string id in idsInString.Split(',')) {
                    idsList.Add(Convert.ToInt32(id));
                }
            }
            return idsList;
        }

        /// <summary>
        /// Convert string of Id's for services with comma for List<string>
        /// </summary>
        /// <param name="idsInString">List of Id's in string with comma</param>
        /// <returns></returns>
        public static List<string> ConvertStringToList(string idsInString) {
            List<string> idsList = new List<string>();
            if (!string.IsNullOrEmpty(idsInString)) {
                foreach (string id in idsInString.Split(',')) {
                    idsList.Add(id);
                }
            }
            return idsList;
        }

        /// <summary>
        /// Получить строковое представление дня недели.
        /// </summary>
        /// <param name="dayOfWeek">День недели.</param>
        /// <returns>День недели в строковом представлении.</returns>
        public static string GetShortRussianDayOfWeek(DayOfWeek dayOfWeek) {
            var culture = new CultureInfo("ru-RU");
            return culture.DateTimeFormat.GetAbbreviatedDayName(dayOfWeek);
        }
    }
}
