/*
 * Gives each entity service the same operations over a repository. Add and Update run the
 * validator first and skip the repository when it reports errors; otherwise, like Delete, they
 * open a transactional session, act and commit. Reads open a plain session and return lists built
 * before the factory is disposed. Each method opens its session first and then creates the
 * repository from the factory.
 */
using IXVEVO.Cachalote.DataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.Cachalote.Services.Interfaces;
using System.Linq.Expressions;
using IXVEVO.Cachalote.Repositories.Interfaces;

namespace IXVEVO.Cachalote.Services
{
    /// <summary>
    /// Base for the entity services. Each call opens a session on the shared repository factory and
    /// disposes the factory when the call ends, so one factory serves one call at a time. Calls that
    /// write commit before the end; disposing rolls back what a failed call left uncommitted.
    /// </summary>
    public abstract class ServiceBase<T> : IService<T> where T : DataModelBase
    {
        /// <summary>
        /// Shared by every call of this service and disposed at the end of each; ServiceFactory
        /// hands the same instance to each service it creates.
        /// </summary>
        protected IRepositoryFactory RepositoryFactory;
        /// <summary>
        /// Keeps the errors of the last Add or Update, readable by subclasses through this field.
        /// </summary>
        protected IDataValidator<T> EntityValidator;

        public ServiceBase(IRepositoryFactory repositoryFactory, IDataValidator<T> entityValidator)
        {
            this.RepositoryFactory = repositoryFactory;
            this.EntityValidator = entityValidator;
        }

        public virtual object Add(T entity)
        {
            // Validation runs before any session is opened, so an invalid entity touches no
            // repository and the method returns null instead of an id.
            EntityValidator.Validate(entity);

            if (EntityValidator.IsValid)
            {
                using (this.RepositoryFactory)
                {
                    this.RepositoryFactory.OpenSessionWithTransaction();
                    var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                    var id = repository.Add(entity);
                    // Commit runs before the id is returned, and the return inside the using block
                    // still disposes the factory afterwards.
                    this.RepositoryFactory.Commit();
                    return id;
                }
            }

            return null;
        }

        public virtual T Get(object id)
        {
            using(this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSession();
                var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                return repository.Get(id);
            }
        }

        public virtual IList<T> Filter(Expression<Func<T, bool>> expression)
        {
            using(this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSession();
                var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                // ToList materializes the results inside the using block, before the factory is
                // disposed.
                return repository.Filter(expression).ToList();
            }
        }

        public virtual IList<T> GetAll()
        {
            using(this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSession();
                var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                // As in Filter, the list is built while the session is still open.
                return repository.GetAll().ToList();
            }
        }

        /// <summary>
        /// Not virtual, unlike the other operations, so subclasses cannot override it.
        /// </summary>
        public int GetRowCount(Expression<Func<T, bool>> expression)
        {
            using (this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSession();
                var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                return repository.GetRowCount(expression);
            }
        }

        public virtual void Update(T entity)
        {
            EntityValidator.Validate(entity);

            // An invalid entity is dropped without an exception; callers see it only through the
            // validator's errors.
            if (EntityValidator.IsValid)
            {
                using (this.RepositoryFactory)
                {
                    this.RepositoryFactory.OpenSessionWithTransaction();
                    var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                    repository.Update(entity);
                    this.RepositoryFactory.Commit();
                }
            }
        }

        /// <summary>
        /// Skips validation and opens a session without a transaction, unlike Add and Update, so it
        /// flushes the session itself.
        /// </summary>
        public virtual void AddOrUpdate(T entity)
        {
            using (this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSession();
                var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                repository.AddOrUpdate(entity);
                this.RepositoryFactory.Flush();
            }
        }

        /// <summary>
        /// Deletes without validation, inside a transaction that commits after the repository call
        /// returns.
        /// </summary>
        public virtual void Delete(T entity)
        {
            using(this.RepositoryFactory)
            {
                this.RepositoryFactory.OpenSessionWithTransaction();
                var repository = this.RepositoryFactory.CreateRepositoryBase<T>();
                repository.Delete(entity);
                this.RepositoryFactory.Commit();
            }
        }
    }
}
