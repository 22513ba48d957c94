// STAND-IN for Microsoft.OData.Client (the OData client library, served by NuGet only for
// net8.0): queries of the generated Graph client. Each holds its context and its request path;
// navigation, keys, casts and functions only extend the path.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Microsoft.OData.Client
{
    /// <summary>A query for a collection (an entity set or a collection navigation property).</summary>
    public class DataServiceQuery<TElement> : IQueryable<TElement>
    {
        private readonly List<TElement> _empty = new List<TElement>();

        public DataServiceQuery(DataServiceContext context, string path, bool isComposable)
        {
            Context = context;
            Path = path;
            IsComposable = isComposable;
        }

        public DataServiceContext Context { get; }

        public bool IsComposable { get; }

        internal string Path { get; }

        public Uri RequestUri
        {
            get { return Context.ResolvePath(Path); }
        }

        /// <summary>The path of one member of this collection, addressed by its key segment.</summary>
        public string GetKeyPath(string keyString)
        {
            return Path + keyString;
        }

        public string GetPath(string nextSegment)
        {
            return string.IsNullOrEmpty(nextSegment) ? Path : Path.TrimEnd('/') + "/" + nextSegment;
        }

        public string AppendRequestUri(string nextSegment)
        {
            return RequestUri.OriginalString.TrimEnd('/') + "/" + nextSegment;
        }

        public DataServiceQuery<TResult> CreateFunctionQuery<TResult>(string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            return new DataServiceQuery<TResult>(Context, Context.FunctionPath(Path, functionName, parameters), isComposable);
        }

        public DataServiceQuerySingle<TResult> CreateFunctionQuerySingle<TResult>(string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            return new DataServiceQuerySingle<TResult>(Context, Context.FunctionPath(Path, functionName, parameters), isComposable);
        }

        public override string ToString()
        {
            return RequestUri.ToString();
        }

        // The query is not run here: it only stands for its request address.
        Type IQueryable.ElementType { get { return typeof(TElement); } }

        Expression IQueryable.Expression { get { return _empty.AsQueryable().Expression; } }

        IQueryProvider IQueryable.Provider { get { return _empty.AsQueryable().Provider; } }

        IEnumerator<TElement> IEnumerable<TElement>.GetEnumerator()
        {
            throw new NotSupportedException("The request " + RequestUri + " is not sent by this client.");
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<TElement>)this).GetEnumerator();
        }
    }

    /// <summary>A query for a single entity (a key lookup, a single navigation property or a function result).</summary>
    public class DataServiceQuerySingle<TElement>
    {
        public DataServiceQuerySingle(DataServiceContext context, string path)
            : this(context, path, true)
        {
        }

        public DataServiceQuerySingle(DataServiceContext context, string path, bool isComposable)
        {
            Context = context;
            Path = path;
            IsComposable = isComposable;
        }

        public DataServiceQuerySingle(DataServiceQuerySingle<TElement> query)
            : this(query.Context, query.Path, query.IsComposable)
        {
        }

        public DataServiceContext Context { get; }

        public bool IsComposable { get; }

        internal string Path { get; }

        public Uri RequestUri
        {
            get { return Context.ResolvePath(Path); }
        }

        /// <summary>The path of this entity, extended by a navigation segment when one is given.</summary>
        public string GetPath(string nextSegment)
        {
            return string.IsNullOrEmpty(nextSegment) ? Path : Path.TrimEnd('/') + "/" + nextSegment;
        }

        public string AppendRequestUri(string nextSegment)
        {
            return RequestUri.OriginalString.TrimEnd('/') + "/" + nextSegment;
        }

        /// <summary>The same entity as a derived type: the type-cast segment is added to the path.</summary>
        public DataServiceQuerySingle<TResult> CastTo<TResult>()
        {
            return new DataServiceQuerySingle<TResult>(Context, GetPath(Serializer.GetTypeSegment(typeof(TResult))), IsComposable);
        }

        public DataServiceQuery<TResult> CreateFunctionQuery<TResult>(string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            return new DataServiceQuery<TResult>(Context, Context.FunctionPath(Path, functionName, parameters), isComposable);
        }

        public DataServiceQuerySingle<TResult> CreateFunctionQuerySingle<TResult>(string functionName, bool isComposable, params UriOperationParameter[] parameters)
        {
            return new DataServiceQuerySingle<TResult>(Context, Context.FunctionPath(Path, functionName, parameters), isComposable);
        }

        public override string ToString()
        {
            return RequestUri.ToString();
        }
    }

    /// <summary>An action (POST) that returns nothing.</summary>
    public sealed class DataServiceActionQuery
    {
        public DataServiceActionQuery(DataServiceContext context, string requestUriString, params OperationParameter[] parameters)
        {
            Context = context;
            RequestUri = context.ResolvePath(requestUriString);
            Parameters = parameters ?? new OperationParameter[0];
        }

        public DataServiceContext Context { get; }

        public Uri RequestUri { get; }

        public OperationParameter[] Parameters { get; }
    }

    /// <summary>An action (POST) that returns a collection.</summary>
    public sealed class DataServiceActionQuery<T>
    {
        public DataServiceActionQuery(DataServiceContext context, string requestUriString, params OperationParameter[] parameters)
        {
            Context = context;
            RequestUri = context.ResolvePath(requestUriString);
            Parameters = parameters ?? new OperationParameter[0];
        }

        public DataServiceContext Context { get; }

        public Uri RequestUri { get; }

        public OperationParameter[] Parameters { get; }
    }

    /// <summary>An action (POST) that returns one value.</summary>
    public sealed class DataServiceActionQuerySingle<T>
    {
        public DataServiceActionQuerySingle(DataServiceContext context, string requestUriString, params OperationParameter[] parameters)
        {
            Context = context;
            RequestUri = context.ResolvePath(requestUriString);
            Parameters = parameters ?? new OperationParameter[0];
        }

        public DataServiceContext Context { get; }

        public Uri RequestUri { get; }

        public OperationParameter[] Parameters { get; }
    }

    public enum TrackingMode
    {
        None,
        AutoChangeTracking
    }

    /// <summary>The collection a collection navigation property holds.</summary>
    public class DataServiceCollection<T> : System.Collections.ObjectModel.ObservableCollection<T>
    {
        public DataServiceCollection()
        {
        }

        public DataServiceCollection(IEnumerable<T> items, TrackingMode trackingMode)
            : base(items ?? Enumerable.Empty<T>())
        {
            TrackingMode = trackingMode;
        }

        public TrackingMode TrackingMode { get; }
    }

    public abstract class OperationParameter
    {
        protected OperationParameter(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("The parameter name is empty.", nameof(name));
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    /// <summary>A parameter sent in the body of an action.</summary>
    public sealed class BodyOperationParameter : OperationParameter
    {
        public BodyOperationParameter(string name, object value) : base(name, value)
        {
        }
    }

    /// <summary>A parameter written into the address of a function.</summary>
    public sealed class UriOperationParameter : OperationParameter
    {
        public UriOperationParameter(string name, object value) : base(name, value)
        {
        }
    }
}
