using FluentNHibernate.Mapping;
using IXVEVO.Cachalote.DataModels;

namespace IXVEVO.Cachalote.Repositories.NHibernate.DataMappings
{
    /// <summary>
    /// Label is written through its reference; LabelID only reads the same column.
    /// </summary>
    public class TodoItemMap : ClassMap<TodoItem>
    {
        public TodoItemMap()
        {
            Id(x => x.ID).GeneratedBy.Identity();
            Map(x => x.Title).Length(150);
            Map(x => x.Note).Length(500);
            Map(x => x.IsDone);
            Map(x => x.Priority);
            Map(x => x.DueDate);
            Map(x => x.StartTime);
            Map(x => x.EndTime);
            Map(x => x.NeedReminder);
            Map(x => x.IsDismissed);
            Map(x => x.ReminderTime);
            Map(x => x.CreateOn);
            Map(x => x.UpdateOn);
            References(x => x.Label).Column("LabelID");
            // ReadOnly stops NHibernate from writing LabelID a second time. The column is set only
            // through Label, so assigning LabelID by itself is never saved.
            Map(x => x.LabelID).ReadOnly();
        }
    }
}
