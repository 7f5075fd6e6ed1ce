namespace IXVEVO.Cachalote.Services
{
    /// <summary>
    /// All is never returned by GetFilterType.
    /// </summary>
    public enum TodoItemFilterType
    {
        All = 0,
        Today = 1,
        Tomorrow = 2,
        Next = 3,
        Overdue = 4
    }
}
