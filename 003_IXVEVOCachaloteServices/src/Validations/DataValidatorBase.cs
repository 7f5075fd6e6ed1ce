using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.Cachalote.Services.Interfaces;

namespace IXVEVO.Cachalote.Services.Validations
{
    /// <summary>
    /// Collects errors keyed by field. Errors are never cleared, so a validator instance keeps its
    /// errors across Validate calls.
    /// </summary>
    public abstract class DataValidatorBase<T> : IDataValidator<T> where T : class
    {
        protected Dictionary<string, string> ErrorDictionary = new Dictionary<string, string>();

        public abstract void Validate(T entity);

        public virtual void AddError(string key, string errorMessage)
        {
            // Dictionary.Add throws on a duplicate key, so a second error for the same field
            // throws an exception rather than being recorded.
            ErrorDictionary.Add(key, errorMessage);
        }

        public string GetError(string key)
        {
            if(ErrorDictionary.ContainsKey(key))
            {
                return ErrorDictionary[key];
            }

            return null;
        }

        public System.Collections.IEnumerable GetAllErrorKeys()
        {
            return ErrorDictionary.Keys;
        }

        /// <summary>
        /// Valid only when no errors have been recorded.
        /// </summary>
        public virtual bool IsValid
        {
            get 
            {
                if(ErrorDictionary.Count <= 0)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
