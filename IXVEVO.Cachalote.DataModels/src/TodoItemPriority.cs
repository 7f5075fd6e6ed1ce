/*
 * Priority ranks numbered 1 (VeryHigh) to 4 (Low), so a lower number means a higher priority.
 */
namespace IXVEVO.Cachalote.DataModels
{
    public enum TodoItemPriority
    {
        VeryHigh = 1, High, Medium, Low
    }
}
