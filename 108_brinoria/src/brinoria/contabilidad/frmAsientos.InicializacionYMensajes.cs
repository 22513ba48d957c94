/*
 * Sets up the journal-entry (asiento) form and tells the user about the entry's error message and
 * incidents. _Inicializar_Form optionally adopts a given entry object and passes it to
 * _Constructor_Base. It then either starts a new document or loads the controls from the existing
 * number, and finally wires events, buttons, the browse control and the caption. The subscription
 * helpers detach before they attach, and the refresh handler copies date or operation changes from
 * the document back into controls. The two message methods act only when the entry has a number
 * greater than zero and build their text from the entry's three incidence lists.
 */
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones;
using brinoria.contabilidad.UserControls;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.contabilidad
{
    public partial class frmAsientos : FormBaseDocumento
    {
        // Punto de entrada - Refrescar entrada de formulario
        private void _Inicializar_Form(IAsientos toAsiento = null)
        {
            this._Pantalla = "ASIENTO";
            // The checkbox starts from the _lFechaAsiento flag, which controls reuse of the
            // previous entry's date.
            this.chkUltimaFecha.Checked = this._lFechaAsiento;
            this._ToolTip.SetToolTip(this.chkUltimaFecha, "Utilizar fecha del asiento anterior");

            #region Instanciar Documento

            // When no entry is passed, the one already held in _oAsiento is kept, so it must be
            // set beforehand because the code below dereferences it.
            if (toAsiento != null)
            {
                this._oAsiento = toAsiento;
                // Back-reference that lets the entry object reach this form.
                this._oAsiento._oForm = this;
                this.ValidateOrigenAsiento();
            }

            this._Constructor_Base(this._oAsiento);
            // Number zero marks an unsaved entry, and any other value loads an existing one.
            if (this._oAsiento._Numero == 0)
            {
                // Nuevo documento
                this._Nuevo_Documento();
            }
            else
            {
                // The number is set before the controls are refreshed from the entry.
                this.txtNumero._Numero = this._oAsiento._Numero;
                this._Refrescar_Controles(null);
                this.RefrescarEstadoDocumento(EstadosDocumento.HayDocumento);
                this.ConfigurarColumnasDivisa();
            }

            this.evaluarVisibilidadPredefinidos();

            // Runs after the entry is settled, so the handlers attach to the object the form
            // finally uses.
            this.SuscripcionEventosObjetoAsiento();

            this.ucDocumentoAsociado.Visible_btAsociarDocumento(true);
            this.ucDocumentoAsociado.Visible_btBorrarDocumento(true);

            // The browse control works on the same entry instance as the form.
            this.btBrowAsientos1._Documento = this._oAsiento;

            //Guardamos el título de origen para poner sólo lectura en caso de que se quiera
            this._cText = this.Text.Trim();
            this.RefrescarCaption();
            #endregion
        }

        private void SuscripcionEventosObjetoAsiento()
        {
            // Detaching first means repeated calls never leave a handler attached twice, which
            // would make every refresh run twice.
            this.CancelarSuscripcionEventosObjetoAsiento();
            ((Asientos)this._oAsiento)._Refresco_Objecto_Visual += FrmAsientos__Refresco_Objecto_Visual;
            ((Asientos)this._oAsiento)._oPatrones.__RefreshAccionAsiento += FrmAsientos___RefreshAccionAsiento;
        }

        private void CancelarSuscripcionEventosObjetoAsiento()
        {
            // Tolerates a form that has no entry yet.
            if (this._oAsiento != null)
            {
                ((Asientos)this._oAsiento)._Refresco_Objecto_Visual -= FrmAsientos__Refresco_Objecto_Visual;
                ((Asientos)this._oAsiento)._oPatrones.__RefreshAccionAsiento -= FrmAsientos___RefreshAccionAsiento;
            }
        }

        private void RefrescarCaption()
        {
            // Restores the saved base title so suffixes do not pile up across calls, e.g. "Asiento
            // (Sólo lectura)" goes back to "Asiento" before the suffix is re-evaluated.
            if (this.Text != this._cText && !string.IsNullOrWhiteSpace(this._cText))
            {
                this.Text = this._cText;
            }

            // An entry that is read-only but still modifiable suppresses the read-only suffix.
            var lAsiento_SoloLectura_Modificable = false;
            if (this._oAsiento != null)
            {
                lAsiento_SoloLectura_Modificable = ((Asientos)this._oAsiento)._Asiento_SoloLectura_Modificable;
            }

            switch (this._NivelAcceso)
            {
                case _TiposAccesosPantalla.SoloLectura:
                    // The Contains check avoids a duplicate suffix when the restore above was
                    // skipped because _cText was blank.
                    if (!this.Text.Contains("Sólo lectura") && !lAsiento_SoloLectura_Modificable)
                    {
                        this.Text = this.Text + " (Sólo lectura)";
                    }
                    break;
                // The subscription-cancelled suffix does not depend on the modifiable flag.
                case _TiposAccesosPantalla.BajaSuscripcion:
                    if (!this.Text.Contains("Baja suscripción"))
                    {
                        this.Text = this.Text + " (Baja suscripción)";
                    }
                    break;
                default:
                    // For other access levels the suffix depends only on the entry's own read-only
                    // state.
                    if (this._oAsiento != null && this._oAsiento._Solo_Lectura && !this.Text.Contains("Sólo lectura") && !lAsiento_SoloLectura_Modificable)
                    {
                        this.Text = this.Text + " (Sólo lectura)";
                    }
                    break;
            }
        }

        /// <summary>
        /// Receives the changed property's name, and only "_Fecha" and "_Operacion" are acted on,
        /// so other names are ignored.
        /// </summary>
        private void FrmAsientos__Refresco_Objecto_Visual(object sender, string tcNombrePropiedad)
        {
            if (tcNombrePropiedad == "_Fecha")
            {
                this.txtFecha.Value = this._oDocumento._Fecha;
                // _OldValue is set to the same date so the control's stored previous value matches
                // what was just loaded.
                this.txtFecha._OldValue = this._oDocumento._Fecha;
                this.txtFecha.Focus();
            }
            else if (tcNombrePropiedad == "_Operacion")
            {
                EstablecerOperacion(this._oDocumento._Operacion);
            }
        }

        private void evaluarVisibilidadPredefinidos()
        {
            // The predefined-entries panel shows only when producto is 1 or higher.
            this.ewFlowPredefinidos.Visible = this.producto >= 1;
        }

        /// <summary>
        /// Returns true only when a message was actually shown.
        /// </summary>
        private bool PresentarMensajeError(bool tlNuevo_Documento = false)
        {
            var llResultado = false;

            if (this._oAsiento._Numero > 0 && !string.IsNullOrWhiteSpace(this._oAsiento._Mensaje_Error))
            {
                this._MessageBox(this._oAsiento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK);
                // Clearing the message stops the same warning from appearing again on the next
                // call.
                this._oAsiento._Mensaje_Error = string.Empty;
                llResultado = true;
            }

            return llResultado;
        }

        /// <summary>
        /// Returns true when blocking or advisory incidents were shown, or when the user chose to
        /// review non-blocking ones, and false otherwise, including for entries numbered 0.
        /// </summary>
        private bool PresentarMensajeErrorIncidencias()
        {
            if (this._oAsiento._Numero > 0)
            {
                var lcMensaje = string.Empty;
                var llMensajeIncidencias = false;

                if (this._oAsiento._IncidenciasBloqueantes != null && this._oAsiento._IncidenciasBloqueantes.Count > 0)
                {
                    llMensajeIncidencias = true;
                    // The heading follows the count: two errors give the plural "errores", one
                    // gives the singular.
                    if (this._oAsiento._IncidenciasBloqueantes.Count > 1)
                    {
                        lcMensaje += "Para abandonar el asiento revise los siguientes errores:";
                    }
                    else
                    {
                        lcMensaje += "Para abandonar el asiento revise el siguiente error:";
                    }

                    foreach (var lcMensaje_Incidencia in this._oAsiento._IncidenciasBloqueantes)
                    {
                        // Each incident goes in its own paragraph, trimmed.
                        lcMensaje += Environment.NewLine + Environment.NewLine + " - " + lcMensaje_Incidencia.Trim();
                    }
                }

                if (this._oAsiento._IncidenciasBloqueantesAdvert != null && this._oAsiento._IncidenciasBloqueantesAdvert.Count > 0)
                {
                    llMensajeIncidencias = true;
                    // This section always begins with two line breaks, even when no blocking
                    // section precedes it.
                    lcMensaje += Environment.NewLine + Environment.NewLine + "Para abandonar el asiento necesita informar:";
                    foreach (var lcMensaje_Incidencia in this._oAsiento._IncidenciasBloqueantesAdvert)
                    {
                        lcMensaje += Environment.NewLine + Environment.NewLine + " - " + lcMensaje_Incidencia.Trim();
                    }
                }

                if (this._oAsiento._IncidenciasNoBloqueantes != null && this._oAsiento._IncidenciasNoBloqueantes.Count > 0)
                {
                    // The separator is added only when an earlier section already wrote text.
                    if (llMensajeIncidencias)
                    {
                        lcMensaje += Environment.NewLine + Environment.NewLine;
                    }
                    if (this._oAsiento._IncidenciasNoBloqueantes.Count > 1)
                    {
                        lcMensaje += "Se han detectado las siguientes incidencias:";
                    }
                    else
                    {
                        lcMensaje += "Se ha detectado la siguiente incidencia:";
                    }

                    foreach (var lcMensaje_Incidencia in this._oAsiento._IncidenciasNoBloqueantes)
                    {
                        lcMensaje += Environment.NewLine + Environment.NewLine + " - " + lcMensaje_Incidencia.Trim();
                    }

                    // The review question is added only when non-blocking incidents are the whole
                    // message, which selects the Yes/No box below.
                    if (!llMensajeIncidencias)
                    {
                        if (this._oAsiento._IncidenciasNoBloqueantes.Count > 1)
                        {
                            lcMensaje += Environment.NewLine + Environment.NewLine + "¿Desea revisar las incidencias?";
                        }
                        else
                        {
                            lcMensaje += Environment.NewLine + Environment.NewLine + "¿Desea revisar la incidencia?";
                        }
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcMensaje))
                {
                    if (llMensajeIncidencias)
                    {
                        // The icon is Warning only when advisory items exist with no blocking
                        // errors, and Error otherwise.
                        this._MessageBox(lcMensaje, MessageBoxButtons.OK, (this._oAsiento._IncidenciasBloqueantes == null || this._oAsiento._IncidenciasBloqueantes.Count == 0) && this._oAsiento._IncidenciasBloqueantesAdvert != null && this._oAsiento._IncidenciasBloqueantesAdvert.Count > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Error, MessageBoxDefaultButton.Button2, DialogResult.OK);
                    }
                    else if (this._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) ==
                        DialogResult.Yes)
                    {
                        // Answering Yes counts as handled and moves focus to the first grid line
                        // (index 0).
                        llMensajeIncidencias = true;
                        this.FocusGridLineas(0);
                    }
                    // The pending error message is cleared whichever box was shown.
                    this._oAsiento._Mensaje_Error = string.Empty;

                    // The additional data dialog opens only when advisory incidents are present
                    // and the other two lists are empty.
                    if ((this._oAsiento._IncidenciasBloqueantes == null || this._oAsiento._IncidenciasBloqueantes.Count == 0) && (this._oAsiento._IncidenciasNoBloqueantes == null || this._oAsiento._IncidenciasNoBloqueantes.Count == 0) && this._oAsiento._IncidenciasBloqueantesAdvert != null && this._oAsiento._IncidenciasBloqueantesAdvert.Count > 0)
                    {
                        var llAbrirBloqueantesAdvert = true;

                        // A single advisory item whose lowercased text contains both phrases keeps
                        // the dialog closed.
                        if (this._oAsiento._IncidenciasBloqueantesAdvert.Count == 1)
                        {
                            if (this._oAsiento._IncidenciasBloqueantesAdvert.Count(s => s.ToLower().Contains("imposible contabilizar factura") && s.ToLower().Contains("no se corresponde al ejercicio activo")) > 0)
                            {
                                llAbrirBloqueantesAdvert = false;
                            }
                        }
                        if (llAbrirBloqueantesAdvert)
                        {
                            // The flag is true only while DatosAdicionalesSII_Click runs and is
                            // reset right after it.
                            this._oAsiento._lbIncidenciasBloqueantesAdvert = true;
                            this.DatosAdicionalesSII_Click(null, null);
                            this._oAsiento._lbIncidenciasBloqueantesAdvert = false;
                        }
                    }
                }
                else
                {
                    // With no incident text, this falls back to the plain error message, and its
                    // result is ignored, so the method returns false.
                    this.PresentarMensajeError();
                }

                return llMensajeIncidencias;
            }

            return false;
        }
    }
}
