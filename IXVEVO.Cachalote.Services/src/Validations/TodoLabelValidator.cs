/*
 * Checks a label's name and icon, trimming both and writing the trimmed values back onto the
 * entity. Errors go into the base dictionary, with at most one per key.
 */
using IXVEVO.Cachalote.DataModels;
using System;

namespace IXVEVO.Cachalote.Services.Validations
{
    public class TodoLabelValidator : DataValidatorBase<TodoLabel>
    {
        public const string NameErrorKey = "TodoLabelName";
        public const string IconErrorKey = "TodoLabelIcon";


        public override void Validate(TodoLabel entity)
        {
            // Clearing first keeps errors from an earlier label out of this result; calling a
            // Check method on its own skips this clear.
            this.ErrorDictionary.Clear();
            this.CheckRequiredName(entity);
            // Cannot fail when CheckRequiredName did, because an empty name passes the length
            // rule, so NameErrorKey is added at most once.
            this.CheckNameLength(entity);
            this.CheckIcon(entity);
        }

        public bool CheckRequiredName(TodoLabel entity)
        {
            // A null or whitespace-only name fails after trimming.
            entity.Name = entity.Name?.Trim();

            if(!ValidationHelper.RuleCheckRequiredContent(entity.Name))
            {
                this.AddError(TodoLabelValidator.NameErrorKey, "Label name is required.");
                return false;
            }

            return true;
        }

        public bool CheckNameLength(TodoLabel entity)
        {
            entity.Name = entity.Name?.Trim();
            // A trimmed name of 31 characters fails, while 30 passes.
            var maxLength = 30;

            if(!ValidationHelper.RuleCheckMaxLength(maxLength, entity.Name))
            {
                this.AddError(TodoLabelValidator.NameErrorKey, string.Format("The length of label name exceed {0}.", maxLength));
                return false;
            }

            return true;
        }

        public bool CheckIcon(TodoLabel entity)
        {
            // A null or empty icon becomes an empty string, which passes the length rule, so an
            // icon is optional.
            entity.Icon = (String.IsNullOrEmpty(entity.Icon)) ? "" : entity.Icon.Trim();
            var maxLength = 200;

            if(!ValidationHelper.RuleCheckMaxLength(maxLength, entity.Icon))
            {
                this.AddError(TodoLabelValidator.IconErrorKey, string.Format("The length of label icon exceed {0}.", maxLength));
                return false;
            }

            return true;
        }
    }
}
