/*
 * A to-do entry with its text, completion and reminder flags, nullable timing fields, and an
 * optional label held both as an object reference and as a nullable label ID.
 */
using System;

namespace IXVEVO.Cachalote.DataModels
{
    public class TodoItem : DataModelBase
    {
        public virtual string Title { get; set; }
        public virtual string Note { get; set; }
        public virtual bool IsDone { get; set; }
        public virtual int Priority { get; set; }
        public virtual DateTime? DueDate { get; set; }
        public virtual DateTime? StartTime { get; set; }
        public virtual DateTime? EndTime { get; set; }
        public virtual bool NeedReminder { get; set; }
        public virtual bool IsDismissed { get; set; }
        public virtual DateTime? ReminderTime { get; set; }
        public virtual DateTime CreateOn { get; set; }
        public virtual DateTime UpdateOn { get; set; }
        public virtual TodoLabel Label { get; set; }
        public virtual int? LabelID { get; set; }
    }
}
