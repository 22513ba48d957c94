/*
 * Decides whether the finished state chosen in the ewcheckboxAcabado checkbox may be committed to
 * the service, and runs the side effects of that change. When the service has a linked albarán, it
 * loads that sales document and builds a message phrase from the generated document type. Closing
 * requires the minimum header data, a successful Save, and confirmation when there are no detail
 * lines. It can then regenerate the linked document from the loaded document's header. Reopening
 * either unlinks the sales document or is refused for a factura with a non-blank _Asi. The
 * checkbox binding is written back only on success.
 */
using gardenix.services.Negocio.Documentos;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.functions;
using System;
using System.Windows.Forms;
using Services = gardenix.services.Negocio.Documentos.Services;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : brinoria.formul.FormBaseDocumento
    {
        private bool AbrirCerrarServicio()
        {
            bool bAbrirCerrarServicio = true;
            // A non-empty _Albaran means the service has a linked sales document. Without one,
            // every branch that touches the linked document is skipped.
            bool bTieneAlbaran = !string.IsNullOrEmpty(Documento._Albaran);
            brinoria.docventatpv.obveVanTPV _Factura = null;

            // Stays Indeterminado when there is no linked albarán or while loading, so the later
            // switches fall through to default.
            eTipoDocumento _eTipoDestinoFactura = eTipoDocumento.Indeterminado;
            string CadenaMensaje = "";
            string _SerieYNumeroAlbaran = "";
            Services _Services = (Services)Documento;

            if (!_bLoading && bTieneAlbaran)
            {
                // Runs only outside display and loading, and its second argument is true when the
                // box is being unchecked. If the check fails, the method returns false before any
                // message or refresh.
                if (!this._IsShowing && !services._IsLoading && !_Services._ComprobacionesGeneraciónDocumento(_eTipoDestinoFactura, !ewcheckboxAcabado.Checked))
                {
                    return false;
                }

                _eTipoDestinoFactura = this.services._TipoDocumentoGenerado();
                _Factura = new obveVanTPV();
                _Factura._Load(this.services._Empresa, this.services._Albaran, this.services._AlbaranLetra, this.services._AlbaranEjercicio);
                // For example, letter "A" and number "125" give "A125".
                _SerieYNumeroAlbaran = txtAlbaranGenerado._Letra + txtAlbaranGenerado._Numero;
                switch (_eTipoDestinoFactura)
                {
                    case eTipoDocumento.AlbaranVenta:
                        CadenaMensaje = "el albarán número " + _SerieYNumeroAlbaran + " asociado";
                        break;
                    case eTipoDocumento.Factura:
                        CadenaMensaje = "la factura número " + _SerieYNumeroAlbaran + " asociada";
                        break;
                    case eTipoDocumento.Ticket:
                        CadenaMensaje = "el ticket número " + _SerieYNumeroAlbaran + " asociado";
                        break;
                    default:
                        break;
                }
            }

            if (ewcheckboxAcabado.Checked)
            {
                // Antes de cerrar el servicio hay que comprobar el estado de los objetos
                if (!(ewcheckboxAcabado.Checked == _Documento._Acabado))
                {
                    bool bGuardado = false;
                    if (!services._Cabecera_Minima(false))
                    {
                        FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.");
                    }
                    else
                    {
                        bGuardado = Save();
                    }

                    // Closing proceeds only if the save succeeded and either detail items exist or
                    // the user answers Yes. Because of short-circuiting, no prompt appears when
                    // items exist. The default button is No, so pressing Enter cancels.
                    if (!(bGuardado && (_oDocumento._Detalle._Items.Count > 0 || _MessageBox("No se han entrado horas para este servicio, ¿Desea continuar cerrando el servicio ?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)))
                    {
                        bAbrirCerrarServicio = false;
                    }
                }

                if (bAbrirCerrarServicio && !this._IsShowing && !services._IsLoading && bTieneAlbaran)
                {
                    if (ewcheckboxAcabado.Checked != _Documento._Acabado && _MessageBox("¿Desea actualizar " + CadenaMensaje + " al servicio?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.Yes)
                    {
                        string lRespuesta = "";
                        string sErrorGeneracion = "";
                        _Services._lComprobarFacturadoAlGenerar = false;

                        switch (_eTipoDestinoFactura)
                        {
                            case eTipoDocumento.AlbaranVenta:
                                // The first argument selects the target: 2 here, 3 for a factura
                                // and 1 for a ticket. The factura call also passes true in the
                                // thirteenth position, where the others pass false.
                                lRespuesta = _Services._Generar_Documento(Convert.ToInt32(2), _Factura._Letra, _Factura._Cabecera._Cliente, _Factura._Cabecera._Vendedor, _Factura._Cabecera._Almacen, _Factura._Cabecera._Obra, _Factura._Cabecera._Fecha, _Factura._Cabecera._Env_cli, _Factura._Cabecera._FormaPago, _Factura._Cabecera._Operario, ref sErrorGeneracion, null, false, 0, false, 0, false);
                                // Success requires a non-blank returned number and a blank error
                                // text. Otherwise the error text is shown with a stop icon.
                                if (!String.IsNullOrWhiteSpace(lRespuesta) && String.IsNullOrWhiteSpace(sErrorGeneracion))
                                    FUNCTIONS._MessageBox("Se ha actualizado el albarán nº " + lRespuesta.ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                else
                                    FUNCTIONS._MessageBox("El Albarán no se ha podido actualizar. " + sErrorGeneracion.ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                break;
                            case eTipoDocumento.Factura:
                                lRespuesta = _Services._Generar_Documento(Convert.ToInt32(3), _Factura._Letra, _Factura._Cabecera._Cliente, _Factura._Cabecera._Vendedor, _Factura._Cabecera._Almacen, _Factura._Cabecera._Obra, _Factura._Cabecera._Fecha, _Factura._Cabecera._Env_cli, _Factura._Cabecera._FormaPago, _Factura._Cabecera._Operario, ref sErrorGeneracion, null, true, 0, false, 0, false);
                                if (!String.IsNullOrWhiteSpace(lRespuesta) && String.IsNullOrWhiteSpace(sErrorGeneracion))
                                    FUNCTIONS._MessageBox("Se ha actualizado la factura nº " + lRespuesta.ToString() + " ", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                else
                                    FUNCTIONS._MessageBox("La factura no se ha podido actualizar. " + sErrorGeneracion.ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                break;
                            case eTipoDocumento.Ticket:
                                lRespuesta = _Services._Generar_Documento(Convert.ToInt32(1), _Factura._Letra, _Factura._Cabecera._Cliente, _Factura._Cabecera._Vendedor, _Factura._Cabecera._Almacen, _Factura._Cabecera._Obra, _Factura._Cabecera._Fecha, _Factura._Cabecera._Env_cli, _Factura._Cabecera._FormaPago, _Factura._Cabecera._Operario, ref sErrorGeneracion, null, false, 0, false, 0, false);
                                if (!String.IsNullOrWhiteSpace(lRespuesta) && String.IsNullOrWhiteSpace(sErrorGeneracion))
                                    FUNCTIONS._MessageBox("Se ha actualizado el ticket nº " + lRespuesta.ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                else
                                    FUNCTIONS._MessageBox("El Ticket no se ha podido actualizar. " + sErrorGeneracion.ToString(), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Stop, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                break;
                            default:
                                break;
                        }
                        _Services._lComprobarFacturadoAlGenerar = true;
                        // Reloads the form after any generation attempt, whether it succeeded or
                        // failed.
                        _Refresh();
                    }
                }
            }
            else
            {
                // The reopening path (box unchecked) uses the same display, loading and
                // linked-albarán guards as the closing path.
                if (!this._IsShowing && !services._IsLoading && bTieneAlbaran)
                {
                    if (_eTipoDestinoFactura == eTipoDocumento.Indeterminado)
                    {
                        // When no type can be determined, the service is unlinked from its sales
                        // document and the reopen goes ahead.
                        _Documento._DesAsociarDocumentoVenta();
                    }
                    else if (_eTipoDestinoFactura == eTipoDocumento.Factura && !string.IsNullOrWhiteSpace(_Factura._Asi))
                    {
                        // A factura with a non-blank _Asi blocks reopening. Albaranes and tickets
                        // reopen without any further action.
                        FUNCTIONS._MessageBox("No es posible abrir el servicio ya que está asociado a un documento de venta contabilizado.");
                        bAbrirCerrarServicio = false;
                    }
                }
            }

            if (bAbrirCerrarServicio)
            {
                // Writes the checkbox value to its data source only when the change was approved
                // and a binding exists. On refusal the source keeps its previous value.
                if (this.ewcheckboxAcabado.DataBindings.Count > 0)
                    this.ewcheckboxAcabado.DataBindings[0].WriteValue();

            }
            // Runs on both outcomes, after any write-back above.
            ewcheckboxAcabado_Refresh();
            return bAbrirCerrarServicio;
        }
    }
}
