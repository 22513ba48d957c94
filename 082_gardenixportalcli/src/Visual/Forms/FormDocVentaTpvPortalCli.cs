/*
 * Extends a sales document form with extra steps for invoices whose add-on state is not
 * SinRegistro. For those invoices the options menu gains a submenu of three actions. Each action
 * only asks a question through the host's message box. The after-message hook recognises that
 * question by fragments of its text and, on OK, sets the invoice add-on flag, updates or removes
 * the entry state, and refreshes the document and its stamps. The before-message hook adds
 * exported-invoice warnings to the host's own delete messages. _Init runs after construction to
 * locate the host's buttons.
 */
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using gardenix.portalcli.Negocio.Documentos;
using gardenix.portalcli.Negocio.Listados;
using gardenix.portalcli.Negocio.Mantes;
using brinoria.docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.perfiles.Forms;
using brinoria.botones;
using    gardenix.portalcli.Visual.Forms;
using PORTALCLI = gardenix.portalcli.PORTALCLI;

namespace gardenix.portalcli.Visual.Forms
{
    
    public class FormDocVentaTpvPortalCli:FormBasePortalcli
    {
        #region Atributos
        private ewbutton _oButtonDescontabilizarFactura;
        private btDocBorrar _oButtonBorrar;
        private btFacturarAlbaranVenta _obtFacturarAlbaranVenta; 
        /// <summary>
        /// Set only when the host is a frmDocVentaTpv and null otherwise. Every method that reads
        /// the document tests it first, so other hosts get no menu and no message changes.
        /// </summary>
        private frmDocVentaTpv _oFrmDocVentaTpv;
        #endregion

        #region Constructor
        
        /// <summary>
        /// Both option events share one handler, so the submenu appears in the main options list
        /// and in the tools options list alike. The message box hooks are attached for any host,
        /// but each returns early unless the host is a frmDocVentaTpv holding an obveVanFRA.
        /// </summary>
        public FormDocVentaTpvPortalCli(IFormBase toFormBase) : base(toFormBase )
        {
            // Guardamos nuestra referencia a la clase base
            if (toFormBase is frmDocVentaTpv)
            {
                _oFrmDocVentaTpv = toFormBase as frmDocVentaTpv;
                _oFrmDocVentaTpv._GetOpciones += _Form__GetOpciones;
                _oFrmDocVentaTpv._GetOpcionesHerramientas += _Form__GetOpciones;
            }
            ((FormBase)toFormBase).onMessageBoxBefore += FormDocVentaTpvPortalCli_onMessageBoxBefore;
            ((FormBase)toFormBase).onMessageBoxAfter += FormDocVentaTpvPortalCli_onMessageBoxAfter;
        }
        #endregion

        #region Implementación
        public override void _Init()
        {
            // Buscar controles que queremos enganchar
            FindControls();
            // Enganchamos con eventos
            SubscripcionEventos();
        }
        /// <summary>
        /// GetEstado returns SinRegistro for other hosts, for other document types and for invoices
        /// with no recorded state, so none of these get extra menu entries.
        /// </summary>
        private void _Form__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            if (GetEstado() != ExtensionAsientos.Estado.SinRegistro)
                CargarMenu(toEnventArgOpciones);
        }
        
        private void CargarMenu(EventArgsOpciones toEnventArgOpciones)
        {
            // Only context menus are extended; a missing sender or any other sender type leaves
            // the options untouched.
            if (toEnventArgOpciones.Sender == null)
                return;
            if (toEnventArgOpciones.Sender is ContextMenuStrip) // CONTEXTMENUSTRIP
            {
                var menu = (ContextMenuStrip)toEnventArgOpciones.Sender;
                ToolStripMenuItem lsubmenu = null;
                const string lcMiAsesoriaCaption = "Mi Asesoría";
                // The submenu's Name is set to the same text as its caption, so this key lookup
                // finds it on later calls. The options event can then fire repeatedly without
                // adding a second separator and submenu.
                if (!menu.Items.ContainsKey(lcMiAsesoriaCaption))
                {
                    menu.Items.Add(new ToolStripSeparator());

                    lsubmenu = new ToolStripMenuItem(lcMiAsesoriaCaption);
                    lsubmenu.Name = lcMiAsesoriaCaption;
                    // Each item's click only shows a confirmation. The action that follows is
                    // chosen in FormDocVentaTpvPortalCli_onMessageBoxAfter from the wording of
                    // that confirmation.
                    var ltstitem = lsubmenu.DropDownItems.Add("Modificar factura y enviar al despacho");
                    ltstitem.Name = "ewtoolstripModificarFacturaEnviarDespacho";
                    ltstitem.BackColor = System.Drawing.SystemColors.Menu;
                    ltstitem.Enabled = true;
                    ltstitem.Click += new EventHandler(ewtoolstripDocModificarFacturaEnviar_Click);
                    //
                    var ltstitem2 = lsubmenu.DropDownItems.Add("Modificar factura y no enviar al despacho");
                    ltstitem2.Name = "ewtoolstripModificarFacturaNoEnviarDespacho";
                    ltstitem2.BackColor = System.Drawing.SystemColors.Menu;
                    ltstitem2.Enabled = true;
                    ltstitem2.Click += new EventHandler(ewtoolstripDocModificarFacturaNoEnviar_Click);
                    //
                    var ltstitem3 = lsubmenu.DropDownItems.Add("Desmarcar como exportada");
                    ltstitem3.Name = "ewtoolstripDesmarcarExportada";
                    ltstitem3.BackColor = System.Drawing.SystemColors.Menu;
                    ltstitem3.Enabled = true;
                    ltstitem3.Click += new EventHandler(ewtoolstripDesmarcarExportada_Click);
                    //
                    menu.Items.Add(lsubmenu);
                }
            }
        }

        // MENÚ
        
        private void ewtoolstripDocModificarFacturaEnviar_Click(object sender, System.EventArgs e)
        {
            // The after-message hook matches this text by lcMensajeModInd and lcProceso to mark
            // the entry as Modificado. Any rewording must keep both phrases intact.
            const string lcMensajeModInd = "Si continua con el proceso se marcará la factura como modificada, recuerde informar a su despacho que ha modificado la factura y enviar la modificación marcando la opción ‘Incluir datos modificados anteriores a fechas definidas’ en el proceso de Exportación a Sage Despachos.";
            const string lcCaption = "Mi Asesoría";
            PreguntaUsuario(lcMensajeModInd, lcCaption);
        }

        
        private void ewtoolstripDocModificarFacturaNoEnviar_Click(object sender, System.EventArgs e)
        {
            // Matched in the after-message hook through lcMensajeMod and lcProceso; both phrases
            // must survive any change to this text.
            const string lcMensajeModNoInd = "Si continua con el proceso podrá modificar la factura, pero dicha modificación no se enviará a su despacho al ejecutar proceso de Exportación a Sage Despachos. ";
            const string lcCaption = "Mi Asesoría";
            PreguntaUsuario(lcMensajeModNoInd, lcCaption);
        }

        
        private void ewtoolstripDesmarcarExportada_Click(object sender, System.EventArgs e)
        {
            // Matched in the after-message hook through lcMensajeDesmarcar and lcProceso; both
            // phrases must survive any change to this text.
            const string lcMensajeDesmarcar = "Si continua con el proceso se desmarcará el documento como exportado, por lo que si ejecuta el proceso de Exportación a Sage Despachos y la fecha de contabilización del documento está incluida dentro de las fechas inicio y fin definidas en el proceso se enviará de nuevo el asiento a tu despacho. ";
            const string lcCaption = "Mi Asesoría";
            PreguntaUsuario(lcMensajeDesmarcar, lcCaption);
        }
        
        /// <summary>
        /// Relabels OK and Cancel as Continuar and Cancelar. The answer is not read here; the
        /// after-message hook reads it from MessageBoxParam._DialogResult.
        /// </summary>
        private void PreguntaUsuario(string lcMsg, string lcTitulo)
        {
            var desCaption = new Dictionary<eBotonesMessagebox, string>();
            desCaption.Add(eBotonesMessagebox.Ok, "Continuar");
            desCaption.Add(eBotonesMessagebox.Cancel, "Cancelar");
            _oForm._MessageBox(lcMsg, lcTitulo, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, desCaption);
        }

        /// <summary>
        /// Returns SinRegistro unless the host is a frmDocVentaTpv whose document is an
        /// obveVanFRA.
        /// </summary>
        private ExtensionAsientos.Estado GetEstado()
        {
            var lRet = ExtensionAsientos.Estado.SinRegistro;
            if (_oFrmDocVentaTpv != null && (_oFrmDocVentaTpv._Documento is obveVanFRA))
            {
                var ldocVenta = _oFrmDocVentaTpv._Documento as obveVanFRA;
                // The add-on entry under PORTALCLI._NombreAddOn is read and cast directly, so an
                // obveVanFRA reaching this point is expected to carry an ExtensionFacturaVenta
                // under that key.
                if (ldocVenta != null)
                    lRet = ((ExtensionFacturaVenta)ldocVenta._Addons[PORTALCLI._NombreAddOn])._Estado;
            }
            return lRet;
        }

        /// <summary>
        /// Shows the stamps for the given state through the same add-on entry. The after-message
        /// hook calls it with SinRegistro before each _Refresh.
        /// </summary>
        private void ActualizaStamps(ExtensionAsientos.Estado loEstado)
        {
            if (_oFrmDocVentaTpv != null && (_oFrmDocVentaTpv._Documento is obveVanFRA))
            {
                var lDocVenta = _oFrmDocVentaTpv._Documento as obveVanFRA;
                if (lDocVenta != null)
                    ((ExtensionFacturaVenta)lDocVenta._Addons[PORTALCLI._NombreAddOn])._ShowStamps(loEstado);
            }
        }
        
        // Si salta un mensaje cuando el estado es modificado para informar la usuario que estaba modificando un documento
        // que ha sido exportado le informamos para que sepa que si se ha exportado se tiene que tener en cuenta esa modificación
        // alertamos al usuario de que esta modificando un documento ya exportado
        
        private void FormDocVentaTpvPortalCli_onMessageBoxBefore(ref MessageBoxParam toParam)
        {
            if (_oFrmDocVentaTpv != null && (_oFrmDocVentaTpv._Documento is obveVanFRA))
            {
                var lestado = GetEstado() ;
                // Only Modificado and NoModificado trigger the extra wording; with SinRegistro the
                // host's messages are left as they are.
                if (lestado == ExtensionAsientos.Estado.Modificado || lestado == ExtensionAsientos.Estado.NoModificado)
                {
                    // The fixed texts are used as regex patterns, so each '.' in them matches any
                    // character.
                    if (Regex.IsMatch(toParam._Mensaje, "El documento es de sólo lectura, no se puede borrar."))
                        toParam._Mensaje = toParam._Mensaje.Replace("se puede borrar.", "se puede borrar. " + Environment.NewLine + Environment.NewLine +
                                   "La factura ha sido exportada a Sage Despachos, en el botón Opciones puedes utilizar las opciones del add-on Mi Asesoría.");
                    // For the delete confirmation the warning goes in front, followed by a blank
                    // line and the original question.
                    if (Regex.IsMatch(toParam._Mensaje, "Se eliminará el asiento, el IVA y las previsiones relacionadas con la factura"))
                        toParam._Mensaje = "Vas a eliminar una factura que has exportado a Sage Despachos. Recuerda informar a tu despacho que has eliminado la factura en el caso que ya le hayas enviado los datos exportados." + Environment.NewLine +
                                           Environment.NewLine + toParam._Mensaje;                  
                }
            }
        }

        
        private void FormDocVentaTpvPortalCli_onMessageBoxAfter(ref MessageBoxParam toParam)
        {
            if ( _oFrmDocVentaTpv == null || !(_oFrmDocVentaTpv._Documento is obveVanFRA) ) 
                return;
            var lDocVenta = _oFrmDocVentaTpv._Documento as obveVanFRA;
            lDocVenta = _oFrmDocVentaTpv._Documento as obveVanFRA;
            // Invoices whose add-on entry is missing, or is not an ExtensionFacturaVenta, leave
            // this hook without any change.
            if (!lDocVenta._Addons.ContainsKey(PORTALCLI._NombreAddOn) ||
                !(lDocVenta._Addons[PORTALCLI._NombreAddOn] is ExtensionFacturaVenta))
                return;
            // The state this hook writes lives on the add-on attached to the invoice's _oAsiento,
            // not on the invoice's ExtensionFacturaVenta. The null-conditional calls below skip
            // the state change when that entry is null.
            var loExtension = (ExtensionAsientos)((IAddons)lDocVenta._oAsiento)._Addons[PORTALCLI._NombreAddOn];
            const string lcMensajeModInd = "proceso se marcará la factura como modificada";
            const string lcMensajeMod = "proceso podrá modificar la factura";
            const string lcMensajeDesmarcar = "proceso se desmarcará el documento como exportado";
            const string lcProceso = "Exportación a Sage Despachos";
            // Branches are tried in order, and each needs both its phrase and lcProceso. For
            // example, the first menu item's question contains lcMensajeModInd and lcProceso, so
            // the first branch runs. A Cancel answer in any branch changes nothing.
            if (toParam._Mensaje.IndexOf(lcMensajeModInd) >= 0 && 
                toParam._Mensaje.IndexOf(lcProceso) >= 0)
            {
                // si se ha contestado que si, modificamos el valor del flag temporal.
                if (toParam._DialogResult == DialogResult.OK)
                {
                    ((ExtensionFacturaVenta)lDocVenta._Addons[PORTALCLI._NombreAddOn])._lNoValidarSoloLectura = true;
                    // The flag is set first. The state is then written as Modificado, and the
                    // stamps are set to SinRegistro before _Refresh and to Modificado after it, so
                    // the refreshed form ends with the new stamp.
                    loExtension?._UpdateEstado(ExtensionAsientos.Estado.Modificado, true);
                    ActualizaStamps(ExtensionAsientos.Estado.SinRegistro);
                    lDocVenta._Refresh(false);
                    ActualizaStamps(ExtensionAsientos.Estado.Modificado);
                }
            }
            else if (toParam._Mensaje.IndexOf(lcMensajeMod) >= 0 &&
                     toParam._Mensaje.IndexOf(lcProceso) >= 0)
            {
                // si se ha contestado que si, modificamos el valor del flag temporal.
                if (toParam._DialogResult == DialogResult.OK)
                {
                    ((ExtensionFacturaVenta)lDocVenta._Addons[PORTALCLI._NombreAddOn])._lNoValidarSoloLectura = true;
                    // Only the flag, a stamp reset and a refresh take place here; the recorded
                    // state stays as it was.
                    ActualizaStamps(ExtensionAsientos.Estado.SinRegistro);
                    lDocVenta._Refresh(false);
                }
            }
            else if (toParam._Mensaje.IndexOf(lcMensajeDesmarcar) >= 0 &&
                     toParam._Mensaje.IndexOf(lcProceso) >= 0)
            {
                // si se ha contestado que si, modificamos el valor del flag temporal.
                if (toParam._DialogResult == DialogResult.OK)
                {
                    ((ExtensionFacturaVenta)lDocVenta._Addons[PORTALCLI._NombreAddOn])._lNoValidarSoloLectura = true;
                    // Drops the recorded state instead of changing it, then resets the stamps and
                    // refreshes.
                    loExtension?._RemoveEstado();
                    ActualizaStamps(ExtensionAsientos.Estado.SinRegistro);
                    lDocVenta._Refresh(false);
                }
            }
        }

        
        /// <summary>
        /// Called from _Init. The btContabilizarFactura lookup is kept through the wider ewbutton
        /// field type.
        /// </summary>
        private void FindControls()
        {
            _oButtonDescontabilizarFactura = _FindControl<brinoria.docsven.btContabilizarFactura>();
            _oButtonBorrar = _FindControl<btDocBorrar>();
            _obtFacturarAlbaranVenta = _FindControl<btFacturarAlbaranVenta>();
        }
        #endregion

        #region Suscripcion de Eventos
        
        private void SubscripcionEventos()
        {
        }
       
        private void FormDocVentaTpvPortalCli_Disposed(object sender, EventArgs e)
        {
            Dispose();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clears the host reference after base cleanup. Later calls to GetEstado then report
        /// SinRegistro, and both message hooks return early.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            _oFrmDocVentaTpv = null;
        }
        #endregion
    }
}
