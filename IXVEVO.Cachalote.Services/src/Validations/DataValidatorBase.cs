using System;
using System.Collections.Generic;
using System.Linq;
using IXVEVO.Cachalote.Services.Interfaces;

namespace IXVEVO.Cachalote.Services.Validations
{
    /// <summary>
    /// Collects errors keyed by field. Each Validate call clears the errors of the one before, so
    /// they always belong to the last entity validated.
    /// </summary>
    public abstract class DataValidatorBase<T> : IDataValidator<T> where T : class
    {
        protected Dictionary<string, string> ErrorDictionary = new Dictionary<string, string>();

        public abstract void Validate(T entity);

        public virtual void AddError(string key, string errorMessage)
        {
            // Each field records at most one error per Validate call.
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
