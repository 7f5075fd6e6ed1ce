namespace IXVEVO.Cachalote.Services.Interfaces
{
    /// <summary>
    /// Creates services that share the factory's repository factory.
    /// </summary>
    public interface IServiceFactory
    {
        ITodoLabelService CreateLabelService();
        ITodoItemService CreateTodoItemService();
    }
}
