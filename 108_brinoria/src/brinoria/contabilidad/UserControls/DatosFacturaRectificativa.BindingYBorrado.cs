using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.@global;
using brinoria.txtbox;
using brinoria.interficies;
using brinoria.botones;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaRectificativa : System.Windows.Forms.UserControl
    {
        public virtual void _Binding()
        {
            // The browse button is set up only once. If it already has an entry or a query table,
            // the control has been bound before and the source configuration is kept.
            if (btBrowFacturasSII._Asiento == null && String.IsNullOrWhiteSpace(btBrowFacturasSII._TablaConsulta))
            {
                // An entry that has a document takes priority. Account, table and currency are
                // used only when there is no entry or it is empty.
                if (_oAsiento != null && !_oAsiento._Documento_Vacio())
                {
                    btBrowFacturasSII._Asiento = _oAsiento;
                }
                else
                {
                    btBrowFacturasSII._CuentaConsulta = _oDatosAdicionalesFactura._Cuenta;
                    //Las de venta y compras son diferentes
                    btBrowFacturasSII._TablaConsulta = _oDatosAdicionalesFactura._OrigenDatos == eOrigenDatosAdicionalesFactura.C_FactuVen ? "ivareper" : "ivasopor";
                    // The currency filter is set only when the invoice currency is filled in and
                    // differs from the company currency, so invoices in the base currency are not
                    // filtered.
                    if (_oFactura != null && EW_GLOBAL._Moneda != null && !String.IsNullOrWhiteSpace(((dynamic)_oFactura)._Cabecera._Divisa) && ((dynamic)_oFactura)._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo) 
                    {
                        btBrowFacturasSII._DivisaConsulta = ((dynamic)_oFactura)._Cabecera._Divisa;
                    }
                }
                //Tambien tenemos que tener en cuenta el caso de ventas exentas no de ventas
                if (!txtFactura._ModoCompras
                    && (_oDatosAdicionalesFactura._OrigenDatos == eOrigenDatosAdicionalesFactura.IvaSopor 
                    || _oDatosAdicionalesFactura._OrigenDatos == eOrigenDatosAdicionalesFactura.C_FactuCom
                    || (_oDatosAdicionalesFactura._OrigenDatos == eOrigenDatosAdicionalesFactura.Iva_Exen && !((DatosAdicionalesFactura)_oDatosAdicionalesFactura)._lIvaExentoVentas )))
                {
                    // Purchases, and exempt VAT that is not exempt sales, switch the invoice box
                    // to purchase mode. All other origins mark it as correcting a sale.
                    txtFactura._ModoCompras = true;
                }
                else
                {
                    txtFactura._ModoRectificativaVentas = true;
                }
                // Existing bindings are cleared first because this method runs again from _Borrar,
                // and adding the same property twice throws.
                txtARectificar.DataBindings.Clear();
                txtARectificar.DataBindings.Add("_Codigo", _oDatosRectificativa, "_SIIRectificar", true);
                // Model and control are both defaulted to 1, because binding may not have pushed
                // the model value to the control yet. A 0 or empty value skips the deferred
                // deletion, so only the header would be removed.
                if (_oDatosRectificativa._SIIRectificar == 0)
                {
                    _oDatosRectificativa._SIIRectificar = 1;
                }
                //R4.0.38 Si hay 0 o nulo en _SIIRectificar salta la eliminación diferida y falla porque no borra todo lo necesario, sino sólo el cabezal
                if (string.IsNullOrWhiteSpace(txtARectificar._Codigo) || txtARectificar._Codigo == "0")
                {
                    txtARectificar._Codigo = "1";
                }
            }

            // The correction type defaults to "I" only when it is empty, so a stored value is
            // never overwritten.
            if (string.IsNullOrWhiteSpace(_oDatosRectificativa._SIITipo))
            {
                _oDatosRectificativa._SIITipo = "I";
            }

            txtTipo.__BindearControl("_Codigo", _oDatosRectificativa, "_SIITipo");
            txtFactura.__BindearControl("_Factura", _oDatosRectificativa, "_SIIFactura");
            ewtextboxAny.__BindearControl("Text", _oDatosRectificativa, "_SIIEjercicio");
            // FechaRectificacion runs before the date pickers are bound, so any value it sets is
            // the one they show.
            FechaRectificacion();
            ewdateFechaFactura.__BindearControl("Value", _oDatosRectificativa, "_SIIFechaRecti");
            ewdateFechaOper.__BindearControl("Value", _oDatosRectificativa, "_SIIFechaOperRecti");
            ewnumericupdownBase.__BindearControl("Value", _oDatosRectificativa, "_SIIBase");
            ewnumericupdownIVA.__BindearControl("Value", _oDatosRectificativa, "_SIIIVA");
            ewnumericupdownRecargo.__BindearControl("Value", _oDatosRectificativa, "_SIIRecargo");

            if (String.IsNullOrWhiteSpace(_oDatosRectificativa._SIIMotivo))
            {
                _oDatosRectificativa._SIIMotivo = "R1";//Valor por defecto es de sustitución (R1) ya que es el habitual
            }
            txtMotivo.__BindearControl("_Codigo", _oDatosRectificativa, "_SIIMotivo");

            if (String.IsNullOrWhiteSpace(_oDatosRectificativa._FEOriRazCo))
            {
                _oDatosRectificativa._FEOriRazCo = "01";//Correción de error registral - Valor por defecto es entendido que el raro y en el futuro ya se verá
            }
            txtFraeRazon.__BindearControl("_Codigo", _oDatosRectificativa, "_FEOriRazCo");
            ewchkUltFra.__BindearControl("Checked", _oDatosRectificativa, "_FEUltFra");

            EstadoFecha();

            if (_lVariasFacRec)
            {
                var lDatos = ((DatosRectificativa)_oDatosRectificativa)._VariasFacturasOrigen;
                // The grid is attached only once. Later calls keep the grid that is already
                // assigned, along with its column filter.
                if (lDatos != null && lDatos._Grid == null)
                {
                    mtgVariasFacturasOriginales._Grid._FiltrarPorColumna = true;
                    lDatos._Grid = mtgVariasFacturasOriginales;
                }
            }

            // Control state and the invoice check run only on the first binding. Later calls from
            // _Borrar only refresh the bindings.
            if (_lPrimerBinding)
            {
                _lPrimerBinding = false;
                EstadoControles();
                ComprobarFactura(_oDatosRectificativa._SIIFactura, true);//Siempre que entra en factura intenta borrar los datos introducidos porque no sabe si ha cambiado o no la factura elegida, o si ha aceptado la factura si altera algún otro valor y no edita lo datos
            }
        }

        /// <summary>
        /// Borrado de todos los datos de la Rectificativa SII referente a las facturas rectificadoras excepto tipo y código de motivo si tlDelete a false, ya que hay valores por defecto que resultan adecuados en el R1
        /// </summary>
        /// <param name="tlDelete"></param>
        /// <param name="tlBinding"></param>
        public void _Borrar(bool tlDelete, bool tlBinding)
        {
            // Dates go to null and amounts to zero, so the correction holds no data from the
            // invoice chosen before.
            _DatosRectificativa._SIIEjercicio = String.Empty;
            _DatosRectificativa._SIIFechaRecti = null;
            _DatosRectificativa._SIIFechaOperRecti = null;
            _DatosRectificativa._SIIFactura = String.Empty;
            _DatosRectificativa._SIIBase = 0;
            _DatosRectificativa._SIIIVA = 0;
            _DatosRectificativa._SIIRecargo = 0;
            // With tlDelete false, type, number to correct, reason and e-invoice fields are kept,
            // because their defaults fit the usual R1 case.
            if (tlDelete)
            {
                _DatosRectificativa._SIITipo = String.Empty;
                _DatosRectificativa._SIIRectificar = 0;
                _DatosRectificativa._SIIMotivo = String.Empty;
                _DatosRectificativa._FEOriRazCo = String.Empty;
                _DatosRectificativa._FEOriRazDe = String.Empty;
                _DatosRectificativa._FEOriTipDe = String.Empty;
                _DatosRectificativa._FEUltFra = false;
                if(_DatosRectificativa is DatosRectificativa)
                {                    
                     ((DatosRectificativa)_DatosRectificativa)._VariasFacturasOrigen._Delete();
                }
            }
            // Rebinding restores the defaults for type, reason and number to correct that were
            // cleared above, and resets the date pickers to show as empty.
            if (tlBinding)
            {
                _Binding();
                //Así que reseteo los control de fecha para que se seteen nuevos valores de entrada
                ewdateFechaFactura.SetCustomFormatEmpty();
                ewdateFechaOper.SetCustomFormatEmpty();
            }                
        }

        /// <summary>
        /// Defaults to a partial clear followed by a rebind.
        /// </summary>
        public void _Borrar(bool tlDelete = false)
        {
            _Borrar(tlDelete, true);
        }
    }
}
