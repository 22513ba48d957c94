/*
 * Converts a source purchase document into a purchase albaran, order or deposit, or into a return
 * in the deposit case. A parameter dictionary is built from the form's date, supplier, number and
 * currency controls, plus the operator, project, payment and warehouse controls that the transfer
 * settings enable. If a number was typed and a document with that number exists, it is loaded,
 * checked for compatibility with the source, and passed as the target. The conversion is then
 * chosen by destination type, and its result string is returned.
 */
using brinoria.docsven;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
    {
        private string Ejecutar_Traspaso_Compras()
        {
            // Parámetros para traspaso
            var aParam = new Dictionary<string, dynamic>();

            // Algunas variables
            dynamic odocdestino = null;
            // Stays empty when no conversion runs, for example after an incompatible destination
            // was rejected, and is then what the method returns.
            string sretorno = "";

            // Cargar fecha -> a partir de esta fecha se quiere realizar el traspaso
            aParam.Add("fecha", ewdate1.Value.Date);
            // Date and supplier are always sent; the four keys below are added only when their
            // control is enabled in the transfer settings.
            aParam.Add("proveedor", _oDocumento._Cabecera._Proveedor);
            ///// Controles opcionales /////
            // Operario
            if (_ConfTraspaso._Control_Operario) aParam.Add("operario", txtOperario1._Codigo);
            // Obra
            if (_ConfTraspaso._Control_Obra) aParam.Add("obra", txtObra1._Codigo);
            // Forma de Pago
            if (_ConfTraspaso._Control_FormaPago) aParam.Add("formapago", txtFormaPago1._Codigo);
            // Almacén
            if (_ConfTraspaso._Control_Almacen) aParam.Add("almacen", txtAlmacen1._Codigo);
            //////////////////////////////
            // Número del documento destino
            string sNumero = ewtxtNumAlb.Text.Trim().PadLeft(10);
            // The padded number is used both for the lookup and as the conversion parameter, so
            // "123" becomes seven spaces followed by "123".
            aParam.Add("numero", sNumero);
            // Divisa
            if (_UsarDivisa) { aParam.Add("divisa", divisaDocumento()); aParam.Add("cambio", _oDivisaDoc._Cambio); aParam.Add("actualizarcambio", !chTraspasarCambio.Checked); }
            // Si el documento destino no lleva número estamos mirando de buscar directamente por la posición del valor asignado
            // por el procedimiento para recoger el documento destino
            bool lConectarRecibir = true;
            // Every branch adds a "docudestino" key, set to null when no number was typed or no
            // document with that number exists.
            if (string.IsNullOrEmpty(ewtxtNumAlb.Text))
            {
                aParam.Add("docudestino", null);
            }
            else
            {
                bool lConectar = false;
                if (_TipoDocDestino == brinoria.docsven.eTipoDocumento.AlbaranCompra)
                {
                    odocdestino = new brinoria.docscompra.ewDocCompraALBARAN();

                    // Albaranes are looked up by company, number and supplier, while orders and
                    // deposits are looked up by company and number only.
                    lConectar = odocdestino._Existe(_oDocumento._Empresa, sNumero, _oDocumento._Cabecera._Proveedor);
                    if (lConectar)
                    {
                        odocdestino._Load(_oDocumento._Empresa, sNumero, _oDocumento._Cabecera._Proveedor);
                        aParam.Add("docudestino", odocdestino);
                    }
                    else aParam.Add("docudestino", null);
                }
                else
                {
                    switch (_TipoDocDestino)
                    {
                        case brinoria.docsven.eTipoDocumento.PedidoCompra:
                            odocdestino = new brinoria.docscompra.ewDocCompraPEDIDO();
                            break;
                        case brinoria.docsven.eTipoDocumento.DepositoCompra:
                            odocdestino = new brinoria.docscompra.ewDocCompraDEPOSITO();
                            break;
                    }

                    lConectar = odocdestino._Existe(_oDocumento._Empresa, sNumero);
                    if (lConectar)
                    {
                        odocdestino._Load(_oDocumento._Empresa, sNumero);
                        aParam.Add("docudestino", odocdestino);
                    }
                    else aParam.Add("docudestino", null);
                }

                // The compatibility check runs only when an existing destination was loaded.
                if (lConectar)
                {
                    //Parámetros para evaluar si el documento seleccionado podría ser compatible con el origen
                    var mcParametros = new Dictionary<string, dynamic>();
                    bool lDocDestinoExisteYEsCompatible = false;
                    string sMensajeError = "";
                    // The returned dictionary is read through its "ok" and "mensajeerror" keys.
                    mcParametros = this._oDocumento._Traspaso_DocDestino_Existente_Compatible(odocdestino);

                    lDocDestinoExisteYEsCompatible = Convert.ToBoolean(mcParametros["ok"]);
                    sMensajeError = Convert.ToString(mcParametros["mensajeerror"]);

                    if (!lDocDestinoExisteYEsCompatible)
                    {
                        //Mostramos error y permitimos cambiar el número del documento destino
                        mostrarMensajeInformativo(sMensajeError);
                        // Blocks the conversion, so the method returns an empty string after the
                        // message and the user can enter another number.
                        lConectarRecibir = false;
                    }
                }
            }
            //--------
            #region Documento compra ORIGEN -> Documento compra DESTINO
            if (lConectarRecibir)
            {
                switch (_TipoDocDestino)
                {
                    // Only an albaran result is also handed to _Convertir_En_Venta, with false,
                    // before being returned.
                    case brinoria.docsven.eTipoDocumento.AlbaranCompra:
                        sretorno = _Documento._To_Albaran(aParam);
                        _Convertir_En_Venta(sretorno, false);
                        return sretorno;
                    case brinoria.docsven.eTipoDocumento.PedidoCompra:
                        return _Documento._To_Pedido(aParam);
                    case brinoria.docsven.eTipoDocumento.DepositoCompra:
                        // For a deposit destination, _lEsDevolucion selects the return conversion
                        // instead of the deposit one.
                        if (!_lEsDevolucion)
                            return _Documento._To_Deposito(aParam);
                        else
                            return _Documento._To_Devolucion(aParam);
                }
            }
            #endregion

            // Reached when conversion was blocked or when the destination type matches none of the
            // three cases.
            return sretorno;
        }
    } 
}
