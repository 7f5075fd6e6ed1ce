using IXVEVO.Cachalote.DataModels;

namespace IXVEVO.Cachalote.Repositories.Interfaces
{
    /// <summary>
    /// Adds nothing of its own; labels need only the generic repository operations.
    /// </summary>
    public interface ITodoLabelRepository : IRepository<TodoLabel>
    {
    }
}
