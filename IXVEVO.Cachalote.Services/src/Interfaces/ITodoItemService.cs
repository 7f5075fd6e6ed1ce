using System;
using System.Collections.Generic;
using IXVEVO.Cachalote.DataModels;
using System.Linq.Expressions;

namespace IXVEVO.Cachalote.Services.Interfaces
{
    /// <summary>
    /// Adds overloads that control whether the labels of each item are loaded.
    /// </summary>
    public interface ITodoItemService : IService<TodoItem>
    {
        TodoItem Get(object id, bool loadTodoLabel);

        IList<TodoItem> Filter(Expression<Func<TodoItem, bool>> expression, bool loadTodoLabel);
   }
}
