/*
 * Keeps the mapping between tax-rate codes (IVA or IGIC) and the operation blocks of one or more
 * tax models for a company. It loads this mapping from the MODTIPO table, edits it in memory,
 * saves it back and turns it into report data. Operation blocks come from the overridable
 * _GetTiposOperacionModelos, extended by addons, and are cached once in _oTiposOperacion. The
 * assigned codes live in the _TiposModelo list. _AddTipo and _RemoveTipo edit that list and set
 * _bHayCambios, which _Save checks before deleting and rewriting every row for the company and
 * models. _Obtener_Datos_SageReports joins blocks, assigned codes and TIPO_IVA rows into a
 * printable table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.S50.Addons;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.objetos;
using brinoria.articulo;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Base for model-specific configurations: subclasses supply the operation blocks by overriding
    /// _GetTiposOperacionModelos, and everything else (validation, persistence, printing) works on
    /// the resulting blocks and the _TiposModelo list.
    /// </summary>
    public abstract class TiposModelo : ITiposModelo, ITiposModeloBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region Variables
        string _cEmpresa = string.Empty;
        string _cErrorMessage = string.Empty;
        TipoImpuestoModelos _oTipoImpuesto;
        /// <summary>
        /// Model codes this instance covers; every SQL filter and the report title and name are
        /// built from this list, and the title and name use its first entry.
        /// </summary>
        List<string> _oModelos = new List<string>();
        /// <summary>
        /// Codes assigned to operation blocks, created lazily by the _TiposModelo getter, so
        /// callers going through the property never see null.
        /// </summary>
        List<ITipoModelo> _oTipos;
        Empresa _oEmpresa;
        DocPrintTipoModelo _oDocPrint;
        /// <summary>
        /// Set by _AddTipo and _RemoveTipo and cleared by _Load; _Save writes nothing while it is
        /// false.
        /// </summary>
        bool _bHayCambios = false;
        /// <summary>
        /// Addon extensions keyed by addon name; _AddonsLoadTiposModelos casts each value to
        /// IExtensionTiposModelo.
        /// </summary>
        Dictionary<string, object> _oAddons;
        ILibroBaseDA _libroBaseDA;

        /// <summary>
        /// Cache for _TiposOperacionModelos, so the addon extension of the block list runs once per
        /// instance through that property.
        /// </summary>
        protected List<ITipoOperacionModelo> _oTiposOperacion;
        #endregion

        #region Constructores
        /// <summary>
        /// Single-model constructor: the given code becomes the only entry of _Modelos.
        /// </summary>
        public TiposModelo(string tcEmpresa, TipoImpuestoModelos toTipoImpuesto, string tcModelo)
        {
            _cEmpresa = tcEmpresa;
            _oTipoImpuesto = toTipoImpuesto;
            _oModelos.Add(tcModelo);
            _libroBaseDA = DependencyInjector.Instance.Retrieve<ILibroBaseDA>();
            // Addon loading runs last, after company, tax kind and data access are set, so the
            // addon loader receives a fully initialised instance.
            _AddonsCargar();
        }

        public TiposModelo(string tcEmpresa, TipoImpuestoModelos toTipoImpuesto, List<string> toModelos)
        {
            _cEmpresa = tcEmpresa;
            _oTipoImpuesto = toTipoImpuesto;
            // Keeps the caller's list itself rather than a copy, so later changes to that list
            // change which models are loaded, saved and deleted.
            _oModelos = toModelos;
            _libroBaseDA = DependencyInjector.Instance.Retrieve<ILibroBaseDA>();
            _AddonsCargar();
        }
        #endregion

        #region Propiedades
        public Dictionary<string, object> _Addons
        {
            get
            {
                // Creating the dictionary before calling the loader means any read of _Addons made
                // during loading returns this dictionary instead of re-entering the load.
                if (_oAddons == null)
                {
                    _oAddons = new Dictionary<string, object>();
                    _AddonsCargar();
                }
                return _oAddons;
            }
        }

        public List<ITipoOperacionModelo> _TiposOperacionModelos
        {
            get
            {
                // Built on first access and reused afterwards; calling GetTiposOperacionModelos
                // directly builds a fresh list and runs the addons again.
                if (_oTiposOperacion == null)
                {
                    _oTiposOperacion = GetTiposOperacionModelos();
                }

                return _oTiposOperacion;
            }
        }

        /// <summary>
        /// Obtiene los tipos de operación del modelo, ampliados por los addons.
        /// </summary>
        /// <returns>List of ITipoOperacionModelo</returns>
        public List<ITipoOperacionModelo> GetTiposOperacionModelos()
        {
            // The base list from the subclass is passed through every addon, which may add to it
            // in place; the same list object is returned.
            return _AddonsLoadTiposModelos(_GetTiposOperacionModelos());
        }

        /// <summary>
        /// Default for models without their own blocks: an empty list, which leaves validation of
        /// unique blocks and report rows with nothing to match.
        /// </summary>
        protected virtual List<ITipoOperacionModelo> _GetTiposOperacionModelos()
        {
            return new List<ITipoOperacionModelo>();    
        }
        #endregion

        #region IDocumentoImprimirle
        string IDocumentoImprimible._Empresa
        {
            get
            {
                return _cEmpresa;
            }
            set
            {
                _cEmpresa = value;
            }
        }
        #endregion

        #region ITiposModelo
        public Empresa _Empresa
        {
            get
            {
                if (_oEmpresa == null)
                {
                    // The company object is built lazily from the stored code; an empty code
                    // yields null, and the null check means the build is retried on the next read.
                    _oEmpresa = string.IsNullOrEmpty(_cEmpresa) ? null : Empresa._NewEmpresa(_cEmpresa);
                }
                return _oEmpresa;
            }
            set
            {
                _oEmpresa = value;
                // Keeps the code used in SQL filters in step with the assigned company object.
                _cEmpresa = _oEmpresa._Codigo;
            }
        }

        public List<string> _Modelos
        {
            get { return _oModelos; }
            set { _oModelos = value; }
        }

        public TipoImpuestoModelos _TipoImpuesto
        {
            get { return _oTipoImpuesto; }
            set { _oTipoImpuesto = value; }
        }

        public List<ITipoModelo> _TiposModelo
        {
            get
            {
                if (_oTipos == null)
                {
                    _oTipos = new List<ITipoModelo>();
                }

                return _oTipos;
            }
        }

        public string _Fecha
        {
            get
            {
                // Uses the current culture's short date format, so the text varies with regional
                // settings.
                return DateTime.Now.ToShortDateString();
            }
        }

        public string _ReportBase
        {
            get
            {
                return "MODELCONF";
            }
            // The setter is intentionally inert; the report base is fixed.
            set { }
        }

        public string _ReportTitlePreview
        {
            get
            {
                // First() requires _Modelos to hold at least one code; only that first model
                // appears in the title.
                return string.Format("Configuración modelo {0}", _Modelos.First());
            }
            set { }
        }

        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
        }

        public string _Nombre
        {
            get
            {
                // Report name is the base plus the first model code, e.g. base MODELCONF and model
                // code A give MODELCONFA.
                return string.Format("{0}{1}", _ReportBase, _Modelos.First());
            }
        }

        public IDocPrint _DocPrint
        {
            get
            {
                if (_oDocPrint == null)
                {
                    _oDocPrint = new DocPrintTipoModelo(this);
                }
                return _oDocPrint;
            }
            set
            {
                // Values of any other IDocPrint type are ignored, leaving the current printer in
                // place.
                if (value is DocPrintTipoModelo) _oDocPrint = (DocPrintTipoModelo)value;
            }
        }

        private void _AddonsCargar()
        {
            if (this != null)
                AddonsController.Instance.Commands.CargarExtensionesTiposModelo(this);
        }

        /// <summary>
        /// Lets each addon extend the block list in turn; an addon that throws, or whose value is
        /// not an IExtensionTiposModelo, is logged and reported to the user, and the loop continues
        /// with the next addon.
        /// </summary>
        private List<ITipoOperacionModelo> _AddonsLoadTiposModelos(List<ITipoOperacionModelo> toList)
        {
            if (_Addons.Count > 0)
            {

                foreach (KeyValuePair<string, object> kv in _Addons)
                {
                    try
                    {
                        ((IExtensionTiposModelo)kv.Value)._LoadTiposModelos(toList);
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(ex);
                        _AddonsMessagebox(kv.Key, "LoadTiposModelos", ex.Message);
                    }
                }
            }
            return toList;
        }

        protected internal void _AddonsMessagebox(string tcAddon, string tcMetodo, string tcMessage)
        {
            FUNCTIONS._MessageBox("Se ha producido la siguiente incidencia en la ejecución del método " + tcMetodo + " del addon " + tcAddon + ": " + Environment.NewLine + Environment.NewLine + tcMessage, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Checks whether tax-rate code tcTipoIva may be assigned to toTipoOperacion. The checks
        /// run in order, and the first one that fails sets the message: the code exists, the code
        /// is of the same kind as this configuration, the block's own validation passes, the code
        /// is not already in this block and model, and for a unique block the code is not used in
        /// any other block. Returns true when no message was produced; the reason is left in
        /// _ErrorMessage.
        /// </summary>
        public bool _ValidarTipoImpuesto(string tcTipoIva, ITipoOperacionModelo toTipoOperacion)
        {
            string lcMessage = string.Empty;
            string lcTipoIVA = _oTipoImpuesto.__GetDescription();              // IVA o IGIC
            string lcTipo = toTipoOperacion._Clave;
            // Cleared up front so a successful call leaves no stale message from an earlier
            // failure.
            _cErrorMessage = "";

            using (TipoIVA loTipoIVA = new TipoIVA())
            {
                loTipoIVA._Codigo = tcTipoIva;
                if (!loTipoIVA._Existe_Registro())
                {
                    lcMessage = "No existe ningún " + lcTipoIVA + " con el código '" + tcTipoIva + "'.";
                }
                else
                {
                    loTipoIVA._Load();
                    // Rejects an IGIC code in an IVA configuration and the reverse; with IVAyIGIC
                    // neither condition holds, so codes of both kinds are accepted.
                    if ((_oTipoImpuesto.Equals(TipoImpuestoModelos.IVA) && loTipoIVA._Tipo == TipoIVA.TipoImpuesto.IGIC) ||
                       (_oTipoImpuesto.Equals(TipoImpuestoModelos.IGIC) && loTipoIVA._Tipo == TipoIVA.TipoImpuesto.IVA))
                    {
                        lcMessage = "Únicamente se pueden asignar códigos de " + lcTipoIVA + ".";
                    }
                }

                // The block's own rule is consulted only when the basic checks passed, so its
                // message never overwrites an earlier one.
                if (string.IsNullOrWhiteSpace(lcMessage) && !toTipoOperacion._Validar(_oTipoImpuesto, loTipoIVA))
                {
                    lcMessage = toTipoOperacion._ErrorMessage;
                }

                if (string.IsNullOrWhiteSpace(lcMessage))
                {
                    string lcDefinicion = loTipoIVA._Nombre;
                }
            }

            if (string.IsNullOrWhiteSpace(lcMessage))
            {
                // The duplicate check matches code, block key and model together, so the same code
                // may appear under the same block key of a different model.
                List<ITipoModelo> loTipos = _TiposModelo.Where(tipo => tipo._Tipo_Iva == tcTipoIva && tipo._Tipo == lcTipo && tipo._Modelo == toTipoOperacion._Modelo).ToList();
                if (loTipos != null && loTipos.Count > 0)
                {
                    lcMessage = "El Tipo de " + lcTipoIVA + " con el código '" + tcTipoIva + "' se ha entrado anteriormente.";
                }
            }

            if (string.IsNullOrWhiteSpace(lcMessage))
            {
                // Only blocks flagged _Unico take part in the cross-block check below; for other
                // blocks one code may sit in several blocks.
                List<ITipoOperacionModelo> loTiposOperacion = _TiposOperacionModelos.Where(tipo => tipo._Clave == lcTipo && tipo._Unico).ToList();

                if (loTiposOperacion != null
                    && loTiposOperacion.Count > 0
                    && loTiposOperacion[0]._Unico)
                {
                    // Looks at blocks with a different key in any of the loaded models. If the
                    // code is already in two other blocks, the message says " los bloques: "
                    // followed by both block definitions in quotes, separated by a comma.
                    List<ITipoModelo> loTiposIDB = _TiposModelo.Where(tipo => tipo._Tipo_Iva == tcTipoIva && tipo._Tipo != lcTipo).ToList();

                    // Si existen indicaremos los bloques en los que ya está añadido el tipo pasado por parámetro al no aceptar duplicados
                    if (loTiposIDB != null && loTiposIDB.Count > 0)
                    {
                        string preTextoIDB = loTiposIDB.Count == 1
                            ? " el bloque: "
                            : " los bloques: ";

                        List<string> loIDBList = loTiposIDB
                            .Select(loTipo => $"\"{loTipo._TipoOperacion?._Definicion}\"")
                            .ToList();

                        var lcTiposIDBs = string.Join(", ", loIDBList);

                        lcMessage = $"El tipo de {lcTipoIVA} asociado en este apartado ya está indicado en {preTextoIDB}{lcTiposIDBs}.{Environment.NewLine}Únicamente se pueden seleccionar tipos de IVA no introducidos previamente en otros apartados ya que todos los movimientos registrados con los tipos de {lcTipoIVA} aquí indicados acumulan en este bloque.";
                    }
                }
            }

            _cErrorMessage = lcMessage;
            return string.IsNullOrEmpty(_cErrorMessage);
        }



        /// <summary>
        /// Adds an entry only when no entry with the same block key, code and model exists, and
        /// returns whether it added one. It does not call _ValidarTipoImpuesto itself. A successful
        /// add marks the configuration as changed so _Save will persist it.
        /// </summary>
        public bool _AddTipo(ITipoOperacionModelo toTipoOperacionModelo, string tcTipoIva, string tcNombreIva = "")
        {
            bool lbCambio = false;
            if (_TiposModelo.ToList().Where(tipo => tipo._Tipo == toTipoOperacionModelo._Clave && tipo._Tipo_Iva == tcTipoIva && tipo._Modelo == toTipoOperacionModelo._Modelo).Count() == 0)
            {
                TipoModelo loTipo = new TipoModelo(_cEmpresa, toTipoOperacionModelo._Modelo, toTipoOperacionModelo._Clave, tcTipoIva, _oTipoImpuesto, this);
                // The display name is stored on the new entry, so it can be shown before the next
                // _Load fills it from TIPO_IVA.
                loTipo._Definicion = tcNombreIva;
                _TiposModelo.Add(loTipo);
                _bHayCambios = lbCambio = true;
            }
            return lbCambio;
        }

        public bool _RemoveTipo(ITipoOperacionModelo toTipoOperacionModelo, string tcTipoIva)
        {
            bool lbCambio = false;
            // ToList takes a snapshot, so the filtered sequence is not read from the list being
            // modified by the Remove below.
            IEnumerable<ITipoModelo> loTipos = _TiposModelo.ToList().Where(tipo => tipo._Tipo == toTipoOperacionModelo._Clave && tipo._Tipo_Iva == tcTipoIva && tipo._Modelo == toTipoOperacionModelo._Modelo);
            if (loTipos.Count() > 0)
            {
                // Only the first matching entry is removed; the return value reports whether
                // anything was removed.
                _TiposModelo.Remove(loTipos.First());
                _bHayCambios = lbCambio = true;
            }
            return lbCambio;
        }

        public List<ITipoModelo> _Tipos(ITipoOperacionModelo toTipoOperacionModelo)
        {
            List<ITipoModelo> loTipos = new List<ITipoModelo>();
            // The getter never returns null, so this branch always runs; the result is a new list,
            // and changing it does not change _TiposModelo.
            if (_TiposModelo != null)
            {
                loTipos = _TiposModelo.Where(lin => lin._Tipo == toTipoOperacionModelo._Clave && lin._Modelo == toTipoOperacionModelo._Modelo).ToList<ITipoModelo>();
            }
            return loTipos;
        }

        /// <summary>
        /// Carga la tabla de definición de modelos.
        /// </summary>
        /// <returns>bool</returns>
        public bool _Load()
        {
            bool llOk = true;
            DataTable loTabla = new DataTable();
            // The LEFT JOIN keeps entries whose code has no TIPO_IVA row; their definition is then
            // null. Rows are limited to the company and to any of the loaded models, and are
            // ordered by block key and then saved line number.
            string sqlCommand = "SELECT m.empresa, m.modelo, m.tipo, m.tipo_iva, m.linea, t.nombre As definicion FROM " + DB.SQLDatabase("GESTION", "MODTIPO") + " m  LEFT JOIN " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " t ON t.codigo = m.tipo_iva  WHERE m.empresa = " + DB.SQLString(_cEmpresa) + _FiltrosModelos("m") + " ORDER BY m.tipo, m.linea ";
            llOk = _libroBaseDA._Obtener_dtModTipo_Load(sqlCommand.ToString(), ref loTabla);

            // The list and change flag are reset even when the query fails, so a failed load
            // leaves an empty, unchanged configuration.
            _TiposModelo.Clear();
            _bHayCambios = false;

            if (llOk)
            {
                if (loTabla.Rows.Count > 0)
                {
                    TipoModelo loTipo;
                    foreach (DataRow loDataRow in loTabla.Rows)
                    {
                        loTipo = new TipoModelo(loDataRow, _oTipoImpuesto, this);
                        // Rows whose block does not resolve to a TipoOperacionModelo are dropped;
                        // since _Save rewrites every row, those rows are lost on the next save.
                        if (loTipo._TipoOperacion is TipoOperacionModelo)
                        {
                            _TiposModelo.Add(loTipo);
                        }
                    }
                }
                // Releases the rows once they have been copied into TipoModelo objects.
                loTabla.Clear();
            }
            return llOk;
        }

        /// <summary>
        /// Devuelve los filtro de modelos a las consultas LIMIT: MODELOS Y CONFIGURACION
        /// </summary>
        /// <returns>string</returns>
        private string _FiltrosModelos(string tcAlias = "")
        {
            string cFiltros = "", cAlias;

            if (!string.IsNullOrEmpty(tcAlias.Trim()) && !tcAlias.EndsWith("."))
                cAlias = string.Format("{0}.", tcAlias.Trim());
            else
                cAlias = tcAlias;

            foreach (string lcModelo in _Modelos)
            {
                if (!string.IsNullOrEmpty(cFiltros))
                    cFiltros += " OR ";

                cFiltros += string.Format("{0}modelo = {1}", cAlias, DB.SQLString(lcModelo));
            }

            return string.Format(" AND ({0})", cFiltros);
        }

        /// <summary>
        /// Guarda los cambios.
        /// </summary>
        /// <returns>bool</returns>
        public bool _Save()
        {
            bool llOk = true;
            int lnLinea = 1;
            // With no pending changes nothing is touched and the result is true.
            if (_bHayCambios)
            {
                // The save is a full rewrite: every stored row for the company and models is
                // deleted, then each entry in the list is inserted again.
                if (_Delete())
                {
                    foreach (ITipoModelo loTipo in _TiposModelo)
                    {
                        loTipo._Linea = lnLinea++;
                        // A failed entry does not stop the loop; the remaining entries are still
                        // saved, and the method returns false.
                        if (!loTipo._Save())
                            llOk = false;
                    }
                }
                else
                    llOk = false;
            }

            return llOk;
        }

        /// <summary>
        /// Elimana los registros.
        /// </summary>
        /// <returns>bool</returns>
        public bool _Delete()
        {
            // Deletes the rows of all models in _Modelos for the company, not only the rows of
            // entries currently in memory. The filter is built without an alias because the DELETE
            // uses no table alias.
            return DB.SQLExec(string.Format("DELETE FROM {0} WHERE EMPRESA = {1} {2} ", DB.SQLDatabase("GESTION", "MODTIPO"), DB.SQLString(_cEmpresa), _FiltrosModelos(string.Empty)));
        }

        /// <summary>
        /// Devuelve los tipos de impuestos aplicables.
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable _GetImpuestos()
        {
            string lcSQL;
            DataTable loTablaIva = new DataTable();
            // Self-joins TIPO_IVA to fetch the name of each rate's linked community equivalent.
            // The CEE column is "code - name" when a linked rate exists, and an empty string when
            // it does not.
            lcSQL = string.Format(" SELECT t.*, {1} as CEE, c.NOMBRE as IVA_CEE_NOMBRE FROM {0} t LEFT JOIN {0} c ON t.IVA_CEE = c.CODIGO ", DB.SQLDatabase("GESTION", "TIPO_IVA"), DB.SQLIif("NOT c.CODIGO is null", "c.CODIGO + ' - ' + c.NOMBRE", "''"));

            // For IVA or IGIC alone, rates are filtered by the numeric value of the tax kind;
            // IVAyIGIC returns rates of every kind.
            if (!_oTipoImpuesto.Equals(TipoImpuestoModelos.IVAyIGIC))
            {
                lcSQL += string.Format(" WHERE t.TIPO = {0}", Convert.ToInt32(_oTipoImpuesto));
            }

            DB.SQLExec(lcSQL, ref loTablaIva, 0);

            return loTablaIva;
        }
        #endregion

        #region ISageReportsDataProvider

        /// <summary>
        /// Always reports that printing may proceed; the open-mode argument is not used.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }

        /// <summary>
        /// Starts from the company's own report filters and adds title, company code and tax-kind
        /// description. Dictionary.Add throws if the company filters already contain one of these
        /// keys. The incoming parameters are not used.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(System.Collections.Generic.Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string, object> ldicParametrosFinales = _Empresa._Obtener_Filtros_SageReports();
            
            ldicParametrosFinales.Add("Titulo", _ReportTitlePreview);
            ldicParametrosFinales.Add("Empresa", _Empresa._Codigo);
            ldicParametrosFinales.Add("wc_TipoImpuesto", _TipoImpuesto.__GetDescription());
            return ldicParametrosFinales;
        }

        public DataTable _Obtener_Datos_SageReports(System.Collections.Generic.Dictionary<string, object> tdicParametros = null)
        {
            DataTable loTablaDatos = new DataTable();
            bool llCajaOrProveed, llProrrata;
            string lcTipoIVA = _TipoImpuesto.__GetDescription();
            ewMascara loMascara = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc)));

            // Both flags decide which optional account columns are added here and filled in the
            // loop below, so the columns and the row values always use the same condition.
            llCajaOrProveed = _Empresa._GetOpcEmp("30041", "") || FUNCTIONS._ProveedoresCriterioCaja();
            llProrrata = _Empresa._Prorrata_Aplicar;

            loTablaDatos.Columns.Add("clave_operacion", typeof(string)).Caption = "Clave operación";
            loTablaDatos.Columns.Add("tipo_operacion", typeof(string)).Caption = "Tipo operación";
            loTablaDatos.Columns.Add("tipo_iva", typeof(string)).Caption = lcTipoIVA;
            loTablaDatos.Columns.Add("nombre", typeof(string)).Caption = "Nombre";
            loTablaDatos.Columns.Add("porcentaje", typeof(decimal)).Caption = "Porcentaje";
            loTablaDatos.Columns["porcentaje"].ExtendedProperties.Add("Mascara", loMascara._Mascara_Net);
            loTablaDatos.Columns.Add("recargo", typeof(decimal)).Caption = "Recargo";
            loTablaDatos.Columns["recargo"].ExtendedProperties.Add("Mascara", loMascara._Mascara_Net);
            loTablaDatos.Columns.Add("cuenta_iva_sopor", typeof(string)).Caption = $"Cuenta {lcTipoIVA} soportado";
            loTablaDatos.Columns.Add("cuenta_iva_reper", typeof(string)).Caption = $"Cuenta {lcTipoIVA} repercutido";
            loTablaDatos.Columns.Add("deduce", typeof(string)).Caption = "Deducible";
            loTablaDatos.Columns.Add("servicios", typeof(string)).Caption = "Servicios";
            loTablaDatos.Columns.Add("no_sujeto", typeof(string)).Caption = "Exento";
            loTablaDatos.Columns.Add("iva_cee", typeof(string)).Caption = "Código equivalente comunitario asociado";
            loTablaDatos.Columns.Add("iva_cee_nombre", typeof(string)).Caption = "Equivalente comunitario asociado";
            // The IGIC-only columns are added whenever IGIC codes can be included, that is for
            // IGIC and for IVAyIGIC configurations.
            if (_TipoImpuesto.Equals(TipoImpuestoModelos.IGIC) || _TipoImpuesto.Equals(TipoImpuestoModelos.IVAyIGIC))
            {
                loTablaDatos.Columns.Add("bienes", typeof(string)).Caption = "Bienes inversión";
                loTablaDatos.Columns.Add("cero_sujeto", typeof(string)).Caption = "0% sujeto";
            }
            if (llCajaOrProveed)
            {
                loTablaDatos.Columns.Add("cuenta_iva_sopor_devengo", typeof(string)).Caption = $"Cuenta {lcTipoIVA} soportado pdte. devengo";
                loTablaDatos.Columns.Add("cuenta_iva_reper_devengo", typeof(string)).Caption = $"Cuenta {lcTipoIVA} repercutido pdte. devengo";
            }
            if (llProrrata)
            {
                loTablaDatos.Columns.Add("cuenta_iva_sopor_no_deducible", typeof(string)).Caption = $"Cuenta {lcTipoIVA} soportado no deducible";
                if (llCajaOrProveed)
                {
                    loTablaDatos.Columns.Add("cuenta_iva_sopor_devengo_no_deducible", typeof(string)).Caption = $"Cuenta {lcTipoIVA} soportado pdte. devengo no deducible";
                }
            }

            var loTiposIva = _GetImpuestos();
            // Pairs each block with its assigned entries on block key and model, and groups them
            // by key and block. A block with no entries produces no group, so it produces no
            // report row.
            var loTipos = (
            from loTipoOperacion in _TiposOperacionModelos
            join loTipo in _TiposModelo
              on new { Clave = loTipoOperacion._Clave, Modelo = loTipoOperacion._Modelo }
                  equals new { Clave = loTipo._Tipo, Modelo = loTipo._Modelo }
            select new { loTipoOperacion, loTipo }).GroupBy(a => new { Tipo = a.loTipo._Tipo, Operacion = a.loTipoOperacion }, a => a.loTipo)
            .Select(g => new { g.Key.Tipo, g.Key.Operacion, Tipos = g });

            // Flattens the groups and joins each entry to its TIPO_IVA row by code. Entries whose
            // code is missing from _GetImpuestos, for example a rate excluded by the kind filter,
            // are left out of the table.
            foreach (var loTipoImpuesto in from g in loTipos
                                            from loTipoModelo in g.Tipos
                                            join loIva in loTiposIva.AsEnumerable() on loTipoModelo._Tipo_Iva equals Convert.ToString(loIva["CODIGO"])
                                            select new { TipoModelo = loTipoModelo, TipoIva = loIva })
            {
                DataRow loFila = loTablaDatos.NewRow();
                loFila["clave_operacion"] = loTipoImpuesto.TipoModelo._Tipo;
                loFila["tipo_operacion"] = loTipoImpuesto.TipoModelo._TipoOperacion._Definicion;
                loFila["tipo_iva"] = loTipoImpuesto.TipoModelo._Tipo_Iva;
                loFila["nombre"] = loTipoImpuesto.TipoIva["NOMBRE"].ToString();
                loFila["porcentaje"] = loTipoImpuesto.TipoIva["IVA"].ToString();
                loFila["recargo"] = loTipoImpuesto.TipoIva["RECARG"].ToString();
                loFila["deduce"] = Convert.ToBoolean(loTipoImpuesto.TipoIva["DEDUCE"]) ? "Sí" : "No";
                loFila["servicios"] = Convert.ToBoolean(loTipoImpuesto.TipoIva["INMOVIL"]) ? "Sí" : "No";
                loFila["no_sujeto"] = Convert.ToBoolean(loTipoImpuesto.TipoIva["EXENTO"]) ? "Sí" : "No";
                loFila["cuenta_iva_sopor"] = loTipoImpuesto.TipoIva["CTA_IV_SOP"].ToString();
                loFila["cuenta_iva_reper"] = loTipoImpuesto.TipoIva["CTA_IV_REP"].ToString();
                loFila["iva_cee"] = loTipoImpuesto.TipoIva["IVA_CEE"].ToString();
                loFila["iva_cee_nombre"] = loTipoImpuesto.TipoIva["IVA_CEE_NOMBRE"].ToString();
                // The IGIC-only cells are written only for IGIC-type rates; this assumes the
                // bienes and cero_sujeto columns were added above, which happens when
                // _TipoImpuesto is IGIC or IVAyIGIC.
                if (Convert.ToInt32(loTipoImpuesto.TipoIva["tipo"]) == Convert.ToInt32(TipoIVA.TipoImpuesto.IGIC))
                {
                    loFila["bienes"] = Convert.ToBoolean(loTipoImpuesto.TipoIva["B_INV"]) ? "Sí" : "No";
                    loFila["cero_sujeto"] = Convert.ToBoolean(loTipoImpuesto.TipoIva["CERO"]) ? "Sí" : "No";
                }
                if (llCajaOrProveed)
                {
                    loFila["cuenta_iva_sopor_devengo"] = loTipoImpuesto.TipoIva["PENDEDSOP"].ToString();
                    loFila["cuenta_iva_reper_devengo"] = loTipoImpuesto.TipoIva["PENDEVREP"].ToString();
                }
                if (llProrrata)
                {
                    loFila["cuenta_iva_sopor_no_deducible"] = loTipoImpuesto.TipoIva["PRTIVSOPND"].ToString();
                    if (llCajaOrProveed)
                    {
                        loFila["cuenta_iva_sopor_devengo_no_deducible"] = loTipoImpuesto.TipoIva["PRTIVSNDPD"].ToString();
                    }
                }
                loTablaDatos.Rows.Add(loFila);
            }
            return loTablaDatos;
        }
        #endregion

        #region IImprimible

        public void _Print()
        {
            // Setting the field to null makes the _DocPrint getter build a new DocPrintTipoModelo,
            // so the printout reflects the current configuration.
            _oDocPrint = null; // Se limpia para volverlo a inicializar
            // A configuration with no assigned codes prints nothing.
            if (_TiposModelo.Count > 0)
            {
                _DocPrint._Print();
            }
        }
        #endregion

    }
}
