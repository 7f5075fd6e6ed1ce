using System;

namespace IXVEVO.Cachalote.Services.Shared
{
    public static class GeneralUtilities
    {
        public static DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }

        public static DateTime GetDateOfSaturday(DateTime date)
        {
            // Sunday is 0 and Saturday 6, so the gap is never negative: a Wednesday (3) moves 3
            // days ahead, a Saturday stays put, and the time of day is kept.
            int daysToSaturday = (int)DayOfWeek.Saturday - (int)date.DayOfWeek;
            return date.AddDays(daysToSaturday);
        }

        public static DateTime GetDateOfNextSaturday(DateTime date)
        {
            // Adds a week to the Saturday of the same week, so a Saturday input yields the
            // following Saturday rather than itself.
            return GetDateOfSaturday(date).AddDays(7);
        }

        public static bool CheckIsSameYear(DateTime dateA, DateTime dateB)
        {
            if (dateA.Year == dateB.Year)
            {
                return true;
            }
            return false;
        }

        public static bool CheckIsSameYearAndMonth(DateTime dateA, DateTime dateB)
        {
            if (CheckIsSameYear(dateA, dateB) && (dateA.Month == dateB.Month))
            {
                return true;
            }
            return false;
        }

        public static bool CheckIsSameYearAndNextMonth(DateTime date, DateTime nextMonthDate)
        {
            // Years are compared before adding a month, so a December date against January of the
            // next year returns false.
            if(date.Year == nextMonthDate.Year)
            {
                var verifyNextMonth = date.AddMonths(1);
                if (verifyNextMonth.Month == nextMonthDate.Month)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns string.Empty for any month outside 1 to 12.
        /// </summary>
        public static string GetMonthShortName(int month)
        {
            string monthShortName = string.Empty;
            switch (month)
            {
                case 1:
                    monthShortName = "Jan";
                    break;
                case 2:
                    monthShortName = "Feb";
                    break;
                case 3:
                    monthShortName = "Mar";
                    break;
                case 4:
                    monthShortName = "Apr";
                    break;
                case 5:
                    monthShortName = "May";
                    break;
                case 6:
                    monthShortName = "Jun";
                    break;
                case 7:
                    monthShortName = "Jul";
                    break;
                case 8:
                    monthShortName = "Aug";
                    break;
                case 9:
                    monthShortName = "Sep";
                    break;
                case 10:
                    monthShortName = "Oct";
                    break;
                case 11:
                    monthShortName = "Nov";
                    break;
                case 12:
                    monthShortName = "Dec";
                    break;
            }

            return monthShortName;
        }

        /// <summary>
        /// Rounds up to the next half-hour mark and drops seconds: 10:10 gives 10:30, while 10:30
        /// and 10:45 both give 11:00.
        /// </summary>
        public static DateTime GetOclockTime(DateTime dateTime)
        {
            if(dateTime.Minute < 30)
            {
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 30, 0);
            }

            // AddHours carries past midnight into the next day, month or year.
            var nextHour = dateTime.AddHours(1);
            return new DateTime(nextHour.Year, nextHour.Month, nextHour.Day, nextHour.Hour, 0, 0);

        }

        /// <summary>
        /// Compares calendar days against the local clock; a null date counts as Next, and All is
        /// never returned.
        /// </summary>
        public static TodoItemFilterType GetFilterType(DateTime? dueDate)
        {
            var filterType = TodoItemFilterType.Next;

            if (dueDate != null)
            {
                if (((DateTime)dueDate).Date == GeneralUtilities.GetCurrentDateTime().Date)
                {
                    filterType = TodoItemFilterType.Today;
                }
                else if (((DateTime)dueDate).Date == GeneralUtilities.GetCurrentDateTime().AddDays(1).Date)
                {
                    filterType = TodoItemFilterType.Tomorrow;
                }
                else if (((DateTime)dueDate).Date > GeneralUtilities.GetCurrentDateTime().AddDays(1).Date)
                {
                    filterType = TodoItemFilterType.Next;
                }
                else if (((DateTime)dueDate).Date < GeneralUtilities.GetCurrentDateTime().Date)
                {
                    // Reached only for days before today, since today, tomorrow and every later
                    // day were handled above.
                    filterType = TodoItemFilterType.Overdue;
                }
            }

            return filterType;
        }
    }
}
