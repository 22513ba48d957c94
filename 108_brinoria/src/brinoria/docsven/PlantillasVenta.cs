/*
 * Keeps one sales template record. Its header fields are bound to columns through FieldName
 * attributes and read and written through _Campo. It also holds lazily built child sets for the
 * template's clients, lines and article/client customizations. The currency, bank and rate setters
 * check their input and keep the stored value when the check fails, and a currency or rate change
 * reconfigures the price columns of the lines grid. _Load reloads the header, then reloads or
 * drops each cached child whose template key no longer matches _Codigo. _Suma_Numero and
 * GetNewCode assign a free code, and _Resta_Numero rewrites the shared counter in COMUNES when it
 * matches the current code.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using System.ComponentModel;
using brinoria.db;
using System.Data;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.functions;
using brinoria.interficies;
using brinoria.@global.DependencyInjection;
using brinoria.objetos.UserControls;
using brinoria.docsven.Clases;

namespace brinoria.docsven
{
    public partial class PlantillasVenta : ewMante
    {
        /// <summary>
        /// Resolved from the dependency injector in the parameterless constructor, before
        /// Inicializar runs.
        /// </summary>
        private readonly IBaseDA _baseDA;

        /// <summary>
        /// Declared dynamic. _lDocumentoVenta and _lDocumentoVentaFuturoCliente only test it for
        /// null and for its runtime type.
        /// </summary>
        private dynamic _oDocumentoVenta;

        /// <summary>
        /// Mirror of the TARIFA field. The _Tarifa getter refreshes it on every read, and the
        /// setter puts the candidate value in it before validation.
        /// </summary>
        protected internal string _nTarifa;

        /// <summary>
        /// The value -1 marks that the width has not been read yet. GetNewCode fills it once from
        /// the width of C_PLANT.CODIGO in GESTION and reuses it afterwards.
        /// </summary>
        int _nMaxLongContador = -1;

        /// <summary>
        /// This and the field-length values below are read from EW_GLOBAL once, when the instance
        /// is built. A later change to the globals is not seen by an existing instance.
        /// </summary>
        protected internal bool _trabajaConTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

        protected internal Int32 _nLongArt = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_articulo);
        protected internal Int32 _nLongNomArt = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_nombrearticulo);
        protected internal Int32 _nLongColor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);
        protected internal Int32 _nLongTalla = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);

        protected internal Int32 _nLongVendedor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_vendedor);
        protected internal Int32 _nLongRuta = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_ruta);
        protected internal Int32 _nLongAlmacen = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_almacen);
        protected internal Int32 _nLongTarifa = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_tarifas);
        protected internal Int32 _nLongFamilia = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_familia);
        protected internal Int32 _nLongCuenta = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos);

        protected internal Int32 _nLongFpag = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_fpag);

        String _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        /// <summary>
        /// The user name from wc_usuario with "_NET" appended, so user "ANA" gives "ANA_NET".
        /// </summary>
        string _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";
        private string _cCodigo = string.Empty;
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        string _cDesIVAIGIC = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim();

        /// <summary>
        /// The period start and end dates are taken from the globals at construction, like the
        /// other initialized fields.
        /// </summary>
        DateTime loFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        DateTime loFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        /// <summary>
        /// Planning rows are held in a BindingList so that bound controls see additions and
        /// removals. Rows taken out of the list go to _lisPlanificacionBorradas.
        /// </summary>
        private BindingList<clsPlanificacionPlantillaVenta> _lisPlanificacion = new BindingList<clsPlanificacionPlantillaVenta>();
        public clsPlanificacionPlantillaVenta loPlanificacion = new clsPlanificacionPlantillaVenta();

        private BindingList<clsPlanificacionPlantillaVenta> _lisPlanificacionBorradas = new BindingList<clsPlanificacionPlantillaVenta>();

        public List<String> _GuidPlantilla = new List<string>();

        /// <summary>
        /// The injected data access is assigned before Inicializar, so initialization already has
        /// it available.
        /// </summary>
        public PlantillasVenta()
        {
            _baseDA = DependencyInjector.Instance.Retrieve<IBaseDA>();
            Inicializar();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then goes through the _Codigo setter, so
        /// the code is padded the same way as any other assignment.
        /// </summary>
        public PlantillasVenta(String tcCodigo) : this()
        {
            _Codigo = tcCodigo;
        }

        #region Cabecera Plantilla
        [FieldName("USUARIO")]
        public String _Usuario
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Usuario")));
            }
            set
            {

                this._Campo(this.GetFieldName("_Usuario"), value);
            }
        }

        [FieldName("CODIGO")]
        public override String _Codigo
        {
            get { return base._Codigo; }
            set
            {
                // Assigning the value already held does nothing. Otherwise the value is
                // right-trimmed and left-padded to 10 characters, so "42 " becomes eight spaces
                // followed by "42", matching how codes are compared elsewhere.
                if (!string.IsNullOrEmpty(_Codigo) && _Codigo == value) { return; }
                value = value.TrimEnd().PadLeft(10);
                base._Codigo = value;

            }
        }

        [FieldName("DIVISA")]
        public String _Divisa
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Divisa")));
            }
            set
            {
                // A currency that fails validarDivisa is replaced by the stored one, so the
                // assignment leaves the field unchanged.
                if (!validarDivisa(value))
                {
                    value = _Divisa;
                }

                // The change flag is computed before the field is written. Computed after the
                // write, it would always compare the new value with itself and the grid would
                // never be reconfigured.
                bool lcCambio = (_Divisa != value);

                _Campo(this.GetFieldName("_Divisa"), value);


                if (lcCambio)
                {
                    // A different currency decides which price column and which mask the lines
                    // grid shows.
                    ActualizarGridLineas();
                }
            }
        }

        [FieldName("BANCO")]
        public String _Banco
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Banco")));
            }
            set
            {
                // A rejected bank keeps the stored value. The form is refreshed so its control
                // shows that value again instead of the rejected input.
                if (!validarBanco(value))
                {
                    value = _Banco;
                    if (_FormMante != null)
                    {
                        _FormMante._Refresh();
                    }
                }


                _Campo(this.GetFieldName("_Banco"), value);
            }
        }

        [FieldName("ALMACEN")]
        public String _Almacen
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Almacen")));
            }
            set
            {
                _Campo(this.GetFieldName("_Almacen"), value);
            }
        }

        [FieldName("VENDEDOR")]
        public String _Vendedor
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Vendedor")));
            }
            set
            {
                _Campo(this.GetFieldName("_Vendedor"), value);
            }
        }

        [FieldName("F_PAGO")]
        public String _FormaPago
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_FormaPago")));
            }
            set
            {
                _Campo(this.GetFieldName("_FormaPago"), value);
            }
        }

        [FieldName("TARIFA")]
        public String _Tarifa
        {
            get
            {
                // Reading the rate also updates _nTarifa, so the getter has a side effect on that
                // field.
                _nTarifa = Convert.ToString(_Campo(this.GetFieldName("_Tarifa")));
                return _nTarifa;
            }
            set
            {
                _nTarifa = value;
                // _nTarifa holds the candidate while revisarTarifa runs. If the candidate is
                // rejected, both _nTarifa and the value to store fall back to the current rate.
                if (!revisarTarifa(value))
                {
                    value = _Tarifa;
                    _nTarifa = value;
                }

                bool lcCambio = (_Divisa != value);

                _Campo(this.GetFieldName("_Tarifa"), value);

                if (lcCambio)
                {
                    ActualizarGridLineas();
                }
            }
        }

        [FieldName("OPERARIO")]
        public String _Operario
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Operario")));
            }
            set
            {
                _Campo(this.GetFieldName("_Operario"), value);
            }
        }

        [FieldName("OBSERVACIO")]
        public String _Observaciones
        {
            get
            {
                return Convert.ToString(_Campo(this.GetFieldName("_Observaciones")));
            }
            set
            {
                _Campo(this.GetFieldName("_Observaciones"), value);
            }
        }
        #endregion

        #region Clientes
        ClientesPlantilla _oClientesPlantilla;

        /// <summary>
        /// True whenever a sales document object is attached, of any type.
        /// </summary>
        private bool _lDocumentoVenta
        {
            get
            {
                return _oDocumentoVenta != null;
            }
        }

        private bool _lDocumentoVentaFuturoCliente
        {
            get
            {
                // True only when the attached document is an obveVanPRESUP whose header has
                // _Futuro set. Any other document type gives false.
                return _lDocumentoVenta && _oDocumentoVenta is obveVanPRESUP && ((obveVanPRESUP)_oDocumentoVenta)._Cabecera._Futuro;
            }
        }

        public ClientesPlantilla _Clientes
        {
            get
            {
                // Built on first access with the code current at that moment, registered as a
                // related set through _AddManteTRel, and loaded once. Later code changes are
                // handled in _Load.
                if (_oClientesPlantilla == null)
                {
                    _oClientesPlantilla = new ClientesPlantilla(_Codigo);
                    _AddManteTRel(_oClientesPlantilla);
                    _oClientesPlantilla._Load();
                }
                return _oClientesPlantilla;
            }
        }
        #endregion

        #region Planificación
        /// <summary>
        /// The setters replace the whole list. Controls bound to the previous instance are not
        /// moved over.
        /// </summary>
        public BindingList<clsPlanificacionPlantillaVenta> _Planificacion { get => _lisPlanificacion; set => _lisPlanificacion = value; }
        public BindingList<clsPlanificacionPlantillaVenta> _PlanificacionBorradas { get => _lisPlanificacionBorradas; set => _lisPlanificacionBorradas = value; }

        public event EventoPlanificacionHandler EventPlanificacion;
        #endregion

        #region Lineas
        LineasPlantilla _oLineasPlantilla;

        public LineasPlantilla _Lineas
        {
            get
            {
                // Same lazy pattern as _Clientes: built, registered and loaded on first access
                // only.
                if (_oLineasPlantilla == null)
                {
                    _oLineasPlantilla = new LineasPlantilla(_Codigo);
                    _AddManteTRel(_oLineasPlantilla);
                    _oLineasPlantilla._Load();
                }
                return _oLineasPlantilla;
            }
        }
        #endregion

        #region Personalizaciones
        PersonalizacionesArtCli _oPersonalizaciones;
        public PersonalizacionesArtCli _Personalizaciones
        {
            get
            {
                // The article list, line information and client list are rebuilt on every read,
                // even when the customizations object is already cached.
                List<PersonalizacionesArtCli.InformacionLineas> lstInfo = new List<PersonalizacionesArtCli.InformacionLineas>();

                List<string> lstArticulos = obtenerArticulos(ref lstInfo);
                List<string> lstClientes = obtenerClientes();
                // Three cases follow. With no object yet, one is built from the current lists and
                // loaded. With a different template key, the object is re-keyed and reloaded. With
                // the same key, the grid reference is cleared and the fresh lists replace the old
                // ones without a reload.
                if (_oPersonalizaciones == null)
                {
                    _oPersonalizaciones = new PersonalizacionesArtCli(_Codigo, lstArticulos, lstClientes, lstInfo);
                    _AddManteTRel(_oPersonalizaciones);
                    _oPersonalizaciones._Load();
                }
                else if (Convert.ToString(_oPersonalizaciones._Claves._Plantilla._Valor) != _Codigo)
                {
                    _oPersonalizaciones._Claves._Plantilla._Valor = _Codigo;
                    _oPersonalizaciones._Load();
                }
                else
                {
                    _oPersonalizaciones._Grid = null;
                    _oPersonalizaciones.lstArticulos = lstArticulos;
                    _oPersonalizaciones.lstClientes = lstClientes;
                    _oPersonalizaciones.lstInfoLineas = lstInfo;
                }
                return _oPersonalizaciones;
            }
            set
            {
                _oPersonalizaciones = value;
            }
        }
        #endregion

        #region TablaTemporalLineas

        private DataTable _odtLineasPlantilla;

        public DataTable _dtLineasPlantilla { get => _odtLineasPlantilla; set => _odtLineasPlantilla = value; }
        #endregion

        #region PLANTHDOC
        public bool _DeletePLANTHDOC { get; set; }

        #endregion

        public override void _Load()
        {
            // The header is loaded first, so _Codigo below already holds the code of the template
            // just loaded.
            base._Load();

            if (_oClientesPlantilla != null)
            {
                // A cached set keyed to another template is either reloaded in place, when a grid
                // is bound to it, or discarded so that its lazy getter rebuilds it with the new
                // code on next access.
                if (Convert.ToString(_oClientesPlantilla._Claves._Plantilla._Valor) != _Codigo)
                {
                    if (_oClientesPlantilla._Grid != null)
                    {
                        _oClientesPlantilla._Claves._Plantilla._Valor = _Codigo;
                        _oClientesPlantilla._Load();
                    }
                    else
                    {
                        _oClientesPlantilla = null;
                    }
                }
            }

            if (_oLineasPlantilla != null)
            {
                if (Convert.ToString(_oLineasPlantilla._Claves._Plantilla._Valor) != _Codigo)
                {
                    if (_oLineasPlantilla._Grid != null)
                    {
                        _oLineasPlantilla._Claves._Plantilla._Valor = _Codigo;
                        _oLineasPlantilla._Load();
                        // After the lines are reloaded, the price columns are reset for the loaded
                        // template's currency and rate.
                        ActualizarGridLineas();
                    }
                    else
                    {
                        _oLineasPlantilla = null;
                    }
                }
            }

            if (_oPersonalizaciones != null)
            {
                if (Convert.ToString(_oPersonalizaciones._Claves._Plantilla._Valor) != _Codigo)
                {
                    if (_oPersonalizaciones._Grid != null)
                    {
                        _oPersonalizaciones._Claves._Plantilla._Valor = _Codigo;
                        _oPersonalizaciones._Load();
                    }
                    else
                    {
                        _oPersonalizaciones = null;
                    }
                }
            }

            // The planning list is loaded last, after the header and the child sets.
            _LoadPlanificacion();
          
        }

        private void ActualizarGridLineas()
        {

            // The method needs the lines grid to exist. If the lines were never loaded, or have no
            // bound grid, it does nothing.
            if (_oLineasPlantilla != null && _oLineasPlantilla._Grid != null)
            {
                (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_Precio"].Visible = false;
                (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioIVA"].Visible = false;
                (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisa"].Visible = false;
                (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisaIVA"].Visible = false;

                // With currency code "000", no symbol or mask is looked up. Only the header text
                // changes, with the tax label from wc_iva appended when the rate includes tax.
                if (_Divisa == "000")
                {

                    if (esTarifaIVAIncluido(_Tarifa))
                    {
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioIVA"].Visible = true;
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioIVA"].HeaderText = "Precio " + _cDesIVAIGIC;

                    }
                    else
                    {
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_Precio"].Visible = true;
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_Precio"].HeaderText = "Precio";

                    }

                }
                else
                {
                    // The currency symbol comes from the SIMBOLO column of MONEDA in the GESTION
                    // database, matched on CODIGO. It is trimmed before being placed in the column
                    // header, so a "USD" currency gives "Precio (USD)".
                    string lcSimboloDivisa = DB.SQLValor("MONEDA", "CODIGO", _Divisa, "SIMBOLO", "GESTION").ToString().Trim();
                    // The sale-price mask for this currency is set both on the field definition
                    // and on the grid column format, so editing and display use the same mask.
                    ewMascara loMascaraDestino = Divisa._MascaraDivisa(_Divisa, "preuventa");

                    if (esTarifaIVAIncluido(_Tarifa))
                    {
                        _oLineasPlantilla._ListDefCampos["_PrecioDivisaIVA"]._Mascara = loMascaraDestino;
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisaIVA"].DefaultCellStyle.Format = loMascaraDestino._Mascara_Net;
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisaIVA"].HeaderText = "Precio " + _cDesIVAIGIC + " (" + lcSimboloDivisa + ")";
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisaIVA"].Visible = true;
                    }
                    else
                    {
                        _oLineasPlantilla._ListDefCampos["_PrecioDivisa"]._Mascara = loMascaraDestino;
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisa"].DefaultCellStyle.Format = loMascaraDestino._Mascara_Net;
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisa"].HeaderText = "Precio (" + lcSimboloDivisa + ")";
                        (_oLineasPlantilla._Grid as Mantegrid)._Grid.Columns["_PrecioDivisa"].Visible = true;
                    }

                    // The grid is refreshed only in this branch, after the masks have changed.
                    _oLineasPlantilla._Refresh();

                }

            }
        }

        public override void _Cancel()
        {
            base._Cancel();
        }

        public override bool _Suma_Numero()
        {
            // A template that already has a code keeps it, and false is returned without
            // generating one.
            if (_Codigo != string.Empty)
            {
                return false;
            }

            // The code is assigned only when GetNewCode returns a non-blank value. The result
            // tells the caller whether a code was obtained.
            string lcNuevoCodigo = GetNewCode();
            if (!string.IsNullOrWhiteSpace(lcNuevoCodigo))
            {
                _Codigo = lcNuevoCodigo;
            }
            return !string.IsNullOrWhiteSpace(lcNuevoCodigo);
        }

        public string GetNewCode()
        {
            if (_nMaxLongContador == -1)
            {
                _nMaxLongContador = DB.SQLAnchuraCampo("GESTION", "C_PLANT", "CODIGO");
            }

            // Each pass takes a candidate from _Obtener_numero and checks it with _Existe_Numero.
            // The counter starts at 0 and the loop stops once it passes 10, so at most 11
            // candidates are tried.
            int lnIntentos = 0;
            bool llLibre = false;
            string lcCodigo = string.Empty;
            do
            {
                lcCodigo = _Obtener_numero();
                llLibre = !_Existe_Numero(lcCodigo);
                lnIntentos++;
            }
            while (!llLibre && lnIntentos <= 10);

            if (llLibre)
            {
                return lcCodigo;
            }
            // When every candidate is taken, null is returned and _Suma_Numero reports failure.
            return null;
        }

        public override bool _Resta_Numero()
        {
            bool llOk = false;
            DataTable dtContador = new DataTable();

            // With no code there is nothing to compare against the counter, so false is returned
            // without touching the database.
            if (string.IsNullOrWhiteSpace(_Codigo))
            {
                return llOk;
            }

            // Reads the plantillas counter from the COMUNES table, whose database is resolved
            // through DB.SQLDatabase. An empty result leaves llOk with the query's outcome.
            llOk = DB.SQLExec("SELECT plantillas FROM " + DB.SQLDatabase("COMUNES", "CODCOM"), ref dtContador, 0, false);
            if (llOk && dtContador.Rows.Count > 0)
            {
                string lcContador = Convert.ToString(dtContador.Rows[0]["plantillas"]);
                // The counter is trimmed and padded to 10 characters, the same way as _Codigo. A
                // stored "57" then matches a template whose code was set from "57". Only then is
                // the counter rewritten.
                if (!string.IsNullOrWhiteSpace(lcContador) && lcContador.Trim().PadLeft(10) == _Codigo)
                {
                    lcContador = FUNCTIONS._RestaCar(lcContador).PadLeft(10);
                    // The new value is the result of FUNCTIONS._RestaCar padded to 10. The
                    // modified column gets the current time in the same update.
                    llOk = DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "CODCOM") + " SET plantillas = " + DB.SQLString(lcContador) + ",  modified=" + DB.SQLString(DateTime.Now) + " ");
                }
            }

            FUNCTIONS._DisposeDatatable(ref dtContador);
            return llOk;
        }
    }
}
