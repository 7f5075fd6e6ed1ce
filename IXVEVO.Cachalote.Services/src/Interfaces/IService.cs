/*
 * Common data operations for data models: add returning an id, get by id, filtered and full lists,
 * counts by predicate, update, add-or-update and delete.
 */
using IXVEVO.Cachalote.DataModels;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace IXVEVO.Cachalote.Services.Interfaces
{
    public interface IService<T> where T : DataModelBase
    {
        object Add(T entity);

        T Get(object id);

        IList<T> Filter(Expression<Func<T, bool>> expression);

        IList<T> GetAll();

        int GetRowCount(Expression<Func<T, bool>> expression);

        void Update(T entity);

        void AddOrUpdate(T entity);

        void Delete(T entity);
    }
}
