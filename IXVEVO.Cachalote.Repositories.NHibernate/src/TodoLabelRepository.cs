using NHibernate;
using NHibernate.Linq;

using System.Linq.Expressions;

using IXVEVO.Cachalote.DataModels;
using IXVEVO.Cachalote.Repositories.Interfaces;

namespace IXVEVO.Cachalote.Repositories.NHibernate
{
    /// <summary>
    /// Adds no members; all behaviour comes from RepositoryBase over the shared session.
    /// </summary>
    public class TodoLabelRepository : RepositoryBase<TodoLabel>, ITodoLabelRepository
    {
        public TodoLabelRepository(ISession session)
            : base(session)
        {
        }
    }
}
