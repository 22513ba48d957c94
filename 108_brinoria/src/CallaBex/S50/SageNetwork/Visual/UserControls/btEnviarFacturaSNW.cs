/*
 * A button control for sales invoices opens a context menu of actions against the remote
 * collections service that the messages call "Automatizar cobros": send the invoice, open its
 * invoice or client page, or list its communications. Each menu handler reads the shared inherited
 * _Documento and checks it in the same order before acting: present, an obveVanFRA, numbered and,
 * where required, not empty. It then checks the company link through empresaClienteSincronizados
 * or controlesFactura and only afterwards calls the Negocio business classes. The two protected
 * overrides give the base class the invoice's sync flag and sync state, read from
 * _DatosSincSageNetwork.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.docsven;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
	public class btEnviarFacturaSNW : btEnviarSageNetwork
	{
		/// <summary>
		/// Designer container released in Dispose; it stays null unless something assigns it.
		/// </summary>
		private IContainer components = null;

		#region Métodos
		public btEnviarFacturaSNW() : base()
		{
		}

        /// <summary>
        /// Menu handler for "Enviar factura". It does not call the service directly: it marks the
        /// print object as opened for posting and opens the print flow, so sending happens from
        /// there.
        /// </summary>
        private void enviarFacturaSageNetwork(object sender, EventArgs e)
        {
            if (_Documento == null)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // A non-null document of another type gets the same message as a missing one.
            if (!(_Documento is obveVanFRA))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No hay documento factura de venta presente en pantalla.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // Sending rejects an invoice with no lines; verPaginaClienteSageNetwork skips this
            // check.
            if (_Documento._Documento_Vacio())
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se puede enviar a Automatizar cobros una factura sin líneas.", "Factura de venta",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;

            }
            // Action 1 makes controlesEmpresaClienteSincronizados use EmpresaConectadaSincronizada
            // and picks the "No se puede enviar" text if the check fails.
            if (!empresaClienteSincronizados(1))
                return;
            ((DocPrintVentaFRA)_Documento._DocPrint)._OpenFrom = DocPrintVentaFRA.OpenFrom.Contabilizar;
            _Documento._Show_Print(2);
        }

        /// <summary>
        /// Returns the invoice's _DocumentoEnviadoSageNetwork flag, or false when _Documento is not
        /// an obveVanFRA, including when it is null.
        /// </summary>
        private bool facturaEnviadaSageNetwork()
        {
            bool llEnviada = false;
            if (_Documento is obveVanFRA)
            {
                obveVanFRA lDocumento = (obveVanFRA)_Documento;
                llEnviada = lDocumento._DocumentoEnviadoSageNetwork;
            }
            return llEnviada;
        }

        /// <summary>
        /// Checks the company link for one of three actions (1 send, 2 invoice page, 3 client
        /// page). If the link fails, it shows a message built from the action's prefix plus a
        /// shared explanation and returns false. With any other action value the prefix stays
        /// empty, so the message starts with " porque…".
        /// </summary>
        private bool empresaClienteSincronizados(int tnAccion)
        {
            bool tlEmpresaSincronizada = false;
            controlesEmpresaClienteSincronizados(out tlEmpresaSincronizada, tnAccion);
            string lsMensaje = string.Empty;
            // The prefix is chosen before the result is tested, but it is only shown on failure.
            switch (tnAccion)
            {
                case 1:
                    lsMensaje = "No se puede enviar la factura de venta";
                    break;
                case 2:
                    lsMensaje = "No se puede consultar la página de la factura en Automatizar cobros";
                    break;
                case 3:
                    lsMensaje = "No se puede consultar la página del cliente en Automatizar cobros";
                    break;
            }
            if (!tlEmpresaSincronizada)
            {
                brinoria.functions.FUNCTIONS._MessageBox(lsMensaje + " porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine + Environment.NewLine +
                    "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.",
                    "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Actions 2 and 3 only ask whether the company is connected; every other value, including
        /// 1, calls EmpresaConectadaSincronizada. Both calls use the global company's code and
        /// Guid.
        /// </summary>
        private void controlesEmpresaClienteSincronizados(out bool tlEmpresaSincronizada, int tnAccion)
        {
            // An out parameter must be assigned before any return, so it starts as false.
            tlEmpresaSincronizada = false;
            Negocio.SageNetworkEmpresaBU loSageNetworkEmpresaBU = new Negocio.SageNetworkEmpresaBU(brinoria.global.EW_GLOBAL._Empresa);
            if (tnAccion == 2 || tnAccion == 3)
                tlEmpresaSincronizada = loSageNetworkEmpresaBU.EmpresaConectada(brinoria.global.EW_GLOBAL._Empresa._Codigo, brinoria.global.EW_GLOBAL._Empresa._Guid_Id);
            else
                tlEmpresaSincronizada = loSageNetworkEmpresaBU.EmpresaConectadaSincronizada(brinoria.global.EW_GLOBAL._Empresa._Codigo, brinoria.global.EW_GLOBAL._Empresa._Guid_Id);
        }

        /// <summary>
        /// Pre-check for the communications list. It returns true only when the company is
        /// connected and the invoice has already been sent. Otherwise it shows one of two messages
        /// and returns false.
        /// </summary>
        private bool controlesFactura()
        {
            bool tlFacturaEnviada = false;
            Negocio.SageNetworkEmpresaBU loSageNetworkEmpresaBU = new Negocio.SageNetworkEmpresaBU(brinoria.global.EW_GLOBAL._Empresa);
            if (loSageNetworkEmpresaBU.EmpresaConectada(brinoria.global.EW_GLOBAL._Empresa._Codigo, brinoria.global.EW_GLOBAL._Empresa._Guid_Id))
            {
                // The business object is disposed as soon as FacturaEnviada has answered.
                using (Negocio.SageNetworkFacturaVentaBU loSageNetworkFacturaVentaBU = new Negocio.SageNetworkFacturaVentaBU(_Documento as obveVanFRA))
                {
                    if (!loSageNetworkFacturaVentaBU.FacturaEnviada())
                        brinoria.functions.FUNCTIONS._MessageBox("No se pueden ver las comunicaciones de la factura porque todavía no se ha enviado a Automatizar cobros." + Environment.NewLine + Environment.NewLine +
                            "Se enviará la factura automáticamente en unos minutos o pulse opción Enviar factura para enviarla inmediatamente.",
                            "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    else
                        tlFacturaEnviada = true;
                }       
            }
            else
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se pueden ver las comunicaciones de la factura porque la empresa no está conectada con Automatizar cobros." + Environment.NewLine + Environment.NewLine +
                    "Conecte la empresa desde el mantenimiento de empresas o en el menú Automatizar cobros.",
                    "Factura de venta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return tlFacturaEnviada;
        }

        /// <summary>
        /// Menu handler for "Ver factura". It runs the same document checks as sending, then uses
        /// action 2, which only needs a connected company, before opening the invoice's page
        /// through the business object.
        /// </summary>
        private void verPaginaFacturaSageNetwork(object sender, EventArgs e)
        {
            if (_Documento == null)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!(_Documento is obveVanFRA))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No hay documento factura de venta presente en pantalla.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (_Documento._Documento_Vacio())
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se puede consultar en Automatizar cobros una factura sin líneas.", "Factura de venta",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (!empresaClienteSincronizados(2))
                return;
            // _Documento is already known to be an obveVanFRA, so the as-cast gives a non-null
            // invoice.
            using (Negocio.SageNetworkFacturaVentaBU loFacturaVentaApp = new Negocio.SageNetworkFacturaVentaBU(_Documento as obveVanFRA))
                loFacturaVentaApp._VerPaginaDocumentoSageNetwork();
        }

        /// <summary>
        /// Menu handler for "Ver cliente". It checks the document but not its lines, then checks
        /// the company (action 3), and then requires a posted invoice before opening the client
        /// page.
        /// </summary>
        private void verPaginaClienteSageNetwork(object sender, EventArgs e)
        {
            string lsCliente = string.Empty;
            if (_Documento == null)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!(_Documento is obveVanFRA))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No hay documento factura de venta presente en pantalla.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            if (!empresaClienteSincronizados(3))
                return;
            obveVanFRA loFactura = _Documento as obveVanFRA;
            // A blank _Asi is treated as not posted. It is tested after the company check, so an
            // unconnected company gets the connection message first.
            if (string.IsNullOrWhiteSpace(loFactura._Asi))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Solo se puede consultar facturas en Automatizar cobros si están contabilizadas.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // The final customer wins when it is filled in. For example, _CliFinal "C02" with
            // _Cliente "C01" gives "C02"; a blank _CliFinal gives "C01".
            lsCliente = !string.IsNullOrWhiteSpace(loFactura._Cabecera._CliFinal) ? loFactura._Cabecera._CliFinal : loFactura._Cabecera._Cliente;
            brinoria.cliente.Cliente loCliente = new brinoria.cliente.Cliente(lsCliente);
            // The page is opened with a Cliente built from the chosen code and the global company
            // code.
            new Negocio.SageNetworkClienteBU(brinoria.global.EW_GLOBAL._Empresa._Codigo, new brinoria.cliente.Cliente(lsCliente)).VerPaginaClienteSageNetwork();
        }

        /// <summary>
        /// Menu handler for "Ver comunicaciones de la factura". After the document checks and
        /// controlesFactura, it needs a header with a loaded customer. It then opens the
        /// REG_COMUNICACIONES listing as a dialog; that listing is filtered by
        /// BtListado__Evento_ShowListado_before.
        /// </summary>
        private void VerComunicacionesSageNetwork(object sender, EventArgs e)
        {
            if (_Documento == null)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!(_Documento is obveVanFRA))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                brinoria.functions.FUNCTIONS._MessageBox("No hay documento factura de venta presente en pantalla.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!controlesFactura())
                return;
            obveVanFRA loFactura = _Documento as obveVanFRA;
            // Always true after the earlier type check; the else branch repeats the "no document"
            // message.
            if (loFactura != null)
            {
                if (loFactura._Cabecera == null || loFactura._Cabecera._oCliente == null)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("No se puede consultar las comunicaciones de la factura porque no hay cliente asociado.", "Factura de venta", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    return;
                }
                brinoria.botones.Clases.btListados loListado = new brinoria.botones.Clases.btListados();
                loListado._NombreListado = "REG_COMUNICACIONES";
                loListado._ShowDialog = true;
                // The handler is removed before it is added, so this listing instance holds one
                // subscription and fills the filter once.
                loListado._Evento_ShowListado_before -= new brinoria.botones.Clases.btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
                loListado._Evento_ShowListado_before += new brinoria.botones.Clases.btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
                loListado._NavegacionDirecta = true;
                // PerformClick raises the before-show event, handled below, and then shows the
                // listing.
                loListado.PerformClick();
            }
            else
                brinoria.functions.FUNCTIONS._MessageBox("No se ha detectado documento factura.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void BtListado__Evento_ShowListado_before(object sender, ref brinoria.formul.Forms.FormListado toForm, ref bool tlOk)
        {
            if (toForm._Listado != null)
            {
                if (toForm._Listado is brinoria.listados.Listados.RegistroComunicacionesSC)
                {
                    obveVanFRA lFactura = _Documento as obveVanFRA;
                    if (lFactura != null)
                    {
                        // Both values are set only when the header has a Guid; without one the
                        // listing opens with no filter from this invoice.
                        if (lFactura._Cabecera != null && lFactura._Cabecera._Guid_Id != null)
                        {
                            ((brinoria.listados.Listados.RegistroComunicacionesSC)toForm._Listado)._IdGuid = lFactura._Cabecera._Guid_Id;
                            ((brinoria.listados.Listados.RegistroComunicacionesSC)toForm._Listado)._Empresa = lFactura._Empresa;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tells the base class whether the invoice counts as sent. That needs sync data that is
        /// not marked deleted (_Deleted null or false) and a state ordered after No_Sincronizado.
        /// Deleted data, a null state or missing data all give false.
        /// </summary>
        protected override bool documentoEnviadoSageNetwork()
        {
            bool llEnviado = false;
            // The as-cast has no null check, so _Documento must be an obveVanFRA whenever the
            // base class calls this.
            Interficies.ISageNetworkDocumentoVentaDTO loDatos = (_Documento as obveVanFRA)._DatosSincSageNetwork;
            if (loDatos != null)
            {
                if (loDatos._Deleted == null || loDatos._Deleted == false)
                    llEnviado = loDatos._EstadoSinc == null ? false : (loDatos._EstadoSinc.Value > Negocio.TipoEstadoSincronizacion.No_Sincronizado ? true : false);
            }
            return llEnviado;
        }

        /// <summary>
        /// Returns the stored sync state. It falls back to No_Sincronizado when there is no sync
        /// data or no state, so callers never get null.
        /// </summary>
        protected override Negocio.TipoEstadoSincronizacion documentoEstadoSageNetwork()
        {
            Negocio.TipoEstadoSincronizacion lEstado = Negocio.TipoEstadoSincronizacion.No_Sincronizado;
            Interficies.ISageNetworkDocumentoVentaDTO loDatos = (_Documento as obveVanFRA)._DatosSincSageNetwork;
            if (loDatos != null)
                if (loDatos._EstadoSinc != null)
                    lEstado = loDatos._EstadoSinc.Value;
            return lEstado;
        }

        /// <summary>
        /// Opens the action menu when the feature flag _lSageNetwork is on; otherwise it only shows
        /// an error.
        /// </summary>
        protected override void btEnviarSageNetwork_Click(object sender, EventArgs e)
        {
            if (_lSageNetwork == false)
            {
                brinoria.functions.FUNCTIONS._MessageBox("No trabaja con la característica de Automatizar cobros activada.", "Factura de venta", MessageBoxButtons.OK,
                    MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // The menu is emptied and rebuilt on every click. Items and their Click handlers are
            // recreated, so handlers do not pile up on reused items.
            _oMenuContextual.Items.Clear();
            _oMenuContextual.Items.Add("Enviar factura");
            // Each property is set through Items[Count - 1], the item just added, so every setting
            // line has to follow its own Add.
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Name = "enviarfactura";
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Click += new EventHandler(enviarFacturaSageNetwork);
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Visible = true;
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].ToolTipText = "Enviar factura a Automatizar cobros";
            // The separator and the "Ver factura" and "Ver cliente" items are created hidden here;
            // only sending and communications start visible.
            _oMenuContextual.Items.Add("-");
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Visible = false;
            _oMenuContextual.Items.Add("Ver factura");
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Name = "verfactura";
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Click += new EventHandler(verPaginaFacturaSageNetwork);
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Visible = false;
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].ToolTipText = "Ver factura en web Automatizar cobros";
            _oMenuContextual.Items.Add("Ver cliente");
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Name = "vercliente";
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Click += new EventHandler(verPaginaClienteSageNetwork);
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Visible = false;
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].ToolTipText = "Ver cliente en web Automatizar cobros";
            _oMenuContextual.Items.Add("Ver comunicaciones de la factura");
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Name = "vercomunicaciones";
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Click += new EventHandler(VerComunicacionesSageNetwork);
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].Visible = true;
            _oMenuContextual.Items[_oMenuContextual.Items.Count - 1].ToolTipText = "Ver comunicaciones de la factura";
            // Cursor.Position is in screen coordinates, so the menu opens at the mouse pointer.
            _oMenuContextual.Show(System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
        }
        #endregion

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the managed path (disposing true) releases the container; the base class is
            // disposed in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Sets only the two underline colours of the style properties, inside a suspended layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Propiedades de estilo
            // 
            this._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ResumeLayout(false);

        }
	}
}
