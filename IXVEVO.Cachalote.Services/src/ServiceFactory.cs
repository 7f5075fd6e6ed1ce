using IXVEVO.Cachalote.Repositories.Interfaces;
using IXVEVO.Cachalote.Repositories.NHibernate;
using IXVEVO.Cachalote.Services.Interfaces;

namespace IXVEVO.Cachalote.Services
{
    /// <summary>
    /// Every service it creates shares the same repository factory instance.
    /// </summary>
    public class ServiceFactory : IServiceFactory
    {
        protected IRepositoryFactory RepositoryFactory;

        public ServiceFactory(IRepositoryFactory repositoryFactory)
        {
            this.RepositoryFactory = repositoryFactory;
        }

        /// <summary>
        /// The default constructor uses the NHibernate RepositoryFactory.
        /// </summary>
        public ServiceFactory()
            : this(new RepositoryFactory())
        {
        }

        public ITodoLabelService CreateLabelService()
        {
            return new TodoLabelService(this.RepositoryFactory);
        }

        public ITodoItemService CreateTodoItemService()
        {
            return new TodoItemService(this.RepositoryFactory);
        }
    }
}
