/*
 * Shows, read-only, the anomaly details of an event whose Detalle string holds JSON. When the
 * control is created, outside design mode, configurarControles clears four text boxes and decodes
 * Detalle with two custom Json.NET converters. It then fills the anomaly type (code plus
 * description), invoice number, issuer NIF and issue date. Afterwards estadoControles locks all
 * four boxes. _Evento must be set before creation, because the fields are filled only from
 * OnCreateControl.
 */
using Newtonsoft.Json;

namespace gardenix.factucert.Visual.UserControls
{
    public class DetalleEvento04NoVerifactu : System.Windows.Forms.UserControl
    {
        bool _lReadOnly;
        /// <summary>
        /// Event whose Detalle JSON is displayed; assigning it after the control is created does
        /// not refresh the text boxes.
        /// </summary>
        private gardenix.factucert.DataAccess.Dto.EventosDTO _oEvento;

        public bool _ReadOnly { get => _lReadOnly; set => _lReadOnly = value; }
        public gardenix.factucert.DataAccess.Dto.EventosDTO _Evento { get => _oEvento; set => _oEvento = value; }

        public DetalleEvento04NoVerifactu()
        {
            InitializeComponent();
            bool lEnDiseno = DesignMode;
        }

        /// <summary>
        /// Clears the boxes first, so a null event, blank Detalle or undecodable JSON leaves them
        /// empty rather than showing stale values.
        /// </summary>
        private void configurarControles()
        {
            ewtxtTipoAnomalia.Text = System.String.Empty;
            ewtxtFactura.Text = System.String.Empty;
            ewtxtNifEmisor.Text = System.String.Empty;
            ewtxtFechaExpedicion.Text = System.String.Empty;

            if (_oEvento == null) return;
            if (System.String.IsNullOrWhiteSpace(_oEvento.Detalle)) return;

            CallaBex.Verifactu.Entities.ComModel.V1_0.DeteccionAnomaliasRegFacturacionCom oDatosPropiosEvento;
            try
            {
                Newtonsoft.Json.JsonSerializerSettings oConfig = new Newtonsoft.Json.JsonSerializerSettings();
                oConfig.Converters.Add(new gardenix.factucert.Negocio.Clases.TipoAnomaliaEnumConverter());
                oConfig.Converters.Add(new gardenix.factucert.Negocio.Clases.IDFacturaExpedidaComConverter());

                // Detalle is trimmed before parsing; the converters handle the anomaly-type enum
                // and the invoice-identifier object.
                oDatosPropiosEvento = JsonConvert.DeserializeObject<CallaBex.Verifactu.Entities.ComModel.V1_0.DeteccionAnomaliasRegFacturacionCom>(_oEvento.Detalle.Trim(), oConfig);
            }
            catch (System.Exception ex)
            {
                // On a parse failure the user sees a warning, the exception is logged, and the
                // method returns with the boxes still cleared.
                brinoria.functions.FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.", "Eventos",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                brinoria.db.DB.Registrar_Error(ex);

                return;
            }

            string sTipoAnomalia = gardenix.factucert.Negocio.Clases.FunctionsFactuCert._ObtenerCodigoAnomalia(oDatosPropiosEvento.TipoAnomalia);

            // Combines the code and its description with one space, e.g. code "X" with description
            // "Y" shows "X Y".
            ewtxtTipoAnomalia.Text = sTipoAnomalia + " " + gardenix.factucert.Negocio.Clases.FunctionsFactuCert._ObtenerDescripcionAnomaliaEventoNoVerifactu(sTipoAnomalia);
            ewtxtFactura.Text = oDatosPropiosEvento.RegistroFacturacionAnomalo.NumSerieFactura;
            ewtxtNifEmisor.Text = oDatosPropiosEvento.RegistroFacturacionAnomalo.IDEmisorFactura;
            // Only dashes change, so "dd-mm-yyyy" is shown as "dd/mm/yyyy".
            ewtxtFechaExpedicion.Text = oDatosPropiosEvento.RegistroFacturacionAnomalo.FechaExpedicionFactura.Replace("-", "/");
        }

        private void estadoControles()
        {
            ewtxtTipoAnomalia.ReadOnly = true;
            ewtxtFactura.ReadOnly = true;
            ewtxtNifEmisor.ReadOnly = true;
            ewtxtFechaExpedicion.ReadOnly = true;
        }

        protected override void OnCreateControl()
        {
            // When the control is not disposed, not disposing and not visible, this returns before
            // base.OnCreateControl and before any filling.
            if (!this.IsDisposed && !this.Disposing && !this.Visible) return;
            if (this.DesignMode) return;

            base.OnCreateControl();

            // Filling runs before locking, so the text is set while the boxes are still editable.
            this.configurarControles();
            this.estadoControles();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// A title panel sits above a panel with four label/text-box pairs; the anomaly-type box is
        /// multiline and 39 pixels high to fit code plus description.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTituloAnomalia = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelDatosGeneralesEvento = new brinoria.objetos.ewpanel();
            this.ewLblTipoAnomalia = new brinoria.objetos.ewlabel();
            this.ewtxtTipoAnomalia = new brinoria.objetos.ewtextbox();
            this.ewlblNifEmisor = new brinoria.objetos.ewlabel();
            this.ewtxtNifEmisor = new brinoria.objetos.ewtextbox();
            this.ewLblFactura = new brinoria.objetos.ewlabel();
            this.ewtxtFactura = new brinoria.objetos.ewtextbox();
            this.ewLblFechaExpedicion = new brinoria.objetos.ewlabel();
            this.ewtxtFechaExpedicion = new brinoria.objetos.ewtextbox();
            this.ewPanelTituloAnomalia.SuspendLayout();
            this.ewpanelDatosGeneralesEvento.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloAnomalia
            // 
            this.ewPanelTituloAnomalia._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloAnomalia._Panel.Name = "_Panel";
            this.ewPanelTituloAnomalia._Panel.Size = new System.Drawing.Size(533, 68);
            this.ewPanelTituloAnomalia._Panel.TabIndex = 1;
            this.ewPanelTituloAnomalia._Titulo = "Anomalía";
            this.ewPanelTituloAnomalia.AllowDrop = true;
            this.ewPanelTituloAnomalia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloAnomalia.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloAnomalia.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloAnomalia.Location = new System.Drawing.Point(5, 2);
            this.ewPanelTituloAnomalia.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloAnomalia.Name = "ewPanelTituloAnomalia";
            this.ewPanelTituloAnomalia.Size = new System.Drawing.Size(559, 29);
            this.ewPanelTituloAnomalia.TabIndex = 22;
            this.ewPanelTituloAnomalia.TabStop = false;
            // 
            // ewpanelDatosGeneralesEvento
            // 
            this.ewpanelDatosGeneralesEvento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblTipoAnomalia);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtTipoAnomalia);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblNifEmisor);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNifEmisor);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblFactura);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFactura);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblFechaExpedicion);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFechaExpedicion);
            this.ewpanelDatosGeneralesEvento.Font = new System.Drawing.Font("Sage UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelDatosGeneralesEvento.Location = new System.Drawing.Point(5, 26);
            this.ewpanelDatosGeneralesEvento.Name = "ewpanelDatosGeneralesEvento";
            this.ewpanelDatosGeneralesEvento.Size = new System.Drawing.Size(558, 161);
            this.ewpanelDatosGeneralesEvento.TabIndex = 0;
            // 
            // ewLblTipoAnomalia
            // 
            this.ewLblTipoAnomalia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblTipoAnomalia.AutoSize = true;
            this.ewLblTipoAnomalia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTipoAnomalia.Location = new System.Drawing.Point(21, 8);
            this.ewLblTipoAnomalia.Name = "ewLblTipoAnomalia";
            this.ewLblTipoAnomalia.Size = new System.Drawing.Size(94, 17);
            this.ewLblTipoAnomalia.TabIndex = 22;
            this.ewLblTipoAnomalia.Text = "Tipo anomalía:";
            // 
            // ewtxtTipoAnomalia
            // 
            this.ewtxtTipoAnomalia._CanChangeStyle = false;
            this.ewtxtTipoAnomalia._DescripcionError = "";
            this.ewtxtTipoAnomalia._DescripcionOpcional = null;
            this.ewtxtTipoAnomalia._EditMode = false;
            this.ewtxtTipoAnomalia._ErrorValidation = false;
            this.ewtxtTipoAnomalia._EsOpcionalConfigUser = false;
            this.ewtxtTipoAnomalia._NoMostrarTecladoTactil = false;
            this.ewtxtTipoAnomalia._PasswordChar = '\0';
            this.ewtxtTipoAnomalia._PermitirConfigUser = true;
            this.ewtxtTipoAnomalia._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtTipoAnomalia._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtTipoAnomalia._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtTipoAnomalia._SoloNumeros = false;
            this.ewtxtTipoAnomalia._Tactil_Teclat_Numeric = false;
            this.ewtxtTipoAnomalia._Tooltip = "";
            this.ewtxtTipoAnomalia._UsuarioPermiteConfigUser = false;
            this.ewtxtTipoAnomalia.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtTipoAnomalia.Location = new System.Drawing.Point(138, 8);
            this.ewtxtTipoAnomalia.Multiline = true;
            this.ewtxtTipoAnomalia.Name = "ewtxtTipoAnomalia";
            this.ewtxtTipoAnomalia.Size = new System.Drawing.Size(404, 39);
            this.ewtxtTipoAnomalia.TabIndex = 23;
            // 
            // ewlblNifEmisor
            // 
            this.ewlblNifEmisor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblNifEmisor.AutoSize = true;
            this.ewlblNifEmisor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblNifEmisor.Location = new System.Drawing.Point(21, 60);
            this.ewlblNifEmisor.Name = "ewlblNifEmisor";
            this.ewlblNifEmisor.Size = new System.Drawing.Size(74, 17);
            this.ewlblNifEmisor.TabIndex = 34;
            this.ewlblNifEmisor.Text = "NIF Emisor:";
            // 
            // ewtxtNifEmisor
            // 
            this.ewtxtNifEmisor._CanChangeStyle = false;
            this.ewtxtNifEmisor._DescripcionError = "";
            this.ewtxtNifEmisor._DescripcionOpcional = null;
            this.ewtxtNifEmisor._EditMode = false;
            this.ewtxtNifEmisor._ErrorValidation = false;
            this.ewtxtNifEmisor._EsOpcionalConfigUser = false;
            this.ewtxtNifEmisor._NoMostrarTecladoTactil = false;
            this.ewtxtNifEmisor._PasswordChar = '\0';
            this.ewtxtNifEmisor._PermitirConfigUser = true;
            this.ewtxtNifEmisor._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtNifEmisor._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtNifEmisor._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtNifEmisor._SoloNumeros = false;
            this.ewtxtNifEmisor._Tactil_Teclat_Numeric = false;
            this.ewtxtNifEmisor._Tooltip = "";
            this.ewtxtNifEmisor._UsuarioPermiteConfigUser = false;
            this.ewtxtNifEmisor.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNifEmisor.Location = new System.Drawing.Point(138, 57);
            this.ewtxtNifEmisor.Name = "ewtxtNifEmisor";
            this.ewtxtNifEmisor.Size = new System.Drawing.Size(178, 23);
            this.ewtxtNifEmisor.TabIndex = 35;
            // 
            // ewLblFactura
            // 
            this.ewLblFactura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFactura.AutoSize = true;
            this.ewLblFactura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFactura.Location = new System.Drawing.Point(21, 93);
            this.ewLblFactura.Name = "ewLblFactura";
            this.ewLblFactura.Size = new System.Drawing.Size(53, 17);
            this.ewLblFactura.TabIndex = 26;
            this.ewLblFactura.Text = "Factura:";
            // 
            // ewtxtFactura
            // 
            this.ewtxtFactura._CanChangeStyle = false;
            this.ewtxtFactura._DescripcionError = "";
            this.ewtxtFactura._DescripcionOpcional = null;
            this.ewtxtFactura._EditMode = false;
            this.ewtxtFactura._ErrorValidation = false;
            this.ewtxtFactura._EsOpcionalConfigUser = false;
            this.ewtxtFactura._NoMostrarTecladoTactil = false;
            this.ewtxtFactura._PasswordChar = '\0';
            this.ewtxtFactura._PermitirConfigUser = true;
            this.ewtxtFactura._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFactura._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFactura._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFactura._SoloNumeros = false;
            this.ewtxtFactura._Tactil_Teclat_Numeric = false;
            this.ewtxtFactura._Tooltip = "";
            this.ewtxtFactura._UsuarioPermiteConfigUser = false;
            this.ewtxtFactura.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFactura.Location = new System.Drawing.Point(138, 90);
            this.ewtxtFactura.Name = "ewtxtFactura";
            this.ewtxtFactura.Size = new System.Drawing.Size(178, 23);
            this.ewtxtFactura.TabIndex = 27;
            // 
            // ewLblFechaExpedicion
            // 
            this.ewLblFechaExpedicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLblFechaExpedicion.AutoSize = true;
            this.ewLblFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblFechaExpedicion.Location = new System.Drawing.Point(21, 126);
            this.ewLblFechaExpedicion.Name = "ewLblFechaExpedicion";
            this.ewLblFechaExpedicion.Size = new System.Drawing.Size(111, 17);
            this.ewLblFechaExpedicion.TabIndex = 30;
            this.ewLblFechaExpedicion.Text = "Fecha expedición:";
            // 
            // ewtxtFechaExpedicion
            // 
            this.ewtxtFechaExpedicion._CanChangeStyle = false;
            this.ewtxtFechaExpedicion._DescripcionError = "";
            this.ewtxtFechaExpedicion._DescripcionOpcional = null;
            this.ewtxtFechaExpedicion._EditMode = false;
            this.ewtxtFechaExpedicion._ErrorValidation = false;
            this.ewtxtFechaExpedicion._EsOpcionalConfigUser = false;
            this.ewtxtFechaExpedicion._NoMostrarTecladoTactil = false;
            this.ewtxtFechaExpedicion._PasswordChar = '\0';
            this.ewtxtFechaExpedicion._PermitirConfigUser = true;
            this.ewtxtFechaExpedicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtxtFechaExpedicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtxtFechaExpedicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtxtFechaExpedicion._SoloNumeros = false;
            this.ewtxtFechaExpedicion._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaExpedicion._Tooltip = "";
            this.ewtxtFechaExpedicion._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaExpedicion.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFechaExpedicion.Location = new System.Drawing.Point(138, 123);
            this.ewtxtFechaExpedicion.Name = "ewtxtFechaExpedicion";
            this.ewtxtFechaExpedicion.Size = new System.Drawing.Size(178, 23);
            this.ewtxtFechaExpedicion.TabIndex = 31;
            // 
            // DetalleEvento04NoVerifactu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloAnomalia);
            this.Controls.Add(this.ewpanelDatosGeneralesEvento);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DetalleEvento04NoVerifactu";
            this.Size = new System.Drawing.Size(566, 190);
            this.ewPanelTituloAnomalia.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAnomalia;
        private brinoria.objetos.ewpanel ewpanelDatosGeneralesEvento;
        private brinoria.objetos.ewToolTip ewToolTipDatos;
        private brinoria.objetos.ewlabel ewlblNifEmisor;
        private brinoria.objetos.ewtextbox ewtxtNifEmisor;
        private brinoria.objetos.ewlabel ewLblFechaExpedicion;
        private brinoria.objetos.ewtextbox ewtxtFechaExpedicion;
        private brinoria.objetos.ewlabel ewLblFactura;
        private brinoria.objetos.ewtextbox ewtxtFactura;
        private brinoria.objetos.ewlabel ewLblTipoAnomalia;
        private brinoria.objetos.ewtextbox ewtxtTipoAnomalia;

        #endregion
    }
}
