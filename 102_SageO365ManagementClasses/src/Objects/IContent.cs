// Written for the build: the paged result that O365APIOperations names and the first commit
// lacks; a result of this kind takes the items of the next page with AddRange.
namespace Sage.O365Management.Objects.OData
{
    public interface IContent<T>
    {
        void AddRange(T content);
    }
}
