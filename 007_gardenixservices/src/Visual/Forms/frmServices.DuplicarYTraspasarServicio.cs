/*
 * Handles the service form's toolbar and menu actions: showing notes, opening the generate menu,
 * viewing the document, editing cash-customer data, duplicating the service and moving it to
 * another company. Most handlers first check that a document is on screen and, where needed, that
 * the header has its minimum data. They then delegate to the services business object or
 * _oDocumento. Cash-customer fields inside txtClienteDocVen1 are repainted each time the base form
 * refreshes its controls. After a successful transfer the form resets itself to enter a new
 * document.
 */
namespace gardenix.services.Visual.Forms
{
    using gardenix.services.Negocio.Documentos;
    using brinoria.db;
    using brinoria.docsven.UserControls;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.formul.Forms;
    using brinoria.functions;
    using brinoria.objetos;
    using brinoria.txtbox.UserControls;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmServices : FormBaseDocumento
    {
        /// <summary>
        /// Evento que muestra la ventana de observaciones del Documento
        /// </summary>
        private void btObserva_Click(object sender, EventArgs e)
        {
            // The null check must come first, because reading _Numero on a null document would
            // throw.
            if (_oDocumento == null)
                return;

            // A blank number means no saved document is shown, so there are no notes to open.
            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                FUNCTIONS._MessageBox("Para poder continuar debe haber un documento en pantalla.", "¡Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            _Observaciones_Documento();
        }

        private void lbEnUso_Load(object sender, EventArgs e)
        {
        }    

        private void ewbuttonGenerar_Click(object sender, EventArgs e)
        {
            // Without the minimum header data, the handler stops here and the generate menu is
            // never shown.
            if (!services._Cabecera_Minima())
            {
                FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // Starts from the button's location converted to screen coordinates, then adds the
            // parent and grandparent offsets and the button height so the menu appears below the
            // button.
            Point loPt = this.PointToScreen(ewbuttonGenerar.Location);
            loPt.Offset(ewbuttonGenerar.Parent.Parent.Left + ewbuttonGenerar.Parent.Left, ewbuttonGenerar.Parent.Parent.Top + ewbuttonGenerar.Parent.Top + ewbuttonGenerar.Height);

            // When a sales quote already exists, the quote item switches to viewing it and the
            // itemised option is hidden. Otherwise both generate options are offered.
            if(services._ExistePresuven())
            {
                _oMenuGenerar.Items["presuven"].Text = "Ver presupuesto de venta";
                _oMenuGenerar.Items["presuven"].ToolTipText = "Ver presupuesto relacionado con el servicio";

                _oMenuGenerar.Items["presuvendesglosado"].Visible = false;
            }
            else
            {
                _oMenuGenerar.Items["presuven"].Text = "Presupuesto de venta";
                _oMenuGenerar.Items["presuven"].ToolTipText = "Generar presupuesto a partir del servicio";

                _oMenuGenerar.Items["presuvendesglosado"].Visible = true;          }
   
            _oMenuGenerar.Show(loPt);
        }

        private void visualizarDocumento(object sender, EventArgs e)
        {
            services._Documento_show(-1);

            this._Refresh();
        }

        private void visualizarDatosContado(object sender, EventArgs e)
        {
            // Cash data needs both a shown document and a customer code, checked in that order.
            if (string.IsNullOrWhiteSpace(services._Numero))
            {
                _MessageBox("No se está mostrando ningún documento.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (string.IsNullOrWhiteSpace(txtCli._Codigo))
            {
                _MessageBox("No se está mostrando ningún cliente.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The customer is loaded only for this check and is disposed at the end of the using
            // block.
            using (brinoria.cliente.Cliente cliente = new brinoria.cliente.Cliente(txtCli._Codigo))
            {
                // The customer code held in lcClivarios is accepted even when it is not flagged as
                // a cash customer.
                if (!cliente._Es_Contado() && cliente._Codigo != this.lcClivarios)
                {
                    _MessageBox("El cliente " + cliente._Codigo + " no es un cliente al contado.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            services._DatosContado._Show();

            // The cash-data dialog may change the service's customer, so the customer box is
            // resynchronised before the fields are repainted.
            if (this.services._Cliente != txtCli._Codigo)
            {
                txtCli._Codigo = this.services._Cliente;
            }

            this.RefrescarDatosContado();
        }

        public void RefrescarDatosContado()
        {
            // Looks up a text box by name anywhere inside the customer control. If no control has
            // that name, it does nothing.
            void SetContadoText(string ewtextboxname, string text)
            {
                ewtextbox lewtextbox = (ewtextbox)txtClienteDocVen1.__FindControlRecursive(ewtextboxname);
                if (lewtextbox != null)
                {
                    lewtextbox.Text = text;
                }
            }

            // Fields are filled only when cash data exists. Otherwise whatever the boxes already
            // show is left as it is.
            if (services._DatosContado != null && services._DatosContado._Existe)
            {
                SetContadoText("ewtextboxCIF", services._DatosContado._Cif);
                SetContadoText("ewtextboxNombre", services._DatosContado._Nombre);
                SetContadoText("ewtextboxDireccion", services._DatosContado._Direccion);
                SetContadoText("ewtextboxCPostal", services._DatosContado._CodPost);
                SetContadoText("ewtextboxPoblacion", services._DatosContado._Poblacion);
                SetContadoText("ewtextboxProvincia", services._DatosContado._Provincia);
                SetContadoText("ewtextboxTelefono", services._DatosContado._Telefono);

                // The email is shown through a txtEmail control's _Web property rather than a
                // plain text box.
                txtEmail lewbuttonEmail = (txtEmail)this.txtClienteDocVen1.__FindControlRecursive("txtEmail1");
                if (lewbuttonEmail != null)
                {
                    lewbuttonEmail._Web = services._DatosContado._Email;
                }
            }
        }

        protected override void _Refrescar_Controles(Dictionary<string, object> toClaves = null)
        {
            // The cash fields are repainted before the base refresh runs.
            RefrescarDatosContado();

            base._Refrescar_Controles(toClaves);
        }

        private void duplicarServicio(object sender, EventArgs e)
        {
            // The copy is preset with the current date and the same customer, and the customer
            // checkbox is hidden.
            frmDuplicarDocumento loDuplicar = new frmDuplicarDocumento();
            loDuplicar._Documento = this._Documento;
            loDuplicar._VisualizarCheckBoxCliente = false;
            loDuplicar._Fecha = DateTime.Now;
            loDuplicar._Cliente = this._Documento._Cliente;

            loDuplicar._ShowDialog();
        }

        private void traspasarServicio(object sender, EventArgs e)
        {
            string serieOriginal = "";
            frmSeleccionEmpresa loSeleccionEmpresa = new frmSeleccionEmpresa();

            // The form counts as editing unless it holds a document and its maintenance state is
            // showing a record. For example, a new, unsaved entry blocks the transfer.
            var enEdicion = (_EstadoDocumento != EstadosDocumento.HayDocumento || _ewMante._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro);
            if ((enEdicion || string.IsNullOrWhiteSpace(_oDocumento._Codigo)))
            {
                FUNCTIONS._MessageBox("Para traspasar hay que mostrar algun servicio.",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1,
                    DialogResult.OK, true, "");
                return;
            }

            if (!services._Cabecera_Minima())
            {
                FUNCTIONS._MessageBox("Es obligatorio informar el texto del problema para continuar.",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1,
                    DialogResult.OK, true, "");
                return;
            }

            // The document is saved first. Because && short-circuits, the company picker opens
            // only if the save succeeds, and it fills serieOriginal by reference.
            if (_oDocumento._Save() && loSeleccionEmpresa.__ShowDialog(ref serieOriginal) == DialogResult.OK)
            {
                if (_oDocumento._TraspasarDeEmpresa(serieOriginal))
                {
                    // After the transfer, the previous customer and technician values are cleared
                    // and the series is reset to the default letter. A blank document is then
                    // started, and the form's state, bindings, locks, notes and delivery-note
                    // label are set for new entry.
                    _clienteAnt = "";
                    _tec_outAnt = "";
                    txtSerie._Codigo = (string)Documento._LetraPorDefecto();
                    Documento._Letra = txtSerie._Codigo;
                    _oDocumento._New();
                    New();

                    _EstadoDocumento = EstadosDocumento.EntrandoNuevo;
                    _ewMante._Estado = ewMante._EstadosMantenimiento.Ninguno;
                    _Binding();
                    _Bloquear_Controles();
                    _Refrescar_Observaciones();
                    _RefrescarLabelAlbaran();
                    return;
                }

                // This message appears only when the transfer itself fails. A failed save or a
                // cancelled picker ends the handler silently.
                FUNCTIONS._MessageBox("No se han podido actualizar las tablas. No se ha traspasado el servicio",
                    "Traspasar servicio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
