#pragma warning disable 1591

namespace Sage.O365Management.Classes.OData
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Microsoft.OData.Client;
    
    
    /// <summary>
    /// There are no comments for WorkbookRange in the schema.
    /// </summary>
    /// <KeyProperties>
    /// Id
    /// </KeyProperties>
    [Microsoft.OData.Client.KeyAttribute("id")]
    [Microsoft.OData.Client.OriginalNameAttribute("workbookRange")]
    public class WorkbookRange : Entity
    {
        /// <summary>
        /// Create a new resource.
        /// </summary>
        /// <param name="ID">Initial value of id.</param>
        /// <param name="cellCount">Initial value of cellCount.</param>
        /// <param name="columnCount">Initial value of columnCount.</param>
        /// <param name="columnIndex">Initial value of columnIndex.</param>
        /// <param name="rowCount">Initial value of rowCount.</param>
        /// <param name="rowIndex">Initial value of rowIndex.</param>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        public static WorkbookRange CreateWorkbookRange(string ID, int cellCount, int columnCount, int columnIndex, int rowCount, int rowIndex)
        {
            return new WorkbookRange
            {
                Id = ID,
                CellCount = cellCount,
                ColumnCount = columnCount,
                ColumnIndex = columnIndex,
                RowCount = rowCount,
                RowIndex = rowIndex,
            };
        }
        /// <summary>
        /// Backing field for the Address property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _Address;
        /// <summary>
        /// There are no comments for Address in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("address")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                this._Address = value;
                this.OnPropertyChanged("address");
            }
        }
        /// <summary>
        /// Backing field for the AddressLocal property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private string _AddressLocal;
        /// <summary>
        /// There are no comments for AddressLocal in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("addressLocal")]
        public string AddressLocal
        {
            get
            {
                return this._AddressLocal;
            }
            set
            {
                this._AddressLocal = value;
                this.OnPropertyChanged("addressLocal");
            }
        }
        /// <summary>
        /// Backing field for the CellCount property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _CellCount;
        /// <summary>
        /// There are no comments for CellCount in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("cellCount")]
        public int CellCount
        {
            get
            {
                return this._CellCount;
            }
            set
            {
                this._CellCount = value;
                this.OnPropertyChanged("cellCount");
            }
        }
        /// <summary>
        /// Backing field for the ColumnCount property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _ColumnCount;
        /// <summary>
        /// There are no comments for ColumnCount in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("columnCount")]
        public int ColumnCount
        {
            get
            {
                return this._ColumnCount;
            }
            set
            {
                this._ColumnCount = value;
                this.OnPropertyChanged("columnCount");
            }
        }
        /// <summary>
        /// Backing field for the ColumnHidden property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _ColumnHidden;
        /// <summary>
        /// There are no comments for ColumnHidden in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("columnHidden")]
        public Nullable<bool> ColumnHidden
        {
            get
            {
                return this._ColumnHidden;
            }
            set
            {
                this._ColumnHidden = value;
                this.OnPropertyChanged("columnHidden");
            }
        }
        /// <summary>
        /// Backing field for the ColumnIndex property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _ColumnIndex;
        /// <summary>
        /// There are no comments for ColumnIndex in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("columnIndex")]
        public int ColumnIndex
        {
            get
            {
                return this._ColumnIndex;
            }
            set
            {
                this._ColumnIndex = value;
                this.OnPropertyChanged("columnIndex");
            }
        }
        /// <summary>
        /// Backing field for the Formulas property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _Formulas;
        /// <summary>
        /// There are no comments for Formulas in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("formulas")]
        public Json Formulas
        {
            get
            {
                return this._Formulas;
            }
            set
            {
                this._Formulas = value;
                this.OnPropertyChanged("formulas");
            }
        }
        /// <summary>
        /// Backing field for the FormulasLocal property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _FormulasLocal;
        /// <summary>
        /// There are no comments for FormulasLocal in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("formulasLocal")]
        public Json FormulasLocal
        {
            get
            {
                return this._FormulasLocal;
            }
            set
            {
                this._FormulasLocal = value;
                this.OnPropertyChanged("formulasLocal");
            }
        }
        /// <summary>
        /// Backing field for the FormulasR1C1 property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _FormulasR1C1;
        /// <summary>
        /// There are no comments for FormulasR1C1 in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("formulasR1C1")]
        public Json FormulasR1C1
        {
            get
            {
                return this._FormulasR1C1;
            }
            set
            {
                this._FormulasR1C1 = value;
                this.OnPropertyChanged("formulasR1C1");
            }
        }
        /// <summary>
        /// Backing field for the Hidden property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _Hidden;
        /// <summary>
        /// There are no comments for Hidden in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("hidden")]
        public Nullable<bool> Hidden
        {
            get
            {
                return this._Hidden;
            }
            set
            {
                this._Hidden = value;
                this.OnPropertyChanged("hidden");
            }
        }
        /// <summary>
        /// Backing field for the NumberFormat property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _NumberFormat;
        /// <summary>
        /// There are no comments for NumberFormat in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("numberFormat")]
        public Json NumberFormat
        {
            get
            {
                return this._NumberFormat;
            }
            set
            {
                this._NumberFormat = value;
                this.OnPropertyChanged("numberFormat");
            }
        }
        /// <summary>
        /// Backing field for the RowCount property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _RowCount;
        /// <summary>
        /// There are no comments for RowCount in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("rowCount")]
        public int RowCount
        {
            get
            {
                return this._RowCount;
            }
            set
            {
                this._RowCount = value;
                this.OnPropertyChanged("rowCount");
            }
        }
        /// <summary>
        /// Backing field for the RowHidden property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Nullable<bool> _RowHidden;
        /// <summary>
        /// There are no comments for RowHidden in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("rowHidden")]
        public Nullable<bool> RowHidden
        {
            get
            {
                return this._RowHidden;
            }
            set
            {
                this._RowHidden = value;
                this.OnPropertyChanged("rowHidden");
            }
        }
        /// <summary>
        /// Backing field for the RowIndex property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private int _RowIndex;
        /// <summary>
        /// There are no comments for RowIndex in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("rowIndex")]
        public int RowIndex
        {
            get
            {
                return this._RowIndex;
            }
            set
            {
                this._RowIndex = value;
                this.OnPropertyChanged("rowIndex");
            }
        }
        /// <summary>
        /// Backing field for the Text property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _Text;
        /// <summary>
        /// There are no comments for Text in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("text")]
        public Json Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                this._Text = value;
                this.OnPropertyChanged("text");
            }
        }
        /// <summary>
        /// Backing field for the ValueTypes property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _ValueTypes;
        /// <summary>
        /// There are no comments for ValueTypes in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("valueTypes")]
        public Json ValueTypes
        {
            get
            {
                return this._ValueTypes;
            }
            set
            {
                this._ValueTypes = value;
                this.OnPropertyChanged("valueTypes");
            }
        }
        /// <summary>
        /// Backing field for the Values property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private Json _Values;
        /// <summary>
        /// There are no comments for Values in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("values")]
        public Json Values
        {
            get
            {
                return this._Values;
            }
            set
            {
                this._Values = value;
                this.OnPropertyChanged("values");
            }
        }
        /// <summary>
        /// Backing field for the Format property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookRangeFormat _Format;
        /// <summary>
        /// There are no comments for Format in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("format")]
        public WorkbookRangeFormat Format
        {
            get
            {
                return this._Format;
            }
            set
            {
                this._Format = value;
                this.OnPropertyChanged("format");
            }
        }
        /// <summary>
        /// Backing field for the Sort property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookRangeSort _Sort;
        /// <summary>
        /// There are no comments for Sort in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("sort")]
        public WorkbookRangeSort Sort
        {
            get
            {
                return this._Sort;
            }
            set
            {
                this._Sort = value;
                this.OnPropertyChanged("sort");
            }
        }
        /// <summary>
        /// Backing field for the Worksheet property
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        private WorkbookWorksheet _Worksheet;
        /// <summary>
        /// There are no comments for Worksheet in the schema.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.4.0")]
        [Microsoft.OData.Client.OriginalNameAttribute("worksheet")]
        public WorkbookWorksheet Worksheet
        {
            get
            {
                return this._Worksheet;
            }
            set
            {
                this._Worksheet = value;
                this.OnPropertyChanged("worksheet");
            }
        }
        /// <summary>
        /// There are no comments for microsoft.graph.boundingRect in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("boundingRect")]
        public WorkbookRangeSingle BoundingRect(string anotherRange)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.boundingRect", true, new UriOperationParameter("anotherRange", anotherRange)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.cell in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("cell")]
        public WorkbookRangeSingle Cell(int row, int column)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.cell", true, new UriOperationParameter("row", row), new UriOperationParameter("column", column)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.column in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("column")]
        public WorkbookRangeSingle Column(int column)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.column", true, new UriOperationParameter("column", column)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.columnsAfter in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("columnsAfter")]
        public WorkbookRangeSingle ColumnsAfter()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.columnsAfter", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.columnsAfter in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("columnsAfter")]
        public WorkbookRangeSingle ColumnsAfter(Nullable<int> count)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.columnsAfter", true, new UriOperationParameter("count", count)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.columnsBefore in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("columnsBefore")]
        public WorkbookRangeSingle ColumnsBefore()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.columnsBefore", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.columnsBefore in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("columnsBefore")]
        public WorkbookRangeSingle ColumnsBefore(Nullable<int> count)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.columnsBefore", true, new UriOperationParameter("count", count)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.entireColumn in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("entireColumn")]
        public WorkbookRangeSingle EntireColumn()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.entireColumn", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.entireRow in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("entireRow")]
        public WorkbookRangeSingle EntireRow()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.entireRow", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.intersection in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("intersection")]
        public WorkbookRangeSingle Intersection(string anotherRange)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.intersection", true, new UriOperationParameter("anotherRange", anotherRange)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.lastCell in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lastCell")]
        public WorkbookRangeSingle LastCell()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.lastCell", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.lastColumn in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lastColumn")]
        public WorkbookRangeSingle LastColumn()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.lastColumn", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.lastRow in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("lastRow")]
        public WorkbookRangeSingle LastRow()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.lastRow", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.offsetRange in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("offsetRange")]
        public WorkbookRangeSingle OffsetRange(int rowOffset, int columnOffset)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.offsetRange", true, new UriOperationParameter("rowOffset", rowOffset), new UriOperationParameter("columnOffset", columnOffset)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.resizedRange in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("resizedRange")]
        public WorkbookRangeSingle ResizedRange(int deltaRows, int deltaColumns)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.resizedRange", true, new UriOperationParameter("deltaRows", deltaRows), new UriOperationParameter("deltaColumns", deltaColumns)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.row in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("row")]
        public WorkbookRangeSingle Row(int row)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.row", true, new UriOperationParameter("row", row)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.rowsAbove in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rowsAbove")]
        public WorkbookRangeSingle RowsAbove()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.rowsAbove", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.rowsAbove in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rowsAbove")]
        public WorkbookRangeSingle RowsAbove(Nullable<int> count)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.rowsAbove", true, new UriOperationParameter("count", count)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.rowsBelow in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rowsBelow")]
        public WorkbookRangeSingle RowsBelow()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.rowsBelow", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.rowsBelow in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("rowsBelow")]
        public WorkbookRangeSingle RowsBelow(Nullable<int> count)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.rowsBelow", true, new UriOperationParameter("count", count)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.usedRange in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("usedRange")]
        public WorkbookRangeSingle UsedRange()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.usedRange", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.usedRange in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("usedRange")]
        public WorkbookRangeSingle UsedRange(bool valuesOnly)
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeSingle(this.Context.CreateFunctionQuerySingle<WorkbookRange>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.usedRange", true, new UriOperationParameter("valuesOnly", valuesOnly)));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.visibleView in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("visibleView")]
        public WorkbookRangeViewSingle VisibleView()
        {
            System.Uri uri;
            this.Context.TryGetUri(this, out uri);
            return new WorkbookRangeViewSingle(this.Context.CreateFunctionQuerySingle<WorkbookRangeView>(string.Join("/", ((System.Collections.Generic.IEnumerable<string>)uri.Segments).Skip<string>(this.Context.BaseUri.Segments.Length).Select<string, string>(((System.Func<string, string>)(s => s.Trim('/'))))), @"microsoft.graph.visibleView", true));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.clear in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("clear")]
        public Microsoft.OData.Client.DataServiceActionQuery Clear(string applyTo)
        {
            EntityDescriptor descriptor;
            descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((descriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.clear",
                new BodyOperationParameter("applyTo", applyTo));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.delete in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("delete")]
        public Microsoft.OData.Client.DataServiceActionQuery Delete(string shift)
        {
            EntityDescriptor descriptor;
            descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((descriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.delete",
                new BodyOperationParameter("shift", shift));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.insert in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("insert")]
        public Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookRange> Insert(string shift)
        {
            EntityDescriptor descriptor;
            descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((descriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<WorkbookRange>(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.insert",
                new BodyOperationParameter("shift", shift));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.merge in the schema.
        /// </summary>

        [Microsoft.OData.Client.OriginalNameAttribute("merge")]
        public Microsoft.OData.Client.DataServiceActionQuery Merge(bool across)
        {
            EntityDescriptor descriptor;
            descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((descriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.merge",
                new BodyOperationParameter("across", across));
        }
        /// <summary>
        /// There are no comments for microsoft.graph.unmerge in the schema.
        /// </summary>
        [Microsoft.OData.Client.OriginalNameAttribute("unmerge")]
        public Microsoft.OData.Client.DataServiceActionQuery Unmerge()
        {
            EntityDescriptor descriptor;
            descriptor = this.Context.EntityTracker.TryGetEntityDescriptor(this);
            if ((descriptor == null))
            {
                throw new System.Exception("cannot find entity");
            }
            return new Microsoft.OData.Client.DataServiceActionQuery(this.Context, descriptor.EditLink.OriginalString.Trim('/') + "/microsoft.graph.unmerge");
        }
    }
}

#pragma warning restore 1591
