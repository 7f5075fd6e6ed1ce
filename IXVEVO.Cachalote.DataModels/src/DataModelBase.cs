/*
 * Abstract base that gives every model an overridable integer ID.
 */
namespace IXVEVO.Cachalote.DataModels
{
    public abstract class DataModelBase
    {
        public virtual int ID { get; set; }
    }
}
