/*
 * Represents one line of a purchase proposal whose quantities can be transferred, adding transfer
 * bookkeeping to the base purchase line. The transfer amounts (traspaso, boxes, units, weight)
 * live in ewCampo fields that keep an old and a new value and read as zero when unset. Loading a
 * row seeds traspaso, servidas and cajaserv with equal old and new values. Saving writes the line
 * through the parent document and then updates the traspaso field. Article changes are refused
 * once units have been served, and _UpdateSilent pushes dictionary values into non-public fields
 * by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.articulo;
using brinoria.db;
using brinoria.docscompra.Clases;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.interficies;
using static brinoria.docscompra.DocsCompra;

namespace brinoria.docscompra
{
    public class ewDocCompraLinPROPUESTA : ewDocCompraLin, ILineaTraspasable
    {
        public ewDocCompraLinPROPUESTA() : base()
        {
        }

        /// <summary>
        /// Only stores the parent document; unlike the three-argument constructor it does no line
        /// initialisation.
        /// </summary>
        public ewDocCompraLinPROPUESTA(object toParent) : base()
        {
            _oDocumentoRef = toParent;
        }

        /// <summary>
        /// Defaults mean one unit at price zero, with -1 passed as the insert position.
        /// </summary>
        public ewDocCompraLinPROPUESTA(object toDocCompra, Articulo toArticulo, decimal tnUnidades = 1, decimal tnPrecio = 0, int tnInsertLinea = -1) : base()
        {
            this.Inicializar_Constructor_ewDocCompra_Lin(toDocCompra, toArticulo, tnUnidades, tnPrecio, tnInsertLinea);
        }

        #region PROPIEDADES
        public override string _Articulo
        {
            get { return base._Articulo; }
            set
            {
                // The change is refused only when the code actually differs and served units are
                // non-zero, so reassigning the same article still passes through.
                if (base._Articulo != value && _Servidas != 0)
                {
                    _oDocumentoRef._MessageBox("Hay unidades traspasadas. No se puede modificar el artículo.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    // Returning here leaves the stored article unchanged after the warning.
                    return;
                }
                base._Articulo = value;
            }
        }
        public override decimal _Unidades
        {
            get { return base._Unidades; }
            set
            {
                // Series-tracked articles get whole units only; Math.Truncate rounds toward zero,
                // so 2.7 becomes 2 and -2.7 becomes -2.
                if (_oArticulo._UsaSeries) value = Math.Truncate(value);
                base._Unidades = value;
            }
        }

        /// <summary>
        /// Amount already transferred, kept with its previous value; it is loaded from the
        /// "traspaso" column and updated after a successful save.
        /// </summary>
        protected internal brinoria.ewbase.ewCampo _nTraspaso = new brinoria.ewbase.ewCampo();
        public decimal _Traspaso
        {
            get
            {
                // Reading an unset field stores zero in it, so the conversion never sees null.
                if (_nTraspaso._NewVal == null) _nTraspaso._NewVal = (decimal)0.0;
                return Convert.ToDecimal(_nTraspaso._NewVal);
            }
            set
            {
                if (_nTraspaso._NewVal == null) _nTraspaso._NewVal = (decimal)0.0;
                // Each set moves the current value into _OldVal, so two sets in a row lose the
                // value from before the first one.
                _nTraspaso._OldVal = _nTraspaso._NewVal;
                _nTraspaso._NewVal = value;
            }
        }

        /// <summary>
        /// Plain flag with no old/new tracking, unlike the amount fields below.
        /// </summary>
        protected internal bool _lTraspasarLinea;
        public bool _TraspasarLinea
        {
            get { return _lTraspasarLinea; }
            set { _lTraspasarLinea = value; }
        }

        protected internal brinoria.ewbase.ewCampo _nTraspasar_Cajas = new brinoria.ewbase.ewCampo();
        public decimal _Traspasar_Cajas
        {
            get
            {
                if (_nTraspasar_Cajas._NewVal == null) _nTraspasar_Cajas._NewVal = (decimal)0.0;
                return Convert.ToDecimal(_nTraspasar_Cajas._NewVal);
            }
            set
            {
                if (_nTraspasar_Cajas._NewVal == null) _nTraspasar_Cajas._NewVal = (decimal)0.0;
                _nTraspasar_Cajas._OldVal = _nTraspasar_Cajas._NewVal;
                _nTraspasar_Cajas._NewVal = value;
            }
        }

        protected internal brinoria.ewbase.ewCampo _nTraspasar_Unidades = new brinoria.ewbase.ewCampo();
        public decimal _Traspasar_Unidades
        {
            get
            {
                if (_nTraspasar_Unidades._NewVal == null) _nTraspasar_Unidades._NewVal = (decimal)0.0;
                return Convert.ToDecimal(_nTraspasar_Unidades._NewVal);
            }
            set
            {
                if (_nTraspasar_Unidades._NewVal == null) _nTraspasar_Unidades._NewVal = (decimal)0.0;
                _nTraspasar_Unidades._OldVal = _nTraspasar_Unidades._NewVal;
                _nTraspasar_Unidades._NewVal = value;
            }
        }

        protected internal brinoria.ewbase.ewCampo _nTraspasar_Peso = new brinoria.ewbase.ewCampo();
        public decimal _Traspasar_Peso
        {
            get
            {
                if (_nTraspasar_Peso._NewVal == null) _nTraspasar_Peso._NewVal = (decimal)0.0;
                return Convert.ToDecimal(_nTraspasar_Peso._NewVal);
            }
            set
            {
                if (_nTraspasar_Peso._NewVal == null) _nTraspasar_Peso._NewVal = (decimal)0.0;
                _nTraspasar_Peso._OldVal = _nTraspasar_Peso._NewVal;
                _nTraspasar_Peso._NewVal = value;
            }
        }
        #endregion

        #region METODOS
        public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            // When _Buscar_Documento_Linea(-1, -1) returns true, the delete is refused and the
            // base delete is never called.
            if (this._Buscar_Documento_Linea(-1, -1)) return false;

            bool vbOK = base._Delete(tlCapsalera, tlUltimo, tlForzar);
            // After a successful delete the parent document is marked as not transferred.
            if (vbOK) _oDocumentoRef._Marca_Documento_Traspasado(false);

            return vbOK;
        }
        public override bool _UsaLotes
        {
            get
            {
                // The getter ignores any stored value and always asks the article; the setter
                // still forwards to the base.
                return _oArticulo._Con_Lotes();
            }
            set
            {
                base._UsaLotes = value;
            }
        }
        protected override void _Load_Linea(DataRow tdrLinea)
        {
            base._Load_Linea(tdrLinea);
            // Old and new get the same value, so a freshly loaded line shows no pending change in
            // these fields.
            this._nTraspaso._OldVal = this._nTraspaso._NewVal = System.Convert.ToDecimal(tdrLinea["traspaso"]);
            this._nServidas._OldVal = this._nServidas._NewVal = System.Convert.ToDecimal(tdrLinea["servidas"]);
            this._nCajaserv._OldVal = this._nCajaserv._NewVal = System.Convert.ToDecimal(tdrLinea["cajaserv"]);
        }
        protected internal override bool _SaveLineas(bool tlForzar = false)
        {
            bool vbOK = base._SaveLineas(tlForzar);

            // Only when the base save succeeded and the line has a pending insert or update.
            if (vbOK && this._eInsertUpdate != eTipoActualizacionDocumento.Nothing)
            {
                vbOK = this._oDocumentoRef._Save_Linea(this);
                // Runs only after the parent has saved the line.
                if (vbOK) this._nTraspaso._Update();
            }

            return vbOK;
        }
        #endregion
        public override void _UpdateSilent(Dictionary<string, object> toValores)
        {
            // Dictionary keys must match field names exactly; keys with no matching field are
            // ignored.
            System.Reflection.FieldInfo[] vcFields = typeof(ewDocCompraLinPROPUESTA).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (System.Reflection.FieldInfo field in vcFields)
            {
                if (toValores.ContainsKey(field.Name))
                {
                    try
                    {
                        // Units take special handling: the value must be an ewCampo, and only its
                        // _NewVal is copied, so any other type leaves units untouched.
                        if (field.Name == "_nUnidades")
                        {
                            ewCampo clOldValor = toValores[field.Name] as ewCampo;
                            if (clOldValor != null)
                            {
                                this._nUnidades._OldVal = this._nUnidades._NewVal;
                                this._nUnidades._NewVal = System.Convert.ToDecimal(clOldValor._NewVal);
                            }
                        }
                        else 
                            field.SetValue(this, toValores[field.Name]);
                    }
                    catch (Exception ex)
                    {
                        // A failing field is logged and the loop goes on with the remaining
                        // fields.
                        DB.Registrar_Error(ex);
                    }
                }
            }
        }
    }
}
