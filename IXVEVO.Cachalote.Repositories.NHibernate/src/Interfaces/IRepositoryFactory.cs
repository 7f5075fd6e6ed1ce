using System;
using IXVEVO.Cachalote.DataModels;

namespace IXVEVO.Cachalote.Repositories.Interfaces
{
    /// <summary>
    /// Opens the session that the repositories it creates share; disposing it closes that session.
    /// </summary>
    public interface IRepositoryFactory : IDisposable
    {
        void OpenSession();

        void OpenSessionWithTransaction();

        void Rollback();

        void Commit();

        void Flush();

        void CloseSession();

        IRepository<T> CreateRepositoryBase<T>() where T : DataModelBase;

        ITodoLabelRepository CreateTodoLabelRepository();

        ITodoItemRepository CreateTodoItemRepository();
    }
}
