/*
 * Each service supplies an initializer task when given the IServiceResolver container.
 */
namespace TabTale
{
    public interface IService
    {
        ITask GetInitializer(IServiceResolver moduleContainer);
    }
}
