using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.perfiles.Forms;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.docscompra.Forms;

using brinoria.formul;

using gardenix.portalcli.Negocio.Mantes;
using gardenix.portalcli.Negocio.Documentos;

namespace gardenix.portalcli.Visual.UserControls
{
    /// <summary>
    /// Componente para gestionar el boton Opciones de la factura o ticket.
    /// </summary>
    public class btOpcionesFacturaTicketPortalCli : AddonBotonMenuDoc
    {
        /// <summary>
        /// When null, PreguntaUsuario uses the standard message box. The IAsientos and parameterless
        /// constructors leave it null.
        /// </summary>
        protected IFormBase _oForm = null;
        public btOpcionesFacturaTicketPortalCli(IAsientos toAsiento)
        {
            // This constructor builds no menu, so no options exist until CargarMenu runs.
            _Documento = toAsiento;
        }

        public btOpcionesFacturaTicketPortalCli() : base() { }

        /// <summary>
        /// A list that is not an IFormBase leaves _oForm null, and PreguntaUsuario then uses the
        /// standard message box on click.
        /// </summary>
        public btOpcionesFacturaTicketPortalCli(string tcTitulo, IListasPreviasDocumento toFormBase)
        {
            if (toFormBase is IFormBase) _oForm = (IFormBase)toFormBase;
            CargarMenu(tcTitulo);
        }

        public btOpcionesFacturaTicketPortalCli(string tcTitulo, IFormBase toFormBase)
        {
            _oForm = toFormBase;
            CargarMenu(tcTitulo);
        }

        /// <summary>
        /// Builds the three invoice options. Only the first title comes from the caller, and the
        /// others are fixed.
        /// </summary>
        private void CargarMenu(string tcTitulo)
        {
            //Nombre del botón al que se muestra el menú contextual.
            _Menu = "ewBotonOpciones1";

            //Titulo del menú.
            _TituloMenu = "Mi Asesoría";

            //Nombre del componente
            Name = "btOpcionesFacturaTicketPortalCli";

            // Clearing first keeps the options from being duplicated if the menu is loaded again.
            _OpcionesMenu.Items.Clear();

            //Modificar factura y enviar al despacho
            ToolStripItem Opcion1 = _OpcionesMenu.Items.Add(tcTitulo);
            Opcion1.Name = "ewtoolstripModificarFacturaEnviarDespacho";
            Opcion1.BackColor = System.Drawing.SystemColors.Menu;
            Opcion1.Enabled = true;

            Opcion1.Click += new System.EventHandler(ewtoolstripDocModificarFacturaEnviar_Click);
            _OpcionesMenu.Items.Add(Opcion1);

            //Modificar factura y no enviar al despacho
            Opcion1 = _OpcionesMenu.Items.Add("Modificar factura y no enviar al despacho");
            Opcion1.Name = "ewtoolstripModificarFacturaNoEnviarDespacho";
            Opcion1.BackColor = System.Drawing.SystemColors.Menu;
            Opcion1.Enabled = true;

            Opcion1.Click += new System.EventHandler(ewtoolstripDocModificarFacturaNoEnviar_Click);
            _OpcionesMenu.Items.Add(Opcion1);

            //Desmarcar como exportada
            Opcion1 = _OpcionesMenu.Items.Add("Desmarcar como exportada");
            Opcion1.Name = "ewtoolstripDesmarcarExportada";
            Opcion1.BackColor = System.Drawing.SystemColors.Menu;
            Opcion1.Enabled = true;

            Opcion1.Click += new System.EventHandler(ewtoolstripDesmarcarExportada_Click);
            _OpcionesMenu.Items.Add(Opcion1);
        }

        /// <summary>
        /// The handlers only supply text and title. All shared behaviour is in PreguntaUsuario.
        /// </summary>
        private void ewtoolstripDocModificarFacturaEnviar_Click(object sender, EventArgs e)
        {
            string lcMsg = "Si continua con el proceso se marcará la factura como modificada, recuerde informar a su despacho que ha modificado la factura y enviar la modificación marcando la opción ‘Incluir datos modificados anteriores a fechas definidas’ en el proceso de Exportación a Sage Despachos.";
            string lcMsgTitle = "Modificar factura y enviar al despacho";
            PreguntaUsuario(lcMsg, lcMsgTitle);
        }

        private void ewtoolstripDocModificarFacturaNoEnviar_Click(object sender, EventArgs e)
        {
            string lcMsg = "Si continua con el proceso podrá modificar la factura, pero dicha modificación no se enviará a su despacho al ejecutar proceso de Exportación a Sage Despachos. ";
            string lcMsgTitle = "Modificar factura y no enviar al despacho";
            PreguntaUsuario(lcMsg, lcMsgTitle);
        }

        private void ewtoolstripDesmarcarExportada_Click(object sender, EventArgs e)
        {
            string lcMsg = "Si continua con el proceso se desmarcará el documento como exportado, por lo que si ejecuta el proceso de Exportación a Sage Despachos y la fecha de contabilización del documento está incluida dentro de las fechas inicio y fin definidas en el proceso se enviará a su despacho. ";
            string lcMsgTitle = "Desmarcar factura como exportada";
            PreguntaUsuario(lcMsg, lcMsgTitle);
        }

        /// <summary>
        /// Método que presenta la pregunta que se ha de contestar del botón el clicado.
        /// </summary>
        /// <param name="lcMsg">Mensaje a mostrar.</param>
        /// <param name="lcTitulo">Titulo del mensaje.</param>
        private void PreguntaUsuario(string lcMsg, string lcTitulo)
        {
            // An invoice that was never exported gets only a warning and no question, whichever
            // option was picked.
            if(ObtenerEstado() == ExtensionAsientos.Estado.SinRegistro)
            {
                // Replaces the caller's message so all three options show the same warning.
                lcMsg = "Factura no exportada a Sage Despachos.";
                if (_oForm == null)
                    brinoria.functions.FUNCTIONS._MessageBox(lcMsg, lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                else
                    _oForm._MessageBox(lcMsg, lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            } else { 
                // Custom captions are keyed by Yes/No while the dialog uses OK/Cancel buttons,
                // matching the journal-entry menu items.
                System.Collections.Generic.Dictionary<eBotonesMessagebox, string> lcBtnTxt = new System.Collections.Generic.Dictionary<eBotonesMessagebox, string>();
                lcBtnTxt.Add(eBotonesMessagebox.Yes, "Continuar");
                lcBtnTxt.Add(eBotonesMessagebox.No, "Cancelar");
                _oForm._MessageBox(lcMsg, lcTitulo, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, lcBtnTxt);
            }
        }

        /// <summary>
        /// Método que obtiene el estado de exportación a sage despachos de la factura.
        /// </summary>
        /// <returns>Estado de la factura</returns>
        private ExtensionAsientos.Estado ObtenerEstado()
        {
            // Any form other than a point-of-sale sales document or a purchase invoice keeps
            // SinRegistro, so it always gets the warning.
            ExtensionAsientos.Estado Opcion = ExtensionAsientos.Estado.SinRegistro;
            // Indexes _Addons directly, assuming the add-on's extension is registered on the
            // document.
            if (_oForm is frmDocVentaTpv)
                Opcion = ((ExtensionFacturaVenta)((obveVanFRA)((frmDocVentaTpv)_oForm)._Documento)._Addons[PORTALCLI._NombreAddOn])._Estado;
            else if (_oForm is frmDocCompraFactura)
                Opcion = ((ExtensionFacturaCompra)((ewDocCompraFACTURA)((frmDocCompraFactura)_oForm)._Documento)._Addons[PORTALCLI._NombreAddOn])._Estado;
                
            return Opcion;
        }
    }
}
