/*
 * Checks how CalculatedPeriod, Common, CardUtil and ChargeRuleUtils turn a moment into day, week,
 * month and year periods. A module initializer sets the zone before any test runs, so local time
 * is UTC+5 with no daylight saving; the expected UTC boundaries depend on that. Plain periods are
 * whole local dates. The WithTimeUtc and past-period variants run from local midnight to one
 * millisecond before the next local midnight, shifted to UTC. Enum values that match no case give
 * null from CalculatedPeriod but throw from CardUtil and ChargeRuleUtils.
 */
namespace telmeRex.Utils.Tests {
    using System;
    using System.Runtime.CompilerServices;
    using Xunit;

    public static class TimeZoneSetup {
        // Все тесты идут в поясе UTC+5 без перехода на летнее время.
        [ModuleInitializer]
        internal static void Init() {
            // .NET reads TZ on Unix. ClearCachedData drops any local zone already loaded, so the
            // new value takes effect.
            Environment.SetEnvironmentVariable("TZ", "Asia/Yekaterinburg");
            TimeZoneInfo.ClearCachedData();
        }
    }

    public class PeriodTests {
        /// <summary>
        /// A Sunday afternoon is the last day of its week, which checks that weeks start on Monday.
        /// </summary>
        private static readonly DateTime Sunday = new DateTime(2026, 12, 27, 15, 0, 0);

        [Fact]
        public void CalendarPeriodsStartOnMondayAndCoverWholeUnits() {
            var week = CalculatedPeriod.GetPeriodByType(Sunday, PeriodType.Week);
            // The week of Sunday the 27th starts on Monday the 21st, and a Monday maps to itself.
            Assert.Equal((new DateTime(2026, 12, 21), new DateTime(2026, 12, 27)), (week.Start, week.End));
            Assert.Equal(new DateTime(2026, 12, 21), Common.GetStartOfTheWeek(Sunday));
            Assert.Equal(new DateTime(2026, 12, 21), Common.GetStartOfTheWeek(new DateTime(2026, 12, 21)));
            Assert.Equal(week.Start, CalculatedPeriod.GetWeekPeriod(Sunday).Start);

            var day = CalculatedPeriod.GetPeriodByType(Sunday, PeriodType.Day);
            Assert.Equal((Sunday.Date, Sunday.Date), (day.Start, day.End));
            var month = CalculatedPeriod.GetPeriodByRule(new DateTime(2026, 2, 10), ChargeRule.Month);
            // The February month ends on the 28th, so the month end comes from the calendar rather
            // than a fixed length.
            Assert.Equal((new DateTime(2026, 2, 1), new DateTime(2026, 2, 28)), (month.Start, month.End));
            var year = CalculatedPeriod.GetPeriodByType(Sunday, PeriodType.Year);
            Assert.Equal((new DateTime(2026, 1, 1), new DateTime(2026, 12, 31)), (year.Start, year.End));

            // Casting 9 to either enum makes a value with no matching case.
            Assert.Null(CalculatedPeriod.GetPeriodByType(Sunday, (PeriodType)9));
            Assert.Null(CalculatedPeriod.GetPeriodByRule(Sunday, (ChargeRule)9));
        }

        [Fact]
        public void UtcRangesCoverLocalPeriods() {
            var day = CalculatedPeriod.GetPeriodByRuleWithTimeUtc(Sunday, ChargeRule.Day);
            // Local midnight at UTC+5 is 19:00 UTC on the day before. The end is one millisecond
            // short of the next local midnight.
            Assert.Equal(new DateTime(2026, 12, 26, 19, 0, 0, DateTimeKind.Utc), day.Start);
            Assert.Equal(new DateTime(2026, 12, 27, 18, 59, 59, 999, DateTimeKind.Utc), day.End);

            // The third argument sets the offset: at UTC+3 the December month starts at 21:00 UTC
            // on 30 November.
            var month = CalculatedPeriod.GetPeriodByTypeWithTimeUtc(Sunday, PeriodType.Month, 3);
            Assert.Equal(new DateTime(2026, 11, 30, 21, 0, 0, DateTimeKind.Utc), month.Start);
            Assert.Equal(new DateTime(2026, 12, 31, 20, 59, 59, 999, DateTimeKind.Utc), month.End);
            Assert.Null(CalculatedPeriod.GetPeriodByRuleWithTimeUtc(Sunday, (ChargeRule)9));
        }

        [Fact]
        public void PastPeriodsEndWithTheCurrentOne() {
            // The amount includes the current period. Two weeks start on local Monday the 14th,
            // three days on the 25th, and three months on 1 October, each shown as UTC.
            var weeks = CalculatedPeriod.GetPastPeriodsWithAmount(Sunday, ChargeRule.Week, 2);
            Assert.Equal(new DateTime(2026, 12, 13, 19, 0, 0), weeks.Start);
            Assert.Equal(new DateTime(2026, 12, 27, 18, 59, 59, 999), weeks.End);

            var days = CalculatedPeriod.GetPastPeriodsWithAmount(Sunday, ChargeRule.Day, 3);
            Assert.Equal(new DateTime(2026, 12, 24, 19, 0, 0), days.Start);

            var months = CalculatedPeriod.GetPastPeriodsWithAmount(Sunday, ChargeRule.Month, 3);
            Assert.Equal(new DateTime(2026, 9, 30, 19, 0, 0), months.Start);
            Assert.Equal(new DateTime(2026, 12, 31, 18, 59, 59, 999), months.End);
            Assert.Null(CalculatedPeriod.GetPastPeriodsWithAmount(Sunday, (ChargeRule)9, 1));
        }

        [Fact]
        public void ChargeRulesGivePeriodStartAndText() {
            var sundayUtc = DateTime.SpecifyKind(Sunday, DateTimeKind.Utc);
            // The UTC input is taken at its own date with no zone shift. Sunday gives itself for a
            // day, Monday the 21st for a week and the 1st for a month.
            Assert.Equal(Sunday.Date, CardUtil.GetPeriodStartUtc(ChargeRule.Day, sundayUtc));
            Assert.Equal(new DateTime(2026, 12, 21), CardUtil.GetPeriodStartUtc(ChargeRule.Week, sundayUtc));
            Assert.Equal(new DateTime(2026, 12, 1), CardUtil.GetPeriodStartUtc(ChargeRule.Month, sundayUtc));
            Assert.Throws<NotSupportedException>(() => CardUtil.GetPeriodStartUtc((ChargeRule)9, sundayUtc));

            // Both helpers give the rule's Russian word. An unknown rule throws here, just as it
            // does in GetPeriodStartUtc.
            Assert.Equal("неделю", ChargeRuleUtils.GetChargeRuleText(ChargeRule.Week));
            Assert.Equal("месяц", CalculatedPeriod.GetChargeRuleText(ChargeRule.Month));
            Assert.Throws<ArgumentOutOfRangeException>(() => ChargeRuleUtils.GetChargeRuleText((ChargeRule)9));
        }
    }
}
