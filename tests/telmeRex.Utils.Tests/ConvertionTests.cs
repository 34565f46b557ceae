/*
 * Pins down how Convertion and the related extension methods read user text and write output.
 * Tests that depend on number or date layout first set the current culture to ru-RU, because comma
 * decimals, spaced thousands and day.month order follow it. The time-of-day conversions rely on
 * the UTC+5 zone that is set for the whole test module. Parse-style methods give null on bad text,
 * while Get-style methods throw.
 */
namespace telmeRex.Utils.Tests {
    using System;
    using System.Globalization;
    using Xunit;

    public class ConvertionTests {
        [Fact]
        public void InputTextIsParsedOrRejected() {
            // The culture is set inside the test, so the comma separator and day.month.year order
            // apply to the calls that follow.
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");

            Assert.Equal(42, Convertion.Parse<int>(" 42 "));
            Assert.Null(Convertion.Parse<int>("x"));
            Assert.Null(Convertion.Parse<Guid>(" "));
            // Currency text may hold a space as thousands separator, a comma for decimals and a
            // ruble sign.
            Assert.Equal(1234.56m, Convertion.ParseCurrency("1 234,56 ₽"));
            Assert.Null(Convertion.ParseCurrency("сто"));
            Assert.Equal(new DateTime(2026, 12, 23, 10, 30, 0), Convertion.ParseDateTime("23.12.2026 10:30"));
            Assert.Null(Convertion.ParseDateTime("вчера"));
            Assert.Equal(new DateTime(2026, 12, 23, 10, 30, 15, 250), Convertion.GetDateTime("2026-12-23", "10:30:15.250"));
            // Month 13 makes GetDateTime throw. Assert.Throws demands the exact Exception type, so
            // a derived exception would fail this test.
            Assert.Throws<Exception>(() => Convertion.GetDateTime("2026-13-23", "10:30"));
        }

        [Fact]
        public void NumbersAndListsFromText() {
            Assert.Equal(-15, Convertion.GetInt("-15"));
            Assert.Throws<Exception>(() => Convertion.GetInt("15a"));
            Assert.Equal((short)300, Convertion.GetInt16("300"));
            Assert.Throws<Exception>(() => Convertion.GetInt16("40000"));

            // The card text is read as hex, so 1E240 becomes 123456. A string made only of X gives
            // null, but X mixed with digits throws.
            Assert.Equal(123456u, Convertion.CardNumberWithXXXCheck("1E240"));
            Assert.Null(Convertion.CardNumberWithXXXCheck("XXXXXXXXXXXXXXXX"));
            Assert.Throws<Exception>(() => Convertion.CardNumberWithXXXCheck("XXXX1234"));

            // Int list parsing trims the items, but the string list keeps them as they are, so "
            // b" keeps its leading space.
            Assert.Equal(new[] { 1, 22, 3 }, Convertion.ConvertStringToIntList("1, 22,3"));
            Assert.Empty(Convertion.ConvertStringToIntList(null));
            Assert.Equal(new[] { "a", " b" }, Convertion.ConvertStringToList("a, b"));

            Assert.Equal("user@mail.ru", Convertion.ToValidEmail(" user@mail.ru "));
            // An address wrapped in a display name is not accepted.
            Assert.Null(Convertion.ToValidEmail("Иван <user@mail.ru>"));
            Assert.Null(Convertion.ToValidEmail(null));
        }

        [Fact]
        public void OutputIsFormattedForRussianClients() {
            CultureInfo.CurrentCulture = new CultureInfo("ru-RU");

            // Phones are stored as bare digits with the leading 7, and the bracketed form is
            // rebuilt from those digits.
            Assert.Equal("79123456789", Convertion.StringToPhone("+7 (912) 345-67-89"));
            Assert.Equal("+7 (912) 345-67-89", Convertion.PhoneToStringWithBrackets("79123456789"));
            Assert.Null(Convertion.PhoneToStringWithBrackets(""));

            // 90 minutes gives 01:30, but zero gives an empty string rather than 00:00.
            Assert.Equal("01:30", Convertion.ConvrTimeFormatString(90));
            Assert.Equal(string.Empty, Convertion.ConvrTimeFormatString(0));
            Assert.Equal("09:05", Convertion.ConvertTimeToString(new TimeSpan(9, 5, 0)));
            Assert.Equal(new TimeSpan(9, 5, 0), Convertion.ConvertStringToTime("09:05"));
            Assert.Null(Convertion.ConvertStringToTime(null));
            // 09:05 is 9 × 60 + 5 = 545 minutes.
            Assert.Equal(545, Convertion.ConvertTimeStringToInt("09:05"));
            Assert.Equal("09:05", ((TimeSpan?)new TimeSpan(9, 5, 0)).ToHoursAndMinutes());

            // Russian plural choice: 121 ends in 1 but not in 11, so it takes the first form. 3
            // takes the second form. 112 ends in 12, so the teens rule gives the third form.
            Assert.Equal("рубль", Convertion.GetDeclension(121, "рубль", "рубля", "рублей"));
            Assert.Equal("рубля", Convertion.GetDeclension(3, "рубль", "рубля", "рублей"));
            Assert.Equal("рублей", Convertion.GetDeclension(112, "рубль", "рубля", "рублей"));
            Assert.Equal("понедельник", Convertion.GetRussianDayOfWeek(DayOfWeek.Monday));
            Assert.Equal("пн", Convertion.GetShortRussianDayOfWeek(DayOfWeek.Monday));
            Assert.Equal("23 декабря", Convertion.DateToString(new DateTime(2026, 12, 23), "d MMMM"));

            // Sums use a non-breaking space as thousands separator. 1234.5 shows two decimal
            // places, while 1234 with a custom sign shows none.
            Assert.Equal("1\u00a0234,50 ₽", Convertion.DecimalToSumString(1234.5m));
            Assert.Equal("1\u00a0234 $", Convertion.DecimalToSumString(1234m, "$"));
            // The text is HTML-encoded before each newline gets a br tag, so < becomes &lt; and
            // the newline itself stays.
            Assert.Equal("a&lt;b<br/>\nc", Convertion.ConvertNewLineToHtmlBreaks("a<b\nc"));
            Assert.Equal("1,5", ((float?)1.5f).ToStringCustom());
            // A non-finite value is written as 0.
            Assert.Equal("0", ((float?)float.PositiveInfinity).ToStringCustom());
        }

        [Fact]
        public void TimesMoveBetweenZonesAndUnixTime() {
            var noon = new DateTime(2026, 12, 23, 12, 0, 0);
            // ToUtc subtracts the given offset in hours, so noon at UTC+5 is 07:00 and is marked
            // Utc. ToLocal adds the offset and marks the result Local.
            Assert.Equal(new DateTime(2026, 12, 23, 7, 0, 0, DateTimeKind.Utc), noon.ToUtc(5));
            Assert.Equal(DateTimeKind.Utc, noon.ToUtc(5).Kind);
            Assert.Equal(new DateTime(2026, 12, 23, 15, 0, 0), noon.ToLocal(3));
            Assert.Equal(DateTimeKind.Local, noon.ToLocal(3).Kind);
            Assert.Equal(DateTimeKind.Utc, noon.AsUtc().Kind);

            // 1767225600 is exactly midnight UTC of that day. This shows the unspecified input is
            // counted as UTC, not as local UTC+5 time.
            Assert.Equal(1767225600, Convertion.ConvertToLinuxTime(new DateTime(2026, 1, 1)));
            Assert.Equal(new DateTime(2026, 1, 1), Convertion.ParseDateFromLinuxTime(1767225600));

            // Тесты идут в поясе UTC+5.
            Assert.Equal(new TimeSpan(5, 0, 0), new TimeSpan(10, 0, 0).ToUniversalTime());
            // Times of day shift by the five-hour zone offset and wrap past midnight. 02:00 local
            // is 21:00 UTC, and 21:00 UTC is 02:00 local.
            Assert.Equal(new TimeSpan(21, 0, 0), ((TimeSpan?)new TimeSpan(2, 0, 0)).ToUniversalTime());
            Assert.Equal(new TimeSpan(2, 0, 0), new TimeSpan(21, 0, 0).ToLocalTime());
            Assert.Null(((TimeSpan?)null).ToLocalTime());
            Assert.Null(((TimeSpan?)null).ToUniversalTime());
        }
    }
}
