using FluentNHibernate.Mapping;
using IXVEVO.Cachalote.DataModels;

namespace IXVEVO.Cachalote.Repositories.NHibernate.DataMappings
{
    /// <summary>
    /// Parent is written through its reference; ParentID only reads the same column.
    /// </summary>
    public class TodoLabelMap : ClassMap<TodoLabel>
    {
        public TodoLabelMap()
        {
            Id(x => x.ID).GeneratedBy.Identity();
            Map(x => x.Name).Length(30);
            Map(x => x.Icon).Length(200);
            Map(x => x.OrderIndex);
            References(x => x.Parent).Column("ParentID");
            Map(x => x.ParentID).ReadOnly();
            // Inverse leaves the key to the child side, so adding a label only to SubLabels saves
            // no link; set that child's Parent.
            HasMany(x => x.SubLabels).KeyColumn("ParentID").Inverse();
            HasMany(x => x.TodoItems).KeyColumn("LabelID").Inverse();
        }
    }
}
