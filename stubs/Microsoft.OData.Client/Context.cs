// STAND-IN for Microsoft.OData.Client (the OData client library, served by NuGet only for
// net8.0): the context that roots every query path at the service address and knows the
// entities it tracks.
using System;
using System.Collections.Generic;

namespace Microsoft.OData.Client
{
    public class DataServiceContext
    {
        private readonly EntityTracker _entityTracker = new EntityTracker();

        public DataServiceContext()
        {
        }

        public DataServiceContext(Uri serviceRoot)
        {
            BaseUri = serviceRoot;
        }

        public Uri BaseUri { get; set; }

        public EntityTracker EntityTracker
        {
            get { return _entityTracker; }
        }

        /// <summary>Address of a tracked entity; false when the entity is not tracked.</summary>
        public bool TryGetUri(object entity, out Uri identity)
        {
            EntityDescriptor descriptor = _entityTracker.TryGetEntityDescriptor(entity);
            identity = descriptor == null ? null : descriptor.EditLink;
            return identity != null;
        }

        /// <summary>Starts tracking an entity under the given address, relative to BaseUri.</summary>
        public void AttachTo(string entitySetName, object entity)
        {
            _entityTracker.Attach(entity, new EntityDescriptor(ResolvePath(entitySetName)));
        }

        public DataServiceQuery<T> CreateQuery<T>(string path)
        {
            return new DataServiceQuery<T>(this, path, true);
        }

        public DataServiceQuery<T> CreateFunctionQuery<T>(string path, string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            return new DataServiceQuery<T>(this, FunctionPath(path, functionName, parameters), isComposable);
        }

        public DataServiceQuerySingle<T> CreateFunctionQuerySingle<T>(string path, string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            return new DataServiceQuerySingle<T>(this, FunctionPath(path, functionName, parameters), isComposable);
        }

        internal Uri ResolvePath(string path)
        {
            if (BaseUri == null)
                return new Uri(path, UriKind.RelativeOrAbsolute);
            string root = BaseUri.OriginalString.TrimEnd('/');
            return new Uri(root + "/" + (path ?? string.Empty).TrimStart('/'), UriKind.Absolute);
        }

        internal string FunctionPath(string path, string functionName, UriOperationParameter[] parameters)
        {
            string segment = functionName;
            if (parameters != null && parameters.Length > 0)
            {
                List<string> pairs = new List<string>();
                foreach (UriOperationParameter parameter in parameters)
                    pairs.Add(parameter.Name + "=" + Serializer.GetLiteral(parameter.Value));
                segment += "(" + string.Join(",", pairs) + ")";
            }
            else
            {
                segment += "()";
            }
            return string.IsNullOrEmpty(path) ? segment : path.TrimEnd('/') + "/" + segment;
        }
    }

    /// <summary>The entities a context tracks, with their addresses.</summary>
    public class EntityTracker
    {
        private readonly Dictionary<object, EntityDescriptor> _descriptors = new Dictionary<object, EntityDescriptor>();

        public EntityDescriptor TryGetEntityDescriptor(object entity)
        {
            EntityDescriptor descriptor;
            if (entity != null && _descriptors.TryGetValue(entity, out descriptor))
                return descriptor;
            return null;
        }

        internal void Attach(object entity, EntityDescriptor descriptor)
        {
            _descriptors[entity] = descriptor;
        }
    }

    public class EntityDescriptor
    {
        public EntityDescriptor(Uri editLink)
        {
            EditLink = editLink;
        }

        public Uri EditLink { get; }
    }

    /// <summary>Base of the generated entity types: the context that tracks the entity.</summary>
    public abstract class BaseEntityType
    {
        protected internal DataServiceContext Context { get; set; }
    }

    /// <summary>A media stream of an entity.</summary>
    public sealed class DataServiceStreamLink
    {
        public string Name { get; set; }

        public Uri EditLink { get; set; }

        public string ContentType { get; set; }
    }
}
