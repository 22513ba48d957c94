/*
 * Sales-document line class for the "PRESUP" line type, adding transfer tracking on top of
 * obveVanLin. Transfer quantities and the transferred total live in ewCampo pairs, so each setter
 * keeps the prior value as _OldVal and each getter turns a null value into 0. The article setter
 * refuses changes once _Servidas is non-zero and may assign a new "asi" number for assembly
 * articles. _Load_Linea fills these fields from a DataRow after the base load, and changes to
 * _Falta and _Asi are reported back to the owning document through _oDocVentaRef.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.functions;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.articulo;
using static brinoria.docsven.Docsven;
namespace brinoria.docsven
{
    public partial class obveVanLinPRESUP:obveVanLin, ILineaTraspasable
    {
                         /// <summary>
                         /// _lFalta backs _Falta and _lTraspasarLinea backs _TraspasarLinea;
                         /// writing the fields directly skips the change event that _Falta raises.
                         /// </summary>
                         protected internal bool _lFalta, _lTraspasarLinea;
        /// <summary>
        /// Each ewCampo keeps an old and a new value. These start empty and are set to 0 the first
        /// time their property is read or written.
        /// </summary>
        protected internal ewCampo _nTraspaso = new ewCampo();
        protected internal ewCampo _nTraspasar_Cajas = new ewCampo();
        protected internal ewCampo _nTraspasar_Unidades = new ewCampo();
        protected internal ewCampo _nTraspasar_Peso = new ewCampo();
        protected internal string _cAsi = "";


        #region m¿todos
        public obveVanLinPRESUP() { }

        /// <summary>
        /// Only stores the parent document, so calls that use _oDocVentaRef work; no article or
        /// quantities are set up.
        /// </summary>
        public obveVanLinPRESUP(Object toParent) { _oDocVentaRef = toParent; }

        /// <summary>
        /// Hands all setup to Inicializar_Constructor_obveVan_Lin with defaults of 1 unit, price 0,
        /// insert position -1 and document type 0.
        /// </summary>
        public obveVanLinPRESUP(Object toDocVenta, Articulo toArticulo, Decimal tnUnidades = 1, Decimal tnPrecio = 0,
            int tnInsertLinea = -1, int tnTipoDoc = 0)
        {
            Inicializar_Constructor_obveVan_Lin(toDocVenta, toArticulo, tnUnidades, tnPrecio, tnInsertLinea, tnTipoDoc);
        }
        #endregion

 

#region Propiedades

        public override string _Articulo
        {
            get
            {
                return base._Articulo;
            }
            set
            {
                // A change is blocked only when the article code really differs and units have
                // already been served; assigning the same code goes through even after serving.
                if (base._Articulo != value && _Servidas != 0)
                {
                    _oDocVentaRef._MessageBox("Hay unidades traspasadas. No se puede modificar el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    base._Articulo = value;
                    // Assembly articles with a blank _Asi get a new number from
                    // FUNCTIONS._NumeroAsi(). Writing _cAsi directly means _Control_Modificado is
                    // not called for this.
                    if (this._oArticulo._EsMontaje && string.IsNullOrWhiteSpace(_Asi) == true)
                            this._cAsi = FUNCTIONS._NumeroAsi();
                    // If the new article has escandallo items and _Escandal contains "LIN",
                    // _Escandal is cleared.
                    if (_oArticulo._Escandallos._Items.Count > 0 && this._Escandal.Contains("LIN"))
                        _Escandal = "";
                }
            }
        }

        public override decimal _Unidades
        {
            get
            {
                return base._Unidades;
            }
            set
            {
                // Lines that use series keep whole units only; Math.Truncate rounds toward zero,
                // so 2.7 becomes 2 and -2.7 becomes -2.
                if (_UsaSeries == true)
                    value = Math.Truncate(value);
                base._Unidades = value;
            }
        }

        public decimal _Traspaso
        {
            get
            {
                // A null value is turned into 0 first, so Convert.ToDecimal returns 0 and not a
                // null result.
                if (this._nTraspaso._NewVal == null)
                    this._nTraspaso._NewVal = new Decimal(0.0);
                return Convert.ToDecimal(this._nTraspaso._NewVal);
            }
            set
            {
                if (this._nTraspaso._NewVal == null)
                    this._nTraspaso._NewVal = new Decimal(0.0);
                // The current value moves to _OldVal before the new one is stored, so _OldVal
                // always holds the value from the previous assignment.
                this._nTraspaso._OldVal = this._nTraspaso._NewVal;
                this._nTraspaso._NewVal = value;
            }
        }

        public bool _Falta
        {
            get
            {
                return _lFalta;
            }
            set
            {

                // The pair is built before _lFalta is overwritten, so it holds the old value for
                // comparison. The FaltaEntregar event fires only when the value really changes.
                ewCampo loCampPrev = new ewCampo(_lFalta, value);

                _lFalta = value;

                if (loCampPrev._Changed() == true)
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.FaltaEntregar, this, loCampPrev);
            }
        }
        public bool _TraspasarLinea
        {
            get
            {
                return _lTraspasarLinea;
            }
            set
            {
                _lTraspasarLinea = value;
            }
        }
        public Decimal _Traspasar_Cajas
        {
            get
            {
                if (this._nTraspasar_Cajas._NewVal == null)
                    this._nTraspasar_Cajas._NewVal = new Decimal(0.0);
                return Convert.ToDecimal(this._nTraspasar_Cajas._NewVal);
            }
            set
            {
                if (this._nTraspasar_Cajas._NewVal == null)
                    this._nTraspasar_Cajas._NewVal = new Decimal(0.0);
                this._nTraspasar_Cajas._OldVal = this._nTraspasar_Cajas._NewVal;
                this._nTraspasar_Cajas._NewVal = value;
                ewCampo clone = this._nTraspasar_Cajas._Clonar();
                if (this._nTraspasar_Cajas._Changed() == true)
                    clone._NewVal = this._nTraspasar_Cajas._NewVal;
            }
        }
        public Decimal _Traspasar_Unidades
        {
            get
            {
                if (this._nTraspasar_Unidades._NewVal == null)
                    this._nTraspasar_Unidades._NewVal = new Decimal(0.0);
                return Convert.ToDecimal(this._nTraspasar_Unidades._NewVal);
            }
            set
            {
                if (this._nTraspasar_Unidades._NewVal == null)
                    this._nTraspasar_Unidades._NewVal = new Decimal(0.0);
                this._nTraspasar_Unidades._OldVal = this._nTraspasar_Unidades._NewVal;
                this._nTraspasar_Unidades._NewVal = value;
                ewCampo clone = this._nTraspasar_Unidades._Clonar();
                if (this._nTraspasar_Unidades._Changed() == true)
                    clone._NewVal = this._nTraspasar_Unidades._NewVal;
            }
        }
        public Decimal _Traspasar_Peso
        {
            get
            {
                if (this._nTraspasar_Peso._NewVal == null)
                    this._nTraspasar_Peso._NewVal = new Decimal(0.0);
                return Convert.ToDecimal(this._nTraspasar_Peso._NewVal);
            }
            set
            {
                if (this._nTraspasar_Peso._NewVal == null)
                    this._nTraspasar_Peso._NewVal = new Decimal(0.0);
                this._nTraspasar_Peso._OldVal = this._nTraspasar_Peso._NewVal;
                this._nTraspasar_Peso._NewVal = value;
                ewCampo clone = this._nTraspasar_Peso._Clonar();
                if (this._nTraspasar_Peso._Changed() == true)
                    clone._NewVal = this._nTraspasar_Peso._NewVal;
            }
        }

        public string _Asi
        {
            get { return _cAsi; }
            set {
                // The comparison runs before the assignment, so the document is told whether the
                // new value differs from the current one.
                _oDocVentaRef._Control_Modificado(this._cAsi != value);
                this._cAsi = value; }
        }
        #endregion




        #region miembros

        public override int _UnidadesConSerie
        {
            get
            {
                // Returns 0 when there is no article or the article does not use series; otherwise
                // it returns the number of detail rows that __Obtener_Detalle gives back, or 0 if
                // that call fails.
                if(_oArticulo == null || _oArticulo._UsaSeries == false)
                    return 0;

                DataTable loSeries = new DataTable();
                if( this.__Obtener_Detalle(ref loSeries))
                    return loSeries.Rows.Count;

                return 0;
            }
            set
            {
                base._UnidadesConSerie = value;
            }
        }
        #endregion

        #region protected members
        protected override void _Load_Linea(DataRow tdrLinea)
        {
            // The base load runs first, and _oArticulo is read afterwards, so it must already be
            // set at that point.
            base._Load_Linea(tdrLinea);
            // Old and new values both get the stored value, so a freshly loaded line shows no
            // difference for traspaso, servidas and cajaserv.
            this._nTraspaso._OldVal = this._nTraspaso._NewVal = Convert.ToDecimal(tdrLinea["traspaso"]);
            this._nServidas._OldVal = this._nServidas._NewVal = Convert.ToDecimal(tdrLinea["servidas"]);
            this._nCajaserv._OldVal = this._nCajaserv._NewVal = Convert.ToDecimal(tdrLinea["cajaserv"]);
            this._lFalta = Convert.ToBoolean(tdrLinea["falta"]);
            this._lUsaSeries = _oArticulo._UsaSeries;
            this._cAsi = Convert.ToString(tdrLinea["lin_asi"]);
        }
        #endregion
    }
}
