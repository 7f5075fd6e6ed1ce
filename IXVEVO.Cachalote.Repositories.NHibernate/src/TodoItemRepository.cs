/*
 * Item repository that can also load each item's Label while the session is open, so the label can
 * still be read after the session closes.
 */
using NHibernate;
using NHibernate.Linq;

using System;
using System.Linq;
using System.Linq.Expressions;

using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Repositories.Interfaces;

namespace IXVEVO.Cachalote.Repositories.NHibernate
{
    public class TodoItemRepository : RepositoryBase<TodoItem>, ITodoItemRepository
    {
        public TodoItemRepository(ISession session)
            : base(session)
        {
        }

        public TodoItem Get(object id, bool loadTodoLabel)
        {
            TodoItem entity = base.Get(id);

            if (loadTodoLabel && entity != null)
            {
                NHibernateUtil.Initialize(entity.Label);
            }
            return entity;
        }

        public IQueryable<TodoItem> Filter(Expression<Func<TodoItem, bool>> expression, bool loadTodoLabel)
        {
            IQueryable<TodoItem> entities = base.Filter(expression);

            if (loadTodoLabel)
            {
                // Enumerating here runs the query once to initialise the labels. The returned
                // IQueryable runs its SQL again when the caller enumerates it, and the session
                // then returns the same instances, with their labels already loaded.
                foreach (TodoItem entity in entities)
                {
                    NHibernateUtil.Initialize(entity.Label);
                }
            }
            return entities;
        }
    }
}
