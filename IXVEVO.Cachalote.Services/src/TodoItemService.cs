using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Repositories.Interfaces;
using IXVEVO.Cachalote.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace IXVEVO.Cachalote.Services
{
    public class TodoItemService : ServiceBase<TodoItem>, ITodoItemService
    {
        public TodoItemService(IRepositoryFactory repositoryFactory)
            : base(repositoryFactory, new Validations.TodoItemValidator())
        {
        }

        public TodoItem Get(object id, bool loadTodoLabel)
        {
            using(this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSession();
                var repository = this.RepositoryFactory.CreateTodoItemRepository();
                return repository.Get(id, loadTodoLabel);
            }
        }

        public IList<TodoItem> Filter(Expression<Func<TodoItem, bool>> expression, bool loadTodoLabel)
        {
            using(this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSession();
                var repository = this.RepositoryFactory.CreateTodoItemRepository();
                // ToList builds the list before the using block disposes the factory.
                return repository.Filter(expression, loadTodoLabel).ToList();
            }
        }
    }
}
