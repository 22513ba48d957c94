/*
 * Collects the transfer dialog's options and configured fields into a keyed dictionary, then
 * converts the current sales document into a delivery note or ticket, an order, a deposit or a
 * return, and returns the new document's code. When a destination number is typed, a document with
 * that number and series is looked up first. If it exists, it is loaded, checked for
 * compatibility, and possibly confirmed with the user before it goes into the dictionary. Any
 * refusal or incompatibility skips the conversion, and the method then returns an empty string.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;


using brinoria.reports;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;


using brinoria.interficies;

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso : FormDialog, IProgresoObserver<ProgresoProceso>
    {
        /// <summary>
        /// Returns string.Empty when the conversion is skipped or when the destination type matches
        /// none of the cases in the final switch.
        /// </summary>
        string Ejecutar_Traspaso_Ventas()
        {
            Dictionary<string, object> dAtributos = new Dictionary<string, object>();
            dynamic _oDoc_Destino = null;

            string codDoc_Destino = string.Empty;

            int iTipoDoc = 0;
            bool lInsertarComentarios = this.chkOpcInsertar.Checked, lInsertarReferencias = this.chkOpcRefCli.Checked
                 , lActualizarCoste = this.chkOpcActCoste.Checked;

            // Only delivery notes (2) and tickets (1) get a "tipodoc" entry; other destination
            // types leave that key absent rather than zero.
            switch (_TipoDocDestino)
            {
                case eTipoDocumento.AlbaranVenta:
                    iTipoDoc = 2;
                    dAtributos.Add("tipodoc", iTipoDoc);
                    break;
                case eTipoDocumento.Ticket:
                    iTipoDoc = 1;
                    dAtributos.Add("tipodoc", iTipoDoc);
                    break;
            }
            dAtributos.Add("fecha", this.ewdate1.Value.Date);
            dAtributos.Add("cliente", this.txtCliente._ClienteEW);
            // Each optional key is added only when the transfer configuration enables that
            // control, so a disabled control means a missing key, not a false or empty value.
            if (this._ConfTraspaso._Control_Vendedor)
                dAtributos.Add("vendedor", this.txtVendedor1._Codigo);
            if (this._ConfTraspaso._Control_Operario)
                dAtributos.Add("operario", this.txtOperario1._Codigo);
            if (this._ConfTraspaso._Control_Obra)
                dAtributos.Add("obra", this.txtObra1._Codigo);
            if (this._ConfTraspaso._Control_InsertarComentarioDocumento)
                dAtributos.Add("insertarcomen", lInsertarComentarios);
            if (this._ConfTraspaso._Control_InsertarReferencia)
                dAtributos.Add("insertarref", lInsertarReferencias);
            if (this._ConfTraspaso._Control_ActCoste)
                dAtributos.Add("actcoste", lActualizarCoste);
            if (this._ConfTraspaso._Control_FormaPago)
                dAtributos.Add("formapago", this.txtFormaPago1._Codigo);
            if (this._ConfTraspaso._Control_Almacen)
                dAtributos.Add("almacen", this.txtAlmacen1._Codigo);

            // The trimmed number is right-aligned to width 10, so "123" becomes seven spaces
            // followed by "123"; text already 10 or more characters long is left unchanged. The
            // padded form is also what the existence lookup uses.
            string sNumero = this.ewtxtNumAlb.Text.Trim().PadLeft(10);
            dAtributos.Add("numero", sNumero);

            string sLetra = this.txtSerieDestino._Codigo;
            dAtributos.Add("letra", sLetra);

            // Freight transfer is forced on when it is enabled and either automatic transfer is
            // configured or lClientePotencialPortesAuto is set; otherwise the checkbox decides.
            // The value may later be overwritten to false by the freight prompt below.
            if (this._ConfTraspaso._Control_Traspaso_Portes && (this._ConfTraspaso._Control_Traspaso_Portes_Auto || this.lClientePotencialPortesAuto))
                dAtributos.Add("traspasoportes", true);
            else
                dAtributos.Add("traspasoportes", this.chTraspasarPortes.Checked);
            // The source freight object is passed whether or not freight is transferred, and it
            // may be null.
            dAtributos.Add("portes", this._oPortes);

            // CAMPO DE LA DIVISA
            if (this._UsarDivisa)
            {
                dAtributos.Add("divisa", this.divisaDocumento());
                dAtributos.Add("cambio", this._oDivisaDoc._Cambio);
                // The checkbox is inverted: ticking "transfer exchange rate" tells the conversion
                // not to update the rate.
                dAtributos.Add("actualizarcambio", !this.chTraspasarCambio.Checked);                
            }

            bool lOkCopiarDocumento = true;


            // With no number typed, no destination document is loaded and "docudestino" is null.
            if (string.IsNullOrEmpty(this.ewtxtNumAlb.Text))
                dAtributos.Add("docudestino", null);
            else{

                bool lOkCopyDoc = false;                
                // Delivery notes and tickets share the same destination class.
                switch (_TipoDocDestino)
                {
                    case eTipoDocumento.AlbaranVenta:
                    case eTipoDocumento.Ticket:
                        _oDoc_Destino = new obveVanTPV();
                        break;
                    case eTipoDocumento.PedidoVenta:
                        _oDoc_Destino = new obveVanPED();
                        break;
                    case eTipoDocumento.DepositoVenta:
                        _oDoc_Destino = new obveVanDEPOSITO();
                        break;
                }
                
                // comprobamos si el documento de destino existe
                if (_oDoc_Destino._Existe(this._oDocumento._Empresa, sNumero, sLetra))
                {
                    // cargo el documento existente
                    _oDoc_Destino._Load(this._oDocumento._Empresa, sNumero, sLetra);

                    dAtributos.Add("docudestino", _oDoc_Destino);
                    lOkCopyDoc = true;
                }
                else
                    dAtributos.Add("docudestino", null);

                // comprobamos si el documento de destino es compatible
                if (lOkCopyDoc){

                    bool existecompatible = false; string mensajeerror = "";

                    // The reply must contain the "ok" and "mensajeerror" keys; reading a missing
                    // key throws KeyNotFoundException.
                    Dictionary<string, object> respuesta = this._oDocumento._Traspaso_DocDestino_Existente_Compatible(_oDoc_Destino);

                    existecompatible = Convert.ToBoolean(respuesta["ok"]);
                    mensajeerror = Convert.ToString(respuesta["mensajeerror"]);

                    // An incompatible destination cancels the conversion; the message is shown
                    // only when it has text.
                    if (!existecompatible)
                    {
                        if (!String.IsNullOrWhiteSpace(mensajeerror))
                            mostrarMensajeInformativo(mensajeerror);
                        lOkCopiarDocumento = false;
                    }
                    else if (!this._lExisteDocDestino && !String.IsNullOrWhiteSpace(sNumero))
                    {
                        // This prompt runs when the dialog had not flagged the document as
                        // existing but the lookup found it. Answering No cancels the conversion,
                        // so the method returns an empty string.
                        mensajeerror = "El número de documento que ha indicado lo ha creado otro usuario pero es compatible con los datos actuales." + Environment.NewLine;
                        mensajeerror += "¿Desea aprovechar este documento?";
                        lOkCopiarDocumento = _MessageBox(mensajeerror, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes;
                        if (!lOkCopiarDocumento) // si no lo puede aprovechar no usamos el numero de documento indicado
                            sNumero = "";
                    }

                    // comprobamos si tiene portes el documento
                    if (this._TipoDocumentoGeneral == brinoria.@global.eTipoDocumentoGeneral.Ventas &&
                            this._ConfTraspaso._Control_Traspaso_Portes && (this._oPortes != null && this._oPortes._Importe != 0) && this.chTraspasarPortes.Checked
                            && (_oDoc_Destino._Pie._Portes != null && (_oDoc_Destino._Pie._Portes._Importe > 0 || _oDoc_Destino._Pie._Portes._Manual)))
                    {
                        // Asked only for sales documents whose source has non-zero freight being
                        // transferred, while the destination already has a positive or manual
                        // freight amount. Answering Yes keeps the destination's freight.
                        mensajeerror = "El documento destino ya tiene portes.  " + Environment.NewLine + "¿ Desea conservar los portes del documento destino ?";
                        // The key already exists, so it is reassigned through the indexer; calling
                        // Add again would throw ArgumentException.
                        if (_MessageBox(mensajeerror, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            dAtributos["traspasoportes"] = false;
                    }
                }
            }

            
            if (lOkCopiarDocumento)
            {
                switch (_TipoDocDestino)
                {
                    case eTipoDocumento.AlbaranVenta:
                    case eTipoDocumento.Ticket:
                        codDoc_Destino = _Documento._To_Albaran(dAtributos);
                        // Only delivery notes and tickets have the active cash register applied to
                        // the newly returned code.
                        AplicarCajaActiva(codDoc_Destino);
                        break;
                    case eTipoDocumento.PedidoVenta:
                        codDoc_Destino = _Documento._To_Pedido(dAtributos);
                        break;
                    case eTipoDocumento.DepositoVenta:
                        // A deposit destination becomes a return instead when _lEsDevolucion is
                        // set.
                        if (!this._lEsDevolucion){
                            codDoc_Destino = _Documento._To_Deposito(dAtributos);
                        }
                        else{
                            codDoc_Destino = _Documento._To_Devolucion(dAtributos);
                        }
                        break;
                }

            }
            return codDoc_Destino;
        }


    }
}
