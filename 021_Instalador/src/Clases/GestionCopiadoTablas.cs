/*
 * Copies the contents of setup tables from a source database into a target database during
 * installation, choosing the tables by the target's kind (Ejercicio, Gestion or Addon) and by
 * whether this is the first pass or the final pass. A lazily built dictionary maps each table name
 * to its key columns and flags. The main path filters the supplied Tabla list against that
 * dictionary, plus every source table that has a regbase50 column, attaches column metadata read
 * from the source's INFORMATION_SCHEMA, and copies each table. It then handles the "special"
 * tables with conditional deletes, field-by-field copies and a header/detail routine for the
 * plsepa and plefact pairs. Each Tabla's _Error event is routed into NotificarError, and progress
 * goes through NotificarProgreso.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Instalador;
using Instalador.Properties;

#endregion

namespace Instalador.Clases
{
    public class GestionCopiadoTablas : VerificarBase
    {
        #region Declaraciones 

        /// <summary>
        /// Target database description: _tipo picks the table set, _bd is the real destination
        /// name, _alias adds addon-specific tables and _listTablasCambios feeds the final pass.
        /// </summary>
        private InfoBd _oInfoBd;
        /// <summary>
        /// Source database name; all column metadata and every copy read from here.
        /// </summary>
        private string _cBdOrigen;
        /// <summary>
        /// First Ejercicio database of the group. It is set only by CopiarTablaGestion, and
        /// _InfoColumnasGestion reads its columns.
        /// </summary>
        private string _cBdGestion;
        private InfoGrupo _oInfoGrupo;
        /// <summary>
        /// Working table list. It is replaced by _CopiarContenidoTablasFinales and appended to by
        /// ListaTablaCambios.
        /// </summary>
        private List<Tabla> _oTablas;
        /// <summary>
        /// Lowercase names of ordinary tables whose copy is forced; rebuilt on every
        /// GetListaTablasCopiar call.
        /// </summary>
        private List<string> _oForzarContenidoTablas;
        /// <summary>
        /// Name of the table last passed to PrepararTabla; NotificaErrorTabla reports errors under
        /// this name.
        /// </summary>
        private string _TablaActual = string.Empty;
        /// <summary>
        /// Message of the last error raised by a Tabla; cleared by PrepararTabla and written into
        /// the log by CopiarContenidoTablas.
        /// </summary>
        private string _MsgError = string.Empty;

        /// <summary>
        /// Column metadata for every table of _cBdOrigen. It is queried once, on first read, and
        /// then reused for the life of the instance.
        /// </summary>
        private DataTable _oInfoColumnas;
        private DataTable _oInfoColumnasGestion;
        /// <summary>
        /// Cache behind TablasCopiar; _ObtenerListaTablas sets it to null to force a rebuild.
        /// </summary>
        private Dictionary<string, TablaCopiar> _dicTablasCopiar;
        /// <summary>
        /// Special tables picked in the current special pass, and the one being processed.
        /// TratarTablaEspecial, CopiarTablaEspecial and CopiarTablaCampos act on _oTablaEsp
        /// implicitly, so it must be set before they are called.
        /// </summary>
        private List<Tabla> _lstTablasEsp;
        private Tabla _oTablaEsp;
        /// <summary>
        /// When true, TablasCopiar builds the final-pass set instead of the first-pass set.
        /// </summary>
        private bool _TablasFinales;
        /// <summary>
        /// Set by CheckTablaCopiar: true when the destination's plefact_ or plsepa_ table already
        /// holds a row with regbase50 true. The special pass skips its header/detail copy in that
        /// case.
        /// </summary>
        private bool _CopiarTablaFact;
        private bool _CopiarTablaSepa;

        /// <summary>
        /// Created on demand so that Contains can be called before GetListaTablasCopiar has filled
        /// the list.
        /// </summary>
        private List<string> _ForzarContenidoTablas
        {
            get
            {
                if (_oForzarContenidoTablas == null)
                {
                    _oForzarContenidoTablas = new List<string>();
                }
                return _oForzarContenidoTablas;
            }
        }

        /// <summary>
        /// Built once per instance, on first read, from _oInfoBd._tipo and _TablasFinales as they
        /// are at that moment. Later changes to either have no effect until _dicTablasCopiar is set
        /// back to null. Each entry holds the kind, the table name, its key columns and optional
        /// flags. Entries whose fourth argument is true are the ones TratarTablaEspecial or the
        /// plsepa/plefact routines handle by name. Dictionary.Add throws on a repeated key, so an
        /// addon table must not repeat a common one.
        /// </summary>
        private Dictionary<string, TablaCopiar> TablasCopiar
        {
            get
            {
                if (_dicTablasCopiar == null)
                {
                    _dicTablasCopiar = new Dictionary<string, TablaCopiar>();

                    // Ejercicio has no final-pass tables, so with _TablasFinales set the
                    // dictionary stays empty for it.
                    if (_oInfoBd._tipo == TipoBd.Ejercicio)
                    {
                        #region Ejercicio
                        if (!_TablasFinales)
                        {
                            _dicTablasCopiar.Add("anuales", new TablaCopiar(TipoBd.Ejercicio, "anuales", new List<string>() { "fitxer", "pb", "clau" }));
                            _dicTablasCopiar.Add("ctaanual", new TablaCopiar(TipoBd.Ejercicio, "ctaanual", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("peranual", new TablaCopiar(TipoBd.Ejercicio, "peranual", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("ecpn", new TablaCopiar(TipoBd.Ejercicio, "ecpn", new List<string>() { "codigo", "tipo" }));
                            _dicTablasCopiar.Add("tipopag", new TablaCopiar(TipoBd.Ejercicio, "tipopag", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("balobsv", new TablaCopiar(TipoBd.Ejercicio, "balobsv", new List<string>() { "fichero", "pb", "clavefil" }));
                            _dicTablasCopiar.Add("balsigno", new TablaCopiar(TipoBd.Ejercicio, "balsigno", new List<string>() { "fichero", "pb", "clavefil", "clavecol" }));

                            _dicTablasCopiar.Add("pltcomu", new TablaCopiar(TipoBd.Ejercicio, "pltcomu", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("informes", new TablaCopiar(TipoBd.Ejercicio, "informes", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("modulos", new TablaCopiar(TipoBd.Ejercicio, "modulos", new List<string>() { "nombre" }, true));
                            _dicTablasCopiar.Add("secciones", new TablaCopiar(TipoBd.Ejercicio, "secciones", new List<string>() { "codigo" }));
                        }
                        #endregion
                    }
                    else if (_oInfoBd._tipo == TipoBd.Gestion)
                    {
                        #region Gestion
                        if (!_TablasFinales)
                        {
                            _dicTablasCopiar.Add("opcesp", new TablaCopiar(TipoBd.Gestion, "opcesp", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("config", new TablaCopiar(TipoBd.Gestion, "config", new List<string>() { "clave", "db", "fichero", "nombre" }, false, false, true, new List<string>() { "clave", "fichero", "nombre" }));
                            _dicTablasCopiar.Add("opcflag", new TablaCopiar(TipoBd.Gestion, "opcflag", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("escala_m", new TablaCopiar(TipoBd.Gestion, "escala_m", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("confxml", new TablaCopiar(TipoBd.Gestion, "confxml", new List<string>() { "propiedad" }, false, true));
                            _dicTablasCopiar.Add("doc_xml", new TablaCopiar(TipoBd.Gestion, "doc_xml", new List<string>() { "tipodoc", "orden" }, false, true));
                            _dicTablasCopiar.Add("urls", new TablaCopiar(TipoBd.Gestion, "urls", new List<string>() { "ide" }, false, true));
                            _dicTablasCopiar.Add("sysconfig", new TablaCopiar(TipoBd.Gestion, "sysconfig", new List<string>() { "clave", "bd", "tabla", "campo" }, false, true));
                            _dicTablasCopiar.Add("opcindica", new TablaCopiar(TipoBd.Gestion, "opcindica", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("mem_npc", new TablaCopiar(TipoBd.Gestion, "mem_npc", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("bindevents", new TablaCopiar(TipoBd.Gestion, "bindevents", new List<string>() { "id" }));
                            _dicTablasCopiar.Add("nodos", new TablaCopiar(TipoBd.Gestion, "nodos", new List<string>() { "id", "modulo" }, false, true));
                            _dicTablasCopiar.Add("perf_oblig", new TablaCopiar(TipoBd.Gestion, "perf_oblig", new List<string>() { "tipodoc", "idobjeto", "modulo" }, false, true));
                            _dicTablasCopiar.Add("fraefpag", new TablaCopiar(TipoBd.Gestion, "fraefpag", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("plsepa_d", new TablaCopiar(TipoBd.Gestion, "plsepa_d", new List<string>() { "codigo", "linea" }, true));
                            _dicTablasCopiar.Add("plsepa_c", new TablaCopiar(TipoBd.Gestion, "plsepa_c", new List<string>() { "codigo" }, true));
                            _dicTablasCopiar.Add("formsnet", new TablaCopiar(TipoBd.Gestion, "formsnet", new List<string>() { "formvfp" }, false, true));
                            _dicTablasCopiar.Add("formuls", new TablaCopiar(TipoBd.Gestion, "formuls", new List<string>() { "formul", "nivel" }, false, true));
                            _dicTablasCopiar.Add("roles", new TablaCopiar(TipoBd.Gestion, "roles", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("tablas_erp", new TablaCopiar(TipoBd.Gestion, "tablas_erp", new List<string>() { "id" }, false, true));
                            _dicTablasCopiar.Add("opcespform", new TablaCopiar(TipoBd.Gestion, "opcespform", new List<string>() { "opcesp", "formulario" }, false, true));
                            _dicTablasCopiar.Add("cash", new TablaCopiar(TipoBd.Gestion, "cash", new List<string>() { "codigo" }, true));
                            _dicTablasCopiar.Add("plefact_d", new TablaCopiar(TipoBd.Gestion, "plefact_d", new List<string>() { "empresa", "codigo", "linea" }, true));
                            _dicTablasCopiar.Add("plefact_c", new TablaCopiar(TipoBd.Gestion, "plefact_c", new List<string>() { "codigo" }, true));
                            _dicTablasCopiar.Add("estilos", new TablaCopiar(TipoBd.Gestion, "estilos", new List<string>() { "id" }, false, true));
                            _dicTablasCopiar.Add("calendar", new TablaCopiar(TipoBd.Gestion, "calendar", new List<string>() { "id", "pantalla" }, false, true));
                            _dicTablasCopiar.Add("tabsys", new TablaCopiar(TipoBd.Gestion, "tabsys", new List<string>() { "basedatos", "tabla" }, false, true));
                            _dicTablasCopiar.Add("filtros", new TablaCopiar(TipoBd.Gestion, "filtros", new List<string>() { "id" }, false, true));
                            _dicTablasCopiar.Add("asidefin", new TablaCopiar(TipoBd.Gestion, "asidefin", new List<string>() { "codigo", "asiento", "orden" }, false, true));
                            _dicTablasCopiar.Add("asinom", new TablaCopiar(TipoBd.Gestion, "asinom", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("social365", new TablaCopiar(TipoBd.Gestion, "social365", new List<string>() { "tipo" }, true));
                            _dicTablasCopiar.Add("estado", new TablaCopiar(TipoBd.Gestion, "estado", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("opcoper", new TablaCopiar(TipoBd.Gestion, "opcoper", new List<string>() { "codigo" }, true));
                            _dicTablasCopiar.Add("siiconfi", new TablaCopiar(TipoBd.Gestion, "siiconfi", new List<string>() { "libro", "territorio", "ejercicio", "tipourl", "sello" }, false, true));
                            _dicTablasCopiar.Add("translate", new TablaCopiar(TipoBd.Gestion, "translate", new List<string>() { "id", "idioma" }, false, true));
                            _dicTablasCopiar.Add("tablas", new TablaCopiar(TipoBd.Gestion, "tablas", new List<string>() { "id" }, false, true));
                            _dicTablasCopiar.Add("relacion", new TablaCopiar(TipoBd.Gestion, "relacion", new List<string>() { "idtabla_a", "idtabla_b", "campo_a", "campo_b", "tipo_doc" }, false, true));
                            _dicTablasCopiar.Add("campos", new TablaCopiar(TipoBd.Gestion, "campos", new List<string>() { "idtabla", "campo" }, false, true));
                            _dicTablasCopiar.Add("replan", new TablaCopiar(TipoBd.Gestion, "replan", new List<string>() { "id" }));
                            _dicTablasCopiar.Add("eulas", new TablaCopiar(TipoBd.Gestion, "eulas", new List<string>() { "id" }));
                            _dicTablasCopiar.Add("tiposimp", new TablaCopiar(TipoBd.Gestion, "tiposimp", new List<string>() { "codigo" }, false, true));
                            _dicTablasCopiar.Add("congasing", new TablaCopiar(TipoBd.Gestion, "congasing", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("oauthkeys", new TablaCopiar(TipoBd.Gestion, "oauthkeys", new List<string>() { "idapi", "entorno" }, false, true));
                            _dicTablasCopiar.Add("codigdcis", new TablaCopiar(TipoBd.Gestion, "codigdcis", new List<string>() { "codigodc", "codigods","t_informe","informe" }, false, true));
                        }
                        else
                        {
                            // Final-pass Gestion set; _CopiarContenidoTablasFinales copies only
                            // change-list tables found here.
                            _dicTablasCopiar.Add("listados", new TablaCopiar(TipoBd.Gestion, "listados", new List<string>() { "id", "pantalla" }, true, false, true, new List<string>() { "pantalla", "nombre" }));
                            _dicTablasCopiar.Add("mantes", new TablaCopiar(TipoBd.Gestion, "mantes", new List<string>() { "id", "pantalla" }, false, true, true, new List<string>() { "pantalla", "nombre" }));
                            _dicTablasCopiar.Add("menu50", new TablaCopiar(TipoBd.Gestion, "menu50", new List<string>() { "id" }, false, true, true, new List<string>() { "nombre" }));
                            _dicTablasCopiar.Add("objetos", new TablaCopiar(TipoBd.Gestion, "objetos", new List<string>() { "id", "modulo" }, false, true, true, new List<string>() { "nombre" }));
                            _dicTablasCopiar.Add("perfiles", new TablaCopiar(TipoBd.Gestion, "perfiles", new List<string>() { "tipodoc", "codigo" }, true));
                            _dicTablasCopiar.Add("usrdesktop", new TablaCopiar(TipoBd.Gestion, "usrdesktop", new List<string>() { "id" }, true));
                        }
                        #endregion
                    }
                    else if (_oInfoBd._tipo == TipoBd.Addon)
                    {
                        #region Addon
                        if (!_TablasFinales)
                        {
                            _dicTablasCopiar.Add("informes", new TablaCopiar(TipoBd.Addon, "informes", new List<string>() { "codigo" }));
                            _dicTablasCopiar.Add("config", new TablaCopiar(TipoBd.Addon, "config", new List<string>() { "clave", "db", "fichero", "nombre" }));
                            _dicTablasCopiar.Add("bindevents", new TablaCopiar(TipoBd.Addon, "bindevents", new List<string>() { "id" }));
                            _dicTablasCopiar.Add("modulos", new TablaCopiar(TipoBd.Addon, "modulos", new List<string>() { "nombre" }, true));
                            _dicTablasCopiar.Add("sysconfig", new TablaCopiar(TipoBd.Addon, "sysconfig", new List<string>() { "clave", "bd", "tabla", "campo" }, false, true));
                            _dicTablasCopiar.Add("formuls", new TablaCopiar(TipoBd.Addon, "formuls", new List<string>() { "formul", "nivel" }, false, true));
                            _dicTablasCopiar.Add("manteext", new TablaCopiar(TipoBd.Addon, "manteext", new List<string>() { "id" }, false, true));
                            _dicTablasCopiar.Add("tabsys", new TablaCopiar(TipoBd.Addon, "tabsys", new List<string>() { "basedatos", "tabla" }, false, true));
                            _dicTablasCopiar.Add("formsnet", new TablaCopiar(TipoBd.Addon, "formsnet", new List<string>() { "formvfp" }));
                            _dicTablasCopiar.Add("tablas", new TablaCopiar(TipoBd.Addon, "tablas", new List<string>() { "id" }, false, true));
                            _dicTablasCopiar.Add("relacion", new TablaCopiar(TipoBd.Addon, "relacion", new List<string>() { "idtabla_a", "idtabla_b", "campo_a", "campo_b", "tipo_doc" }, false, true));
                            _dicTablasCopiar.Add("campos", new TablaCopiar(TipoBd.Addon, "campos", new List<string>() { "idtabla", "campo" }, false, true));
                            _dicTablasCopiar.Add("filtros", new TablaCopiar(TipoBd.Addon, "filtros", new List<string>() { "id" }, false, true));

                            // Adds the alias-specific tables after the common addon ones, while
                            // the dictionary is still being built.
                            TablasAddons();
                        }
                        else
                        {
                            _dicTablasCopiar.Add("listados", new TablaCopiar(TipoBd.Addon, "listados", new List<string>() { "id", "pantalla" }, true, true, true, new List<string>() { "pantalla", "nombre" }));
                            _dicTablasCopiar.Add("mantes", new TablaCopiar(TipoBd.Addon, "mantes", new List<string>() { "id", "pantalla" }, false, true, true, new List<string>() { "pantalla", "nombre" }));
                            _dicTablasCopiar.Add("menu50", new TablaCopiar(TipoBd.Addon, "menu50", new List<string>() { "id" }, false, true, true, new List<string>() { "nombre" }));
                            _dicTablasCopiar.Add("objetos", new TablaCopiar(TipoBd.Addon, "objetos", new List<string>() { "id", "modulo" }, false, true, true, new List<string>() { "nombre" }));
                        }
                        #endregion
                    }
                }

                return _dicTablasCopiar;
            }
        }

        /// <summary>
        /// Adds extra tables chosen by the lowercased addon alias; for example, alias "TPV" adds
        /// sinc_cplan and opcflag. An unknown alias adds nothing. The method writes straight into
        /// _dicTablasCopiar, so it only works from inside the TablasCopiar getter.
        /// </summary>
        private void TablasAddons()
        {
            switch (_oInfoBd._alias.ToLower())
            {
                case "amortiza":
                    _dicTablasCopiar.Add("mot_baja", new TablaCopiar(TipoBd.Addon, "mot_baja", new List<string>() { "codigo" }, false, true));
                    break;
                case "lotes":
                    _dicTablasCopiar.Add("sinmov", new TablaCopiar(TipoBd.Addon, "sinmov", new List<string>() { "codigo" }));
                    _dicTablasCopiar.Add("procesos", new TablaCopiar(TipoBd.Addon, "procesos", new List<string>() { "codigo" }, false, true));
                    break;
                case "tpv":
                    _dicTablasCopiar.Add("sinc_cplan", new TablaCopiar(TipoBd.Addon, "sinc_cplan", new List<string>() { "codigo" }, true));
                    _dicTablasCopiar.Add("opcflag", new TablaCopiar(TipoBd.Addon, "opcflag", new List<string>() { "codigo" }, false, true));
                    break;
                case "inforaut":
                    _dicTablasCopiar.Add("iaexcluir", new TablaCopiar(TipoBd.Addon, "iaexcluir", new List<string>() { "codigo" }, false, true));
                    _dicTablasCopiar.Add("opcflag", new TablaCopiar(TipoBd.Addon, "opcflag", new List<string>() { "codigo" }, false, true));
                    break;
                case "edi_doc":
                    _dicTablasCopiar.Add("codigos", new TablaCopiar(TipoBd.Addon, "codigos", new List<string>() { "codigo" }, false, true));
                    _dicTablasCopiar.Add("contaedi", new TablaCopiar(TipoBd.Addon, "contaedi", new List<string>() { "codigo" }, false, true));
                    break;
                case "ewgestdoc":
                    _dicTablasCopiar.Add("enlaces", new TablaCopiar(TipoBd.Addon, "enlaces", new List<string>() { "codigo" }, false, true));
                    _dicTablasCopiar.Add("enlaces_d", new TablaCopiar(TipoBd.Addon, "enlaces_d", new List<string>() { "codigo" }, false, true));
                    break;
                case "offline":
                    _dicTablasCopiar.Add("tabrel", new TablaCopiar(TipoBd.Addon, "tabrel", new List<string>() { "id" }, false, true));
                    _dicTablasCopiar.Add("tabrelnet", new TablaCopiar(TipoBd.Addon, "tabrelnet", new List<string>() { "id" }, false, true));
                    _dicTablasCopiar.Add("grupos", new TablaCopiar(TipoBd.Addon, "tabrelnet", new List<string>() { "id" }, false, true));
                    break;
                case "rgpd":
                    _dicTablasCopiar.Add("carpetas", new TablaCopiar(TipoBd.Addon, "carpetas", new List<string>() { "id" }));
                    _dicTablasCopiar.Add("pltcomu", new TablaCopiar(TipoBd.Addon, "pltcomu", new List<string>() { "codigo" }, false, true));
                    break;
                case "gaped":
                    _dicTablasCopiar.Add("estados", new TablaCopiar(TipoBd.Addon, "estados", new List<string>() { "codigo" }, false, true));
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns one row per column of every table in the source database, plus a PRIMARY flag.
        /// The LEFT JOINs find the table's primary-key constraint and that column's key usage;
        /// K.COLUMN_NAME is null for non-key columns, so SQLIif gives false for them and true for
        /// key columns. On failure an error is reported, and whatever SQLExec left in the field is
        /// returned. A non-null result is cached and never re-queried.
        /// </summary>
        private DataTable _InfoColumnas
        {
            get
            {
                if (_oInfoColumnas == null)
                {
                    _oInfoColumnas = new DataTable();

                    // The bracketed name lets a database name be used as a three-part identifier
                    // prefix.
                    string lcBd = "[" + _cBdOrigen + "]";
                    string sql = String.Format("SELECT dest.*, {2} as 'PRIMARY' from {0}.INFORMATION_SCHEMA.COLUMNS dest {1}", lcBd, Environment.NewLine, DB.SQLIif("K.COLUMN_NAME is null", DB.SQLFalse(), DB.SQLTrue()))
                        + String.Format(" INNER JOIN {0}.INFORMATION_SCHEMA.COLUMNS ori ON dest.COLUMN_NAME = ori.COLUMN_NAME and dest.TABLE_NAME = ori.TABLE_NAME ", lcBd, Environment.NewLine)
                        + String.Format(" LEFT JOIN  {0}.INFORMATION_SCHEMA.TABLE_CONSTRAINTS CONS  ON cons.CONSTRAINT_TYPE = 'PRIMARY KEY' AND ORI.TABLE_NAME = CONS.TABLE_NAME AND ori.TABLE_SCHEMA = CONS.TABLE_SCHEMA and ORI.TABLE_CATALOG = CONS.TABLE_CATALOG ", lcBd, Environment.NewLine)
                        + String.Format(" LEFT JOIN  {0}.INFORMATION_SCHEMA.KEY_COLUMN_USAGE K on K.CONSTRAINT_CATALOG = CONS.CONSTRAINT_CATALOG AND K.TABLE_SCHEMA = cons.TABLE_SCHEMA AND K.CONSTRAINT_NAME = cons.CONSTRAINT_NAME  AND K.TABLE_NAME = cons.TABLE_NAME AND dest.COLUMN_NAME = k.COLUMN_NAME ", lcBd, Environment.NewLine);
                    if (!DB.SQLExec(sql, ref _oInfoColumnas) || _oInfoColumnas == null)
                    {
                        NotificarError("No se han podido obtener las columnas de la base de datos " + _oInfoBd._bd + ".");
                    }
                }
                return _oInfoColumnas;
            }
        }

        /// <summary>
        /// Runs the same metadata query against the group's Gestion database, restricted to the
        /// modulos table. Any other table name passed to _GetColumnasGestion therefore finds no
        /// rows. The result is cached on first read.
        /// </summary>
        private DataTable _InfoColumnasGestion
        {
            get
            {
                if (_oInfoColumnasGestion == null)
                {
                    _oInfoColumnasGestion = new DataTable();

                    string lcBd = "[" + _cBdGestion + "]";
                    string sql = String.Format("SELECT dest.*, {2} as 'PRIMARY' from {0}.INFORMATION_SCHEMA.COLUMNS dest {1}", lcBd, Environment.NewLine, DB.SQLIif("K.COLUMN_NAME is null", DB.SQLFalse(), DB.SQLTrue()))
                        + String.Format(" INNER JOIN {0}.INFORMATION_SCHEMA.COLUMNS ori ON dest.COLUMN_NAME = ori.COLUMN_NAME and dest.TABLE_NAME = ori.TABLE_NAME ", lcBd, Environment.NewLine)
                        + String.Format(" LEFT JOIN  {0}.INFORMATION_SCHEMA.TABLE_CONSTRAINTS CONS  ON cons.CONSTRAINT_TYPE = 'PRIMARY KEY' AND ORI.TABLE_NAME = CONS.TABLE_NAME AND ori.TABLE_SCHEMA = CONS.TABLE_SCHEMA and ORI.TABLE_CATALOG = CONS.TABLE_CATALOG ", lcBd, Environment.NewLine)
                        + String.Format(" LEFT JOIN  {0}.INFORMATION_SCHEMA.KEY_COLUMN_USAGE K on K.CONSTRAINT_CATALOG = CONS.CONSTRAINT_CATALOG AND K.TABLE_SCHEMA = cons.TABLE_SCHEMA AND K.CONSTRAINT_NAME = cons.CONSTRAINT_NAME  AND K.TABLE_NAME = cons.TABLE_NAME AND dest.COLUMN_NAME = k.COLUMN_NAME ", lcBd, Environment.NewLine)
                        + String.Format(" where lower(dest.TABLE_NAME) = '" + "modulos" + "' ");
                    if (!DB.SQLExec(sql, ref _oInfoColumnasGestion) || _oInfoColumnasGestion == null)
                    {
                        NotificarError("No se han podido obtener las columnas de la base de datos " + lcBd + ".");
                    }
                }
                return _oInfoColumnasGestion;
            }
        }

        /// <summary>
        /// Returns the working list itself, not a copy, so it reflects tables added later by
        /// ListaTablaCambios.
        /// </summary>
        public List<Tabla> _ListaTablas
        {
            get
            {
                return _oTablas;
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// Leaves every field empty. Only the explicit-list _CopiarContenidoTablas overload and
        /// _ObtenerCamposTabla can run without an InfoBd.
        /// </summary>
        public GestionCopiadoTablas()
        {

        }

        /// <summary>
        /// Gives a target but no source database or table list; enough for _ObtenerListaTablas.
        /// </summary>
        public GestionCopiadoTablas(InfoBd toInfoBd)
        {
            _oInfoBd = toInfoBd;
        }

        /// <summary>
        /// Gives everything the first pass needs. The group is used only to find the Gestion
        /// database for addon modulos.
        /// </summary>
        public GestionCopiadoTablas(InfoBd toInfoBd, string tcBdOrigen, List<Tabla> toTablas, InfoGrupo toInfoGrupo)
        {
            _cBdOrigen = tcBdOrigen;
            _oInfoBd = toInfoBd;
            _oTablas = toTablas;
            _oInfoGrupo = toInfoGrupo;
        }

        /// <summary>
        /// Runs the dictionary-driven copy with the state given to the constructor.
        /// </summary>
        public bool _CopiarContenidoTablas()
        {
            return _CopiarContenidoTablas(_oInfoBd, _cBdOrigen, _oTablas);
        }

        /// <summary>
        /// Copies exactly the named tables, without consulting TablasCopiar. The source name is
        /// stored first so that later reads use it.
        /// </summary>
        public bool _CopiarContenidoTablas(string tcBdOrigen, string tcBdDestino, List<string> lstTablas, bool tlForzarContenido = false)
        {
            _cBdOrigen = tcBdOrigen;
            return CopiarContenidoTablas(_cBdOrigen, tcBdDestino, lstTablas, tlForzarContenido);
        }

        /// <summary>
        /// Switches to the final-pass set, then keeps the change-list tables marked _Contenido
        /// whose lowercase name is in that set. For Gestion, for example, only listados, mantes,
        /// menu50, objetos, perfiles and usrdesktop can pass. The flag stays set afterwards. The
        /// dictionary is only built for the final pass if it has not been read earlier on this
        /// instance.
        /// </summary>
        public bool _CopiarContenidoTablasFinales()
        {
            _TablasFinales = true;

            _oTablas = _oInfoBd._listTablasCambios.Where(loTabla => loTabla._Contenido && this.TablasCopiar.ContainsKey(loTabla._Tabla.ToLower())).ToList();

            // An empty selection counts as success and copies nothing.
            if (_oTablas == null || !_oTablas.Any())
            {
                return true;
            }

            return _CopiarContenidoTablas(_oInfoBd, _cBdOrigen, _oTablas);
        }

        /// <summary>
        /// Fills tdtColumnas with the column rows of one table plus the PRIMARY flag, using the
        /// same query as _InfoColumnas. It returns false for a blank argument, a missing table or
        /// no rows; on no rows the DataTable is disposed. The SQL lowercases TABLE_NAME and
        /// compares it with tcTabla as given, so only a lowercase tcTabla can match.
        /// </summary>
        public bool _ObtenerCamposTabla(string tcBd, string tcTabla, ref DataTable tdtColumnas)
        {
            if (string.IsNullOrWhiteSpace(tcBd) || string.IsNullOrWhiteSpace(tcTabla))
            {
                return false;
            }

            if (!DB._SQLExisteTabla(tcTabla, tcBd))
            {
                return false;
            }

            tdtColumnas = new DataTable();

            string lcBd = "[" + tcBd + "]";
            string sql = String.Format("SELECT dest.*, {2} as 'PRIMARY' from {0}.INFORMATION_SCHEMA.COLUMNS dest {1}", lcBd, Environment.NewLine, DB.SQLIif("K.COLUMN_NAME is null", DB.SQLFalse(), DB.SQLTrue()))
                + String.Format(" INNER JOIN {0}.INFORMATION_SCHEMA.COLUMNS ori ON dest.COLUMN_NAME = ori.COLUMN_NAME and dest.TABLE_NAME = ori.TABLE_NAME ", lcBd, Environment.NewLine)
                + String.Format(" LEFT JOIN  {0}.INFORMATION_SCHEMA.TABLE_CONSTRAINTS CONS  ON cons.CONSTRAINT_TYPE = 'PRIMARY KEY' AND ORI.TABLE_NAME = CONS.TABLE_NAME AND ori.TABLE_SCHEMA = CONS.TABLE_SCHEMA and ORI.TABLE_CATALOG = CONS.TABLE_CATALOG ", lcBd, Environment.NewLine)
                + String.Format(" LEFT JOIN  {0}.INFORMATION_SCHEMA.KEY_COLUMN_USAGE K on K.CONSTRAINT_CATALOG = CONS.CONSTRAINT_CATALOG AND K.TABLE_SCHEMA = cons.TABLE_SCHEMA AND K.CONSTRAINT_NAME = cons.CONSTRAINT_NAME  AND K.TABLE_NAME = cons.TABLE_NAME AND dest.COLUMN_NAME = k.COLUMN_NAME ", lcBd, Environment.NewLine)
                + String.Format(" where lower(dest.TABLE_NAME) = " + DB.SQLString(tcTabla));
            if (!DB.SQLExec(sql, ref tdtColumnas) || tdtColumnas == null || tdtColumnas.Rows.Count == 0)
            {
                Functions._DisposeDatatable(tdtColumnas);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the requested pass, discards the cached dictionary so it is rebuilt for that pass,
        /// takes its keys in lowercase and resets the flag. The cache is left holding the requested
        /// set. For example, Gestion with true returns the six final-pass names.
        /// </summary>
        public List<string> _ObtenerListaTablas(bool tlTablaFinales = false)
        {
            _TablasFinales = tlTablaFinales;
            _dicTablasCopiar = null;
            List<string> lstTablasOrigen = TablasCopiar.AsEnumerable().Select(a => a.Key.ToLower()).ToList();
            _TablasFinales = false;

            return lstTablasOrigen;
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Copies the ordinary tables, then always runs the special pass, and always returns true;
        /// copy failures surface only through the _Error event. A table is copied only if it is
        /// named in the ordinary list and marked _Contenido.
        /// </summary>
        private bool _CopiarContenidoTablas(InfoBd toInfoBd, string tcBdOrigen, List<Tabla> toTablas)
        {

            // Must run before the loop because it also rebuilds the forced-content list read
            // inside it.
            List<string> listaTablasCopiar = GetListaTablasCopiar();
            List<Tabla> tablasACopiar = toTablas
                .Where(loTabla => listaTablasCopiar.Contains(loTabla._Tabla.ToLower()) && loTabla._Contenido)
                .ToList();

            if (tablasACopiar != null && tablasACopiar.Count > 0)
            {
                foreach (Tabla loTabla in tablasACopiar)
                {
                    // Every copy writes into the target database, whatever _DBReal held before.
                    loTabla._DBReal = toInfoBd._bd;
                    loTabla._Columnas = _GetColumnas(loTabla._Tabla);

                    // Only the plefact and plsepa tables can be refused here; every other table
                    // passes.
                    if (CheckTablaCopiar(loTabla))
                    {
                        PrepararTabla(loTabla);
                        loTabla._CopiarContenido(tcBdOrigen, _ForzarContenidoTablas.Contains(loTabla._Tabla.ToLower()));
                        // Verifies the copied table only when its dictionary entry asks for it.
                        ComprobarTabla(loTabla, tcBdOrigen);                        
                    }
                }
            }

            // Special tables run after the ordinary ones, even when no ordinary table was copied.
            _CopiarContenidoTablasEspeciales();

            return true;
        }

        /// <summary>
        /// For each named table, builds a fresh Tabla aimed at tcBdDestino and copies only the
        /// columns that both databases share. Failures are logged and the loop moves on. The method
        /// always returns true.
        /// </summary>
        private bool CopiarContenidoTablas(string tcBdOrigen, string tcBdDestino, List<string> lstTablas, bool tlForzarContenido)
        {
            // ListaTablaCambios appends to this list, so it has to exist first.
            if (this._oTablas == null)
            {
                this._oTablas = new List<Tabla>();
            }

            foreach (string lcTabla in lstTablas)
            {
                 Tabla loTabla = new Tabla();
                 loTabla._Tabla = lcTabla;
                 loTabla._DBReal = tcBdDestino;

                 List<Columna> listaColumnas = null;

                // Pulls the table's change-list entry, if any, into _oTablas, so that later passes
                // on this instance see it.
                ListaTablaCambios(lcTabla);

                Functions._SaveLog(Params._LogFile, "Copiar contenido de la tabla " + loTabla._Tabla + " en la base de datos " + tcBdDestino, false, true, eTiposAviso.SinAviso);

                if (ObtenerCampos(tcBdOrigen, tcBdDestino, loTabla._Tabla, ref listaColumnas))
                {
                    loTabla._Contenido = true;
                    loTabla._Columnas = listaColumnas;
                    PrepararTabla(loTabla);

                    // _MsgError was cleared by PrepararTabla and is filled by NotificaErrorTabla
                    // if the Tabla raised _Error during the copy, so the log line carries that
                    // exception text.
                    if (!loTabla._CopiarContenido(tcBdOrigen, tlForzarContenido))
                    {
                        Functions._SaveLog(Params._LogFile, "Se ha producido una incidencia al copiar la tabla '" + loTabla._Tabla + "' de la base de datos '" + tcBdDestino + "'" + Environment.NewLine + _MsgError, false, true, eTiposAviso.Error);
                    }
                }
                else
                {
                    Functions._SaveLog(Params._LogFile, "No se ha podido copiar la tabla '" + loTabla._Tabla + "' de la base de datos '" + tcBdDestino + "'", false, true, eTiposAviso.Error);
                }
            }

            return true;
        }

        /// <summary>
        /// Filters the cached source metadata by table name without regard to case, wraps each row
        /// in a Columna and lets RevisarClaves supply key columns. A table absent from the source
        /// yields an empty list, which RevisarClaves may fill with the dictionary keys.
        /// </summary>
        private List<Columna> _GetColumnas(string tcNombreTabla)
        {
            var columnas = _InfoColumnas.AsEnumerable()
                .Where(loRow => Convert.ToString(loRow["TABLE_NAME"]).ToUpper() == tcNombreTabla.ToUpper())
                .Select(loRow => new Columna(loRow))
                .ToList();

            return RevisarClaves(tcNombreTabla, columnas);
        }

        private List<Columna> _GetColumnasGestion(string tcNombreTabla)
        {
            return _InfoColumnasGestion.AsEnumerable()
                .Where(loRow => Convert.ToString(loRow["TABLE_NAME"]).ToUpper() == tcNombreTabla.ToUpper())
                .Select(loRow => new Columna(loRow))
                .ToList();
        }

        /// <summary>
        /// Leaves the list alone if any column is already a primary key. Otherwise it marks the
        /// dictionary's key columns, matched without regard to case, and adds any missing one as a
        /// new key Columna. For example, config with columns clave, db, fichero, nombre and valor
        /// and no key gets its first four marked. A table with no dictionary entry is returned
        /// unchanged.
        /// </summary>
        private List<Columna> RevisarClaves(string tcNombreTabla, List<Columna> loColumnas)
        {
            if (loColumnas == null || loColumnas.AsEnumerable().Where(a => a._bEsClavePrincipal).Count() > 0)
            {
                return loColumnas;
            }

            List<string> lstClaves = ObtenerClaves(tcNombreTabla.ToLower());
            if (lstClaves != null && lstClaves.Count > 0)
            {
                foreach (string lcClave in lstClaves)
                {
                    Columna loCol = loColumnas.AsEnumerable().Where(a => string.Compare(a._Nombre, lcClave, true) == 0).FirstOrDefault();
                    if (loCol != null)
                    {
                        loCol._bEsClavePrincipal = true;
                    }
                    else
                    {
                        loColumnas.Add(new Columna(lcClave, true));
                    }
                }
            }

            return loColumnas;
        }

        /// <summary>
        /// Returns the lowercase non-special dictionary keys plus every source table that has a
        /// regbase50 column. Union removes duplicates, so a table found both ways appears once.
        /// </summary>
        private List<string> GetListaTablasCopiar()
        {
            List<string> columnasCopiar = TablasCopiar.AsEnumerable().Where(b => !b.Value._especial).Select(a => a.Key.ToLower()).ToList();

            _oForzarContenidoTablas = new List<string>();
            // Forced tables are the non-special entries with _ForzarContenido set.
            _oForzarContenidoTablas = TablasCopiar.AsEnumerable().Where(b => !b.Value._especial && b.Value._ForzarContenido).Select(a => a.Key.ToLower()).ToList();

            // Matches the column name without regard to case; the table names are lowercased so
            // they compare with the keys.
            var listaColumnas = _InfoColumnas.AsEnumerable().Where(loRow => Convert.ToString(loRow["COLUMN_NAME"]).ToUpper() == "REGBASE50".ToUpper()).Select(loRow => Convert.ToString(loRow["TABLE_NAME"]).ToLower()).ToList();

            return columnasCopiar.Union(listaColumnas).ToList();

        }

        /// <summary>
        /// Processes the special tables found in _oTablas that are marked _Contenido or listed as
        /// forced. Each one becomes _oTablaEsp, gets its source columns, is handled by name and is
        /// then verified.
        /// </summary>
        private bool _CopiarContenidoTablasEspeciales()
        {
            List<string> listaTablasCopiar = GetListaTablasEspeciales();
            _lstTablasEsp = _oTablas
                .Where(loTabla => listaTablasCopiar.Contains(loTabla._Tabla.ToLower()) && (loTabla._Contenido || _ForzarContenidoTablas.Contains(loTabla._Tabla.ToUpper())))
                .ToList();

            if (_lstTablasEsp != null && _lstTablasEsp.Count > 0)
            {
                foreach (Tabla loTabla in _lstTablasEsp)
                {
                    _oTablaEsp = loTabla;
                    _oTablaEsp._Columnas = _GetColumnas(_oTablaEsp._Tabla);

                    TratarTablaEspecial();

                    ComprobarTabla(loTabla, _cBdOrigen);
                }

                // For the Gestion first pass, the plsepa and plefact pairs get a header/detail
                // copy. It happens only when the ordinary loop did not already find base rows
                // (regbase50 true) in the destination. Both flags start false, so the pair still
                // goes through CopiarTablasEspecialDetallePreparar, which checks again.
                if (_oInfoBd._tipo == TipoBd.Gestion && !_TablasFinales)
                {
                    if (!_CopiarTablaSepa)
                    {
                        if (_lstTablasEsp.Where(x => x._Tabla == "plsepa_c" || x._Tabla == "plsepa_d").ToList().Count > 0)
                        {
                            CopiarTablasEspecialDetallePreparar("plsepa_c", "plsepa_d");
                        }
                    }

                    if (!_CopiarTablaFact)
                    {
                        if (_lstTablasEsp.Where(x => x._Tabla == "plefact_c" || x._Tabla == "plefact_d").ToList().Count > 0)
                        {
                            CopiarTablasEspecialDetallePreparar("plefact_c", "plefact_d");
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Copies _oTablaEsp by name-specific rules. Rules with a condition first delete those rows
        /// from the destination and then copy by the dictionary keys, so rows outside the condition
        /// remain. Rules with field lists first update only those fields by key, then copy by key.
        /// The &amp;&amp; skips the second step if the first failed. Other special names, such as
        /// plsepa, do nothing here. The caller ignores the result.
        /// </summary>
        private bool TratarTablaEspecial()
        {
            bool lbOk = true;

            switch (_oTablaEsp._Tabla.ToLower())
            {
                case "listados":
                    // Deletes only destination rows whose PERS is false before re-copying; rows
                    // with PERS true are kept.
                    lbOk = CopiarTablaEspecial(" WHERE PERS = " + DB.SQLFalse() + " ");
                    break;
                case "usrdesktop":
                    // Deletes only rows with an empty usuario and an id below 1000; all other
                    // desktop rows are kept.
                    lbOk = CopiarTablaEspecial(" WHERE usuario = '' and id < 1000");
                    break;
                case "social365":
                    lbOk = CopiarTablaEspecial(" WHERE empresa = '' and usuario = '' and password = '' and pers = " + DB.SQLFalse() + " ");
                    break;
                case "opcoper":
                    // For opcoper, only the nombre field is refreshed by codigo before the
                    // key-based copy.
                    List<string> lstClaves = new List<string>() { "codigo" };
                    List<string> lstCampos = new List<string>() { "nombre" };
                    lbOk = CopiarTablaCampos(lstClaves, lstCampos);
                    lbOk = lbOk && CopiarTablaEspecial("");
                    break;
                case "perfiles":
                    // An empty field list passes through to _CopiarTablaCampos with the dictionary
                    // keys; what it does then is up to Tabla.
                    lbOk = CopiarTablaCampos(ObtenerClaves("perfiles"), new List<string>());
                    lbOk = lbOk && CopiarTablaEspecial("");
                    break;
                case "cash":
                    lbOk = CopiarTablaCampos(ObtenerClaves("cash"), new List<string>());
                    lbOk = lbOk && CopiarTablaEspecial("");
                    break;
                case "sinc_cplan":
                    List<string> lstClaves_sinc_cplan = new List<string>() { "codigo" };
                    List<string> lstCampos_sinc_cplan = new List<string>() { "frecuencia", "ult_exe", "desactivar" };
                    lbOk = CopiarTablaCampos(lstClaves_sinc_cplan, lstCampos_sinc_cplan);
                    lbOk = lbOk && CopiarTablaEspecial("");
                    break;
                // Keeps only the wanted names that really exist among the table's columns, using
                // their real spelling. With no columns, both lists stay empty. For an addon,
                // modulos is then copied into the group's Gestion database as well.
                case "modulos":
                    List<string> lstClaves_modulos = new List<string>();
                    List<string> lstCampos_modulos = new List<string>();

                    if (_oTablaEsp._Columnas != null && _oTablaEsp._Columnas.Any())
                    {

                        lstClaves_modulos = new List<string>() { "nombre" };
                        lstCampos_modulos = new List<string>() { "descripcio", "aviso", "accion", "excluir" };

                        lstClaves_modulos = _oTablaEsp._Columnas
                                                    .Where(x => lstClaves_modulos.Contains(x._Nombre.ToLower().Trim()))
                                                    .Select(y => y._Nombre)
                                                    .ToList();

                        lstCampos_modulos = _oTablaEsp._Columnas
                                            .Where(x => lstCampos_modulos.Contains(x._Nombre.ToLower().Trim()))
                                                    .Select(y => y._Nombre)
                                                    .ToList();
                    }

                    lbOk = CopiarTablaCampos(lstClaves_modulos, lstCampos_modulos);
                    lbOk = lbOk && CopiarTablaEspecial("");
                    if (_oInfoBd._tipo == TipoBd.Addon)
                    {
                        CopiarTablaGestion(lstClaves_modulos, lstCampos_modulos);
                    }
                    break;
                default:
                    break;
            }

            return lbOk;
        }

        /// <summary>
        /// Keys are returned as stored, which are all lowercase literals.
        /// </summary>
        private List<string> GetListaTablasEspeciales()
        {
            return TablasCopiar.Where(b => b.Value._especial).Select(a => a.Key).ToList();

        }

        /// <summary>
        /// Lets every table through except plefact_c, plefact_d, plsepa_c and plsepa_d. Those pass
        /// only if their columns include regbase50 and the destination already has a row with
        /// regbase50 true. The result is stored in the flag for its prefix; header and detail share
        /// one flag, so the last table checked decides it.
        /// </summary>
        private bool CheckTablaCopiar(Tabla toTabla)
        {
            if (toTabla._Tabla.ToLower() != "plefact_c" && toTabla._Tabla.ToLower() != "plefact_d" && toTabla._Tabla.ToLower() != "plsepa_c" && toTabla._Tabla.ToLower() != "plsepa_d")
            {
                return true;
            }

            bool lbCopiar = false;

            if (toTabla._Columnas != null)
            {
                if (toTabla._Columnas.AsEnumerable().Where(x => x._Nombre.ToLower() == "regbase50").ToList().Count > 0)
                {
                    DataTable ldtDatos = new DataTable();

                    lbCopiar = (DB.SQLExec("select top 1 regbase50 from " + DB.SQLDatabaseReal(_oInfoBd._bd, toTabla._Tabla) + " where regbase50 = " + DB.SQLTrue(), ref ldtDatos) && ldtDatos != null && ldtDatos.Rows.Count > 0);

                    Functions._DisposeDatatable(ldtDatos);
                }
            }

            if (toTabla._Tabla.ToLower().StartsWith("plefact_"))
            {
                _CopiarTablaFact = lbCopiar;
            }
            else if (toTabla._Tabla.ToLower().StartsWith("plsepa_"))
            {
                _CopiarTablaSepa = lbCopiar;
            }

            return lbCopiar;
        }

        /// <summary>
        /// Builds a throwaway header Tabla with source columns, just to rerun the regbase50 check.
        /// The detail copy runs only when the destination still has no base row.
        /// </summary>
        private void CopiarTablasEspecialDetallePreparar(string tcTablaCap, string tcTablaDet)
        {
            Tabla loTabla = new Tabla("", tcTablaCap, false, false, false, false);
            loTabla._Columnas = _GetColumnas(loTabla._Tabla);

            if (!CheckTablaCopiar(loTabla))
            {
                CopiarTablasEspecialDetalle(tcTablaCap, tcTablaDet);
            }
        }

        /// <summary>
        /// Replaces the base plans (BASEP true, empty EMPRESA) in the destination with those of the
        /// source. The detail rows are deleted first, while the destination headers still exist to
        /// drive the CODIGO IN subquery; deleting headers first would leave that subquery empty.
        /// </summary>
        private bool CopiarTablasEspecialDetalle(string tcTablaCap,string tcTablaDet)
        {
            Tabla loTablaCapPlanEmp = _lstTablasEsp.Where(a => a._Tabla.ToLower() ==tcTablaCap).FirstOrDefault();
            Tabla loTablaDetPlanEmp = _lstTablasEsp.Where(a => a._Tabla.ToLower() == tcTablaDet).FirstOrDefault();

            if (loTablaDetPlanEmp != null)
            {
                PrepararTabla(loTablaDetPlanEmp);

                // Only the plsepa detail delete is also limited to rows with an empty EMPRESA.
                string lcCondEmpresa = (tcTablaCap == "plsepa_c") ? " EMPRESA = '' and " : "";

                string lcEliminar = "DELETE FROM " + DB.SQLDatabaseReal(_oInfoBd._bd, tcTablaDet) + " WHERE " + lcCondEmpresa + " CODIGO IN (SELECT CODIGO FROM " + DB.SQLDatabaseReal(_oInfoBd._bd, tcTablaCap) + " WHERE BASEP = " + DB.SQLTrue() + ") ";
                loTablaDetPlanEmp._EjecutarSql(lcEliminar);
            }

            // The subquery for the detail copy reads the source header table when the source has
            // one, and falls back to the destination otherwise.
            string lcTablaCap = DB._SQLExisteTabla(tcTablaCap, _cBdOrigen) ? DB.SQLDatabaseReal(_cBdOrigen, tcTablaCap) : DB.SQLDatabaseReal(_oInfoBd._bd, tcTablaCap);
            string lcCondicion = " WHERE EMPRESA = '' and BASEP = " + DB.SQLTrue();
            // Copies only details whose CODIGO belongs to a base header. For example, with base
            // header A and a non-base header B, only the empty-EMPRESA details of A are copied.
            string lcCondicion2 = " WHERE EMPRESA = '' and CODIGO in (SELECT CODIGO FROM " + lcTablaCap + " WHERE BASEP = " + DB.SQLTrue() + ")";

            if (loTablaCapPlanEmp != null)
            {
                PrepararTabla(loTablaCapPlanEmp);
                string lcEliminar = "DELETE FROM " + DB.SQLDatabaseReal(_oInfoBd._bd, tcTablaCap) + lcCondicion;
                loTablaCapPlanEmp._EjecutarSql(lcEliminar);
            }

            if (loTablaCapPlanEmp != null)
            {
                // Columns are reloaded from the source metadata just before each copy, header
                // first and then detail.
                loTablaCapPlanEmp._Columnas = _GetColumnas(loTablaCapPlanEmp._Tabla);
                loTablaCapPlanEmp._CopiarContenido(_cBdOrigen, lcCondicion);
            }
            if (loTablaDetPlanEmp != null)
            {
                loTablaDetPlanEmp._Columnas = _GetColumnas(loTablaDetPlanEmp._Tabla);
                loTablaDetPlanEmp._CopiarContenido(_cBdOrigen, lcCondicion2);
            }

            return true;
        }

        /// <summary>
        /// Prepares _oTablaEsp, deletes the rows matching tcCondicion from the destination if a
        /// condition is given, and copies by the table's dictionary keys. The condition must start
        /// with a space or WHERE, since it is appended right after the table name.
        /// </summary>
        private bool CopiarTablaEspecial(string tcCondicion = "")
        {
            PrepararTabla(_oTablaEsp);

            if (!string.IsNullOrWhiteSpace(tcCondicion))
            {
                string lcEliminar = "DELETE FROM " + DB.SQLDatabaseReal(_oInfoBd._bd, _oTablaEsp._Tabla) + tcCondicion;
                _oTablaEsp._EjecutarSql(lcEliminar);
            }

            return _oTablaEsp._CopiarContenido(_cBdOrigen, ObtenerClaves(_oTablaEsp._Tabla));
        }

        /// <summary>
        /// Copies the current special table into the group's first Ejercicio database. Only columns
        /// present in both the source table and modulos of that database are kept, matched by exact
        /// name. For example, source columns nombre, descripcio and aviso against Gestion columns
        /// nombre and aviso leave nombre and aviso. _DBReal is pointed there for the copy and
        /// restored afterwards, but _Columnas keeps the narrowed list. It returns false with no
        /// group, no database or no columns.
        /// </summary>
        private bool CopiarTablaGestion(List<string> tlstClaves = null, List<string> tlstCampos = null)
        {
            if (_oInfoGrupo == null)
            {
                return false;
            }

            _cBdGestion = ObtenerEjercicioGrupo();
            if (string.IsNullOrWhiteSpace(_cBdGestion))
            {
                return false;
            }

            if (_oTablaEsp._Columnas == null)
            {
                return false;
            }

            var listaColumnasGestion = _GetColumnasGestion(_oTablaEsp._Tabla);
            // The joined Columna takes its key flag from the source column.
            listaColumnasGestion = _oTablaEsp._Columnas.Join(listaColumnasGestion, a => a._Nombre, b => b._Nombre, (a, b) => new Columna(a._Nombre, a._EsClavePrincipal)).ToList();

            if (listaColumnasGestion != null && listaColumnasGestion.Count > 0)
            {
                string lcBdTemp = _oTablaEsp._DBReal;
                _oTablaEsp._DBReal = _cBdGestion;
                _oTablaEsp._Columnas = listaColumnasGestion;
                CopiarTablaEspecial("");
                if (tlstClaves != null && tlstClaves.Any() && tlstCampos != null && tlstCampos.Any())
                {
                    CopiarTablaCampos(tlstClaves, tlstCampos);
                }
                _oTablaEsp._DBReal = lcBdTemp;
            }

            return true;
        }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when _dicEjer is empty.
        /// </summary>
        private string ObtenerEjercicioGrupo()
        {
            // De momento obtenemos el primer ejercicio de la lista.
            return _oInfoGrupo._dicEjer.First().Value._bd;
        }

        /// <summary>
        /// Delegates to the current special table, so _oTablaEsp must already be set.
        /// </summary>
        private bool CopiarTablaCampos(List<string> tlstClaves, List<string> tlstCampos)
        {
            return _oTablaEsp._CopiarTablaCampos(_cBdOrigen, tlstClaves, tlstCampos);
        }

        /// <summary>
        /// Looks up the exact key, so the name must be lowercase; an unknown table gives null. It
        /// reads _dicTablasCopiar directly, so TablasCopiar must already have been built.
        /// </summary>
        private List<string> ObtenerClaves(string tcTabla)
        {
            return _dicTablasCopiar.Where(a => a.Key == tcTabla).Select(b => b.Value._claves).ToList().FirstOrDefault();
        }

        /// <summary>
        /// Builds the list of source columns that also exist in the destination, skipping guid_id,
        /// created and modified; the key flag comes from the source PRIMARY value. For example,
        /// source codigo (key), nombre and guid_id against destination codigo and nombre give
        /// codigo as key and nombre. It returns false when either table is missing or no column is
        /// shared.
        /// </summary>
        private bool ObtenerCampos(string tcBdOrigen, string tcBdDestino, string tcTabla, ref List<Columna> tlsColumnas)
        {

            bool lbOk = false;
            List<string> lstNoCopiar = new List<string>() { "guid_id", "created", "modified" };

            DataTable tdtColumnasBDOrigen = new DataTable();
            DataTable tdtColumnasBDDestino = new DataTable();
            tlsColumnas = new List<Columna>();

            if (!this._ObtenerCamposTabla(tcBdOrigen, tcTabla, ref tdtColumnasBDOrigen))
            {
                return lbOk;
            }

            if (!this._ObtenerCamposTabla(tcBdDestino, tcTabla, ref tdtColumnasBDDestino))
            {
                return lbOk;
            }


            foreach (DataRow dr in tdtColumnasBDOrigen.Rows)
            {
                string lcNomCampo = Convert.ToString(dr["COLUMN_NAME"]);
                if (lstNoCopiar.Contains(lcNomCampo.ToLower()))
                {
                    continue;
                }

                // DataTable.Select compares strings without regard to case by default, so the name
                // does not need the same case in both databases.
                if (tdtColumnasBDDestino.Select("column_name = '" + lcNomCampo + "'").Count() > 0)
                {
                    tlsColumnas.Add(new Columna(lcNomCampo, Convert.ToBoolean(dr["PRIMARY"])));
                }
            }

            Functions._DisposeDatatable(tdtColumnasBDOrigen);
            Functions._DisposeDatatable(tdtColumnasBDDestino);

            return tlsColumnas.Count > 0;
        }

        /// <summary>
        /// Reports progress, subscribes NotificaErrorTabla to the table's _Error event and resets
        /// the per-table error state. Subscriptions add up: a Tabla prepared twice reports each
        /// error twice.
        /// </summary>
        private void PrepararTabla(Tabla toTabla)
        {
            Notificar(toTabla);
            toTabla._Error += new Tabla.OnError(NotificaErrorTabla);
            _TablaActual = toTabla._Tabla;
            _MsgError = string.Empty;
        }

        private void Notificar(Tabla loTabla)
        {
            NotificarProgreso("Copiando contenido de la tabla " + loTabla._Tabla + " en la base de datos " + loTabla._DBReal);
        }

        /// <summary>
        /// Stores the message for the log and reports it under _TablaActual, which is the last
        /// table prepared rather than the sender.
        /// </summary>
        private void NotificaErrorTabla(object sender, Exception toEx)
        {
            _MsgError = toEx.Message;
            NotificarError(toEx.Message, _TablaActual);
        }

        /// <summary>
        /// Runs Tabla._ComprobarTabla only when the table's dictionary entry exists and has
        /// _Comprobar set; otherwise it does nothing.
        /// </summary>
        private void ComprobarTabla(Tabla toTabla, string tcBdOrigen)
        {
            string lcNombreTabla = toTabla._Tabla.ToLower().Trim();
            TablaCopiar toTablaCopiar = TablasCopiar.Where(x => x.Key == toTabla._Tabla.ToLower().Trim()).Select(y => y.Value).FirstOrDefault();

            if (toTablaCopiar == null || !toTablaCopiar._Comprobar)
            {
                return;
            }

            toTabla._ComprobarTabla(toTablaCopiar, tcBdOrigen);
        }

        /// <summary>
        /// Finds the table in the target's change list by trimmed, lowercased name and adds the
        /// first match to _oTablas unless List.Contains already finds it there. It does nothing
        /// when the InfoBd or its change list is null or the table isn't listed. _oTablas must not
        /// be null when a match is found.
        /// </summary>
        public void ListaTablaCambios(string lcTabla)
        {
            if (_oInfoBd == null || _oInfoBd._listTablasCambios == null)
            {
                return;
            }

            Tabla loTabla = _oInfoBd._listTablasCambios.Where(a => a._Tabla.ToLower().Trim() == lcTabla.ToLower().Trim()).ToList().FirstOrDefault();
            if (loTabla == null)
            {
                return;
            }

            if (!_oTablas.Contains(loTabla))
            {
                _oTablas.Add(loTabla);
            }
        }

        #endregion

    }
}
