/*
 * Contract for validators that check an entity and keep its errors keyed by name for later lookup.
 */
using System.Collections.Generic;

namespace IXVEVO.Cachalote.Services.Interfaces
{
    public interface IDataValidator<T> where T : class
    {
        void AddError(string key, string errorMessage);

        string GetError(string key);

        System.Collections.IEnumerable GetAllErrorKeys();

        bool IsValid { get; }

        void Validate(T entity);
    }
}
