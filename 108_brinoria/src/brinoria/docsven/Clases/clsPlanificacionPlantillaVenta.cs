/*
 * Models one planned line of a sales template, stored in D_PLANTPLA and identified by template,
 * line and company. Its generated documents are kept in PLANTHDOC rows whose guid_pla points at
 * the line's guid_id. A new line is filled by Valores, or an existing one by _Load, and then
 * written with _Save, which updates when the key already exists and inserts otherwise. _Load also
 * runs two count queries against PLANTHDOC to set the documents and warnings flags. LoadRegistro
 * and the sorted GUID lookup pick a document header table from the integer document type, and
 * UnionTables merges template rows with document rows.
 */
#region ʕ⊃ •ᴥ• ʔ⊃       AREA VARIABLES

using System;
using System.Data;
using brinoria.@global;     //get many functions from global
using brinoria.interficies;
using brinoria.db;          //data base functions
using brinoria.objetos;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
#endregion

namespace brinoria.docsven.Clases
{
    [Serializable()]
    public class clsPlanificacionPlantillaVenta : IPlanificacionPlantillaVenta
    {
        #region Enum labels

        /// <summary>
        /// The integer values match what is stored in the estado column, and _TipoEstado converts
        /// between the two.
        /// </summary>
        public enum TipoEstadoPlantilla
        {
            [Description("Planificada")]
            Planificada = 0,
            [Description("Realizada")]
            Realizada = 1,
            [Description("Realizada con avisos")]
            RealizadaConAvisos = 2,
            [Description("Realizada con incidencias")]
            RealizadaConIncidencias = 3
        }

        /// <summary>
        /// Codes 1 to 5 select the document header table in the switch statements below (C_PRESUV,
        /// C_PEDIVE, C_ALBDEP, C_ALBVEN, C_FACTUVEN), and 0 means no document type is set.
        /// </summary>
        public enum TipoDocumentoPlantilla
        {
            [Description("")]
            Vacio = 0,
            [Description("Presupuesto")]
            Presupuesto = 1,
            [Description("Pedido")]
            Pedido = 2,
            [Description("Depósito")]
            Deposito = 3,
            [Description("Albarán")]
            Albaran = 4,
            [Description("Factura")]
            Factura = 5
        }


        private TipoEstadoPlantilla _oTipoEstado;

        public TipoEstadoPlantilla _TipoEstado
        {
            // Parses the stored integer through its string form, so an _Estado of 2 becomes "2"
            // and then RealizadaConAvisos; the setter writes the enum back as its integer.
            get { return (TipoEstadoPlantilla)Enum.Parse(typeof(TipoEstadoPlantilla), Convert.ToString(_Estado)); }
            set { _Estado = Convert.ToInt32(value); }
        }

        public string _TipoEstadoDescrip
        {
            // Uses the same conversion as _TipoEstado, then returns the Description attribute
            // text, for example "Realizada con avisos" for 2.
            get { return ((TipoEstadoPlantilla)Enum.Parse(typeof(TipoEstadoPlantilla), Convert.ToString(_Estado))).__GetDescription(); }
        }

        private TipoDocumentoPlantilla _oTipoDocumento;

        public TipoDocumentoPlantilla _TipoDocumento
        {
            // Works on _Tipo_doc the same way _TipoEstado works on _Estado, so for example 4
            // parses to Albaran.
            get { return (TipoDocumentoPlantilla)Enum.Parse(typeof(TipoDocumentoPlantilla), Convert.ToString(_Tipo_doc)); }
            set { _Tipo_doc = Convert.ToInt32(value); }
        }

        public string _TipoDocumentoDescrip
        {
            get { return ((TipoDocumentoPlantilla)Enum.Parse(typeof(TipoDocumentoPlantilla), Convert.ToString(_Tipo_doc))).__GetDescription(); }
        }

        #endregion

        #region variables globales

        /// <summary>
        /// Defaults to the global wc_usuario value with _NET appended; _Load replaces it with the
        /// usuario column of the row.
        /// </summary>
        private string _privateUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        public string _Usuario
        {
            get
            {
                return this._privateUsuario;
            }
            set
            {
                this._privateUsuario = value;
            }
        }
        public string _Empresa { get; set; }
        public string _Plantilla { get; set; } = string.Empty;
        public int _Linea { get; set; }
        public int _Estado { get; set; }
        public DateTime? _Fecha { get; set; }
        public DateTime? _Fecha_doc { get; set; }
        public int _Tipo_doc { get; set; }
        public int _Tipo_doc_Old { get; set; }
        public string _Tipo_doc_Descrip { get; set; } = string.Empty;
        public bool _VerDocumentos { get; set; }
        public object _VerDocumentosImagen { get; set; }
        public bool _VerAvisos { get; set; }
        public object _VerAvisosImagen { get; set; }
        public string _Guid { get; set; } = "";
        #endregion

        #region variables locales

        /// <summary>
        /// These are captured when the object is built and assigned by Valores. lcEmpresa, not
        /// _Empresa, is the company filter in ExisteDocumento, ExisteAviso, _Obtener_GuidDocumento,
        /// the sorted lookup and LoadRegistro.
        /// </summary>
        private string cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        private string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        #endregion
        #region ʕ ⊃ •  ᴥ • ʔ⊃ AREA FUNCIONES PUBLICAS

        public clsPlanificacionPlantillaVenta() { }

        /// <summary>
        /// Copies one D_PLANTPLA row into the properties and returns true. A missing column makes
        /// the indexer throw, and a null in linea, estado or tipo_doc makes Convert.ToInt32 throw,
        /// so the method never returns false.
        /// </summary>
        public bool _Load(DataRow ldr)
        {

            _Usuario = Convert.ToString(ldr["usuario"]);
            _Empresa = Convert.ToString(ldr["empresa"]);
            _Plantilla = Convert.ToString(ldr["plantilla"]);
            _Linea = Convert.ToInt32(ldr["linea"]);
            _Estado = Convert.ToInt32(ldr["estado"]);
            // A null date leaves the previous _Fecha or _Fecha_doc value in place instead of
            // clearing it, so reusing an instance can carry dates over.
            if (ldr["fecha"] != DBNull.Value) { _Fecha = Convert.ToDateTime(ldr["fecha"]); }
            if (ldr["fecha_doc"] != DBNull.Value) { _Fecha_doc = Convert.ToDateTime(ldr["fecha_doc"]); }
            _Tipo_doc = Convert.ToInt32(ldr["tipo_doc"]);
            // Each load runs two count queries against PLANTHDOC, one for linked documents and one
            // for warnings, keyed on the row's plantilla and guid_id.
            _VerDocumentos = ExisteDocumento(Convert.ToString(ldr["plantilla"]), Convert.ToString(ldr["guid_id"]));
            _VerAvisos = ExisteAviso(Convert.ToString(ldr["plantilla"]), Convert.ToString(ldr["guid_id"]));
            _VerDocumentosImagen = null;
            _VerAvisosImagen = null;
            _Guid = Convert.ToString(ldr["guid_id"]);

            return true;
        }

        /// <summary>
        /// Prepares a brand-new planned line in the Planificada state with no document, using the
        /// user and company captured at construction.
        /// </summary>
        public void Valores(int nLinea, string cPlantilla, DateTime fechaplanificacion)
        {
            _Usuario = cUsuario;
            _Empresa = lcEmpresa;
            _Plantilla = cPlantilla;
            _Linea = nLinea;
            _Estado = 0;
            _Fecha = fechaplanificacion;
            _Fecha_doc = null;
            _Tipo_doc = 0;
            _Tipo_doc_Descrip = "";
            _VerDocumentos = false;
            _VerDocumentosImagen = null;
            _VerAvisos = false;
            _VerAvisosImagen = null;
            // A fresh upper-case GUID is what PLANTHDOC rows later reference through guid_pla, so
            // it must be set before any documents are linked.
            _Guid = Convert.ToString(Guid.NewGuid()).ToUpper();
        }

        /// <summary>
        /// Upserts the line: a SELECT on template, line and company decides between UPDATE and
        /// INSERT, and the result of that second statement is returned.
        /// </summary>
        public bool _Save()
        {
            DataTable dt = new DataTable();
            string lcSql = "SELECT plantilla, linea FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " WHERE plantilla = " + DB.SQLString(_Plantilla) + " AND linea = " + DB.SQLString(_Linea) + " AND empresa = " + DB.SQLString(_Empresa);
            DB.SQLExec(lcSql, ref dt);

            // A null table or zero rows, including a SELECT that leaves dt empty, falls through to
            // the INSERT.
            if (dt != null && dt.Rows.Count > 0)
            {
                // The UPDATE filters on template, line and company, the same as the check above.
                lcSql = "UPDATE " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " SET usuario = " + DB.SQLString(_Usuario) +
                                                                                ",  empresa  = " + DB.SQLString(_Empresa) +
                                                                                ",  estado  = " + DB.SQLString(_Estado) +
                                                                                ",  fecha  = " + DB.SQLString(_Fecha) +
                                                                                ",  fecha_doc  = " + DB.SQLString(_Fecha_doc) +
                                                                                ",  tipo_doc = " + DB.SQLString(_Tipo_doc) +
                                                                                ",  guid_id = " + DB.SQLString(_Guid) +
                                                                                " WHERE plantilla = " + DB.SQLString(_Plantilla) + " AND linea = " + DB.SQLString(_Linea) + " AND empresa = " + DB.SQLString(_Empresa);
            }
            else
            {
                // All nine columns are written, including guid_id, which is the link that
                // PLANTHDOC rows use.
                lcSql = "INSERT INTO " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " (usuario, empresa, plantilla, linea, estado, fecha, fecha_doc, tipo_doc, guid_id) " +
                            "VALUES (" + DB.SQLString(_Usuario) + ", " + DB.SQLString(_Empresa) + ", " + DB.SQLString(_Plantilla) + ", " + DB.SQLString(_Linea) + ", " +
                             DB.SQLString(_Estado) + ", " + DB.SQLString(_Fecha) + ", " + DB.SQLString(_Fecha_doc) + ", " + DB.SQLString(_Tipo_doc) + ", " + DB.SQLString(_Guid) + ")";
            }

            return (DB.SQLExec(lcSql));
        }
        /// <summary>
        /// Removes only the D_PLANTPLA row; the linked PLANTHDOC rows are removed separately by
        /// _DeletePLANTHDOC.
        /// </summary>
        public bool _Delete()
        {
            DataTable dt = new DataTable();
            bool lbOk = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " WHERE plantilla = " + DB.SQLString(_Plantilla) + " AND linea = " + DB.SQLString(_Linea) + " AND empresa = " + DB.SQLString(_Empresa), ref dt);
            return lbOk;
        }
        public bool _DeletePLANTHDOC()
        {
            DataTable dt = new DataTable();
            // Matches by this line's _Guid, so it removes every document link of the line whatever
            // the line number.
            bool lbOk = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " WHERE plantilla = " + DB.SQLString(_Plantilla) + " AND empresa = " + DB.SQLString(_Empresa) + " AND guid_pla = " + DB.SQLString(_Guid), ref dt);
            return lbOk;
        }
        /// <summary>
        /// Returns the guid_des of every PLANTHDOC row for the given template and planned-line
        /// GUID, in the order the database returns them, or an empty list when there are none.
        /// </summary>
        public List<String> _Obtener_GuidDocumento(string plantilla, string guid_pla)
        {
            DataTable dt = new DataTable();
            List<string> lst = new List<string>();

            DB.SQLExec("SELECT plantilla, empresa, guid_pla, guid_des FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " WHERE plantilla = " + DB.SQLString(plantilla) + " AND empresa = " + DB.SQLString(lcEmpresa) + " AND guid_pla = " + DB.SQLString(guid_pla), ref dt);
            foreach (DataRow dr in dt.Rows)
            {
                lst.Add(Convert.ToString(dr["guid_des"]));
            }
            return lst;
        }

        /// <summary>
        /// Función para ordenar los documentos por Numero de factura de forma descendiente.
        /// </summary>
        public List<String> _Obtener_GuidDocumento_OrdenadosPorNumeroFacturaDescendiente(string plantilla, clsPlanificacionPlantillaVenta ldr)
        {
            // The planned-line GUID comes from ldr, while the template code comes from the
            // plantilla argument.
            string lguid_pla = ldr._Guid;
            List<string> lst = new List<string>();
            DataTable dt = new DataTable();
            string SQL = "";

            var tipoEnEste = ldr._Tipo_doc;

            // When the current type is 0, the previous type in _Tipo_doc_Old decides which header
            // table is joined.
            if (tipoEnEste == 0)
            {
                tipoEnEste = ldr._Tipo_doc_Old;
            }

            string lcDocumento = "";

            // Codes outside 1 to 5 leave lcDocumento empty.
            switch (tipoEnEste)
            {
                case 1:
                    lcDocumento = DB.SQLDatabase("GESTION", "C_PRESUV");
                    break;

                case 2:
                    lcDocumento = DB.SQLDatabase("GESTION", "C_PEDIVE");
                    break;

                case 3:
                    lcDocumento = DB.SQLDatabase("GESTION", "C_ALBDEP");
                    break;

                case 4:
                    lcDocumento = DB.SQLDatabase("GESTION", "C_ALBVEN");
                    break;

                case 5:
                    lcDocumento = DB.SQLDatabase("GESTION", "C_FACTUVEN");
                    break;
            }


            // Invoices also join C_ALBVEN on invoice number and company. Because several delivery
            // notes can share one invoice, DISTINCT collapses the repeated rows, and the sort is
            // on the invoice number alone.
            if (tipoEnEste == 5)
            {
                SQL = "SELECT DISTINCT plantilla, Plani.empresa, guid_pla, guid_des, C_Documento.Numero as NumeroGrid " +
                       "FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani " +
                       " LEFT JOIN " + lcDocumento + " C_Documento ON Plani.Guid_des = C_Documento.Guid_id " +
                       " LEFT JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C_Documento_Alb ON C_Documento_Alb.Factura = C_Documento.Numero " +
                       "AND C_Documento_Alb.Empresa = C_Documento.Empresa " +
                       " WHERE plantilla = " + DB.SQLString(plantilla) +
                       " AND Plani.empresa = " + DB.SQLString(lcEmpresa) +
                       " AND guid_pla = " + DB.SQLString(lguid_pla) +
                       " ORDER BY NumeroGrid DESC";
            }
            else
            {
                // Other types sort on letter and number concatenated, so the descending order is
                // that of the combined value.
                SQL = "SELECT plantilla, Plani.empresa, guid_pla, guid_des, C_Documento.Letra + C_Documento.Numero as NumeroGrid " +
                        "FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " AS Plani " +
                        " LEFT JOIN " + lcDocumento + " C_Documento ON Plani.Guid_des = C_Documento.Guid_id " +
                        " WHERE plantilla = " + DB.SQLString(plantilla) +
                        " AND Plani.empresa = " + DB.SQLString(lcEmpresa) +
                        " AND guid_pla = " + DB.SQLString(lguid_pla) +
                        " ORDER BY NumeroGrid DESC";
            }

            DB.SQLExec(SQL, ref dt);
            // Links whose guid_des matches no header row still appear, since the header is a LEFT
            // JOIN.
            foreach (DataRow dr in dt.Rows)
            {
                lst.Add(Convert.ToString(dr["guid_des"]));
            }
            return lst;
        }

        public DataTable LoadHistorico(string cCodigoPlantilla, string lcEmpresa)
        {
            DataTable dt = new DataTable();
            // The lcEmpresa parameter hides the field of the same name, so the caller chooses the
            // company here; rows come back ordered by linea.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " WHERE plantilla = " + DB.SQLString(cCodigoPlantilla) + " AND empresa = " + DB.SQLString(lcEmpresa) + " ORDER BY linea", ref dt);
            return dt;
        }

        /// <summary>
        /// Works as a two-step lookup: the first query finds the PLANTHDOC rows of the planned
        /// line, and the second reloads them joined with document header, customer and currency.
        /// lbDoc chooses which of the two tables is returned after UnionTables merges them.
        /// </summary>
        public DataTable LoadRegistro(string cCodigoPlantilla, int linea, DateTime? fecha, bool lbDoc)
        {
            DataTable dt = new DataTable();
            DataTable dtDocs = new DataTable();
            DataTable dtRegister = new DataTable();
            // A null fecha drops the date filter, so every planned line with that template and
            // line number matches.
            string SQL = "SELECT d.plantilla, pd.linea, d.guid_id, pd.tipo_doc as tipo, pd.cliente, pd.guid_des, pd.aviso " +
                          " FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " d " +
                          " INNER JOIN " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " pd " +
                          " On pd.empresa = d.empresa and pd.plantilla = d.plantilla and pd.guid_pla = d.guid_id " +
                          " WHERE d.plantilla = " + DB.SQLString(cCodigoPlantilla) + " AND d.empresa = " + DB.SQLString(lcEmpresa) +
                          " AND d.linea = " + DB.SQLString(linea) +
                          (!fecha.HasValue ? "" : " AND d.fecha = " + DB.SQLString(fecha));

            if (DB.SQLExec(SQL, ref dt) && dt.Rows.Count > 0)
            { //obtener mas datos para el registro buscado
                // The type and guid_id come from the first row only, so the second query treats
                // every link of the line as having that document type.
                int nTipo = Convert.ToInt16(dt.Rows[0]["tipo"]);
                string cTipo = ((TipoDocumentoPlantilla)Enum.Parse(typeof(TipoDocumentoPlantilla), Convert.ToString(nTipo))).__GetDescription();
                string lcGuid_id = Convert.ToString(dt.Rows[0]["guid_id"]);

                string lcDocumento = string.Empty;
                switch (nTipo)
                {
                    case 1:
                        lcDocumento = "C_PRESUV";
                        break;
                    case 2:
                        lcDocumento = "C_PEDIVE";
                        break;
                    case 3:
                        lcDocumento = "C_ALBDEP";
                        break;
                    case 4:
                        lcDocumento = "C_ALBVEN";
                        break;
                    case 5:
                        lcDocumento = "C_FACTUVEN";
                        break;
                }
                // For invoices (type 5), letra and numero are blank, and documento and fecha come
                // from a C_ALBVEN subquery grouped per company and invoice using MIN(divisa) and
                // MIN(fecha); the currency joins through that subquery. Other types read these
                // values from the header. These INNER JOINs drop links with no matching currency
                // or, for invoices, no delivery note.
                SQL = "SELECT d.guid_id, pd.linea, pd.tipo_doc as tipo, '" + cTipo + "' as tipo_doc, " +
                        (nTipo == 5 ? "'' as letra, '' as numero, a.factura as documento, a.fecha, " :
                        " doc.letra, doc.numero, doc.letra + doc.numero as documento, doc.fecha, ") +
                        " pd.cliente, c.nombre, pd.guid_des, pd.aviso, mon.nombre as divisa, mon.simbolo, Trim(mon.nombre) + ' (' + Trim(mon.simbolo) + ')' as moneda, doc.totaldiv, doc.totaldoc " +
                        " FROM " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " d " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " pd " +
                        " On pd.empresa = d.empresa and pd.plantilla = d.plantilla and pd.guid_pla = d.guid_id " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", lcDocumento) + " doc " +
                        " On doc.GUID_ID = pd.GUID_DES " +
                        " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " c " +
                        " On pd.empresa = d.empresa and pd.cliente = c.codigo " +
                        (nTipo == 5 ? " INNER JOIN (SELECT empresa, factura, MIN(divisa) AS divisa, MIN(fecha) AS fecha FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " GROUP BY empresa, factura) a ON doc.numero = a.factura AND a.empresa = doc.empresa " : "") +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "MONEDA") + " mon ON " + (nTipo == 5 ? "a.divisa = " : "doc.divisa = ") + " mon.codigo " +
                        " WHERE d.plantilla = " + DB.SQLString(cCodigoPlantilla) + " AND d.empresa = " + DB.SQLString(lcEmpresa) +
                        " AND d.guid_id = " + DB.SQLString(lcGuid_id) +
                        (!fecha.HasValue ? "" : " AND d.fecha = " + DB.SQLString(fecha));

                // An empty or failed second query skips the merge; with lbDoc false, the first
                // table is then returned without a documento column.
                if (DB.SQLExec(SQL, ref dtDocs) && dtDocs.Rows.Count > 0)
                {
                    UnionTables(ref dt, ref dtDocs, lbDoc);
                }
                // With lbDoc true the enriched document rows are returned, otherwise the template
                // rows; when the first query finds nothing, an empty table is returned.
                dtRegister = lbDoc ? dtDocs : dt;
            }

            return dtRegister;
        }
        /// <summary>
        /// True when the planned line has at least one PLANTHDOC link with a non-empty guid_des; an
        /// empty result set counts as false.
        /// </summary>
        private bool ExisteDocumento(string cCodigoPlantilla, string cGuid_id)
        {
            DataTable dt = new DataTable();

            DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " pd " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " d " +
                        " On pd.empresa = d.empresa and pd.plantilla = d.plantilla and pd.guid_pla = d.guid_id " +
                        " WHERE d.plantilla = " + DB.SQLString(cCodigoPlantilla) + " AND d.empresa = " + DB.SQLString(lcEmpresa) +
                        " AND d.guid_id = " + DB.SQLString(cGuid_id) + " AND guid_des != ''", ref dt);

            return dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["total"]) > 0;
        }
        /// <summary>
        /// Same count as ExisteDocumento, but over links whose aviso is non-empty; a null aviso
        /// does not satisfy NOT LIKE and is not counted.
        /// </summary>
        private bool ExisteAviso(string cCodigoPlantilla, string cGuid_id)
        {
            DataTable dt = new DataTable();
            DB.SQLExec("SELECT COUNT(*) AS TOTAL FROM " + DB.SQLDatabase("GESTION", "PLANTHDOC") + " pd " +
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PLANTPLA") + " d " +
                        " On pd.empresa = d.empresa and pd.plantilla = d.plantilla and pd.guid_pla = d.guid_id " +
                        " WHERE d.plantilla = " + DB.SQLString(cCodigoPlantilla) + " AND d.empresa = " + DB.SQLString(lcEmpresa) +
                        " AND d.guid_id = " + DB.SQLString(cGuid_id) + " AND aviso NOT LIKE ''", ref dt);

            return dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["total"]) > 0;
        }

        /// <summary>
        /// Matches rows across the two tables on cliente, guid_id and linea and copies from the
        /// first match only; unmatched rows keep their existing value.
        /// </summary>
        private void UnionTables(ref DataTable dtPlantillas, ref DataTable dtDocumentos, bool lbDoc)
        {
            if (lbDoc)
            {
                foreach (DataRow dr in dtDocumentos.Rows)
                {
                    DataRow[] drDoc = dtPlantillas.Select(" cliente = " + DB.SQLString(dr["cliente"]) + " and guid_id = " + DB.SQLString(dr["guid_id"]) + " and linea = " + DB.SQLString(dr["linea"]));
                    // With lbDoc true, the template's aviso is copied onto each matching document
                    // row.
                    if (drDoc != null && drDoc.Count() > 0) { dr["aviso"] = drDoc[0]["aviso"].ToString(); }
                }
            }
            else
            {
                // With lbDoc false, a new string column named documento is added to the template
                // rows and filled from the matching document row.
                dtPlantillas.Columns.Add("documento");
                foreach (DataRow drPlantilla in dtPlantillas.Rows)
                {
                    DataRow[] drDoc = dtDocumentos.Select(" cliente = " + DB.SQLString(drPlantilla["cliente"]) + " and guid_id = " + DB.SQLString(drPlantilla["guid_id"]) + " and linea = " + DB.SQLString(drPlantilla["linea"]));
                    if (drDoc != null && drDoc.Count() > 0) { drPlantilla["documento"] = drDoc[0]["documento"].ToString(); }
                }
            }
        }
        #endregion

    }
}
