using IXVEVO.Cachalote.DataModels;
using System;

namespace IXVEVO.Cachalote.Services.Validations
{
    public class TodoItemValidator : DataValidatorBase<TodoItem>
    {
        public const string TitleErrorKey = "TodoItemTitle";
        public const string NoteErrorKey = "TodoItemNote";

        public override void Validate(TodoItem entity)
        {
            // Without clearing, errors from the last entity would linger, and AddError would throw
            // on a repeated key.
            this.ErrorDictionary.Clear();
            this.CheckRequiredTitle(entity);
            // A null or empty title passes the length check, so a title records at most one error.
            this.CheckTitleLength(entity);
            this.CheckNoteLength(entity);
        }

        public bool CheckRequiredTitle(TodoItem entity)
        {
            // A null or whitespace-only title fails after trimming.
            entity.Title = entity.Title?.Trim();

            if(!ValidationHelper.RuleCheckRequiredContent(entity.Title))
            {
                this.AddError(TodoItemValidator.TitleErrorKey, "Todo title is required.");
                return false;
            }

            return true;
        }

        public bool CheckTitleLength(TodoItem entity)
        {
            // Counted after trimming: 151 characters fails, 150 passes.
            var maxLength = 150;

            entity.Title = entity.Title?.Trim();

            if(!ValidationHelper.RuleCheckMaxLength(maxLength, entity.Title))
            {
                this.AddError(TodoItemValidator.TitleErrorKey, string.Format("The length of todo title exceed {0}.", maxLength));
                return false;
            }

            return true;
        }

        public bool CheckNoteLength(TodoItem entity)
        {
            var maxLength = 500;

            // A null Note is stored as "". The limit is 500 characters after trimming.
            entity.Note = (String.IsNullOrEmpty(entity.Note)) ? "" : entity.Note.Trim();

            if(!ValidationHelper.RuleCheckMaxLength(maxLength, entity.Note))
            {
                this.AddError(TodoItemValidator.NoteErrorKey, string.Format("The length of todo note exceed {0}.", maxLength));
                return false;
            }

            return true;
        }
    }
}
