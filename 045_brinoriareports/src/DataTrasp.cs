using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;
using brinoria.interficies;

namespace brinoria.reports
{
    /// <summary>
    /// Traductor genérico de DataTable a Object
    /// </summary>
    [XmlInclude(typeof(DataTrasp))]
    public class DataTrasp
    {
        //Nombre del documento
        private string _cDocumentName = "";
        /// <summary>
        /// This table has no TableName until one is assigned through _GlobalVar, which names it
        /// "GLOBALVAR".
        /// </summary>
        private DataTable _oGlobalVar = new DataTable();
        private Config _oConfig = new Config();
        //Configuracion
        public Config _DataTraspConfig
        {
            get
            {
                return _oConfig;
            }
            set
            {
                _oConfig = value;
            }
        }
        //Nombre del documento
        public String _DocumentName
        {
            get
            {
                return _cDocumentName;
            }
            set
            {
                _cDocumentName = value;
            }
        }

        /// <summary>
        /// Variable que contiene la table de variables globales en directo
        /// </summary>
        public DataTable _GlobalVar
        {
            get
            {
                return _oGlobalVar;
            }
            set
            {
                // The table passed in is stored as is and renamed in place, so the caller's table
                // is renamed too. Assigning null throws NullReferenceException on the next line.
                _oGlobalVar = value;
                _oGlobalVar.TableName = "GLOBALVAR";
            }
        }
        [XmlInclude(typeof(Config))]
        public class Config : ConfigExceptions, IConfig
        {
            //Indica que la tabla tiene campos adicionales
            private bool _lCamposAdicionales = false;

            //Indica que la empresa tiene campos adicionales en la tabla
            private bool _lCamposAdicionalesEmpresa = false;

            //Cadena de conexión
            private String _cConnection = "";

            private DataBaseConfig _oDataBaseComunes = null;

            //Listado de bases de datos adicionales
            private List<DataBaseConfig> _oDataBases = new List<DataBaseConfig>();

            //Listado de tablas a traducir
            private List<TableConfig> _oTables = new List<TableConfig>();

            //Lista de bases de datos adicionales para campos adicionales
            private List<DataBaseConfig> _oDataBaseAddOns = new List<DataBaseConfig>();

            //Indica el tipo de documento
            private TipoDocumento _oDocumento = null;

            //Determina la tabla de campos adicionales
            private string _cTablaCamposAdicionales = "";

            //Tipo de documento
            public TipoDocumento _TipoDocumento
            {
                get
                {
                    return _oDocumento;
                }
                set
                {
                    _oDocumento = value;
                }
            }

            /// <summary>
            /// Tabla de campos adicionales
            /// </summary>
            public string _TablaCamposAdicionales
            {
                get
                {
                    return _cTablaCamposAdicionales;
                }
                set
                {
                    _cTablaCamposAdicionales = value;
                }
            }
            
            //Determina si la tabla procesa campos adicionales
            public Boolean _CamposAdicionales
            {
                get
                {
                    // This is true only when the company flag is set and _Load has matched the
                    // document's own table. _Load only ever sets the table flag and never clears
                    // it, and there is no setter.
                    return _lCamposAdicionalesEmpresa && _lCamposAdicionales;
                }
            }

            //Determina si la empresa tiene campos adicionales
            public Boolean _CamposAdicionalesEmpresa
            {
                get
                {
                    return _lCamposAdicionalesEmpresa;
                }
                set
                {
                    _lCamposAdicionalesEmpresa = value;
                }
            }

            /// <summary>
            /// Traducción de la cadena de conexion a Base64 para su uso en web
            /// </summary>
            public String _ConnectionString
            {
                get
                {
                    // The setter stores its text unchanged, while _GetConnectionString decodes the
                    // stored text from Base64. So the value assigned must already be Base64, and
                    // it reads back as assigned, so the report file round-trips it.
                    return _cConnection;
                }
                set
                {
                    _cConnection = value;
                }
            }

            /// <summary>
            /// Cadena de conexión base de datos principal
            /// </summary>
            private string _GetConnectionString
            {
                get
                {
                    // This throws FormatException when the stored text is not valid Base64. An
                    // empty stored string gives an empty connection string.
                    return Encoding.Default.GetString(Convert.FromBase64String(_cConnection));
                }
            }


            /// <summary>
            /// Base de datos principal
            /// </summary>
            public string _Comunes
            {
                get
                {
                    if (_oDataBaseComunes != null)
                    {
                        return _oDataBaseComunes._Connection;
                    }
                    return String.Empty;
                }
                set
                {
                    // The value is kept as the Comunes database name, with an empty name and AddOn
                    // false. The getter returns an empty string while none has been set.
                    _oDataBaseComunes = new DataBaseConfig("", value, false);
                }
            }
            /// <summary>
            /// Añade una base de datos
            /// </summary>
            /// <param name="tcName"></param>
            /// <param name="tcConnection"></param>
            /// <returns></returns>
            public Boolean _AddDataBase(string tcName, string tcConnection)
            {
                // This always returns true. Duplicate names or connections are not checked.
                DataBaseConfig loDatabase = new DataBaseConfig(tcName, tcConnection, true);
                this._oDataBaseAddOns.Add(loDatabase);
                return true;
            }
            /// <summary>
            /// Base de datos de comunes
            /// </summary>
            public DataBaseConfig _DataBaseComunes
            {
                get { return _oDataBaseComunes; }
                set { _oDataBaseComunes = value; }
            }
            /// <summary>
            /// Lista de bases de datos
            /// </summary>
            public List<DataBaseConfig> _DataBaseAddOns
            {
                get { return _oDataBaseAddOns; }
            }
            

            /// <summary>
            /// Coleccion de tablas a analizar
            /// </summary>
            public List<TableConfig> _Tables
            {
                get { return _oTables; }
            }

            /// <summary>
            /// Config has no table of its own. With this empty name, _GetSqlNonVisibleFields on a
            /// Config can only drop rows whose trimmed TABLA is empty.
            /// </summary>
            public override string _TableName
            {
                get { return string.Empty; }
            }

            /// <summary>
            /// Ejecuta Sql contra una sentencia
            /// </summary>
            /// <param name="tcSql"></param>
            /// <returns></returns>
            public DataTable _ExecuteSQL(string tcSql)
            {
                DataTable loTable = new DataTable();
                // Each call opens its own connection, and the using block disposes it even if Fill
                // throws. The SQL text is executed exactly as given.
                using (SqlConnection conn = new SqlConnection(this._GetConnectionString))
                {
                    SqlDataAdapter tempAdapter = new SqlDataAdapter(
                        tcSql, conn);
                    conn.Open();
                    tempAdapter.Fill(loTable);
                    conn.Close();
                }
                return loTable;
            }


            /// <summary>
            /// Función que determina si el objeto tiene configuración cargada
            /// </summary>
            /// <returns></returns>
            internal bool _IsLoad()
            {
                // A document type with no relation rows counts as not loaded.
                return this._Tables.Count > 0;
            }

            /// <summary>
            /// Función que carga las tablas relacionadas
            /// </summary>
            internal void _Load()
            {
                // The list is cleared first so a repeated load replaces the tables instead of
                // appending duplicates.
                _oTables.Clear();

                // {0} is the Comunes database name inside brackets and {1} is the numeric document
                // type. Only rows with CLAVE = 1 are read, and _Tables keeps the ascending IDPADRE
                // order.
                string lcCommand = @"SELECT ta.ID, ta.TABLA, ta.NOMBRE, ta.BASEDATOS, re.IDPADRE, re.PADRE_A, re.PADRE_B  " +
                            "FROM [{0}].[dbo].[relacion] re INNER JOIN [{0}].[dbo].[tablas] ta ON ta.ID = re.IDTABLA_B " +
                            "WHERE TIPO_DOC = {1} AND re.CLAVE = 1 ORDER BY re.IDPADRE asc ";
                string lcComunes = this._DataBaseComunes._Connection;
                // This needs _DataBaseComunes and the document type set, otherwise it throws
                // NullReferenceException. Doubling "]" keeps the name inside its bracket
                // identifier, so "a]b" becomes "[a]]b]".
                lcCommand = String.Format(lcCommand, lcComunes == null ? null : lcComunes.Replace("]", "]]"), Convert.ToInt32(this._oDocumento._TipoDocumento));

                DataTable loTables = this._ExecuteSQL(lcCommand);


                foreach (DataRow loRow in loTables.Rows)
                {
                    TableConfig loTable = new TableConfig();
                    // A DBNull in ID or IDPADRE throws InvalidCastException. Text columns become
                    // "" through Convert.ToString, so the Trim in the relation setters never sees
                    // null here.
                    loTable._Id = Convert.ToInt32(loRow["ID"]);
                    loTable._Name = Convert.ToString(loRow["TABLA"]);
                    loTable._Description = this._TrataNombre(Convert.ToString(loRow["NOMBRE"]));
                    loTable._DataBase = Convert.ToString(loRow["BASEDATOS"]);
                    loTable._Parent = Convert.ToInt32(loRow["IDPADRE"]);
                    loTable._CamposRelacionA = Convert.ToString(loRow["PADRE_A"]);
                    loTable._CamposRelacionB = Convert.ToString(loRow["PADRE_B"]);

                    this._oTables.Add(loTable);

                    //Determina si las tablas iniciales deben analizar camposadicionales
                    if (loTable._Id == this._oDocumento._GetTablaID())
                    {
                        this._lCamposAdicionales = true;
                        loTable._CamposAdicionales = true;
                    }
                }
            }

            /// <summary>
            /// Función que cambia el nombre de albarán a factura o ticket en algunos documentos
            /// </summary>
            /// <param name="tcName"></param>
            /// <returns></returns>
            private string _TrataNombre(string tcName)
            {
                // The plural is replaced first. Otherwise "albaranes" would become "facturaes" or
                // "ticketes". The match is case-sensitive, so "Albaranes" is left unchanged.
                if (this._oDocumento._TipoDocumento == TipoDocumento.eTipoDocumento.Factuven ||
                    this._oDocumento._TipoDocumento == TipoDocumento.eTipoDocumento.Factucom)
                {
                    tcName = tcName.Replace("albaranes", "facturas");
                    tcName = tcName.Replace("albaran", "factura");
                }
                else if (this._oDocumento._TipoDocumento == TipoDocumento.eTipoDocumento.Ticket)
                {
                    tcName = tcName.Replace("albaranes", "tickets");
                    tcName = tcName.Replace("albaran", "ticket");
                }


                return tcName;
            }

            #region Contructors

            /// <summary>
            /// The company flag is fixed here. The per-table flag is only set later by _Load.
            /// </summary>
            public Config(TipoDocumento toDocumento, bool tlTrabajaCamposAdi)
            {
                this._oDocumento = toDocumento;
                this._CamposAdicionalesEmpresa = tlTrabajaCamposAdi;
            }

            /// <summary>
            /// XmlSerializer needs a public parameterless constructor.
            /// </summary>
            public Config()
            {
            }
            #endregion

            /// <summary>
            /// Configuración de la tabla 
            /// </summary>
            [XmlInclude(typeof(TableConfig))]
            public class TableConfig : ConfigExceptions
            {
                //Identificador de la tabla
                private int _nId;
                //Nombre de la tabla
                private String _cName;
                //Nombre de la base de datos
                private String _cDataBase;


                //Descripción de la tabla
                private String _cDescription;

                //Indica los campos de relacion de la tabla con la principal
                private string _cCamposRelacionA;

                //Indica los campos de relacion de la tabla con la principal
                private string _cCamposRelacionB;

                //Tabla padre de la tabla
                private int _nParent = 0;

                //Determina si la tabla procesará campos adicionales
                private bool _bCamposAdicionales = false;

                //Indicador
                public int _Id
                {
                    get
                    {
                        return _nId;
                    }
                    set
                    {
                        _nId = value;
                    }
                }

                //Indica el id de la tabla padre
                public int _Parent
                {
                    get
                    {
                        return _nParent;
                    }
                    set
                    {
                        _nParent = value;
                    }
                }

                //Determina si la tabla procesará campos adicionales
                public Boolean _CamposAdicionales
                {
                    get
                    {
                        return _bCamposAdicionales;
                    }
                    set
                    {
                        _bCamposAdicionales = value;
                    }
                }

                //Campos de relacion del grupo
                public string _CamposRelacionA
                {
                    set
                    {
                        // Trim means a null value throws NullReferenceException.
                        this._cCamposRelacionA = value.Trim();
                    }
                    get
                    {
                        return this._cCamposRelacionA;
                    }
                }

                //Campos de relacion del grupo
                public string _CamposRelacionB
                {
                    set
                    {
                        this._cCamposRelacionB = value.Trim();
                    }
                    get
                    {
                        return this._cCamposRelacionB;
                    }
                }

                //Descripción de la tabla
                public String _Description
                {
                    get
                    {
                        return _cDescription;
                    }
                    set
                    {
                        _cDescription = value;
                    }
                }

                //Nombre de la tabla
                public String _Name
                {
                    get
                    {
                        return _cName;
                    }
                    set
                    {
                        _cName = value;
                    }
                }

                /// <summary>
                /// Base de datos a la que pertenece la tabla
                /// </summary>
                public String _DataBase
                {
                    get
                    {
                        return _cDataBase;
                    }
                    set
                    {
                        _cDataBase = value;
                    }
                }

                /// <summary>
                /// Nombre de la tabla para poder utilizarlo desde la misma clase y asignarselo
                /// a la clase generica que a su vez trata otras tablas
                /// </summary>
                public override string _TableName
                {
                    // This is matched against the trimmed TABLA column in _GetSqlNonVisibleFields.
                    // The match is exact and case-sensitive.
                    get { return this._Name; }
                }


                #region Contructors

                /// <summary>
                /// Constructor sin parámetros
                /// </summary>
                public TableConfig()
                {
                }

                /// <summary>
                /// Constructor Con parámetros
                /// </summary>
                /// <param name="tcName">Nombre de la tabla BD</param>
                public TableConfig(String tcName)
                {
                    _cName = tcName;
                    _cDescription = "";
                    // Tables built with a name only default to the "GESTION" database.
                    _cDataBase = "GESTION";
                }

                public TableConfig(String tcName, String tcDescription, string tcDataBase = "GESTION")
                {
                    _cName = tcName;
                    _cDescription = tcDescription;
                    _cDataBase = tcDataBase;
                }

                /// <summary>
                /// The list is kept by reference, not copied, so later changes by the caller change
                /// this table's hidden fields.
                /// </summary>
                public TableConfig(string tcName, string tcDescription, List<string> toNonVisibleColumns, string tcDataBase = "GESTION")
                    : base(toNonVisibleColumns)
                {
                    _cName = tcName;
                    _cDescription = tcDescription;
                    _cDataBase = tcDataBase;
                }
                #endregion
            }

            /// <summary>
            /// Bases de datos para AddOn´s
            /// </summary>
            [XmlInclude(typeof(DataBaseConfig))]
            public class DataBaseConfig
            {
                //Nombre de la base de datos
                private String _cName;
                //Conexión de la base de datos
                private String _cConnection;
                //Determina que la base de datos generada es AddOn
                private Boolean _bAddOn;

                //Name de la base de datos
                public String _Name
                {
                    get
                    {
                        return _cName;
                    }
                    set
                    {
                        _cName = value;
                    }
                }

                //Conexión de la base de datos
                public String _Connection
                {
                    get { return _cConnection; }
                    set { _cConnection = value; }
                }

                //Determina que la base de datos generada es AddOn
                public Boolean _AddOn
                {
                    get { return _bAddOn; }
                    set { _bAddOn = value; }
                }

                /// <summary>
                /// XmlSerializer needs a public parameterless constructor.
                /// </summary>
                public DataBaseConfig()
                {
                }
                public DataBaseConfig(string tcName, string tcConnection, Boolean tlAddon)
                {
                    _cName = tcName;
                    _cConnection = tcConnection;
                    _bAddOn = tlAddon;
                }
            }
        }

        /// <summary>
        /// Clase para gestionar las excepciones del informe
        /// </summary>
        [XmlInclude(typeof(ConfigExceptions))]
        public abstract class ConfigExceptions
        {
            /// <summary>
            /// Nombre de la tabla
            /// </summary>
            public abstract string _TableName { get; }

            private List<string> _oReportNonVisibleFields = new List<string>();
            /// <summary>
            /// Lista de campos que no se visualizan en el informe
            /// </summary>
            public List<string> _ReportNonVisibleFields
            {
                get { return _oReportNonVisibleFields; }
                set { _oReportNonVisibleFields = value; }
            }

            /// <summary>
            /// Genera una nueva tabla con los registros de informe visibles
            /// </summary>
            /// <param name="toDt"></param>
            /// <returns></returns>
            public DataTable _GetSqlNonVisibleFields(DataTable toDt)
            {
                // Clone copies only the schema. Rows are added below.
                DataTable loResult = toDt.Clone();

                // When the list is null, no rows are imported and the result has the columns but
                // is empty.
                if (_oReportNonVisibleFields != null)
                {
                    foreach (DataRow loRow in toDt.Rows)
                    {
                        // A row is kept unless both its table and its field match. For table "X"
                        // with hidden {"A"}: (X,A) is dropped, while (X,B) and (Y,A) are kept. The
                        // table needs TABLA and CAMPO columns, otherwise this throws
                        // ArgumentException.
                        if (!Convert.ToString(loRow["TABLA"]).Trim().Equals(_TableName) ||
                            !this._ReportNonVisibleFields.Contains(Convert.ToString(loRow["CAMPO"]).Trim()))
                        {
                            loResult.ImportRow(loRow);
                        }
                    }
                }

                return loResult;
            }

            #region Constructors

            public ConfigExceptions()
            {

            }

            public ConfigExceptions(List<String> toNonVisibleColumns)
            {
                // The caller's list is stored by reference.
                this._oReportNonVisibleFields = toNonVisibleColumns;
            }
            #endregion

        }

    }
}
