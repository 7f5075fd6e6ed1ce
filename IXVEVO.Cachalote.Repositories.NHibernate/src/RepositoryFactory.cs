/*
 * Owns one NHibernate session and an optional transaction, and hands out repositories bound to
 * that session. Callers must open a session first, since repositories created before that get a
 * null session. Work then ends with Commit or Rollback followed by CloseSession, or with Dispose.
 * Commit, Rollback, Flush and Close act only when there is an active transaction or an open
 * session; otherwise they do nothing, so calling them twice or out of order has no effect.
 */
using NHibernate;

using FluentNHibernate.Cfg;

using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Repositories;
using IXVEVO.Cachalote.Repositories.Interfaces;

namespace IXVEVO.Cachalote.Repositories.NHibernate
{
    public class RepositoryFactory : IRepositoryFactory
    {
        ISession _session;
        ITransaction _transaction;

        public void OpenSession()
        {
            // Each call builds a fresh session factory from the full mapping configuration before
            // opening the session.
            ISessionFactory factory = FluentNHibernateHelper.CreateSessionFactory();
            _session = factory.OpenSession();
        }

        public void OpenSessionWithTransaction()
        {
            OpenSession();
            _transaction = _session.BeginTransaction();
        }

        public void Rollback()
        {
            if (_transaction != null && _transaction.IsActive)
            {
                _transaction.Rollback();
            }
        }

        public void Commit()
        {
            if (_transaction != null && _transaction.IsActive)
            {
                _transaction.Commit();
            }
        }

        public void Flush()
        {
            if (_session != null && _session.IsOpen)
            {
                _session.Flush();
            }
        }

        public void CloseSession()
        {
            // Closing always tries to commit first, so pending changes are saved unless Rollback
            // ran before. A failed commit still closes the session, which ends its transaction.
            try
            {
                Commit();
            }
            finally
            {
                if (_session != null && _session.IsOpen)
                {
                    _session.Close();
                }
            }
        }

        public void Dispose()
        {
            // What the caller did not commit is rolled back, so an error inside a using block
            // saves none of its changes.
            Rollback();
            CloseSession();
        }

        public IRepository<T> CreateRepositoryBase<T>() where T : DataModelBase
        {
            // Chooses the concrete repository by matching T exactly, so any other model type,
            // including a subclass, yields null.
            if (typeof(T) == typeof(TodoLabel))
            {
                return (IRepository<T>)CreateTodoLabelRepository();
            }
            else if (typeof(T) == typeof(TodoItem))
            {
                return (IRepository<T>)CreateTodoItemRepository();
            }
            return null;
        }

        public ITodoLabelRepository CreateTodoLabelRepository()
        {
            // The repository keeps the session that is current at this point and stays bound to
            // it, even if OpenSession later replaces that session.
            return new TodoLabelRepository(_session);
        }

        public ITodoItemRepository CreateTodoItemRepository()
        {
            return new TodoItemRepository(_session);
        }
    }
}
