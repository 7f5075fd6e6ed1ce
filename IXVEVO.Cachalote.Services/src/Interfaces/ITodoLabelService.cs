/*
 * Adds to the common label operations an Insert that returns the new id.
 */
using IXVEVO.Cachalote.DataModels;

namespace IXVEVO.Cachalote.Services.Interfaces
{
    public interface ITodoLabelService : IService<TodoLabel>
    {
        object Insert(TodoLabel todoLabel);
    }
}
