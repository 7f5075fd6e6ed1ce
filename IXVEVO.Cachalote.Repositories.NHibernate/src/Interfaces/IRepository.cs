/*
 * Generic data-access contract for entities derived from DataModelBase. Add returns the key that
 * Get and Load accept. Filter and GetRowCount take LINQ predicates.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using IXVEVO.Cachalote.DataModels;

namespace IXVEVO.Cachalote.Repositories.Interfaces
{
    public interface IRepository<T> where T : DataModelBase
    {
        object Add(T entity);

        T Get(object id);

        T Load(object id);

        IQueryable<T> GetAll();

        IQueryable<T> Filter(Expression<Func<T, bool>> expression);

        int GetRowCount(Expression<Func<T, bool>> expression);

        void Update(T entity);

        void AddOrUpdate(T entity);

        void Delete(T entity);
    }
}
