/*
 * Represents a purchase-order line on top of the base purchase line and adds transfer tracking:
 * quantity transferred, reserved units, and the boxes, units and weight still to transfer, plus
 * sale-order references. Each tracked quantity is an ewCampo that keeps an old and a new value.
 * Loading reads the transferred and served columns into both values, so a freshly loaded line
 * shows no change. Saving runs the base save first, then hands the line to the parent document,
 * and only then commits the transfer tracker. Guards stop the article from changing once units
 * have been served, stop deletion while _Buscar_Documento_Linea reports true, and truncate units
 * for articles that use series.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.db;

namespace brinoria.docscompra
{
    public class ewDocCompraLinPEDIDO : DocsCompra.ewDocCompraLin, ILineaTraspasable
    {
        #region .: Variables de Instancia - Privadas :.

        /// <summary>
        /// Plain flag behind _TraspasarLinea; nothing in this class reads it.
        /// </summary>
        protected internal Boolean _lTraspasarLinea;
        /// <summary>
        /// Holds the previous and current transferred quantity; _SaveLineas commits it only after
        /// the document saves the line.
        /// </summary>
        protected internal ewbase.ewCampo _nTraspaso = new ewbase.ewCampo();
        protected internal ewbase.ewCampo _nReservadas = new ewbase.ewCampo();

        protected internal string _cPedLetra = String.Empty;
        protected internal string _cPedVenta = String.Empty;
        protected internal string _cAsiPed = String.Empty;

        /// <summary>
        /// These three hold the amounts still to transfer; their setters record the old value but
        /// raise no event.
        /// </summary>
        protected internal ewbase.ewCampo _nTraspasar_Cajas = new ewbase.ewCampo();
        protected internal ewbase.ewCampo _nTraspasar_Unidades = new ewbase.ewCampo();
        protected internal ewbase.ewCampo _nTraspasar_Peso = new ewbase.ewCampo();

        #endregion

        #region .: Constructores - Publicos :.

        public ewDocCompraLinPEDIDO() : base() { }

        public ewDocCompraLinPEDIDO(object toParent)
        {
            this._oDocumentoRef = toParent;
        }

        public ewDocCompraLinPEDIDO(object toDocCompra, articulo.Articulo toArticulo, decimal tnUnidades = 1, decimal tnPrecio = 0, int tnInsertLinea = -1) : base()
        {
            this.Inicializar_Constructor_ewDocCompra_Lin(toDocCompra, toArticulo, tnUnidades, tnPrecio, tnInsertLinea);
        }

        #endregion

        #region .: Propiedades Publicas :.

        public override string _Articulo
        {
            get
            {
                return base._Articulo;
            }
            set
            {
                // An unchanged value passes even when units were served. A different article with
                // served units is rejected, and the old article is kept.
                if (base._Articulo != value && _Servidas != 0)
                {
                    this._oDocumentoRef._MessageBox("Hay unidades traspasadas. No se puede modificar el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                {
                    base._Articulo = value;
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
                // For series articles, 2.7 becomes 2 and -1.5 becomes -1.
                if (this._oArticulo._UsaSeries == true)
                {
                    value = Math.Truncate(value);
                }
                base._Unidades = value;
            }
        }

        public decimal _Traspaso
        {
            get
            {
                // The getter replaces null with 0 so Convert.ToDecimal always receives a decimal,
                // and reading can therefore change the stored value.
                if (_nTraspaso._NewVal == null)
                {
                    _nTraspaso._NewVal = 0.0M;
                }

                return Convert.ToDecimal(_nTraspaso._NewVal);
            }
            set
            {
                if (_nTraspaso._NewVal == null)
                {
                    _nTraspaso._NewVal = 0.0M;
                }

                // Shifts the current value into _OldVal before assigning, so the pair records
                // exactly one step of history.
                this._nTraspaso._OldVal = this._nTraspaso._NewVal;
                this._nTraspaso._NewVal = value;
            }
        }

        public decimal _Reservadas
        {
            get
            {
                if (_nReservadas._NewVal == null)
                {
                    _nReservadas._NewVal = 0.0M;
                }

                return Convert.ToDecimal(_nReservadas._NewVal);
            }
            set
            {
                if (_nReservadas._NewVal == null)
                {
                    _nReservadas._NewVal = 0.0M;
                }

                this._nReservadas._OldVal = this._nReservadas._NewVal;
                this._nReservadas._NewVal = value;
                // The clone is taken after both values are set, so listeners receive a snapshot
                // with the old and new reservation. For example, setting 5 over 0 passes OldVal 0
                // and NewVal 5.
                ewbase.ewCampo _oCampoOld = this._nReservadas._Clonar();
                // The event fires only when _Changed reports a difference between the two values.
                if (this._nReservadas._Changed() == true) { 
                    this._oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Reservadas, this, _oCampoOld); 
                }
            }
        }

        public String _PedLetra
        {
            get
            {
                return _cPedLetra;
            }
            set
            {
                _cPedLetra = value;
            }
        }

        public String _PedVenta
        {
            get
            {
                return _cPedVenta;
            }
            set
            {
                _cPedVenta = value;
            }
        }

        public String _AsiPed
        {
            get
            {
                return _cAsiPed;
            }
            set
            {
                _cAsiPed = value;
            }
        }

        public Boolean _TraspasarLinea
        {
            get
            {
                return this._lTraspasarLinea;
            }
            set
            {
                this._lTraspasarLinea = value;
            }
        }

        public decimal _Traspasar_Cajas
        {
            get
            {
                if (_nTraspasar_Cajas._NewVal == null)
                {
                    _nTraspasar_Cajas._NewVal = 0.0M;
                }

                return Convert.ToDecimal(_nTraspasar_Cajas._NewVal);
            }
            set
            {
                if (_nTraspasar_Cajas._NewVal == null)
                {
                    _nTraspasar_Cajas._NewVal = 0.0M;
                }

                this._nTraspasar_Cajas._OldVal = this._nTraspasar_Cajas._NewVal;
                this._nTraspasar_Cajas._NewVal = value;
            }
        }

        public decimal _Traspasar_Unidades
        {
            get
            {
                if (_nTraspasar_Unidades._NewVal == null)
                {
                    _nTraspasar_Unidades._NewVal = 0.0M;
                }

                return Convert.ToDecimal(_nTraspasar_Unidades._NewVal);
            }
            set
            {
                if (_nTraspasar_Unidades._NewVal == null)
                {
                    _nTraspasar_Unidades._NewVal = 0.0M;
                }

                this._nTraspasar_Unidades._OldVal = this._nTraspasar_Unidades._NewVal;
                this._nTraspasar_Unidades._NewVal = value;
            }
        }

        public decimal _Traspasar_Peso
        {
            get
            {
                if (_nTraspasar_Peso._NewVal == null)
                {
                    _nTraspasar_Peso._NewVal = 0.0M;
                }

                return Convert.ToDecimal(_nTraspasar_Peso._NewVal);
            }
            set
            {
                if (_nTraspasar_Peso._NewVal == null)
                {
                    _nTraspasar_Peso._NewVal = 0.0M;
                }

                this._nTraspasar_Peso._OldVal = this._nTraspasar_Peso._NewVal;
                this._nTraspasar_Peso._NewVal = value;
            }
        }
        #endregion

        #region .: Metodos Publicos :.

        public override Boolean _Delete(Boolean tlCapsalera = true, Boolean tlUltimo = false, Boolean tlForzar = false)
        {
            // A true result means the line must not be deleted, so false is returned before
            // anything else runs.
            if (this._Buscar_Documento_Linea() == true)
            {
                return false;
            }

            Boolean _lDeleted = base._Delete(tlCapsalera, tlUltimo, tlForzar);

            if (_lDeleted == true)
            {
                // After a successful removal, the parent document is unmarked as transferred.
                this._oDocumentoRef._Marca_Documento_Traspasado(false);
            }

            return _lDeleted;
        }

        public override Boolean _UsaLotes
        {
            get
            {
                // The getter ignores the stored base value and always asks the article, so the
                // setter's value is never read back here.
                return this._oArticulo._Con_Lotes();
            }

            set
            {
                base._UsaLotes = value;
            }
        }

        #endregion

        #region .: Metodos Virtuales - Protegidos :.

        protected override void _Load_Linea(DataRow tdrLinea)
        {
            // The base load runs first, so these assignments overwrite whatever it set for the
            // served fields.
            base._Load_Linea(tdrLinea);

            // Setting old and new together leaves each field unchanged after a load. A DBNull in
            // any of these columns makes Convert.ToDecimal throw.
            _nTraspaso._OldVal = _nTraspaso._NewVal = Convert.ToDecimal(tdrLinea["traspaso"]);
            _nServidas._OldVal = _nServidas._NewVal = Convert.ToDecimal(tdrLinea["servidas"]);
            _nCajaserv._OldVal = _nCajaserv._NewVal = Convert.ToDecimal(tdrLinea["cajaserv"]);
        }


        protected internal override Boolean _SaveLineas(Boolean tlForzar = false)
        {
            Boolean _lSaved = base._SaveLineas(tlForzar);

            // When there is nothing to insert or update, the base result is returned without
            // calling the document.
            if (_lSaved == true && this._eInsertUpdate != eTipoActualizacionDocumento.Nothing)
            {
                if (this._oDocumentoRef._Save_Linea(this))
                {
                    // The transfer tracker is committed only after the document confirms the save,
                    // so a failed save leaves its old and new values as they were.
                    _nTraspaso._Update();
                    _lSaved = true;
                }
                else
                {
                    _lSaved = false;
                }
            }

            return _lSaved;
        }

        public override void _UpdateSilent(Dictionary<string, object> toValores)
        {
            // Goes through the non-public instance fields seen by reflection on this type, which
            // include inherited non-private ones such as _nUnidades. A key must match a field name
            // exactly to be applied. Values are written directly, so no setter guards run and no
            // events fire.
            foreach (System.Reflection.FieldInfo fi in typeof(ewDocCompraLinPEDIDO).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
            {
                if (toValores.ContainsKey(fi.Name) == true)
                {
                    try
                    {
                        
                        // For units, only NewVal is copied from the supplied ewCampo, with the
                        // current value moved to OldVal. Replacing the object instead would lose
                        // the tracked history, and a value that is not an ewCampo is ignored.
                        if (fi.Name == "_nUnidades")
                        {
                            ewbase.ewCampo vValue = toValores[fi.Name] as ewbase.ewCampo;

                            if (vValue != null)
                            {
                                this._nUnidades._OldVal = this._nUnidades._NewVal;
                                this._nUnidades._NewVal = Convert.ToDecimal(vValue._NewVal);
                            }
                        }
                        else
                        {
                            fi.SetValue(this, toValores[fi.Name]);
                        }
                    }
                    catch (Exception _oEx)
                    {
                        // A value of the wrong type makes SetValue throw; the error is logged and
                        // the remaining fields are still processed.
                        brinoria.db.DB.Registrar_Error(_oEx);
                    }
                }
            }
        }

        #endregion
    }
}
