/*
 * Static rule checks that return true when the input passes; they record no errors themselves.
 */
using System;
using System.Text.RegularExpressions;

namespace IXVEVO.Cachalote.Services.Validations
{
    public static class ValidationHelper
    {
        public static bool RuleCheckRequiredContent(string content)
        {
            // Whitespace counts as content here, so callers trim first.
            if(string.IsNullOrEmpty(content))
            {
                return false;
            }

            return true;
        }

        public static bool RuleCheckMaxLength(int max, string content)
        {
            // Null or empty content passes, so this rule never stands in for a required check.
            if (ValidationHelper.RuleCheckRequiredContent(content))
            {
                if (content.Length > max) return false;
            }

            return true;
        }

        public static bool RuleCheckPositiveInteger(string inputValue)
        {
            // Accepts only ASCII digits, so "0" and "007" pass while "-1", "+5" and "" fail.
            var patternExpression = @"^[0-9]+$";

            if(Regex.IsMatch(inputValue, patternExpression, RegexOptions.Compiled))
            {
                return true;
            }

            return false;
        }

        public static bool RuleCheckValidDate(string inputValue)
        {
            try
            {
                // Parses with the current culture; any exception, including one for null, is
                // reported as false.
                DateTime.Parse(inputValue);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool RuleCheckRange(int min, int max, int currentValue)
        {
            // Both bounds are inclusive: with 1 and 5, values 1 and 5 pass, while 0 and 6 fail.
            if(currentValue < min || currentValue > max)
            {
                return false;
            }

            return true;
        }
    }
}
