// Stand-in for the report engine's query and expression libraries (Sage.Query, Sage.Expressions):
// the interfaces through which the engine asks the program's data provider for its schema, fields
// and rows. Written from the program's callers and implementers (045's ReportDataProvider,
// ReportSchema, ReportRowReader, ReportsDataFields).
using System;
using System.Collections.Generic;

namespace Sage.Expressions
{
    public interface IExpression
    {
        string Expression { get; set; }
    }

    public interface IDataField
    {
        string Name { get; }
        string Description { get; }
        bool ReadOnly { get; }
        Type Type { get; }
        object Value { get; set; }
    }

    public interface IDataFields : IEnumerable<IDataField>
    {
        bool Contains(string name);
        IDataField this[string name] { get; }
    }

    /// <summary>Fields kept by name, in the order they were added.</summary>
    public class DataFields : IDataFields
    {
        private readonly List<IDataField> _oFields = new List<IDataField>();

        public void Add(IDataField field) { _oFields.Add(field); }

        public bool Contains(string name) { return _oFields.Exists(f => f.Name == name); }

        public IDataField this[string name] { get { return _oFields.Find(f => f.Name == name); } }

        public IEnumerator<IDataField> GetEnumerator() { return _oFields.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _oFields.GetEnumerator(); }
    }

    [Flags]
    public enum FunctionLibraryOptions { None = 0, MultipleInstance = 1 }

    /// <summary>Marks a class whose public methods report expressions can call.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class FunctionLibraryAttribute : Attribute
    {
        public FunctionLibraryAttribute() { }
        public FunctionLibraryAttribute(FunctionLibraryOptions options) { Options = options; }
        public FunctionLibraryOptions Options { get; }
    }
}

namespace Sage.Query.Engine.Model
{
    using Sage.Expressions;

    public enum AggregateFunction { None, Sum, Count, Average, Minimum, Maximum }

    public interface IAttributes { }

    /// <summary>A column the query asks for: its expression names the source column.</summary>
    public interface IProperty
    {
        string Name { get; }
        IExpression Expression { get; }
    }

    public interface IProperties : IEnumerable<IProperty>
    {
        int Count { get; }
        IProperty this[int index] { get; }
    }

    public interface IQuery
    {
        IProperties Properties { get; }
    }

    /// <summary>Forward-only cursor over the rows of a query's result.</summary>
    public interface IRowReader
    {
        bool Read();
        object GetValue(int i);
        void GetValues(object[] values);
        void Close();
    }

    public interface ISchemaProperty
    {
        string Name { get; }
        string Description { get; }
        string DdlType { get; }
        Type RuntimeType { get; }
    }

    public interface ISchemaProperties : IEnumerable<ISchemaProperty>
    {
        int Count { get; }
        ISchemaProperty this[string name] { get; }
        ISchemaProperty this[int index] { get; }
    }

    public interface ISchemaObject
    {
        string Name { get; }
        string Description { get; }
        ISchemaProperties Properties { get; }
    }

    public interface ISchemaObjects : IEnumerable<ISchemaObject>
    {
        int Count { get; }
        bool Contains(string name);
        ISchemaObject this[string name] { get; }
        ISchemaObject this[int index] { get; }
    }

    public interface ISchemaJoin
    {
        string Name { get; }
    }

    public interface ISchemaJoins : IEnumerable<ISchemaJoin>
    {
        int Count { get; }
        ISchemaJoin this[string name] { get; }
        ISchemaJoin this[int index] { get; }
    }
}

namespace Sage.Query.Engine.Model.DataProvider
{
    using Sage.Query.Engine.Model;

    [Flags]
    public enum Capabilities { None = 0, FlattenDataResult = 1 }

    public interface IDataProviderCapabilities
    {
        Capabilities Capabilities { get; }
    }

    public interface ISchema
    {
        ISchemaObjects Objects { get; }
        ISchemaJoins Joins { get; }
    }
}

namespace Sage.Query.Engine.Model.DataProvider
{
    using Sage.Query.Engine.Model;

    /// <summary>The program's side of a report: its schema and the rows of a query.</summary>
    public interface IDataProvider
    {
        string Name { get; set; }
        ISchema GetSchema(IAttributes queryAttributes);
        IRowReader Run(IQuery query);
        void Validate(IQuery query);
        void Cancel();
        IDataProviderCapabilities Capabilities { get; }
    }
}

namespace Sage.Query.Engine
{
    using System.Linq;
    using Sage.Expressions;
    using Sage.Query.Engine.Model;

    /// <summary>A query for every column of one schema object, written "Object.[Column]".</summary>
    public class Query : IQuery
    {
        private readonly PropertyList _oProperties = new PropertyList();

        public Query(ISchemaObject schemaObject)
        {
            foreach (ISchemaProperty loProperty in schemaObject.Properties ?? Enumerable.Empty<ISchemaProperty>())
                _oProperties.Add(new Property(loProperty.Name, string.Format("{0}.[{1}]", schemaObject.Name, loProperty.Name)));
        }

        public IProperties Properties { get { return _oProperties; } }

        private class PropertyList : List<IProperty>, IProperties { }

        private class Property : IProperty, IExpression
        {
            public Property(string name, string text) { Name = name; Text = text; }
            public string Name { get; }
            public string Text { get; set; }
            public IExpression Expression { get { return this; } }
            string IExpression.Expression { get { return Text; } set { Text = value; } }
            public override string ToString() { return Text; }
        }
    }
}
