/*
 * Checks the date helpers in GeneralUtilities: week, year and month comparisons, month
 * abbreviations, rounding to the half hour, and how a due date is classified against today.
 */
using System;
using IXVEVO.Cachalote.Services;
using IXVEVO.Cachalote.Services.Shared;
using Xunit;

namespace IXVEVO.Cachalote.Tests
{
    public class GeneralUtilitiesTests
    {
        [Fact]
        public void DateHelpers()
        {
            var wednesday = new DateTime(2026, 12, 16);
            // GetDateOfSaturday returns the Saturday closing a Sunday-to-Saturday week. A
            // Wednesday, that week's Sunday and the Saturday itself all give the same Saturday.
            Assert.Equal(new DateTime(2026, 12, 19), GeneralUtilities.GetDateOfSaturday(wednesday));
            Assert.Equal(new DateTime(2026, 12, 19), GeneralUtilities.GetDateOfSaturday(new DateTime(2026, 12, 13)));
            Assert.Equal(new DateTime(2026, 12, 19), GeneralUtilities.GetDateOfSaturday(new DateTime(2026, 12, 19)));
            // Next Saturday is seven days after the Saturday that GetDateOfSaturday returns.
            Assert.Equal(new DateTime(2026, 12, 26), GeneralUtilities.GetDateOfNextSaturday(wednesday));

            Assert.True(GeneralUtilities.CheckIsSameYear(wednesday, new DateTime(2026, 1, 1)));
            Assert.False(GeneralUtilities.CheckIsSameYear(wednesday, new DateTime(2027, 12, 16)));
            Assert.True(GeneralUtilities.CheckIsSameYearAndMonth(wednesday, new DateTime(2026, 12, 1)));
            Assert.False(GeneralUtilities.CheckIsSameYearAndMonth(wednesday, new DateTime(2025, 12, 16)));
            // True only when the second date falls in the month after the first within the same
            // year. A December-to-January pair and two dates in the same month are both false.
            Assert.True(GeneralUtilities.CheckIsSameYearAndNextMonth(new DateTime(2026, 11, 30), wednesday));
            Assert.False(GeneralUtilities.CheckIsSameYearAndNextMonth(wednesday, new DateTime(2027, 1, 5)));
            Assert.False(GeneralUtilities.CheckIsSameYearAndNextMonth(wednesday, new DateTime(2026, 12, 20)));

            Assert.Equal("Jan", GeneralUtilities.GetMonthShortName(1));
            Assert.Equal("Sep", GeneralUtilities.GetMonthShortName(9));
            Assert.Equal("Dec", GeneralUtilities.GetMonthShortName(12));
            // A month number outside 1 to 12 yields an empty string.
            Assert.Equal("", GeneralUtilities.GetMonthShortName(13));

            // Rounds up to the next half hour: 10:15 becomes 10:30. An exact 10:30 still moves on
            // to 11:00, and 23:45 rolls over to midnight of the next day.
            Assert.Equal(new DateTime(2026, 12, 16, 10, 30, 0), GeneralUtilities.GetOclockTime(new DateTime(2026, 12, 16, 10, 15, 0)));
            Assert.Equal(new DateTime(2026, 12, 16, 11, 0, 0), GeneralUtilities.GetOclockTime(new DateTime(2026, 12, 16, 10, 30, 0)));
            Assert.Equal(new DateTime(2026, 12, 17, 0, 0, 0), GeneralUtilities.GetOclockTime(new DateTime(2026, 12, 16, 23, 45, 0)));
        }

        [Fact]
        public void GetFilterTypeComparesWithToday()
        {
            var now = GeneralUtilities.GetCurrentDateTime();
            Assert.Equal(TodoItemFilterType.Today, GeneralUtilities.GetFilterType(now.Date));
            Assert.Equal(TodoItemFilterType.Tomorrow, GeneralUtilities.GetFilterType(now.AddDays(1)));
            Assert.Equal(TodoItemFilterType.Next, GeneralUtilities.GetFilterType(now.AddDays(5)));
            Assert.Equal(TodoItemFilterType.Overdue, GeneralUtilities.GetFilterType(now.AddDays(-1)));
            // A missing due date counts as Next.
            Assert.Equal(TodoItemFilterType.Next, GeneralUtilities.GetFilterType(null));
        }
    }
}
