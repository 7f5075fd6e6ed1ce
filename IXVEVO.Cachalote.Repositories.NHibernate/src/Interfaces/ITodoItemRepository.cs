using System;
using System.Linq;
using System.Linq.Expressions;
using IXVEVO.Cachalote.DataModels;

namespace IXVEVO.Cachalote.Repositories.Interfaces
{
    /// <summary>
    /// With loadTodoLabel true, callers read item.Label.Name directly from the result.
    /// </summary>
    public interface ITodoItemRepository : IRepository<TodoItem>
    {
        TodoItem Get(object id, bool loadTodoLabel);

        IQueryable<TodoItem> Filter(Expression<Func<TodoItem, bool>> expression, bool loadTodoLabel);
    }
}
