/*
 * Declares one generic operation that returns a value of the same type T it receives.
 */
namespace CallaBex.SII.Interfaces.Services
{
    public interface IEntityCleaner
    {
        T CleanNotInstantiated<T>(T entity);
    }
}
