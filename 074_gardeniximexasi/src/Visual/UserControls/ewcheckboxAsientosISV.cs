using brinoria.contabilidad;
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.formul;

namespace gardenix.imexasi.Visual.UserControls
{
    /// <summary>
    /// Clase que genera un control tipo checkbox en la pantalla de tipos de asientos.
    /// </summary>
    public class ewcheckboxAsientosISV : ewcheckbox
    {
        private Asientos asiento;                   // Objeto de tipo Asiento

        private frmAsientosTipo frmasientostipo;    // Objeto de tipo formulario

        private ewbutton btDocAceptar;              // Control tipo button del botón Aceptar

        private ewbutton btDocCancelar;             // Control tipo button del botón Cancelar

        private ewbutton btDocSalir;                // Control tipo button del botón Salir

        /// <summary>
        /// Constructor por parámetros
        /// </summary>
        /// <param name="frmasitipo"></param>
        public ewcheckboxAsientosISV(frmAsientosTipo frmasitipo)
        {
            asiento = frmasitipo._Asiento;
            frmasientostipo = frmasitipo;

            // The check box state is not kept in settings. It always comes from the entry.
            _GuardarEnSettings = false;
            _OpcionConfiguracion = "";
            _PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            _PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);

            this.AutoSize = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Location = new System.Drawing.Point(13, 7);
            this.Name = "ewcheckISV";
            this.Size = new System.Drawing.Size(104, 21);
            this.TabIndex = 0;
            this.Text = "Asiento exportado";
            this.UseVisualStyleBackColor = true;
            // Checked is set before the handler is subscribed, so loading the initial value never
            // triggers the refusal message.
            Checked = asiento._ISV;
            CheckedChanged += EwcheckISV_CheckedChanged;
            // The decision to clear the exported mark is deferred until the form closes, when its
            // DialogResult is known.
            frmasitipo.FormClosed += Frmasientostipo_FormClosed;
            EnabledChanged += EwcheckboxAsientosISV_EnabledChanged;

            GetControls();
        }

        #region Metodos privados
        /// <summary>
        /// Busca los botones de la pantalla y los asigna a la variable correspondiente.
        /// </summary>
        private void GetControls()
        {
            // Each button is only hooked if a control with that name exists and is an ewbutton.
            // Otherwise its field stays null.
            Control buttonAceptar = frmasientostipo._FindControl("btDocAceptar1");
            if (buttonAceptar != null && buttonAceptar is ewbutton)
            {
                btDocAceptar = (ewbutton)buttonAceptar;
                btDocAceptar.EnabledChanged += BtDocAceptar_EnabledChanged;
            }

            Control buttonCancelar = frmasientostipo._FindControl("btDocCancelar1");
            if (buttonCancelar != null && buttonCancelar is ewbutton)
            {
                btDocCancelar = (ewbutton)buttonCancelar;
                btDocCancelar.EnabledChanged += BtDocCancelar_EnabledChanged;
            }

            Control buttonSalir = frmasientostipo._FindControl("btSalir1");
            if (buttonSalir != null && buttonSalir is ewbutton)
            {
                btDocSalir = (ewbutton)buttonSalir;
                btDocSalir.EnabledChanged += BtDocSalir_EnabledChanged;
            }
        }

        /// <summary>
        /// Habilita o deshabilita los botones de la pantalla correspondiente.
        /// </summary>
        private void EnabledBotons()
        {
            // Each button is unsubscribed before its Enabled or Visible state is changed, so these
            // assignments cannot call this method again. After the first call, later changes to
            // the buttons are no longer corrected.
            btDocAceptar.EnabledChanged -= BtDocAceptar_EnabledChanged;
            btDocAceptar.Visible = true;
            btDocAceptar.Enabled = true;
            btDocCancelar.EnabledChanged -= BtDocCancelar_EnabledChanged;
            btDocCancelar.Visible = true;
            btDocCancelar.Enabled = true;
            btDocSalir.EnabledChanged -= BtDocSalir_EnabledChanged;
            // Salir is hidden while Aceptar and Cancelar stay shown, so the screen can only be
            // left by accepting or cancelling.
            btDocSalir.Visible = false;
            btDocSalir.Enabled = false;
        }
        #endregion

        #region Eventos privados
        /// <summary>
        /// Mantiene habilitado el checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwcheckboxAsientosISV_EnabledChanged(object sender, EventArgs e)
        {
            // The handler unsubscribes itself before forcing Enabled back to true, so that
            // assignment does not re-enter it. As a result, only the first disable of the check
            // box is undone.
            this.EnabledChanged -= EwcheckboxAsientosISV_EnabledChanged;
            this.Enabled = true;
        }

        /// <summary>
        /// Muestra los botones Aceptar y Cancelar y oculta el botón Salir.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDocSalir_EnabledChanged(object sender, EventArgs e)
        {
            EnabledBotons();
        }

        /// <summary>
        /// Muestra los botones Aceptar y Cancelar y oculta el botón Salir.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDocCancelar_EnabledChanged(object sender, EventArgs e)
        {
            EnabledBotons();
        }

        /// <summary>
        /// Muestra los botones Aceptar y Cancelar y oculta el botón Salir.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtDocAceptar_EnabledChanged(object sender, EventArgs e)
        {
            EnabledBotons();
        }

        /// <summary>
        /// Desmarca el asiento como exportado al cerrar la pantalla si se ha desmarcado el checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frmasientostipo_FormClosed(object sender, FormClosedEventArgs e)
        {
            frmAsientosTipo frm = (frmAsientosTipo)sender;
            // The entry is marked as not exported only when the screen is accepted, the stored
            // entry is still marked as exported, and the box has been cleared. Cancelling discards
            // the cleared mark.
            if (frm.DialogResult == DialogResult.OK && asiento._ISV && !Checked)
            {
                if (DialogResult.Yes == frmasientostipo._MessageBox("Al activar la siguiente opción se desmarcará el asiento como exportado." + Environment.NewLine +
                    Environment.NewLine + "¿Desea desmarcar el asiento como exportado?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                {
                    // The flag is changed before saving so the save writes it. The refresh then
                    // reloads the entry.
                    asiento._ISV = false;
                    asiento._Save();
                    asiento._Refresh(false);
                }
            }
        }

        /// <summary>
        /// Comprueba si el asiento está marcado como exportado antes de permitir marcar el checkbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EwcheckISV_CheckedChanged(object sender, EventArgs e)
        {
            // Guards against a form that has no entry loaded.
            if (asiento == null)
                return;

            // Setting the mark by hand on an entry that was never exported is refused. Clearing it
            // is allowed here and confirmed on closing.
            if (!asiento._ISV && Checked)
            {
                frmasientostipo._MessageBox("No se puede marcar esta opción." + Environment.NewLine + Environment.NewLine + "El asiento no ha sido exportado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Resetting Checked raises CheckedChanged again. Because Checked is then false,
                // the check does not fire a second time.
                Checked = false;
            }
        }
        #endregion
    }
}
