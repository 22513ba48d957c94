/*
 * Sales order line built on the generic sales line, adding the arrival date, purchase order
 * reference, state, assignment and the pending amounts of boxes, units and weight to transfer.
 * Property setters compare the old and new values and raise a line event on the parent document
 * only on a real change; the three transfer amounts use the parent's order-specific event instead.
 * Loading runs the base load first and then reads the order columns from the same DataRow. Saving
 * runs the base save, then the parent's line save, and only then commits the transfer and served
 * baselines. Deletion is refused for a line found by the document search, and a successful delete
 * clears the document's transferred mark.
 */
using static brinoria.docsven.Docsven;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.enumerations;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docsven
{
    //ATENCIÓ EN AQUEST CLASSE ÉS IMPORTANT VIGILAR QUE SE CRIDA A EL PADRE SI S'HEREDA UN MÉTODE!!
    /// <summary>
    /// Classe per controlar les lineas de documents de ventas
    /// </summary>
    public class obveVanLinPED : obveVanLin, ILineaTraspasable
    {
        /// <summary>
        /// Null means no arrival date; on load it is set only when the f_llegada column is not
        /// DBNull.
        /// </summary>
        protected internal DateTime? _dF_Llegada;
        protected internal bool _lTraspasarLinea = false;
        /// <summary>
        /// Old/new pair for the transfer amount; a null _NewVal is read as zero by the property.
        /// </summary>
        protected internal ewCampo _nTraspaso = new ewCampo();
        protected internal string _cPed_Compra = string.Empty;
        protected internal string _cEstado = string.Empty;
        protected internal string _cPro_Pe_Com = string.Empty;
        protected internal string _cAsi_Ped = string.Empty;
        /// <summary>
        /// Pending transfer amounts, each kept as an old/new pair so the setters can detect a
        /// change and report it to the parent.
        /// </summary>
        protected internal ewCampo _nTraspasar_Cajas = new ewCampo();
        protected internal ewCampo _nTraspasar_Unidades = new ewCampo();
        protected internal ewCampo _nTraspasar_Peso = new ewCampo();
        public obveVanLinPED() : base() { }
        /// <summary>
        /// Only attaches the parent document; no article or quantity setup is done here.
        /// </summary>
        public obveVanLinPED(object toParent)
        {
            _oDocVentaRef = toParent;
        }
        /// <summary>
        /// Constructor para nuevas líneas de pedido (línea vacia)
        /// </summary>
        /// <param name="toDocVenta">El documento completo al que perenece la línea</param>
        /// <param name="toArticulo">El artículo a añadir</param>
        /// <param name="tnUnidades">Unidades</param>
        /// <param name="tnPrecio">Precio</param>
        /// <param name="tnInsertLinea">Linea donde se insertara</param>
        /// <param name="tnTipoDoc">Tipo de documento</param>
        public obveVanLinPED(dynamic toDocVenta, Articulo toArticulo, decimal tnUnidades = 1, decimal tnPrecio = 0, int tnInsertLinea = -1, int tnTipoDoc = 0)
        {
            // All setup goes through the shared initializer with the arguments unchanged; with the
            // defaults it gets 1 unit, price 0, insert position -1 and document type 0.
            Inicializar_Constructor_obveVan_Lin(toDocVenta, toArticulo, tnUnidades, tnPrecio, tnInsertLinea, tnTipoDoc);
        }
        #region PROPIETATS
        public override string _Articulo
        {
            get
            {
                return base._Articulo;
            }
            set
            {
                // Once any quantity has been served (_Servidas non-zero), changing the article is
                // refused with a message and the old article stays; assigning the same article
                // still reaches the base.
                if ((base._Articulo != value) && (_Servidas != 0.0m))
                {
                    _oDocVentaRef._MessageBox("Hay unidades traspasadas. No se puede modificar el artículo.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                else
                    base._Articulo = value;
            }
        }
        public override decimal _Unidades
        {
            get { return base._Unidades; }
            set
            {
                // Lines with serial numbers keep whole units only, e.g. 2.7 becomes 2 and -2.7
                // becomes -2.
                if (this._UsaSeries) value = Math.Truncate(value);
                // The comparison is made against the base getter after assignment, so
                // served-quantity handling runs only when the stored value really changed.
                decimal lnTemp = base._Unidades;
                base._Unidades = value;
                if (base._Unidades != lnTemp)
                    this._Gestion_Servidas();
            }
        }

        public decimal _Traspaso
        {
            get
            {
                // A null is replaced by 0 the first time it is read, so Convert never receives
                // null.
                if (_nTraspaso._NewVal == null) _nTraspaso._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspaso._NewVal);
            }
            set
            {
                if (_nTraspaso._NewVal == null) _nTraspaso._NewVal = 0.0m;
                // The current value moves to _OldVal before the new one is stored; unlike the
                // other setters this raises no event.
                _nTraspaso._OldVal = _nTraspaso._NewVal;
                _nTraspaso._NewVal = value;
            }
        }
        /// <summary>
        /// Propietat data de llegada de la línea del document.
        /// </summary>
        public DateTime? _F_Llegada
        {
            get
            {
                return _dF_Llegada;
            }
            set
            {
                // The pair is captured before overwriting so _Changed can compare them; setting
                // the same date twice fires the event at most once.
                ewCampo lowewCampo = new ewCampo(_dF_Llegada, value);
                _dF_Llegada = value;
                if (lowewCampo._Changed())
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.F_Llegada, this, lowewCampo);
            }
        }
        /// <summary>
        /// Propietat del pedido de compra de la línea del document.
        /// </summary>
        public string _Ped_Compra
        {
            get
            {
                return _cPed_Compra;
            }
            set
            {
                // Comparison uses trimmed text, so "A " and "A" count as equal and fire nothing,
                // while the stored value keeps its spaces; value must not be null because it is
                // trimmed.
                ewCampo lowewCampo = new ewCampo(_cPed_Compra.Trim(), value.Trim());
                _cPed_Compra = value;
                if (lowewCampo._Changed())
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.PedidoCompra, this, lowewCampo);
            }
        }
        /// <summary>
        /// Propietat estat de la línea del document.
        /// </summary>
        public string _Estado
        {
            get
            {
                return _cEstado;
            }
            set
            {
                // Same trimmed comparison as the purchase order reference, reported as the Estado
                // field.
                ewCampo lowewCampo = new ewCampo(_cEstado.Trim(), value.Trim());
                _cEstado = value;
                if (lowewCampo._Changed())
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Estado, this, lowewCampo);

            }
        }
        /// <summary>
        /// Propietat líniea del pedido de compra la línea del document.
        /// </summary>
        public string _Pro_Pe_Com
        {
            get
            {
                return _cPro_Pe_Com;
            }
            set
            {
                // Same trimmed comparison, reported as the ProPeCom field.
                ewCampo lowewCampo = new ewCampo(_cPro_Pe_Com.Trim(), value.Trim());
                _cPro_Pe_Com = value;
                if (lowewCampo._Changed())
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.ProPeCom, this, lowewCampo);

            }
        }
        /// <summary>
        /// Propietat Asignado la línea del document.
        /// </summary>
        public string _Asi_Ped
        {
            get
            {
                return _cAsi_Ped;
            }
            set
            {
                // Same trimmed comparison, reported as the AsiPed field.
                ewCampo lowewCampo = new ewCampo(_cAsi_Ped.Trim(), value.Trim());
                _cAsi_Ped = value;
                if (lowewCampo._Changed())
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.AsiPed, this, lowewCampo);
            }
        }
        /// <summary>
        /// Propietat Pasar linea del document.
        /// </summary>
        public bool _TraspasarLinea
        {
            get
            {
                return _lTraspasarLinea;
            }
            set
            {
                // Plain flag with no change tracking and no event.
                _lTraspasarLinea = value;
            }
        }

        public decimal _Traspasar_Cajas
        {
            get
            {
                if (_nTraspasar_Cajas._NewVal == null) _nTraspasar_Cajas._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspasar_Cajas._NewVal);
            }
            set
            {
                if (_nTraspasar_Cajas._NewVal == null) _nTraspasar_Cajas._NewVal = 0.0m;
                _nTraspasar_Cajas._OldVal = _nTraspasar_Cajas._NewVal;
                _nTraspasar_Cajas._NewVal = value;
                // The clone is taken after assignment and its _NewVal is set again before use; the
                // clone, not the field, is what the order event receives.
                var lTwewCampo = _nTraspasar_Cajas._Clonar();
                if (_nTraspasar_Cajas._Changed())
                {
                    lTwewCampo._NewVal = _nTraspasar_Cajas._NewVal;
                    _oDocVentaRef._Dispara_Event_Lin_Ped(CampsDocVentaLin.Traspasar_CajasPedido, this, lTwewCampo);
                }
            }
        }

        public decimal _Traspasar_Unidades
        {
            get
            {
                if (_nTraspasar_Unidades._NewVal == null) _nTraspasar_Unidades._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspasar_Unidades._NewVal);
            }
            set
            {
                if (_nTraspasar_Unidades._NewVal == null) _nTraspasar_Unidades._NewVal = 0.0m;
                _nTraspasar_Unidades._OldVal = _nTraspasar_Unidades._NewVal;
                _nTraspasar_Unidades._NewVal = value;
                // Same pattern as boxes, reported as the units transfer field.
                var lTwewCampo = _nTraspasar_Unidades._Clonar();
                if (_nTraspasar_Unidades._Changed())
                {
                    lTwewCampo._NewVal = _nTraspasar_Unidades._NewVal;
                    _oDocVentaRef._Dispara_Event_Lin_Ped(CampsDocVentaLin.Traspasar_UnidadesPedido, this, lTwewCampo);
                }
            }
        }

        public decimal _Traspasar_Peso
        {
            get
            {
                if (_nTraspasar_Peso._NewVal == null) _nTraspasar_Peso._NewVal = 0.0m;
                return Convert.ToDecimal(_nTraspasar_Peso._NewVal);
            }
            set
            {
                if (_nTraspasar_Peso._NewVal == null) _nTraspasar_Peso._NewVal = 0.0m;
                _nTraspasar_Peso._OldVal = _nTraspasar_Peso._NewVal;
                _nTraspasar_Peso._NewVal = value;
                // Same pattern as boxes, reported as the weight transfer field.
                var lTwewCampo = _nTraspasar_Peso._Clonar();
                if (_nTraspasar_Peso._Changed())
                {
                    lTwewCampo._NewVal = _nTraspasar_Peso._NewVal;
                    _oDocVentaRef._Dispara_Event_Lin_Ped(CampsDocVentaLin.Traspasar_PesoPedido, this, lTwewCampo);
                }
            }
        }

        /// <summary>
        /// Retorna la fecha de entrega de la cabecera del documento.
        /// </summary>
        public DateTime? _Entrega
        {
            get
            {
                // Without a parent document there is no header, so null is returned.
                if (_oDocVentaRef != null)
                    return (DateTime?)_oDocVentaRef._Cabecera._Entrega;
                else
                    return null;
            }
        }
        #endregion
        /// <summary>
        /// Mètode de càrrega de valors en una línia de document genèric.
        /// </summary>
        /// <param name="tdrLinea">DataRow amb la línia carregada.</param>
        protected override void _Load_Linea(DataRow tdrLinea)
        {
            // Base columns are loaded first; for the three tracked amounts old and new are set to
            // the same value, so a freshly loaded line shows no pending change.
            base._Load_Linea(tdrLinea);
            this._nTraspaso._OldVal = this._nTraspaso._NewVal = Convert.ToDecimal(tdrLinea["traspaso"]);
            this._nServidas._OldVal = this._nServidas._NewVal = Convert.ToDecimal(tdrLinea["servidas"]);
            this._nCajaserv._OldVal = this._nCajaserv._NewVal = Convert.ToDecimal(tdrLinea["cajaserv"]);
            if (!(DBNull.Value.Equals(tdrLinea["f_llegada"])))
                _dF_Llegada = Convert.ToDateTime(tdrLinea["f_llegada"]);
            else
                _dF_Llegada = null;
            // DBNull.ToString() gives an empty string, so missing text columns load as "" rather
            // than null.
            _cPed_Compra = tdrLinea["ped_compra"].ToString();
            _cEstado = tdrLinea["estado"].ToString();
            _cPro_Pe_Com = tdrLinea["pro_pe_com"].ToString();
            _cAsi_Ped = tdrLinea["asi_ped"].ToString();
        }
        /// <summary>
        /// Esborrar línia
        /// </summary>
        /// <param name="tlCapsalera">Documento Cabecera</param>
        /// <param name="tlUltimo">Última linea</param>
        public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
        {
            // A line matched by the document search cannot be deleted; false is returned before
            // the base delete runs.
            if (_Buscar_Documento_Linea(-1, -1))
                return false;
            bool lResult = base._Delete(tlCapsalera, tlUltimo, tlForzar);
            if (lResult)
                _oDocVentaRef._Marca_Documento_Traspasado(false);
            return lResult;
        }
        /// <summary>
        /// Guardar la línia
        /// </summary>
        public override bool _Save()
        {
            // If the base save fails or there is nothing to insert or update, its result is
            // returned as is.
            bool lResult = base._Save();
            if (lResult && this._eInsertUpdate != eTipoActualizacionDocumento.Nothing)
                if (this._oDocVentaRef._Save_Linea(this))
                {
                    // The tracked amounts are committed only after the parent has written the
                    // line; if that write fails they stay pending and false is returned.
                    this._nTraspaso._Update();
                    this._nServidas._Update();
                    this._nCajaserv._Update();
                    lResult = true;
                }
                else lResult = false;
            return lResult;
        }


        public bool _Buscar_Albaran_linea(ref DataTable loResultados)
        {
            // Looks up delivery note lines in D_ALBVEN for this company with doc = 1, doc_num
            // equal to number followed by letter (number "00012" and letter "A" give "00012A"),
            // and doc_lin equal to this line.
            String loComando = "SELECT LETRA AS SERIE, NUMERO AS ALBARAN, FECHA, UNIDADES FROM " + DB.SQLDatabase("D_ALBVEN") +
                               " WHERE empresa= " + DB.SQLString(this._Empresa) +
                               " and doc = 1 and doc_num = " + DB.SQLString(_Numero + _Letra) + " AND doc_lin = " + DB.SQLString(_Linea);

            // False covers both a failed query and an empty result; true means at least one
            // delivery line was found, with the rows left in loResultados.
            if (!DB.SQLExec(loComando, ref loResultados)) return false;
            if (loResultados.Rows.Count > 0) return true;
            return false;
        }
        /// <summary>
        /// Prop. que determina sí la línea usa lotes
        /// </summary>
        public override bool _UsaLotes
        {
            get
            {
                // The value is recomputed from the article on every read and cached in _lVentaLot,
                // so a value stored through the setter is overwritten on the next read; _oArticulo
                // must be set.
                this._lVentaLot = this._oArticulo._Con_Lotes();
                return this._lVentaLot;
            }
            set
            {
                base._UsaLotes = value;
            }
        }
        /// <summary>
        /// Método que valida Sí hay stock suficiente
        /// </summary>
        public override bool _Validar_Stock(Decimal tnUnidadesAnt, Decimal tnUnidadesAct, string tcMensaje = "")
        {
            // Order lines always pass stock validation, whatever the quantities.
            return true;
        }
        #region(UPDATELIN())
        public override void _UpdateSilent(Dictionary<string, object> toValores)
        {
            // Dictionary keys are matched against the names of the non-public instance fields
            // reachable through this type; keys with no matching field are ignored.
            var myFielInfo = typeof(obveVanLinPED).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            foreach (var myFieldInfo in myFielInfo)
            {
                if (toValores.ContainsKey(myFieldInfo.Name))
                {
                    try
                    {
                        // Afegint ewCampo.
                        if(myFieldInfo.Name == "_nUnidades")
                        {
                            // _nUnidades expects an ewCampo; only its _NewVal is taken and the
                            // current value becomes _OldVal. Any other value is skipped.
                            ewCampo lowewCampo = toValores[myFieldInfo.Name] as ewCampo;
                            if (lowewCampo == null) continue;
                            _nUnidades._OldVal = _nUnidades._NewVal;
                            _nUnidades._NewVal = Convert.ToDecimal(lowewCampo._NewVal);
                        }
                        else
                        {
                            // Other fields are assigned directly; a value of the wrong type throws
                            // and is caught below.
                            myFieldInfo.SetValue(this, toValores[myFieldInfo.Name]);
                        }
                    }
                    catch (Exception loEx)
                    {
                        // The error is logged and the loop goes on, so one bad value does not stop
                        // the remaining fields.
                        DB.Registrar_Error(loEx);
                    }

                }
            }
        }
        #endregion
    }
}
