/*
 * A label that groups to-do items and can nest under a parent, held both as a reference and as a
 * nullable ID.
 */
using System.Collections.Generic;

namespace IXVEVO.Cachalote.DataModels
{
    public class TodoLabel : DataModelBase
    {
        public virtual string Name { get; set; }
        public virtual string Icon { get; set; }
        public virtual int OrderIndex { get; set; }
        public virtual TodoLabel Parent { get; set; }
        public virtual IList<TodoLabel> SubLabels { get; set; }
        public virtual IList<TodoItem> TodoItems { get; set; }
        public virtual int? ParentID { get; set; }

        /// <summary>
        /// Both collections start empty, so callers can add to them without first checking for
        /// null.
        /// </summary>
        public TodoLabel()
        {
            SubLabels = new List<TodoLabel>();
            TodoItems = new List<TodoItem>();
        }
    }
}
