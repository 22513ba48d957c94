/*
 * Represents one regularisation record for an internal order line, stored in the pedint_reg table
 * of the COMUNES database and keyed by company, order number, order line and its own line number.
 * An instance is built from a database row, from an order line alone, or filled in by
 * _Generar_Recepcion. The row constructor also loads the record's serial and lot sub-lines from
 * PEDINT_LIN. Warehouse and box setters keep old and new values in ewCampo holders, so changes can
 * be detected and committed after saving. _Save writes the record and then its serial and lot
 * sub-lines, and only for articles that use them; _Delete removes them in the same way.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.articulo;
using brinoria.docsven.Clases;
using brinoria.@global;

namespace brinoria.docsven {
    /// <summary>
    /// Class DocPedIntLinAlbReg that handles data logic.
    /// </summary>
    public class DocPedIntLinAlbReg {
        #region Variables
        //Variables Privadas
        private bool _llSeries;
        /// <summary>
        /// Together with _llSeries above, these flags are set from the article in both data-filled
        /// constructors and decide whether serial and lot sub-lines are loaded, saved and deleted;
        /// the parameterless constructor leaves both false.
        /// </summary>
        private bool _llLotes;
        
        /// <summary>
        /// Parent order line; the _DocPedLin getter creates one if it is still null.
        /// </summary>
        protected DocPedIntLinea _oDocPedLin;
        
        /// <summary>
        /// Together with _nLinea, these values form the key that _Save, _Delete and
        /// _Cargar_Pedint_Lin use to find this record.
        /// </summary>
        private string _cEmpresa;
        private string _cNumero;
        private int _nLineaPedIn;
        
        /// <summary>
        /// Table name resolved inside the COMUNES database by DB.SQLDatabase.
        /// </summary>
        private string _cTabla = "pedint_reg";
        /// <summary>
        /// Read once per instance from the global variables, defaulting to false; it decides which
        /// factor the _Cajas setter uses to derive units.
        /// </summary>
        private bool _lTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro", false));
        private int _nLinea;
        /// <summary>
        /// ewCampo keeps _NewVal and _OldVal; _Save calls _Update on it after a successful write.
        /// </summary>
        protected internal ewCampo _ewCampoAlmacen = new ewCampo();
        private string _cNombreAlmacen = "";
        protected internal ewCampo _ewCampoAlmacenOrigen = new ewCampo();
        private string _cNombreAlmacenOrigen = "";
        private decimal _nUnidades;
        private decimal _nPeso;
        private DateTime  _dFecha;
        /// <summary>
        /// Nullable: only the row constructor sets it, and only when the "exportar" column is not
        /// null; nothing in this class writes it back.
        /// </summary>
        private DateTime? _dExportar;
        private string _cAlbaranRegularizacion = "";
        /// <summary>
        /// Box count is held in an ewCampo so the _Cajas setter can ask _Changed whether the value
        /// really differs.
        /// </summary>
        protected internal ewCampo _nCajas = new ewCampo();
        protected internal string _cAgrupacion = "";
        /// <summary>
        /// Units per grouping, copied from the order line by both data constructors and used as the
        /// unit factor in Torbetro mode.
        /// </summary>
        protected internal decimal _nUnidAgrup = 0.0m;

        protected BindingList<Clases.DocPedIntLineaSeries> _lisDocPedIntLinSeries;
        protected BindingList<Clases.DocPedIntLineaLotes> _lisDocPedIntLinLotes;
        #endregion
        
        #region Propiedades
        //Propiedades Públicas

        public DateTime? _Exportar {
            get { return _dExportar; }
        }

        public DocPedIntLinea _DocPedLin {
            get {
                if(_oDocPedLin == null) {
                    // Passes this record as the single constructor argument, so DocPedIntLinea
                    // must have a constructor that accepts it.
                    _oDocPedLin = (DocPedIntLinea)Activator.CreateInstance(typeof(DocPedIntLinea), this);
                }
                return _oDocPedLin;
            }
            set {
                _oDocPedLin = value;
            }
        }
        // Almacen donde se regularizo
        public string _Almacen {
            get {
                // A null value is turned into "" before the cast, so the getter never returns
                // null.
                if(_ewCampoAlmacen._NewVal == null) {
                    _ewCampoAlmacen._NewVal = "";
                }
                return (string)_ewCampoAlmacen._NewVal;
            }
            set {
                DataTable Dt = new DataTable();
                // A new code is accepted only if it exists in the GESTION warehouse table; an
                // unknown code leaves the code and name unchanged without any error.
                string cSql = "SELECT Almacen.codigo, Almacen.nombre " +
                              " FROM " + DB.SQLDatabase("GESTION", "ALMACEN") + " Almacen " +
                              "WHERE Almacen.codigo = " + DB.SQLString(value);
                if(DB.SQLExec(cSql, ref Dt) && Dt.Rows.Count > 0) {
                    if(_ewCampoAlmacen._NewVal == null) {
                        _ewCampoAlmacen._NewVal = "";
                    }
                    // The previous value is moved to _OldVal before it is overwritten, so the
                    // ewCampo can tell that the value changed.
                    _ewCampoAlmacen._OldVal = _ewCampoAlmacen._NewVal;
                    _ewCampoAlmacen._NewVal = value;
                    _cNombreAlmacen = Convert.ToString(Dt.Rows[0]["NOMBRE"]);
                }
            }
        }
        public string _NombreAlmacen { get { return _cNombreAlmacen; } }
		
        // Almacen origen de la regularizacion
        public string _AlmacenOrigen {
            get {
                if(_ewCampoAlmacenOrigen._NewVal == null) {
                    _ewCampoAlmacenOrigen._NewVal = "";
                }
                return (string)_ewCampoAlmacenOrigen._NewVal;
            }
            set {
                // Follows the same rule as _Almacen: only codes found in the warehouse table are
                // stored, together with their name.
                DataTable Dt = new DataTable();
                string cSql = "SELECT Almacen.codigo, Almacen.nombre " +
                              " FROM " + DB.SQLDatabase("GESTION", "ALMACEN") + " Almacen " +
                              "WHERE Almacen.codigo = " + DB.SQLString(value);
                if(DB.SQLExec(cSql, ref Dt) && Dt.Rows.Count > 0) {
                    if(_ewCampoAlmacenOrigen._NewVal == null) {
                        _ewCampoAlmacenOrigen._NewVal = "";
                    }
                    _ewCampoAlmacenOrigen._OldVal = _ewCampoAlmacenOrigen._NewVal;
                    _ewCampoAlmacenOrigen._NewVal = value;
                    _cNombreAlmacenOrigen = Convert.ToString(Dt.Rows[0]["NOMBRE"]);
                }
            }
        }
        public string _NombreAlmacenOrigen { get { return _cNombreAlmacenOrigen; } }
		
        public int _Linea {
            get { return _nLinea; }
            set { _nLinea = value; }
        }
        public string _AlbaranRegularizacion {
            get { return _cAlbaranRegularizacion; }
            set { _cAlbaranRegularizacion = value; }
        }
        public decimal _Unidades {
            get { return _nUnidades; }
            set { _nUnidades = value; }
        }
        public decimal _Peso {
            get { return _nPeso; }
            set { _nPeso = value; }
        }
        public DateTime _Fecha {
            get { return _dFecha; }
            set { _dFecha = value; }
        }
        public decimal _Cajas {
            get {
                if(_nCajas._NewVal == null) {
                    _nCajas._NewVal = 0.0m;
                }
                // An empty box count reads as 0.
                return Convert.ToDecimal(_nCajas._NewVal);
            }
            set {
                if(_nCajas._NewVal == null) {
                    _nCajas._NewVal = 0.0m;
                }
                // Old and new values are recorded before _Changed is asked whether they differ.
                _nCajas._OldVal = _nCajas._NewVal;
                _nCajas._NewVal = value;
                // Units are recalculated only when the box count really changes, so setting the
                // same value keeps any units entered by hand. In Torbetro mode the factor comes from
                // the order line's grouping, otherwise from the article's "unicaja" field, e.g. 3
                // boxes × 12 = 36 units.
                if(_nCajas._Changed()) {
                    if(!_lTorbetro) {
                        _Unidades = value * Convert.ToDecimal(_DocPedLin._oArticulo._Campo("unicaja"));
                    } else {
                        _Unidades = value * _nUnidAgrup;
                    }
                }
            }
        }
        public string _Agrupacion { get { return _cAgrupacion; } }
        public decimal _UnidAgrup { get { return _nUnidAgrup; } }
        /// <summary>
        /// Created on first access, so callers always get a list to bind to or add to.
        /// </summary>
        public BindingList<Clases.DocPedIntLineaSeries> _DocPedIntLinSeries {
            get {
                if(_lisDocPedIntLinSeries == null) {
                    _lisDocPedIntLinSeries = new BindingList<Clases.DocPedIntLineaSeries>();
                }
                return _lisDocPedIntLinSeries;
            }
            set {
                _lisDocPedIntLinSeries = value;
            }
        }

        public BindingList<Clases.DocPedIntLineaLotes> _DocPedIntLinLotes {
            get {
                if(_lisDocPedIntLinLotes == null) {
                    _lisDocPedIntLinLotes = new BindingList<Clases.DocPedIntLineaLotes>();
                }
                return _lisDocPedIntLinLotes;
            }
            set {
                _lisDocPedIntLinLotes = value;
            }
        }

        #endregion

        #region Metodos

        public DocPedIntLinAlbReg() {
        }
        /// <summary>
        /// Loads a saved record from a row. OldVal and NewVal are set to the same value, so nothing
        /// counts as changed after loading. The line columns go through Convert.ToInt16, so their
        /// values must fit in a 16-bit integer.
        /// </summary>
        public DocPedIntLinAlbReg(DataRow tdrLinea, DocPedIntLinea toDocPedIntLin) {
            this._oDocPedLin = toDocPedIntLin;
            this._cEmpresa = tdrLinea["empresa"].ToString();
            this._cNumero = tdrLinea["numero"].ToString();
            this._nLineaPedIn = Convert.ToInt16(tdrLinea["lineapedin"]);
            this._ewCampoAlmacen._NewVal = this._ewCampoAlmacen._OldVal = tdrLinea["almdest"].ToString();
            this._ewCampoAlmacenOrigen._NewVal = this._ewCampoAlmacenOrigen._OldVal = tdrLinea["almaini"].ToString();
            this._nLinea = Convert.ToInt16(tdrLinea["linea"]);
            this._nUnidades = Convert.ToDecimal(tdrLinea["unidades"]);
            this._nPeso = Convert.ToDecimal(tdrLinea["peso"]);
            this._dFecha = Convert.ToDateTime(tdrLinea["fecha"]);
            this._AlbaranRegularizacion = Convert.ToString(tdrLinea["albreg"]);
            // The destination name comes from the row's "nombre" column instead of a warehouse
            // lookup, and the origin name stays empty.
            this._cNombreAlmacen = Convert.ToString(tdrLinea["nombre"]);
            if(!tdrLinea.IsNull("exportar")) {
                this._dExportar = Convert.ToDateTime(tdrLinea["exportar"]);
            }

            this._nCajas._OldVal = this._nCajas._NewVal = Convert.ToDecimal(tdrLinea["cajas"]);
            this._nUnidAgrup = Convert.ToDecimal(toDocPedIntLin._UnidAgrup);
            this._cAgrupacion = Convert.ToString(toDocPedIntLin._Agrupacion);
            // A temporary Articulo for the parent line's article decides the flags. Lots need both
            // lot control for the article at this record's date and the global lot module switched
            // on.
            Articulo oArt = new Articulo(this._DocPedLin._Articulo, "", "");
            this._llSeries = oArt._UsaSeries;
            this._llLotes = oArt._Con_Lotes(this._Fecha) && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
            oArt = null;
            // Sub-lines are loaded last because the query needs _nLinea and both flags to be set
            // already.
            _Cargar_Pedint_Lin();
        }

        /// <summary>
        /// Builds a record from an order line only. No line number, warehouses or units are set,
        /// and the lot check uses the order's date rather than the record's.
        /// </summary>
        public DocPedIntLinAlbReg(DocPedIntLinea toDocPedIntLin) {
            this._oDocPedLin = toDocPedIntLin;
            this._cEmpresa = toDocPedIntLin._DocPedInt._Empresa;
            this._cNumero = toDocPedIntLin._DocPedInt._Numero;
            this._nLineaPedIn = toDocPedIntLin._Linea;
            this._nCajas._OldVal = this._nCajas._NewVal = Convert.ToDecimal(toDocPedIntLin._Cajas);
            this._nUnidAgrup = Convert.ToDecimal(toDocPedIntLin._UnidAgrup);
            this._cAgrupacion = Convert.ToString(toDocPedIntLin._Agrupacion);
            Articulo oArt = new Articulo(this._DocPedLin._Articulo, "", "");
            this._llSeries = oArt._UsaSeries;
            this._llLotes = oArt._Con_Lotes(toDocPedIntLin._DocPedInt._Fecha) && ((LotesConfig)EW_GLOBAL._GetVariable("wo_lotesconfig"))._ModuloLotes;
            oArt = null;
        }
        /// <summary>
        /// Does no loading and always reports success; subclasses can override it.
        /// </summary>
        public virtual bool _Load() {
            return true;
        }
        /// <summary>
        /// Looks up the four-part key with SQLValor; an empty or null result means the record is
        /// new and is inserted, otherwise its data columns are updated.
        /// </summary>
        public virtual bool _Save() {
            bool lbResult = false;
            string[] lcCampos = new string[] { "EMPRESA", "NUMERO", "LINEAPEDIN", "LINEA" };
            string[] lcValores = new string[] { _cEmpresa, _cNumero, Convert.ToString(_nLineaPedIn), Convert.ToString(_nLinea) };
            string lcSql;
            if(string.IsNullOrEmpty(Convert.ToString(DB.SQLValor(_cTabla, lcCampos, lcValores, "NUMERO", "COMUNES")))) {
                // The order number and the regularisation delivery note are padded to 10
                // characters for the insert.
                lcSql = "Insert into " + DB.SQLDatabase("COMUNES", _cTabla) +
                        "(Empresa,Numero,lineapedin,linea,almdest,albreg,fecha,unidades,peso,cajas) " +
                        " Values( " + DB.SQLString(_cEmpresa) + ", " + DB.SQLString(_cNumero, 10, ' ', true) + ", " +
                            DB.SQLString(_nLineaPedIn) + ", " + DB.SQLString(_Linea) + ", " + DB.SQLString(_Almacen) + ", " +
                            DB.SQLString(_AlbaranRegularizacion, 10, ' ', true) + ", " + DB.SQLString(_Fecha) + ", " +
                            DB.SQLString(_Unidades) + ", " + DB.SQLString(_Peso) + ", " + DB.SQLString(_Cajas) + ")";
            } else {
                lcSql = "Update " + DB.SQLDatabase("COMUNES", _cTabla) +
                        " Set " +
                        "almdest = " + DB.SQLString(_Almacen) + ", " + 
                        " albreg = " + DB.SQLString(_AlbaranRegularizacion, 10, ' ', true) + ", " + 
                        " fecha = " + DB.SQLString(_Fecha) + ", " + 
                        " unidades = " + DB.SQLString(_Unidades) + ", " + 
                        " peso = " + DB.SQLString(_Peso) + ", " + 
                        " cajas = " + DB.SQLString(_Cajas) +
                        "  Where empresa = " + DB.SQLString(_cEmpresa) + " and numero = " + DB.SQLString(_cNumero) +
                        " and lineapedin = " + DB.SQLString(_nLineaPedIn) + " and linea = " + DB.SQLString(_nLinea);
            }
            // Sub-lines are saved only after the main statement succeeds. The result reflects only
            // that statement, because the sub-lines' _Save results are not examined.
            if(DB.SQLExec(lcSql)) {
                // Marks the current warehouse values as the stored ones, so later comparisons
                // start from what was written.
                _ewCampoAlmacen._Update();
                _ewCampoAlmacenOrigen._Update();
                if(_llSeries) {
                    foreach(var lNuevaLinea in _DocPedIntLinSeries) {
                        lNuevaLinea._Save();
                    }
                }
                if(_llLotes) {
                    foreach(var lNuevaLinea in _DocPedIntLinLotes) {
                        lNuevaLinea._Save();
                    }
                }
                lbResult = true;
            } else {
                lbResult = false;
            }
            return lbResult;
        }
        /// <summary>
        /// Deletes the record by its four-part key, then deletes its serial and lot sub-lines only
        /// if that statement succeeded and the matching flag is set.
        /// </summary>
        public virtual bool _Delete() {
            bool lbResult = false;
            lbResult = DB.SQLExec("Delete from " + DB.SQLDatabase("COMUNES", _cTabla) +
                        " Where empresa = " + DB.SQLString(_cEmpresa) + " and  numero = " + DB.SQLString(_cNumero, 10, ' ', true) +
                        " and lineapedin = " + DB.SQLString(_nLineaPedIn) + " and linea = " + DB.SQLString(_nLinea));
            if(lbResult) {
                if(_llSeries) {
                    foreach(var lNuevaLinea in _DocPedIntLinSeries) {
                        lNuevaLinea._Delete();
                    }
                }
                if(_llLotes) {
                    foreach(var lNuevaLinea in _DocPedIntLinLotes) {
                        lNuevaLinea._Delete();
                    }
                }
            }
            return lbResult;
        }
        /// <summary>
        /// Opens the serial entry form as a dialog bound to this record, so the form works directly
        /// on this object's serial list.
        /// </summary>
        public virtual void _Show_Series() {
            brinoria.docsven.Forms.frmDocPedIntSeries loPedIntSeries = new brinoria.docsven.Forms.frmDocPedIntSeries();
            loPedIntSeries._DocPedLinReg = this;
            loPedIntSeries._ShowDialog();
            return;
        }
        /// <summary>
        /// Opens the lot entry form as a dialog in the same way, working on this object's lot list.
        /// </summary>
        public virtual void _Show_Lotes() {
            brinoria.docsven.Forms.frmDocPedIntLotes loPedIntLotes = new brinoria.docsven.Forms.frmDocPedIntLotes();
            loPedIntLotes._DocPedLinReg = this;
            loPedIntLotes._ShowDialog();
        }
        /// <summary>
        /// Loads the sub-lines linked to this record: PEDINT_LIN rows whose lineapedin and lineauni
        /// match this record. Rows with a non-empty serie go to the serial list and rows with a
        /// non-empty lote go to the lot list. Each list is cleared first, so calling this again
        /// does not duplicate entries.
        /// </summary>
        public void _Cargar_Pedint_Lin() {
            DataTable loDt = new DataTable();
            if(_llSeries) {
                string lcSql = " Select l.*  From " + DB.SQLDatabase("COMUNES", "PEDINT_LIN") + " l " +
                                 " Where l.empresa = " + DB.SQLString(_DocPedLin._DocPedInt._Empresa) +
                                 " and  l.numero = " + DB.SQLString(_DocPedLin._DocPedInt._Numero, 10, ' ', true) +
                                 "  and l.lineapedin = " + DB.SQLString(_nLineaPedIn) +
                                 "  and l.lineauni = " + DB.SQLString(_nLinea) +
                                 "  and l.serie != '' ";
                _DocPedIntLinSeries.Clear();
                if(DB.SQLExec(lcSql, ref loDt)) {
                    int lnCont;
                    int lnTotalLineas = loDt.Rows.Count;
                    if(lnTotalLineas != 0) {
                        for(lnCont = 0; lnCont < lnTotalLineas; lnCont++) {
                            // Each sub-line gets this record as its owner.
                            Clases.DocPedIntLineaSeries loLinea = new Clases.DocPedIntLineaSeries(loDt.Rows[lnCont], this);
                            _DocPedIntLinSeries.Add(loLinea);
                        }
                    }
                }
            }
            if(_llLotes) {
                string lcSql = " Select l.*  From " + DB.SQLDatabase("COMUNES", "PEDINT_LIN") + " l " +
                                 " Where l.empresa = " + DB.SQLString(_DocPedLin._DocPedInt._Empresa) +
                                 " and  l.numero = " + DB.SQLString(_DocPedLin._DocPedInt._Numero, 10, ' ', true) +
                                 "  and l.lineapedin = " + DB.SQLString(_nLineaPedIn) +
                                 "  and l.lineauni = " + DB.SQLString(_nLinea) +
                                 "  and l.lote != '' ";
                _DocPedIntLinLotes.Clear();
                if(DB.SQLExec(lcSql, ref loDt)) {
                    int lnCont;
                    int lnTotalLineas = loDt.Rows.Count;
                    if(lnTotalLineas != 0) {
                        for(lnCont = 0; lnCont < lnTotalLineas; lnCont++) {
                            Clases.DocPedIntLineaLotes loLinea = new Clases.DocPedIntLineaLotes(loDt.Rows[lnCont], this);
                            _DocPedIntLinLotes.Add(loLinea);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares this object as a new receipt entry for the given order line; a null line leaves
        /// the object untouched.
        /// </summary>
        public void _Generar_Recepcion(DocPedIntLinea toDocPedIntLinea, decimal toRecibidas = 0) {
            if(toDocPedIntLinea == null) {
                return;
            }
            _DocPedLin = toDocPedIntLinea;
            _cEmpresa = toDocPedIntLinea._DocPedInt._Empresa;
            _cNumero = toDocPedIntLinea._DocPedInt._Numero;
            _nLineaPedIn = toDocPedIntLinea._Linea;
            // Zero means "use the confirmed units"; for example, passing 0 with 8 units confirmed
            // gives 8 units.
            if(toRecibidas == 0) {
                toRecibidas = toDocPedIntLinea._Unidades_Confirmadas;
            }
            if(toDocPedIntLinea._DocPedIntLinAlbReg.Count == 0) {
                _Linea = 1;
            } else {
                _Linea = toDocPedIntLinea._DocPedIntLinAlbReg.Max(loEle => loEle._Linea) + 1;
            }
            // Goes through the validating setters, so warehouse names are looked up; a code
            // missing from the warehouse table leaves the warehouse empty.
            _Almacen = toDocPedIntLinea._DocPedInt._AlmaDest;
            _AlmacenOrigen = toDocPedIntLinea._DocPedInt._AlmaIni;
            _Fecha = DateTime.Today;
            // Set directly, not through _Cajas, so no box-based recalculation takes place.
            _Unidades = toRecibidas;
            // The record is only added to the parent's collection; nothing is written to the
            // database until _Save is called.
            toDocPedIntLinea._DocPedIntLinAlbReg.Add(this);
        }
        #endregion
        
    }
}
