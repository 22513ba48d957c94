/*
 * A toolbar button that opens a per-customer document lookup and loads the chosen delivery note or
 * ticket into the bound document. Assigning _Documento rewires the button's Click handlers. For
 * delivery notes, a two-entry context menu is attached; for anything else, the click goes straight
 * through. When the lookup form returns, GestionFormularioRetorno resolves the company, checks the
 * chosen document, unloads the current one and loads the new one, then raises _Click_After.
 */
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.docventatpv.Forms;
using System.Drawing;
using brinoria.formul;
using brinoria.functions;

namespace brinoria.botones
{
    public partial class btAlbaVenta : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Handlers receive the flag by reference, so a value they set is visible to whoever raises
        /// the event.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        /// <summary>
        /// Raised at the end of GestionFormularioRetorno, even when nothing was loaded, but not
        /// when the document check reports an error.
        /// </summary>
        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;

        /// <summary>
        /// Members such as _TipoDocumento or _Save are resolved at run time because the value is
        /// dynamic. The setter rebuilds the click wiring every time.
        /// </summary>
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; _Documento_Set(); }
        }
        private object _oDocumento;
        public string _Cliente;
        public string _Divisa;
        public bool _Visible;

        public btAlbaVenta()
        {
            //Image
            this.Image = (Image)brinoria.images.Properties.Resources.VentasUlt_32x32;
            //Text a mostrar
            this.Text = "Últimas ventas";

            _ControlTerminalSeguridad = true;
        }

        private void _Documento_Set()
        {
            // Both handlers are detached first so that reassigning the document never stacks
            // duplicate subscriptions. Removing a handler that is not attached does nothing.
            Click -= btAlbaVentaMenu_Click;
            Click -= btAlbaVenta_Click;
            CrearMenuContextual();
        }
		
		public void CrearMenuContextual()
		{
            // A null document, or any type other than a delivery note, falls through to the plain
            // click handler.
            if (_Documento != null && _Documento._TipoDocumento == eTipoDocumento.AlbaranVenta)
            {
                ContextMenuStrip menuC = new ContextMenuStrip();

                ToolStripMenuItem menuUlt = new ToolStripMenuItem {
                    Name = "UltimasVentas",
                    Text = "Últimas ventas del cliente",
                    Tag = "UltimasVentas"
                };
                menuUlt.Click += btAlbaVenta_Click;

                ToolStripMenuItem menuHist = new ToolStripMenuItem {
                    Name = "Historico",
                    Text = "Histórico de ventas",
                    Tag = "Historico"
                };
                menuHist.Click += (sender, args) => EjecutarNormal();

                // Histórico is added first, so it appears above the customer's latest sales.
                menuC.Items.Add(menuHist);
                menuC.Items.Add(menuUlt);

                // Replaces any menu built by an earlier assignment.
                ContextMenuStrip = menuC;
                Click += btAlbaVentaMenu_Click;
            }
            else
            {
                Click += btAlbaVenta_Click;
            }
        }

        private void EjecutarNormal()
        {
            // Only a document that already has a number is saved before the lookup opens.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                _Documento._Save();
            }

            // Tickets are blocked when a cash register variable is set and the company TPV
            // configuration restricts viewing to that register.
            if ((_Documento._TipoDocumento == eTipoDocumento.Ticket) && !string.IsNullOrWhiteSpace(Convert.ToString(global.EW_GLOBAL._GetVariable("wc_cajatpv")).Trim()) && global.EW_GLOBAL._Empresa._ConfigTPV._SoloVerTicketsCaja)
            {
                FUNCTIONS._MessageBox("La configuración del TPV no permite esta opción." + Environment.NewLine + "Si desea utilizar esta opción desactive la opción de Solo ver tickets por caja.",
                    "Atención", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, (FormBase)FindForm());
                return;
            }

            frmDocumentosAlbaranesPorCliente frm = _Open_Net();

            GestionFormularioRetorno(frm);
        }

        /// <summary>
        /// A null form skips loading but still raises _Click_After.
        /// </summary>
        protected void GestionFormularioRetorno(frmDocumentosPorCliente toForm)
        {
            if (toForm != null)
            {
                string empresa = toForm._Empresa;
                string numero = toForm._Numero;
                string letra = toForm._Letra;

                // Falls back to the global company variable when the form returns no company.
                if (string.IsNullOrWhiteSpace(empresa))
                {
                    empresa = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_empresa"));
                }

                if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(numero))
                {
                    // Index 9 decides the type, so numero needs at least ten characters or
                    // Substring throws. For example, a ten-character number ending in "T" gives
                    // TICKET.
                    string tipoDocumento = numero.Substring(9, 1) != "T" ? "ALBAVEN" : "TICKET";
                    string serie = letra + numero;

                    bool isDocumentoTratadoConError;
                    FUNCTIONS._ControlesCargaDocumentoVentaConCabeceraSinLineas(tipoDocumento, serie, out isDocumentoTratadoConError);

                    // A failed check leaves the current document untouched.
                    if (isDocumentoTratadoConError)
                        return;

                    //Solo se realizarán estas operaciones si tenemos empresa y número, i.e. estamos seguros que se ha abierto el documento
                    if (_Documento._Documento_Vacio())
                    {
                        // Deletes the header of an empty document so that no blank header remains
                        // once another document is loaded.
                        _Documento._Borrar_Capsalera();
                    }

                    //Descargar documento
                    _Documento._DescargarDatos();

                    //Inicializar documento
                    _Documento._Load(empresa, numero, letra);
                }
            }

            if (_Click_After != null) _Click_After();
        }
    }
}
