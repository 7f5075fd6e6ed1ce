using System.Linq;
using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Services.Validations;
using Xunit;

namespace IXVEVO.Cachalote.Tests
{
    public class ValidationTests
    {
        [Fact]
        public void TodoItemValidatorChecksTitleAndNoteAndTrims()
        {
            var validator = new TodoItemValidator();
            var item = new TodoItem { Title = "  Buy milk  " };
            // Validate mutates the entity: Title is trimmed and a null Note becomes "".
            validator.Validate(item);
            Assert.True(validator.IsValid);
            Assert.Equal("Buy milk", item.Title);
            Assert.Equal("", item.Note);

            // Whitespace-only titles are empty after trimming, so they hit the required rule.
            validator.Validate(new TodoItem { Title = "   " });
            Assert.Equal("Todo title is required.", validator.GetError(TodoItemValidator.TitleErrorKey));

            validator.Validate(new TodoItem { Title = new string('t', 151), Note = new string('n', 501) });
            Assert.False(validator.IsValid);
            Assert.Equal("The length of todo title exceed 150.", validator.GetError(TodoItemValidator.TitleErrorKey));
            Assert.Equal("The length of todo note exceed 500.", validator.GetError(TodoItemValidator.NoteErrorKey));

            // The limits are inclusive: 150 and 500 pass while 151 and 501 fail.
            validator.Validate(new TodoItem { Title = new string('t', 150), Note = new string('n', 500) });
            Assert.True(validator.IsValid);
        }

        [Fact]
        public void TodoLabelValidatorChecksNameAndIconAndTrims()
        {
            var validator = new TodoLabelValidator();
            var label = new TodoLabel { Name = " Work ", Icon = " star " };
            validator.Validate(label);
            Assert.True(validator.IsValid);
            Assert.Equal("Work", label.Name);
            Assert.Equal("star", label.Icon);

            validator.Validate(new TodoLabel { Name = "" });
            Assert.Equal("Label name is required.", validator.GetError(TodoLabelValidator.NameErrorKey));

            // Both fields fail at once, so both keys are reported. GetAllErrorKeys returns a
            // non-generic collection, hence the Cast.
            validator.Validate(new TodoLabel { Name = new string('n', 31), Icon = new string('i', 201) });
            Assert.Equal(new[] { TodoLabelValidator.NameErrorKey, TodoLabelValidator.IconErrorKey },
                validator.GetAllErrorKeys().Cast<string>().OrderByDescending(k => k));
            Assert.Equal("The length of label name exceed 30.", validator.GetError(TodoLabelValidator.NameErrorKey));
            Assert.Equal("The length of label icon exceed 200.", validator.GetError(TodoLabelValidator.IconErrorKey));

            validator.Validate(new TodoLabel { Name = new string('n', 30), Icon = new string('i', 200) });
            Assert.True(validator.IsValid);
        }

        [Fact]
        public void ValidatorJudgesOnlyTheEntityItIsGiven()
        {
            var validator = new TodoItemValidator();
            validator.Validate(new TodoItem { Title = "" });
            validator.Validate(new TodoItem { Title = "" });
            Assert.False(validator.IsValid);

            // A valid entity after two invalid ones leaves no error keys, so earlier results do
            // not carry over.
            validator.Validate(new TodoItem { Title = "Good" });
            Assert.True(validator.IsValid);
            Assert.Empty(validator.GetAllErrorKeys());
        }

        [Fact]
        public void NullTitleAndNameAreReportedAsRequired()
        {
            var itemValidator = new TodoItemValidator();
            // A null Title or Name is reported as missing rather than throwing.
            itemValidator.Validate(new TodoItem());
            Assert.Equal("Todo title is required.", itemValidator.GetError(TodoItemValidator.TitleErrorKey));

            var labelValidator = new TodoLabelValidator();
            labelValidator.Validate(new TodoLabel());
            Assert.Equal("Label name is required.", labelValidator.GetError(TodoLabelValidator.NameErrorKey));
        }

        [Fact]
        public void ValidationHelperRules()
        {
            Assert.False(ValidationHelper.RuleCheckRequiredContent(null));
            Assert.False(ValidationHelper.RuleCheckRequiredContent(""));
            // Only null and empty fail this rule, which is why the validators trim before applying
            // it.
            Assert.True(ValidationHelper.RuleCheckRequiredContent(" "));

            Assert.True(ValidationHelper.RuleCheckMaxLength(3, "abc"));
            Assert.False(ValidationHelper.RuleCheckMaxLength(3, "abcd"));
            // A null value has no length to exceed, so it passes; whether it is required is
            // checked separately.
            Assert.True(ValidationHelper.RuleCheckMaxLength(3, null));

            // Leading zeros are accepted; a sign, a decimal point or an empty string are rejected.
            Assert.True(ValidationHelper.RuleCheckPositiveInteger("007"));
            Assert.False(ValidationHelper.RuleCheckPositiveInteger("-1"));
            Assert.False(ValidationHelper.RuleCheckPositiveInteger("1.5"));
            Assert.False(ValidationHelper.RuleCheckPositiveInteger(""));

            Assert.True(ValidationHelper.RuleCheckValidDate("2026-12-13"));
            // A month of 13 makes the date invalid.
            Assert.False(ValidationHelper.RuleCheckValidDate("2026-13-45"));

            // Both range ends are inclusive: 1 and 5 pass, 0 and 6 fail.
            Assert.True(ValidationHelper.RuleCheckRange(1, 5, 1));
            Assert.True(ValidationHelper.RuleCheckRange(1, 5, 5));
            Assert.False(ValidationHelper.RuleCheckRange(1, 5, 0));
            Assert.False(ValidationHelper.RuleCheckRange(1, 5, 6));
        }
    }
}
