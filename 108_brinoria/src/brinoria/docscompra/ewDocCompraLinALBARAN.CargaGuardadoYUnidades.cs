/*
 * Handles a purchase delivery-note line: it guards unit changes when serial numbers are assigned,
 * counts those serials, loads extra fields from a data row, and saves the line through its parent
 * document. Setting units rejects a zero or sign change while serials exist, truncates the value
 * for serial-tracked articles, then checks the maximum quantity. Saving runs the base save first,
 * then the document's own line save, and may move the article's last purchase date forward.
 */
using System;
using System.Data;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
    {
        #region Propiedades

        #endregion Propiedades

        #region _Sobreescritura_Virtuales

        public override decimal _Unidades
        {
            get { return base._Unidades; }
            set
            {
                this._llActuaRef = true;
                //ANTES DE ACTUALIZAR LAS UNIDADES SE COMPRUEBA LUEGO NO SE VUELVA CERO O SE CAMBIE EL SIGNO.
                if (this._UnidadesConSerie != 0)
                {
                    // The sign comes from the serial count: three sold serials give -3, so setting
                    // the units to 2 is rejected.
                    int liSigno = 1 * this._UnidadesConSerie;
                    // For serial articles the value is truncated before the zero test, so 0.5
                    // counts as zero.
                    if (liSigno != 0 && ((this._oArticulo._UsaSeries ? Math.Truncate(value) : value) == 0 || liSigno > 0 && value < 0 || liSigno < 0 && value > 0))
                    {
                        this._oDocumentoRef._MessageBox("No se puede cambiar el signo ni poner las unidades a 0 en artículos con series asignadas." +
                                                        " Borre la línea o quite las series asignadas." , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                        // Leaves the units unchanged; the message is the only effect.
                        return;
                    }
                }

                // Serial-tracked articles hold whole units only, so 2.7 becomes 2.
                if (this._oArticulo._UsaSeries)
                    value = Math.Truncate(value);

                base._Unidades = value;
                _ValidaCantidadMax(); 
                this._llActuaRef = false;
            }
        }

        #endregion

        public bool _TraspasarLinea
        {
            get { return _lTraspasarLinea; }
            set
            {
                _lTraspasarLinea = value;
            }
        }

        public override int _UnidadesConSerie
        {
            get
            {
                // A missing article or one without serials always reports zero.
                if (_oArticulo == null || _oArticulo._UsaSeries == false) return 0;

                DataTable ldtbSeries = new DataTable();

                if (ExtensionesComprasExt.__Obtener_Detalle(this, ref ldtbSeries))
                {
                    int liUnidades = ldtbSeries.Rows.Count;
                    // The sign is taken from the COMPRA column of the first row only: four rows
                    // with COMPRA false give -4.
                    if (liUnidades != 0 && Convert.ToBoolean(ldtbSeries.Rows[0]["COMPRA"]) == false) liUnidades *= -1;

                    return liUnidades;
                }
                else
                    return 0; //Devolvemos cero para que no elija la 1º ocurrencia de this._oDocumentoRef._ColLineasDestino[0]._UnidadesConSerie.
            }
        }

        protected override void _Load_Linea(DataRow tdrLinea)
        {
            base._Load_Linea(tdrLinea);

            //Los siguientes campos no estan definidos en la cabecera de la Linea base
            //Estos campos son propios de facturacion
            _Pedido = tdrLinea["pedido"].ToString();
            // Convert throws on DBNull, so garantia, lote and rappel must hold values in the row.
            _Garantia = Convert.ToDateTime(tdrLinea["garantia"]);
            _Lote = Convert.ToBoolean(tdrLinea["lote"]);

            _UsaSeries = _oArticulo._UsaSeries; //Para el control de series en la trasferencia

            _Rappel = Convert.ToDecimal(tdrLinea["rappel"]);
            _AlbaranVenta = tdrLinea["albvenlinia"].ToString();

        }

        protected internal override bool _SaveLineas(bool tlForzar = false)
        {
            bool llGuardado;
            llGuardado = base._SaveLineas(tlForzar);

            // If the update type is Nothing, the document save is skipped and the base result is
            // returned.
            if (llGuardado && this._eInsertUpdate != brinoria.enumerations.eTipoActualizacionDocumento.Nothing)
            {
                if (_oDocumentoRef._Save_Linea(this) == true)
                {
                    // The article's last purchase date only moves forward, and only when the
                    // article has a code.
                    if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo) && (_oArticulo._FechaUltimaCompra == null || this._oDocumentoRef._Cabecera._Fecha > _oArticulo._FechaUltimaCompra))
                        _oArticulo._ActualizarUltimaFechaCompra();

                    llGuardado = true;
                }
                else
                    llGuardado = false;
            }

            return llGuardado;
        }

        public override void _Recalcular_Importe_Procesos_Adicionales()
        {
            // Additional expenses are set only when both the article and the VAT type are present,
            // while supplier references are refreshed every time.
            if (!string.IsNullOrWhiteSpace(_Articulo) && !string.IsNullOrWhiteSpace(_TipoIva))
                this._oDocumentoRef._Cabecera._GastosAdicionales._SetGastoAdicinalCompra(_Articulo, _Talla, _Color, _Linea);
            _Referencias_Proveedor();
        }
    }




}
