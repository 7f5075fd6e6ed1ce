/*
 * Generic repository that passes each operation straight to the NHibernate session given to its
 * constructor, so repositories built on one session share its entity cache and unit of work.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using NHibernate;
using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Repositories.Interfaces;

namespace IXVEVO.Cachalote.Repositories.NHibernate
{
    public abstract partial class RepositoryBase<T> : IRepository<T> where T : DataModelBase
    {
        protected ISession Session;

        public RepositoryBase(ISession session)
        {
            Session = session;
        }

        public virtual object Add(T entity)
        {
            // Save returns the generated identifier, and the cast assumes an int key: any other
            // key type throws.
            return (int)Session.Save(entity);
        }

        public virtual T Get(object id)
        {
            return Session.Get<T>(id);
        }

        public virtual T Load(object id)
        {
            // Unlike Get, which returns null for a missing row, Load may return an unloaded proxy
            // that fails only when first accessed.
            return Session.Load<T>(id);
        }

        public virtual IQueryable<T> GetAll()
        {
            // Future defers the query until the results are enumerated. AsQueryable then wraps
            // those results, so further LINQ operators run in memory rather than in SQL.
            return Session
            .QueryOver<T>()
            .Future()
            .AsQueryable();
        }

        public virtual IQueryable<T> Filter(Expression<Func<T, bool>> expression)
        {
            return Session.Query<T>().Where(expression);
        }

        public virtual int GetRowCount(Expression<Func<T, bool>> expression)
        {
            return Session.Query<T>().Count(expression);
        }

        public virtual void Update(T entity)
        {
            Session.Update(entity);
        }

        public virtual void AddOrUpdate(T entity)
        {
            Session.SaveOrUpdate(entity);
        }

        public virtual void Delete(T entity)
        {
            Session.Delete(entity);
        }
    }
}
