/*
 * Links a service to a point-of-sale sales document, decides whether that linked document still
 * allows the service's document to be regenerated or the service reopened, and shows customer
 * notices. _VincularDocumento copies the document's identifiers and totals into the service, then
 * saves and reloads it. _ComprobacionesGeneraciónDocumento reloads the linked document from those
 * stored identifiers (_Empresa, _Albaran, _AlbaranLetra, _AlbaranEjercicio) and shows warnings for
 * the cases that block the action. _PresentarObsCliente shows the customer's message only when
 * _LinkForm is set.
 */
using brinoria.cliente;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using System;
using System.Windows.Forms;

namespace gardenix.services.Negocio.Documentos
{
    public partial class Services : DocumentoBase, IDocumentoDatosCliente, IGestionDocumental
    {
        public void _VincularDocumento(obveVanTPV toDocumento)
        {
            // The year is trimmed before it is stored, so a later _Load with these values in the
            // check method receives it without surrounding spaces.
            this._AlbaranEjercicio = toDocumento._Cabecera._Ejercicio.Trim();
            this._AlbaranLetra = toDocumento._Letra;
            this._Albaran = toDocumento._Numero;
            this._TotalDocumento = toDocumento._Pie._TotalImporte;
            this._TotalIngresos = toDocumento._Cabecera._Importe;
            // The service is saved and then reloaded, so the in-memory fields match what was
            // stored.
            this._Save();
            this._Load();
        }
        public bool _ComprobacionesGeneraciónDocumento(eTipoDocumento _loTipoDocumento,bool lAbrir = false)
        {
            bool lPuedeAbrirVacio = true;
            bool lPuedeAbrirReFacturar = true;
            // When lAbrir is set, every message ends in "abrir."; otherwise the closing word
            // depends on the branch: "traspasar." or "actualizar.".
            string abrirString = lAbrir ? "abrir." : "";
            obveVanTPV lTempDoc = new obveVanTPV();
            if (!lTempDoc._Load(_Empresa, _Albaran, _AlbaranLetra, _AlbaranEjercicio))
            {
                // If no linked document can be loaded, nothing blocks the action and the method
                // returns true.
                return true;
            }
            else
            {
                // The pre-delete checks run before _Solo_Lectura and _Mensaje_Error are read
                // below.
                lTempDoc._Comprobaciones_Antes_Delete_Documento(false);
            }
            if (lTempDoc._Solo_Lectura || !String.IsNullOrWhiteSpace(lTempDoc._Mensaje_Error))
            {
                if (FUNCTIONS._Comprovar_Mes_Cerrado(lTempDoc._Fecha))
                {
                    //ERROR MES CERRADO
                    this._MessageBox("El mes en el que desea realizar el documento está cerrado." + Environment.NewLine + "Este servicio no se puede " + (lAbrir ? abrirString : "traspasar."), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    // A closed month for the linked document's date always blocks the action.
                    lPuedeAbrirVacio = false;
                }
                else
                {
                    if (_TipoDocumentoGenerado() == eTipoDocumento.Factura)
                    {
                        //COMPROBACIONES EXTRA
                        if (lTempDoc._Mensaje_Error == "El documento está facturado, se debe borrar primero la factura.")
                        {
                            // When the invoice has a non-blank _Asi value, the action is blocked.
                            // In either case lPuedeAbrirReFacturar becomes false, which skips the
                            // generic error block below. Example: read-only, invoiced message,
                            // blank _Asi: lPuedeAbrirVacio stays true, so the method returns true.
                            if (!string.IsNullOrWhiteSpace(lTempDoc._Asi))
                            {
                                FUNCTIONS._MessageBox("Factura contabilizada, para " + (lAbrir ? "abrir el servicio " : "volver a generar el documento ") + "debes descontabilizarla.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                lPuedeAbrirVacio = false;
                            }
                            lPuedeAbrirReFacturar = false;
                        }
                    }
                    // The non-short-circuit & evaluates both flags, which gives the same result as
                    // && here.
                    if ((lPuedeAbrirVacio & lPuedeAbrirReFacturar))
                    {
                        //ERROR CON EL DOCUMENTO ASOCIADO
                        if (!String.IsNullOrWhiteSpace(lTempDoc._Mensaje_Error))
                        {
                            this._MessageBox(lTempDoc._Mensaje_Error + " No se puede " + (lAbrir ? abrirString : "actualizar."), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                            lPuedeAbrirVacio = false;
                        }
                        else
                        {
                            // Read-only with no error text: a paid (Cobrado) document gets its own
                            // message, and every other read-only type gets a generic one. Both
                            // cases block the action.
                            if (lTempDoc._TipoSoloLectura == eTipoSoloLectura.Cobrado)
                            {
                                this._MessageBox("El documento asociado está cobrado, no se puede " + (lAbrir ? abrirString : "actualizar."), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                            }
                            else
                            {
                                this._MessageBox("El documento asociado es de solo lectura, no se puede " + (lAbrir ? abrirString : "actualizar."), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                            }
                            lPuedeAbrirVacio = false;
                        }
                    }
                }
            }

            // Only lPuedeAbrirVacio decides the result; lPuedeAbrirReFacturar only suppresses the
            // generic messages.
            return lPuedeAbrirVacio;
        }

        /// <summary>
        /// The "mensaje" field must be non-blank before the observations are offered. No is the
        /// default button, so the observations appear only when the user chooses Yes.
        /// </summary>
        protected internal void _PresentarObsCliente(Cliente toCliente)
        {
            if (this._LinkForm)
            {
                String lsMensaje = Convert.ToString(toCliente._Campo("mensaje"));
                String lsObservaciones = Convert.ToString(toCliente._Campo("observacio"));
                if (!String.IsNullOrWhiteSpace(lsMensaje))
                {
                    if (_MessageBox(lsMensaje + "\n¿Desea ver las observaciones del cliente?", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        _MessageBox(lsObservaciones, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
        }
    }
}
