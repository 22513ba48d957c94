using System;
using System.Windows.Forms;
using System.Collections.Generic;

using brinoria;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.docsven;
using brinoria.interficies;
using brinoria.docventatpv;
using brinoria.docscompra;

#region strongly typed SQLE data sources


#endregion strongly typed SQLE data sources

namespace brinoria.formul.Forms
{
    public partial class frmTraspaso: FormDialog, IProgresoObserver<ProgresoProceso>
    {
        /// <summary>
        /// Comprueba el número del documento destino.
        /// </summary>
        /// <returns></returns>
        private bool _Comprobar_Numero()
        {
            dynamic oDocDestino = null;
            string sNumDoc = "";                     // 27/07/2007 : número de albarán del documento destino como una variable  

            // This is reset on every call, so a previous successful lookup cannot leave the
            // destination marked as existing.
            _lExisteDocDestino = false;

            //Realizamos PadLeft del número del documento destino:
            ewtxtNumAlb.Text = ewtxtNumAlb.Text.PadLeft(10);

            sNumDoc = ewtxtNumAlb.Text;
            string sSerieDoc = txtSerieDestino._Codigo;

            if (!String.IsNullOrEmpty(ewtxtNumAlb.Text))
            {

                switch (_TipoDocumentoGeneral)
                {
                    case eTipoDocumentoGeneral.Ventas:

                        //Comprobar si el documento destino ya existe o no:
                        //--------------------------------------------------            
                        switch (_TipoDocDestino)
                        {
                            // Delivery notes and tickets share the same document class on the
                            // sales side.
                            case eTipoDocumento.AlbaranVenta:
                            case eTipoDocumento.Ticket:
                                oDocDestino = new obveVanTPV();
                                break;
                            case eTipoDocumento.PedidoVenta:
                                oDocDestino = new obveVanPED();
                                break;
                            case eTipoDocumento.DepositoVenta:
                                oDocDestino = new obveVanDEPOSITO();
                                break;
                        }
                        //Verificamos que exista el documento de venta:
                        _lExisteDocDestino = oDocDestino._Existe(_oDocumento._Empresa, sNumDoc, sSerieDoc);
                        if (_lExisteDocDestino)
                        {
                            oDocDestino._Load(_oDocumento._Empresa, sNumDoc, sSerieDoc);
                        }

                        break;
                    case eTipoDocumentoGeneral.Compras: //Compras
                        //Comprobar si el documento destino ya existe o no:
                        //--------------------------------------------------            
                        if (_TipoDocDestino == eTipoDocumento.AlbaranCompra)
                        {
                            oDocDestino = new ewDocCompraALBARAN();

                            // Purchase delivery notes are identified by number plus the source
                            // document's supplier, not by series, so the same number can exist for
                            // different suppliers.
                            _lExisteDocDestino = oDocDestino._Existe(_oDocumento._Empresa, sNumDoc, _oDocumento._Cabecera._Proveedor);
                            if (_lExisteDocDestino)
                            {
                                oDocDestino._Load(_oDocumento._Empresa, sNumDoc, _oDocumento._Cabecera._Proveedor);
                            }
                        }
                        else
                        {
                            switch (_TipoDocDestino)
                            {
                                case eTipoDocumento.PedidoCompra:
                                    oDocDestino = new ewDocCompraPEDIDO();
                                    break;
                                case eTipoDocumento.DepositoCompra:
                                    oDocDestino = new ewDocCompraDEPOSITO();
                                    break;
                            }
                            //Verificamos que exista el documento de compra:
                            _lExisteDocDestino = oDocDestino._Existe(_oDocumento._Empresa, sNumDoc);
                            if (_lExisteDocDestino)
                            {
                                oDocDestino._Load(_oDocumento._Empresa, sNumDoc);
                            }
                        }
                        break;
                }
            
                //Tiene que existir el documento destino, de lo contrario mostrar el mensaje y no continuar
                if (_lExisteDocDestino)
                {
                    // 3/09/2014 : Comprobar que el cliente del pedido de venta es el mismo que el del albarán.
                    if (this._lConvertirEnVenta)
                    {
                        // When converting into a sale, the existing destination must belong to the
                        // customer chosen in the dialog. Otherwise lines would be added to another
                        // customer's document.
                        if ((oDocDestino._Cabecera._Cliente != txtCliente._Codigo))
                        {
                            mostrarMensajeInformativo("El albarán de venta especificado ya existe y pertenece a otro cliente, imposible traspasar el albarán de compra al albarán de venta indicado.");
                            return false;
                        }
                    }

                    // 7/06/2007 : Si existe y tiene distinta divisa, no mostramos el mensaje de error, mostramos
                    // que no se puede traspasar, porque no convertimos las divisas del documento destino. Y si tiene
                    // cambio y no es el mismo no permitimos el traspaso tampoco.
                    //Comprobamos que los documentos tengan la misma divisa
                    if (oDocDestino is IDivisaOperable)
                    {
                        // The currency comparison runs only when the dialog works with currency or
                        // the destination is judged to have a different one. A destination whose
                        // type does not implement IDivisaOperable skips all currency and
                        // exchange-rate checks.
                        if (_UsarDivisa || this.divisaDestinoDistinta(oDocDestino))
                        {
                            // Currency conversion is never applied to an existing destination, so
                            // any currency mismatch rejects the transfer outright rather than
                            // converting.
                            if (((IDivisaOperable)(oDocDestino))._Divisa != _oDivisaDoc._Divisa)
                            {
                                _MessageBox("El documento destino ya existe y tiene una divisa distinta. " + Environment.NewLine +
                                          "Este tipo de traspasos no están permitidos.",
                                          MessageBoxButtons.OK,
                                          MessageBoxIcon.Error,
                                          MessageBoxDefaultButton.Button1,
                                          DialogResult.OK);
                                return false;
                            }
                            //Verificamos que los documentos tengan el mismo cambio
                            if (((IDivisaOperable)(oDocDestino))._Cambio != _oDivisaDoc._Cambio)
                            {
                                if (chTraspasarCambio.Checked == true)
                                {
                                    //Mostrar mensaje de que como ya que el cambio del documento destino ya existe entonces
                                    //no se puede aplicar la opción de traspasar cambio
                                    chTraspasarCambio.Checked = false;
                                    if (DialogResult.Cancel == _MessageBox("La opción de traspasar cambio del documento origen está activa pero no puede aplicarse si el documento destino ya existe. " +
                                                                 Environment.NewLine + Environment.NewLine +
                                                                "A las líneas que se traspasen se les aplicará el cambio del documento destino. " +
                                                                Environment.NewLine + Environment.NewLine +
                                                                "¿Desea continuar con el traspaso?",
                                                                MessageBoxButtons.OKCancel,
                                                                MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button1,
                                                                DialogResult.OK))
                                    {
                                        return false;
                                    }

                                }
                                else
                                {
                                    //Mostrar un mensaje informativo para que el usuario sepa
                                    if (DialogResult.Cancel == _MessageBox("El cambio del documento origen es distinto al del documento destino." +
                                                                 Environment.NewLine + Environment.NewLine +
                                                                "A las líneas que se traspasen se les aplicará el cambio del documento destino. " +
                                                                Environment.NewLine + Environment.NewLine +
                                                                "¿Desea continuar con el traspaso?",
                                                                MessageBoxButtons.OKCancel,
                                                                MessageBoxIcon.Question,
                                                                MessageBoxDefaultButton.Button1,
                                                                DialogResult.OK))
                                    {
                                        return false;
                                    }
                                }
                            }//fin if (((IDivisaOperable)(oDocDestino))._Cambio != _oDivisaDoc._Cambio)
                        }//fin if (_UsarDivisa...
                    }

                    //Comprobar que ambos documentos son compatibles...
                    Dictionary<string, object> d = new Dictionary<string, object>();
                    bool ok = false; string mensajeerror = "";
                    // The final compatibility decision is delegated to the source document. The
                    // returned dictionary is read for the "ok" and "mensajeerror" keys, so both
                    // must be present.
                    d = _oDocumento._Traspaso_DocDestino_Existente_Compatible(oDocDestino);
                    ok = Convert.ToBoolean(d["ok"]);
                    mensajeerror = Convert.ToString(d["mensajeerror"]);

                    // On rejection the destination fields are left as they were and the reason is
                    // shown to the user.
                    if (!ok)
                    {
                        this.mostrarMensajeInformativo(mensajeerror);
                        return false;
                    }

                    //Actualizar los datos en pantalla
                    Actualizar_Campos_Cabecera_Destino_En_Pantalla(oDocDestino);

                    Bloquear_Controles_DocDestino(true);
                }
                else
                {
                    // A new destination will be created, so its header fields stay editable.
                    Bloquear_Controles_DocDestino(false);
                }
            }
            else
            {
                Bloquear_Controles_DocDestino(false);
            }

            // Reached only when no check rejected the transfer, so the destination loaded earlier
            // is released here while the dialog stays open; the early returns above leave it
            // loaded.
            if (_lExisteDocDestino)
            {
                // 19/03/2018 : Descargamos los datos que hayamos podido recojer sin cerrar esta ventana.
                oDocDestino._DescargarDatos();
            }

            // True means the destination is either new or has passed every check; false means a
            // message was shown and the transfer must not proceed.
            return true;
        }
    }
}
