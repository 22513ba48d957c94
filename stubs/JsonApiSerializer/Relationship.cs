// STAND-IN for the JSON:API serializer library's relationship type, which NuGet does not serve:
// a relationship of a resource holds the related resource as its data.
namespace JsonApiSerializer.JsonApi
{
    public class Relationship<TData>
    {
        public TData Data { get; set; }
    }
}
