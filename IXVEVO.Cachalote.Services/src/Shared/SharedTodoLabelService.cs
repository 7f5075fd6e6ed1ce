/*
 * Keeps the repository factory given to its constructor and exposes no members that use it.
 */
using IXVEVO.Cachalote.Repositories.Interfaces;

namespace IXVEVO.Cachalote.Services.Shared
{
    public class SharedTodoLabelService
    {
        private IRepositoryFactory _repositoryFactory;

        public SharedTodoLabelService(IRepositoryFactory repositoryFactory)
        {
            this._repositoryFactory = repositoryFactory;
        }
    }
}
