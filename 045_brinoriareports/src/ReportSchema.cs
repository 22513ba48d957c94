/*
 * Describes a DataTable to the query engine as a schema with one object whose properties are the
 * table's columns. ReportSchema.Load builds that object, names it after the table or "TABLA", and
 * copies each column's type, caption and name into a ReportSchemaProperty. The collection classes
 * keep plain lists and find items by exact name. When a name is not found they return the first
 * item, and null only when the list is empty. The joins collection starts empty and nothing here
 * adds to it.
 */
using System;
using System.Data;
using Sage.Query.Engine.Model.DataProvider;
using Sage.Query.Engine.Model;

namespace brinoria.reports
{
    public class ReportSchema : ISchema
    {
        private ReportSchemaObjects _SchemaObjects;
        private ISchemaJoins _SchemaJoins;
        /// <summary>
        /// The table being described. When it is null, Load gets one from Utils._GetDataTable.
        /// </summary>
        DataTable _ReportData;

        public ReportSchema(DataTable ReportData)
        {
            _ReportData = ReportData;
            // Joins starts as an empty collection, so it is not null unless a caller sets it to
            // null.
            _SchemaJoins = new ReportSchemaJoins();

        }

        ~ReportSchema()
        {
            _SchemaObjects = null;
        }

        #region ISchema Members

        public ISchemaJoins Joins
        {
            get { return _SchemaJoins; }
            set { _SchemaJoins = value; }
        }

        /// <summary>
        /// Null until Load has run.
        /// </summary>
        public ISchemaObjects Objects
        {
            get { return _SchemaObjects; }
        }

        public void Load(ReportDataProvider provider, IAttributes attributes)
        {
            // Each Load call replaces the previous objects with a fresh collection, so calling it
            // twice does not duplicate entries.
            _SchemaObjects = new ReportSchemaObjects();
            ReportSchemaObject lI = null;

            // Covertimos el string del report a un datatable
            if (_ReportData == null)
            {
                _ReportData = Utils._GetDataTable();
            }

            if (_ReportData != null)
            {
                // Creamos el name de la tabla
                lI = new ReportSchemaObject();
                // A null or empty table name becomes "TABLA". Otherwise spaces at both ends are
                // trimmed, so " Ventas " gives "Ventas". Description gets the same value.
                lI.Name = string.IsNullOrEmpty(_ReportData.TableName) ? "TABLA" : _ReportData.TableName.Trim();
                lI.Description = string.IsNullOrEmpty(_ReportData.TableName) ? "TABLA" : _ReportData.TableName.Trim();

                ReportSchemaProperties liProp = new ReportSchemaProperties();
                foreach (DataColumn col in _ReportData.Columns)
                {
                    // Only DdlType, Description, Name and RuntimeType are filled here. Object and
                    // DefaultAggregateFunction keep their default values.
                    ReportSchemaProperty lJ = new ReportSchemaProperty();

                    // DdlType takes the short type name, such as "Decimal" for a decimal column,
                    // while RuntimeType keeps the Type itself.
                    lJ.DdlType = col.DataType.Name;
                    lJ.Description = col.Caption;
                    lJ.Name = col.ColumnName;
                    lJ.RuntimeType = col.DataType;
                    liProp.Add(lJ);
                    // Every pass assigns the same list, so the object ends up pointing at the full
                    // list. A table with no columns never reaches this line, so Properties stays
                    // null.
                    lI.Properties = liProp;

                }
                _SchemaObjects.Add(lI);
            }
        }

        #endregion
    }
    #region ReportSchemaObjects
    public class ReportSchemaObjects : ISchemaObjects
    {
        private System.Collections.Generic.List<ISchemaObject> _SchemaObjectsList;

        public ReportSchemaObjects()
        {
            _SchemaObjectsList = new System.Collections.Generic.List<ISchemaObject>();
        }

     
        /// <summary>
        /// Compares names exactly, so case matters.
        /// </summary>
        public bool Contains(string name)
        {
            foreach (ISchemaObject io in _SchemaObjectsList)
            {
                if (io.Name == name)
                {
                    return true;
                }
            }
            return false;
        }


        public int Count
        {
            get { return _SchemaObjectsList.Count; }
        }


        /// <summary>
        /// An unknown name does not give null while the list has items. It gives the first object
        /// instead: asking for "X" in a list that holds only "TABLA" returns "TABLA".
        /// </summary>
        public ISchemaObject this[string name]
        {
            get
            {
                foreach (ISchemaObject io in _SchemaObjectsList)
                {
                    if (io.Name == name)
                    {
                        return io;
                    }
                }
                if (_SchemaObjectsList.Count > 0)
                {
                    return _SchemaObjectsList[0];
                }
                return null;
            }
        }


        public ISchemaObject this[int index]
        {
            get { return _SchemaObjectsList[index]; }
        }

    
        public System.Collections.Generic.IEnumerator<ISchemaObject> GetEnumerator()
        {
            return _SchemaObjectsList.GetEnumerator();
        }

    
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _SchemaObjectsList.GetEnumerator();
        }
        /// <summary>
        /// Appends without checking for an existing name, so duplicates are kept and name lookups
        /// return the earliest one.
        /// </summary>
        public void Add(ISchemaObject toSchemaObject)
        {

            if (_SchemaObjectsList == null)
            {
                _SchemaObjectsList = new System.Collections.Generic.List<ISchemaObject>();
            }

            _SchemaObjectsList.Add(toSchemaObject);
        }
    }
    #endregion

    #region ReportSchemaObject
    /// <summary>
    /// Holds the name, description and property list for one table. Load sets all three.
    /// </summary>
    public class ReportSchemaObject : ISchemaObject
    {
        private string _lcName;
        private string _lcDescription;
        private ISchemaProperties _loProperties;

        public string Description
        {
            get { return _lcDescription; }
            set { _lcDescription = value; }
        }

        public string Name
        {
            get { return _lcName; }
            set { _lcName = value; }
        }

        public ISchemaProperties Properties
        {
            get { return _loProperties; }
            set { _loProperties = value; }
        }
    }
    #endregion

    #region ReportSchemaProperty
    public class ReportSchemaProperty : ISchemaProperty
    {
        private string _lcDdlType;
        private System.Type _loRuntimeType;
        private ISchemaObject _loObject;
        private string _lcName;
        private string _lcDescription;
        private AggregateFunction _loDefaultAggregateFunction;

        public string DdlType
        {
            get
            {
                return _lcDdlType;
            }
            set
            {
                _lcDdlType = value;
            }
        }

        public AggregateFunction DefaultAggregateFunction
        {
            get
            {
                return _loDefaultAggregateFunction;
            }
            set
            {
                _loDefaultAggregateFunction = value;
            }
        }

        public string Description
        {
            get
            {
                return _lcDescription;
            }
            set
            {
                _lcDescription = value;
            }
        }

        public string Name
        {
            get
            {
                return _lcName;
            }
            set
            {
                _lcName = value;
            }
        }

        public ISchemaObject Object
        {
            get
            {
                return _loObject;
            }
            set
            {
                _loObject = value;
            }
        }

        public System.Type RuntimeType
        {
            get
            {
                return _loRuntimeType;
            }
            set
            {
                _loRuntimeType = value;
            }
        }

    }
    #endregion

    #region ReportSchemaProperties
    public class ReportSchemaProperties : ISchemaProperties
    {
        /// <summary>
        /// Created by the first Add, not by a constructor. Count, the indexers and enumeration need
        /// Add to have run at least once.
        /// </summary>
        private System.Collections.Generic.List<ISchemaProperty> _SchemaObjectsList;

        public int Count
        {
            get { return _SchemaObjectsList.Count; }
        }


        /// <summary>
        /// Uses the same fallback as the object collection: a missing name returns the first
        /// property, and null only when the list is empty.
        /// </summary>
        public ISchemaProperty this[string name]
        {
            get
            {
                foreach (ISchemaProperty io in _SchemaObjectsList)
                {
                    if (io.Name == name)
                    {
                        return io;
                    }
                }
                if (_SchemaObjectsList.Count > 0)
                {
                    return _SchemaObjectsList[0];
                }
                return null;
            }
        }


        public ISchemaProperty this[int index]
        {
            get { return _SchemaObjectsList[index]; }
        }


        public System.Collections.Generic.IEnumerator<ISchemaProperty> GetEnumerator()
        {
            return _SchemaObjectsList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _SchemaObjectsList.GetEnumerator();
        }

        /// <summary>
        /// Internal, so only code in this assembly can fill the collection, as Load does.
        /// </summary>
        internal void Add(ISchemaProperty iSchemaProperty)
        {
            if (_SchemaObjectsList == null)
            {
                _SchemaObjectsList = new System.Collections.Generic.List<ISchemaProperty>();
            }

            _SchemaObjectsList.Add(iSchemaProperty);
        }
    }
    #endregion

    #region ReportSchemaJoins
    /// <summary>
    /// No member adds joins, so each instance stays empty. Count is 0, the name indexer returns
    /// null and the int indexer throws for any index.
    /// </summary>
    public class ReportSchemaJoins : ISchemaJoins
    {
        private System.Collections.Generic.List<ISchemaJoin> _SchemaJoinsList = new System.Collections.Generic.List<ISchemaJoin>();

        public int Count
        {
            get { return _SchemaJoinsList.Count; }
        }

        public ISchemaJoin this[string name]
        {
            get
            {
                foreach (ISchemaJoin io in _SchemaJoinsList)
                {
                    if (io.Name == name)
                    {
                        return io;
                    }
                }
                if (_SchemaJoinsList.Count > 0)
                {
                    return _SchemaJoinsList[0];
                }
                return null;
            }
        }

        public ISchemaJoin this[int index]
        {
            get { return _SchemaJoinsList[index]; }
        }

        public System.Collections.Generic.IEnumerator<ISchemaJoin> GetEnumerator()
        {
            return _SchemaJoinsList.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _SchemaJoinsList.GetEnumerator();
        }
    }
    #endregion
}
