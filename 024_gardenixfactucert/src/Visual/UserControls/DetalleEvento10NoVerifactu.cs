/*
 * Shows the summary of an invoicing event as a read-only WinForms panel, taken from the JSON text
 * in the Detalle property of an EventosDTO. When the control is created, OnCreateControl clears
 * every text box and deserializes that JSON into a ResumenEventosCom. It then fills the initial
 * and final billing-record fields and the totals, builds the event-type combo, and finally locks
 * the text boxes. The decoded summary is kept in _datosPropiosEvento so the combo's selection
 * handler can look up the event count for the chosen type. Because loading happens only during
 * control creation, _Evento must be assigned before the control is shown.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using Newtonsoft.Json;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public class DetalleEvento10NoVerifactu : UserControl
    {
        private bool _lReadOnly;
        /// <summary>
        /// Event whose Detalle JSON is decoded and displayed; configurarControles treats null as
        /// nothing to show.
        /// </summary>
        private EventosDTO _oEvento;
        /// <summary>
        /// Summary kept after a successful decode; the combo handler reads its TipoEvento array. It
        /// stays null when the event is missing, Detalle is blank or decoding fails, and in those
        /// cases the combo is never filled or wired.
        /// </summary>
        private IResumenEventosCom _datosPropiosEvento;

        private IContainer components;
        private ewPanelTitulo ewPanelTituloResumen;
        private ewpanel ewpanelDatosGeneralesEvento;
        private ewToolTip ewToolTipDatos;
        private ewlabel ewlblTipoEvento;
        private ewlabel ewLblRegFacturaInicial;
        private ewlabel ewLblNumEventos;
        private ewtextbox ewtxtNumEventos;
        private ewlabel ewLblHuellaFacturaInicial;
        private ewtextbox ewtxtHuellaFacturaInicial;
        private ewlabel ewlblNifEmisorFacturaInicial;
        private ewtextbox ewtxtNifEmisorFacturaInicial;
        private ewlabel ewlblFacturaFacturaInicial;
        private ewtextbox ewtxtFacturaFacturaInicial;
        private ewlabel ewlblFechaExpedicionFacturaFinal;
        private ewtextbox ewtxtFechaExpedicionFacturaFinal;
        private ewlabel ewlblNifEmisorFacturaFinal;
        private ewtextbox ewtxtNifEmisorFacturaFinal;
        private ewlabel ewlblFacturaFacturaFinal;
        private ewtextbox ewtxtFacturaFacturaFinal;
        private ewlabel ewlblHuellaFacturaFinal;
        private ewtextbox ewtxtHuellaFacturaFinal;
        private ewlabel ewlblRegistroFacturaFinal;
        private ewlabel ewLblFechaExpedicionFacturaInicial;
        private ewtextbox ewtxtFechaExpedicionFacturaInicial;
        private ewlabel ewlblNumRegistrosAnulación;
        private ewtextbox ewtxtNumRegistrosAnulacion;
        private ewlabel ewlblImporteTotal;
        private ewtextbox ewtxtImporteTotal;
        private ewlabel ewlblNumRegistrosAlta;
        private ewtextbox ewtxtNumRegistrosAlta;
        private ewlabel ewlblCuotaTotal;
        private ewtextbox ewtxtCuotaTotal;
        private ewcombobox ewcmbTipoEvento;

        #region PROPIEDADES

        public bool _ReadOnly
        {
            get
            {
                return _lReadOnly;
            }
            set
            {
                _lReadOnly = value;
            }
        }

        /// <summary>
        /// Assigning a new event does not refresh the view; its data is read only when the control
        /// is created.
        /// </summary>
        public EventosDTO _Evento
        {
            get
            {
                return _oEvento;
            }
            set
            {
                _oEvento = value;
            }
        }

        #endregion

        #region CREADOR

        public DetalleEvento10NoVerifactu()
        {
            InitializeComponent();

            if (DesignMode)
                return;
        }

        #endregion

        /// <summary>
        /// Loads the event summary into the fields: clears all boxes, returns early on missing
        /// input, decodes the JSON, stores the result, builds the combo, then copies the period
        /// records and totals.
        /// </summary>
        private void configurarControles()
        {
            // Clearing first means every early return below leaves the panel blank instead of
            // showing stale values.
            ewtxtNumEventos.Text = "";
            ewtxtNifEmisorFacturaInicial.Text = "";
            ewtxtFacturaFacturaInicial.Text = "";
            ewtxtFechaExpedicionFacturaInicial.Text = "";
            ewtxtHuellaFacturaInicial.Text = "";
            ewtxtNifEmisorFacturaFinal.Text = "";
            ewtxtFacturaFacturaFinal.Text = "";
            ewtxtFechaExpedicionFacturaFinal.Text = "";
            ewtxtHuellaFacturaFinal.Text = "";
            ewtxtNumRegistrosAlta.Text = "";
            ewtxtCuotaTotal.Text = "";
            ewtxtImporteTotal.Text = "";
            ewtxtNumRegistrosAnulacion.Text = "";

            if (_oEvento == null)
                return;

            if (string.IsNullOrWhiteSpace(_oEvento.Detalle))
                return;

            ResumenEventosCom oResumenEventosCom;
            try
            {
                // With NullValueHandling.Ignore, JSON nulls are skipped, so those members keep
                // their default values instead of being assigned null.
                JsonSerializerSettings oJsonSerializerSettings = new JsonSerializerSettings()
                {
                    NullValueHandling = NullValueHandling.Ignore,
                };
                // These three converters handle their own types during deserialization; the same
                // set is needed to read this JSON back.
                oJsonSerializerSettings.Converters.Add(new TipoEventoAgrComConverter());
                oJsonSerializerSettings.Converters.Add(new IDFacturaExpedidaHuellaComConverter());
                oJsonSerializerSettings.Converters.Add(new TipoEventoEnumConverter());

                oResumenEventosCom = JsonConvert.DeserializeObject<ResumenEventosCom>(_oEvento.Detalle.Trim(), oJsonSerializerSettings);
            }
            catch (Exception ex)
            {
                // On a decode failure, the user gets a warning, the exception is logged, and the
                // method stops with all fields empty and the combo unfilled.
                FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.",
                                                    "Eventos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DB.Registrar_Error(ex);
                return;
            }

            // Stored before the combo is built because filling the combo can raise
            // SelectedIndexChanged, and that handler reads this field.
            _datosPropiosEvento = oResumenEventosCom;
            prepararComboTipoEvento(oResumenEventosCom);

            // Each period record is optional; when one is null, its four boxes stay empty.
            if (oResumenEventosCom.RegistroFacturacionInicialPeriodo != null)
            {
                ewtxtNifEmisorFacturaInicial.Text = oResumenEventosCom.RegistroFacturacionInicialPeriodo.IDEmisorFactura;
                ewtxtFacturaFacturaInicial.Text = oResumenEventosCom.RegistroFacturacionInicialPeriodo.NumSerieFactura;
                // The date is not parsed; only the characters are swapped, so "dd-mm-yyyy" is
                // shown as "dd/mm/yyyy".
                ewtxtFechaExpedicionFacturaInicial.Text = oResumenEventosCom.RegistroFacturacionInicialPeriodo.FechaExpedicionFactura.Replace("-", "/");
                ewtxtHuellaFacturaInicial.Text = oResumenEventosCom.RegistroFacturacionInicialPeriodo.Huella;
            }

            if (oResumenEventosCom.RegistroFacturacionFinalPeriodo != null)
            {
                ewtxtNifEmisorFacturaFinal.Text = oResumenEventosCom.RegistroFacturacionFinalPeriodo.IDEmisorFactura;
                ewtxtFacturaFacturaFinal.Text = oResumenEventosCom.RegistroFacturacionFinalPeriodo.NumSerieFactura;
                ewtxtFechaExpedicionFacturaFinal.Text = oResumenEventosCom.RegistroFacturacionFinalPeriodo.FechaExpedicionFactura.Replace("-", "/");
                ewtxtHuellaFacturaFinal.Text = oResumenEventosCom.RegistroFacturacionFinalPeriodo.Huella;
            }

            // The totals are shown exactly as stored in the JSON, with only surrounding whitespace
            // removed and no numeric formatting.
            ewtxtNumRegistrosAlta.Text = oResumenEventosCom.NumeroDeRegistrosFacturacionAltaGenerados.Trim();
            ewtxtCuotaTotal.Text = oResumenEventosCom.SumaCuotaTotalAlta.Trim();
            ewtxtImporteTotal.Text = oResumenEventosCom.SumaImporteTotalAlta.Trim();
            ewtxtNumRegistrosAnulacion.Text = oResumenEventosCom.NumeroDeRegistrosFacturacionAnulacionGenerados.Trim();
        }

        #region SOBRECARGAS

        /// <summary>
        /// Shows the event count for the event type picked in the combo, or an empty box when no
        /// entry matches.
        /// </summary>
        private void ewcmbTipoEvento_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewcombobox ewcmbSender = (ewcombobox)sender;

            // While ValueMember is still unset during combo setup, SelectedValue is the row object
            // rather than a string, so those early calls return here.
            if (!(ewcmbSender.SelectedValue is string))
                return;

            var strEvento = Convert.ToString(ewcmbSender.SelectedValue);
            // The combo holds a code that is one higher than the integer value of the TipoEvento
            // enum. For example, code "3" gives 2, which matches the entry whose TipoEvento
            // converts to 2.
            var lnTipoEvento = Convert.ToInt32(strEvento) - 1;
            var oEventoCom = _datosPropiosEvento.TipoEvento.FirstOrDefault(item => Convert.ToInt32(item.TipoEvento) == lnTipoEvento);
            ewtxtNumEventos.Text = oEventoCom != null ? oEventoCom.NumeroDeEventos.Trim() : "";
        }
        /// <summary>
        /// Builds one combo row per entry in the summary's TipoEvento array; the value is the event
        /// code and the text is the code followed by its description. Duplicate entries produce
        /// duplicate rows.
        /// </summary>
        private void prepararComboTipoEvento(IResumenEventosCom toResumenEventos)
        {
            DataTable otbTipos = new DataTable();

            otbTipos.Columns.Add("Codigo", typeof(System.String));
            otbTipos.Columns.Add("Nombre", typeof(System.String));

            string strCodigo = String.Empty;
            for (var i = 0; i < toResumenEventos.TipoEvento.Length; i++)
            {
                strCodigo = FunctionsFactuCert._ObtenerCodigoEvento(toResumenEventos.TipoEvento[i].TipoEvento);
                DataRow row = otbTipos.NewRow();
                // The columns are created as "Codigo" and "Nombre" but are accessed here in
                // lowercase; DataTable column lookup falls back to a case-insensitive match, so
                // these names resolve.
                row["codigo"] = strCodigo;
                row["nombre"] = strCodigo + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(strCodigo);

                otbTipos.Rows.Add(row);
            }

            // The handler is attached before DataSource is set, so the first selection made by the
            // binding already updates the event count.
            ewcmbTipoEvento.SelectedIndexChanged += new EventHandler(ewcmbTipoEvento_SelectedIndexChanged);
            ewcmbTipoEvento.DataSource = otbTipos;
            ewcmbTipoEvento.ValueMember = "codigo";
            ewcmbTipoEvento.DisplayMember = "nombre";
            // The drop-down is 65 pixels wider than the closed combo so longer descriptions fit.
            ewcmbTipoEvento.DropDownWidth = ewcmbTipoEvento.Width + 65;
        }

        /// <summary>
        /// Makes every data box read-only and leaves only the event-type combo usable, since
        /// changing the selection is the one interaction this panel offers.
        /// </summary>
        private void estadoControles()
        {
            ewcmbTipoEvento.Enabled = true;
            ewtxtNumEventos.ReadOnly = true;
            ewtxtNifEmisorFacturaInicial.ReadOnly = true;
            ewtxtFacturaFacturaInicial.ReadOnly = true;
            ewtxtFechaExpedicionFacturaInicial.ReadOnly = true;
            ewtxtHuellaFacturaInicial.ReadOnly = true;
            ewtxtNifEmisorFacturaFinal.ReadOnly = true;
            ewtxtFacturaFacturaFinal.ReadOnly = true;
            ewtxtFechaExpedicionFacturaFinal.ReadOnly = true;
            ewtxtHuellaFacturaFinal.ReadOnly = true;
            ewtxtNumRegistrosAlta.ReadOnly = true;
            ewtxtCuotaTotal.ReadOnly = true;
            ewtxtImporteTotal.ReadOnly = true;
            ewtxtNumRegistrosAnulacion.ReadOnly = true;
        }


        /// <summary>
        /// Loading runs here rather than in the constructor so that _Evento, set after
        /// construction, is available. A live control that is not visible does nothing, not even
        /// the base call. In the designer, no data is loaded.
        /// </summary>
        protected override void OnCreateControl()
        {
            if (!IsDisposed && !Disposing && !Visible)
                return;
            if (DesignMode)
                return;

            base.OnCreateControl();

            // The order matters: fields are filled first, and then estadoControles locks them.
            configurarControles();
            estadoControles();
        }

        /// <summary>
        /// Components held in the container are released only on an explicit Dispose, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: a titled header at the top, with a panel below holding the event-type
        /// combo, the initial and final record blocks and the four totals.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTituloResumen = new ewPanelTitulo();
            this.ewpanelDatosGeneralesEvento = new ewpanel();
            this.ewlblTipoEvento = new ewlabel();
            this.ewcmbTipoEvento = new ewcombobox();
            this.ewLblNumEventos = new ewlabel();
            this.ewtxtNumEventos = new ewtextbox();
            this.ewLblRegFacturaInicial = new ewlabel();
            this.ewlblNifEmisorFacturaInicial = new ewlabel();
            this.ewtxtNifEmisorFacturaInicial = new ewtextbox();
            this.ewlblFacturaFacturaInicial = new ewlabel();
            this.ewtxtFacturaFacturaInicial = new ewtextbox();
            this.ewLblFechaExpedicionFacturaInicial = new ewlabel();
            this.ewtxtFechaExpedicionFacturaInicial = new ewtextbox();
            this.ewLblHuellaFacturaInicial = new ewlabel();
            this.ewtxtHuellaFacturaInicial = new ewtextbox();
            this.ewlblRegistroFacturaFinal = new ewlabel();
            this.ewtxtNifEmisorFacturaFinal = new ewtextbox();
            this.ewlblNifEmisorFacturaFinal = new ewlabel();
            this.ewlblFacturaFacturaFinal = new ewlabel();
            this.ewtxtFacturaFacturaFinal = new ewtextbox();
            this.ewlblFechaExpedicionFacturaFinal = new ewlabel();
            this.ewtxtFechaExpedicionFacturaFinal = new ewtextbox();
            this.ewlblHuellaFacturaFinal = new ewlabel();
            this.ewtxtHuellaFacturaFinal = new ewtextbox();
            this.ewlblNumRegistrosAlta = new ewlabel();
            this.ewtxtNumRegistrosAlta = new ewtextbox();
            this.ewlblCuotaTotal = new ewlabel();
            this.ewtxtCuotaTotal = new ewtextbox();
            this.ewlblImporteTotal = new ewlabel();
            this.ewtxtImporteTotal = new ewtextbox();
            this.ewlblNumRegistrosAnulación = new ewlabel();
            this.ewtxtNumRegistrosAnulacion = new ewtextbox();
            this.ewPanelTituloResumen.SuspendLayout();
            this.ewpanelDatosGeneralesEvento.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloResumen
            // 
            this.ewPanelTituloResumen._Panel.Location = new Point(0, 0);
            this.ewPanelTituloResumen._Panel.Name = "_Panel";
            this.ewPanelTituloResumen._Panel.Size = new Size(533, 91);
            this.ewPanelTituloResumen._Panel.TabIndex = 1;
            this.ewPanelTituloResumen._Titulo = "Resumen";
            this.ewPanelTituloResumen.AllowDrop = true;
            this.ewPanelTituloResumen.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloResumen.BackColor = SystemColors.Control;
            this.ewPanelTituloResumen.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloResumen.Location = new Point(5, 2);
            this.ewPanelTituloResumen.Margin = new Padding(0);
            this.ewPanelTituloResumen.Name = "ewPanelTituloResumen";
            this.ewPanelTituloResumen.Size = new Size(559, 29);
            this.ewPanelTituloResumen.TabIndex = 22;
            this.ewPanelTituloResumen.TabStop = false;
            // 
            // ewpanelDatosGeneralesEvento
            // 
            this.ewpanelDatosGeneralesEvento.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblTipoEvento);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewcmbTipoEvento);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblNumEventos);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumEventos);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblRegFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblNifEmisorFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNifEmisorFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblFacturaFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFacturaFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblFechaExpedicionFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFechaExpedicionFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewLblHuellaFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtHuellaFacturaInicial);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblRegistroFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNifEmisorFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblNifEmisorFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblFacturaFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFacturaFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblFechaExpedicionFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtFechaExpedicionFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblHuellaFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtHuellaFacturaFinal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblNumRegistrosAlta);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumRegistrosAlta);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblCuotaTotal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtCuotaTotal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblImporteTotal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtImporteTotal);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewlblNumRegistrosAnulación);
            this.ewpanelDatosGeneralesEvento.Controls.Add(this.ewtxtNumRegistrosAnulacion);
            this.ewpanelDatosGeneralesEvento.Font = new Font("Sage UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewpanelDatosGeneralesEvento.Location = new Point(5, 26);
            this.ewpanelDatosGeneralesEvento.Name = "ewpanelDatosGeneralesEvento";
            this.ewpanelDatosGeneralesEvento.Size = new Size(558, 543);
            this.ewpanelDatosGeneralesEvento.TabIndex = 0;
            // 
            // ewlblTipoEvento
            // 
            this.ewlblTipoEvento._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblTipoEvento.AutoSize = true;
            this.ewlblTipoEvento.Font = new Font("Segoe UI", 9.5F);
            this.ewlblTipoEvento.Location = new Point(21, 14);
            this.ewlblTipoEvento.Name = "ewlblTipoEvento";
            this.ewlblTipoEvento.Size = new Size(80, 17);
            this.ewlblTipoEvento.TabIndex = 34;
            this.ewlblTipoEvento.Text = "Tipo evento:";
            // 
            // ewcmbTipoEvento
            // 
            this.ewcmbTipoEvento._DescripcionError = "";
            this.ewcmbTipoEvento._DescripcionOpcional = null;
            this.ewcmbTipoEvento._EditMode = false;
            this.ewcmbTipoEvento._ErrorValidation = false;
            this.ewcmbTipoEvento._EsOpcionalConfigUser = false;
            this.ewcmbTipoEvento._Localizacion = LocalizacionOpcion.Traducir;
            this.ewcmbTipoEvento._PermitirConfigUser = true;
            this.ewcmbTipoEvento._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcmbTipoEvento._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcmbTipoEvento._UsuarioPermiteConfigUser = false;
            this.ewcmbTipoEvento.BackColor = SystemColors.Window;
            this.ewcmbTipoEvento.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcmbTipoEvento.Font = new Font("Segoe UI", 9.5F);
            this.ewcmbTipoEvento.ForeColor = SystemColors.ControlText;
            this.ewcmbTipoEvento.Location = new Point(146, 12);
            this.ewcmbTipoEvento.Name = "ewcmbTipoEvento";
            this.ewcmbTipoEvento.Size = new Size(397, 24);
            this.ewcmbTipoEvento.TabIndex = 35;
            // 
            // ewLblNumEventos
            // 
            this.ewLblNumEventos._Localizacion = LocalizacionOpcion.Traducir;
            this.ewLblNumEventos.AutoSize = true;
            this.ewLblNumEventos.Font = new Font("Segoe UI", 9.5F);
            this.ewLblNumEventos.Location = new Point(21, 45);
            this.ewLblNumEventos.Name = "ewLblNumEventos";
            this.ewLblNumEventos.Size = new Size(108, 17);
            this.ewLblNumEventos.TabIndex = 26;
            this.ewLblNumEventos.Text = "Número eventos:";
            // 
            // ewtxtNumEventos
            // 
            this.ewtxtNumEventos._CanChangeStyle = false;
            this.ewtxtNumEventos._DescripcionError = "";
            this.ewtxtNumEventos._DescripcionOpcional = null;
            this.ewtxtNumEventos._EditMode = false;
            this.ewtxtNumEventos._ErrorValidation = false;
            this.ewtxtNumEventos._EsOpcionalConfigUser = false;
            this.ewtxtNumEventos._NoMostrarTecladoTactil = false;
            this.ewtxtNumEventos._PasswordChar = '\0';
            this.ewtxtNumEventos._PermitirConfigUser = true;
            this.ewtxtNumEventos._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtNumEventos._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtNumEventos._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtNumEventos._SoloNumeros = false;
            this.ewtxtNumEventos._Tactil_Teclat_Numeric = false;
            this.ewtxtNumEventos._Tooltip = "";
            this.ewtxtNumEventos._UsuarioPermiteConfigUser = false;
            this.ewtxtNumEventos.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumEventos.Location = new Point(146, 42);
            this.ewtxtNumEventos.Name = "ewtxtNumEventos";
            this.ewtxtNumEventos.Size = new Size(129, 23);
            this.ewtxtNumEventos.TabIndex = 27;
            this.ewtxtNumEventos.TextAlign = HorizontalAlignment.Right;
            // 
            // ewLblRegFacturaInicial
            // 
            this.ewLblRegFacturaInicial._Localizacion = LocalizacionOpcion.Traducir;
            this.ewLblRegFacturaInicial.AutoSize = true;
            this.ewLblRegFacturaInicial.Font = new Font("Segoe UI", 9.5F);
            this.ewLblRegFacturaInicial.Location = new Point(23, 84);
            this.ewLblRegFacturaInicial.Name = "ewLblRegFacturaInicial";
            this.ewLblRegFacturaInicial.Size = new Size(183, 17);
            this.ewLblRegFacturaInicial.TabIndex = 30;
            this.ewLblRegFacturaInicial.Text = "Registro de facturación inicial:";
            // 
            // ewlblNifEmisorFacturaInicial
            // 
            this.ewlblNifEmisorFacturaInicial._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblNifEmisorFacturaInicial.AutoSize = true;
            this.ewlblNifEmisorFacturaInicial.Font = new Font("Segoe UI", 9.5F);
            this.ewlblNifEmisorFacturaInicial.Location = new Point(53, 112);
            this.ewlblNifEmisorFacturaInicial.Name = "ewlblNifEmisorFacturaInicial";
            this.ewlblNifEmisorFacturaInicial.Size = new Size(74, 17);
            this.ewlblNifEmisorFacturaInicial.TabIndex = 38;
            this.ewlblNifEmisorFacturaInicial.Text = "NIF Emisor:";
            // 
            // ewtxtNifEmisorFacturaInicial
            // 
            this.ewtxtNifEmisorFacturaInicial._CanChangeStyle = false;
            this.ewtxtNifEmisorFacturaInicial._DescripcionError = "";
            this.ewtxtNifEmisorFacturaInicial._DescripcionOpcional = null;
            this.ewtxtNifEmisorFacturaInicial._EditMode = false;
            this.ewtxtNifEmisorFacturaInicial._ErrorValidation = false;
            this.ewtxtNifEmisorFacturaInicial._EsOpcionalConfigUser = false;
            this.ewtxtNifEmisorFacturaInicial._NoMostrarTecladoTactil = false;
            this.ewtxtNifEmisorFacturaInicial._PasswordChar = '\0';
            this.ewtxtNifEmisorFacturaInicial._PermitirConfigUser = true;
            this.ewtxtNifEmisorFacturaInicial._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtNifEmisorFacturaInicial._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtNifEmisorFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtNifEmisorFacturaInicial._SoloNumeros = false;
            this.ewtxtNifEmisorFacturaInicial._Tactil_Teclat_Numeric = false;
            this.ewtxtNifEmisorFacturaInicial._Tooltip = "";
            this.ewtxtNifEmisorFacturaInicial._UsuarioPermiteConfigUser = false;
            this.ewtxtNifEmisorFacturaInicial.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNifEmisorFacturaInicial.Location = new Point(146, 108);
            this.ewtxtNifEmisorFacturaInicial.Name = "ewtxtNifEmisorFacturaInicial";
            this.ewtxtNifEmisorFacturaInicial.Size = new Size(129, 23);
            this.ewtxtNifEmisorFacturaInicial.TabIndex = 39;
            // 
            // ewlblFacturaFacturaInicial
            // 
            this.ewlblFacturaFacturaInicial._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblFacturaFacturaInicial.AutoSize = true;
            this.ewlblFacturaFacturaInicial.Font = new Font("Segoe UI", 9.5F);
            this.ewlblFacturaFacturaInicial.Location = new Point(53, 143);
            this.ewlblFacturaFacturaInicial.Name = "ewlblFacturaFacturaInicial";
            this.ewlblFacturaFacturaInicial.Size = new Size(53, 17);
            this.ewlblFacturaFacturaInicial.TabIndex = 36;
            this.ewlblFacturaFacturaInicial.Text = "Factura:";
            // 
            // ewtxtFacturaFacturaInicial
            // 
            this.ewtxtFacturaFacturaInicial._CanChangeStyle = false;
            this.ewtxtFacturaFacturaInicial._DescripcionError = "";
            this.ewtxtFacturaFacturaInicial._DescripcionOpcional = null;
            this.ewtxtFacturaFacturaInicial._EditMode = false;
            this.ewtxtFacturaFacturaInicial._ErrorValidation = false;
            this.ewtxtFacturaFacturaInicial._EsOpcionalConfigUser = false;
            this.ewtxtFacturaFacturaInicial._NoMostrarTecladoTactil = false;
            this.ewtxtFacturaFacturaInicial._PasswordChar = '\0';
            this.ewtxtFacturaFacturaInicial._PermitirConfigUser = true;
            this.ewtxtFacturaFacturaInicial._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtFacturaFacturaInicial._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtFacturaFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtFacturaFacturaInicial._SoloNumeros = false;
            this.ewtxtFacturaFacturaInicial._Tactil_Teclat_Numeric = false;
            this.ewtxtFacturaFacturaInicial._Tooltip = "";
            this.ewtxtFacturaFacturaInicial._UsuarioPermiteConfigUser = false;
            this.ewtxtFacturaFacturaInicial.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFacturaFacturaInicial.Location = new Point(146, 140);
            this.ewtxtFacturaFacturaInicial.Name = "ewtxtFacturaFacturaInicial";
            this.ewtxtFacturaFacturaInicial.Size = new Size(129, 23);
            this.ewtxtFacturaFacturaInicial.TabIndex = 37;
            // 
            // ewLblFechaExpedicionFacturaInicial
            // 
            this.ewLblFechaExpedicionFacturaInicial._Localizacion = LocalizacionOpcion.Traducir;
            this.ewLblFechaExpedicionFacturaInicial.AutoSize = true;
            this.ewLblFechaExpedicionFacturaInicial.Font = new Font("Segoe UI", 9.5F);
            this.ewLblFechaExpedicionFacturaInicial.Location = new Point(307, 143);
            this.ewLblFechaExpedicionFacturaInicial.Name = "ewLblFechaExpedicionFacturaInicial";
            this.ewLblFechaExpedicionFacturaInicial.Size = new Size(111, 17);
            this.ewLblFechaExpedicionFacturaInicial.TabIndex = 40;
            this.ewLblFechaExpedicionFacturaInicial.Text = "Fecha expedición:";
            // 
            // ewtxtFechaExpedicionFacturaInicial
            // 
            this.ewtxtFechaExpedicionFacturaInicial._CanChangeStyle = false;
            this.ewtxtFechaExpedicionFacturaInicial._DescripcionError = "";
            this.ewtxtFechaExpedicionFacturaInicial._DescripcionOpcional = null;
            this.ewtxtFechaExpedicionFacturaInicial._EditMode = false;
            this.ewtxtFechaExpedicionFacturaInicial._ErrorValidation = false;
            this.ewtxtFechaExpedicionFacturaInicial._EsOpcionalConfigUser = false;
            this.ewtxtFechaExpedicionFacturaInicial._NoMostrarTecladoTactil = false;
            this.ewtxtFechaExpedicionFacturaInicial._PasswordChar = '\0';
            this.ewtxtFechaExpedicionFacturaInicial._PermitirConfigUser = true;
            this.ewtxtFechaExpedicionFacturaInicial._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtFechaExpedicionFacturaInicial._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtFechaExpedicionFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtFechaExpedicionFacturaInicial._SoloNumeros = false;
            this.ewtxtFechaExpedicionFacturaInicial._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaExpedicionFacturaInicial._Tooltip = "";
            this.ewtxtFechaExpedicionFacturaInicial._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaExpedicionFacturaInicial.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFechaExpedicionFacturaInicial.Location = new Point(424, 140);
            this.ewtxtFechaExpedicionFacturaInicial.Name = "ewtxtFechaExpedicionFacturaInicial";
            this.ewtxtFechaExpedicionFacturaInicial.Size = new Size(119, 23);
            this.ewtxtFechaExpedicionFacturaInicial.TabIndex = 41;
            // 
            // ewLblHuellaFacturaInicial
            // 
            this.ewLblHuellaFacturaInicial._Localizacion = LocalizacionOpcion.Traducir;
            this.ewLblHuellaFacturaInicial.AutoSize = true;
            this.ewLblHuellaFacturaInicial.Font = new Font("Segoe UI", 9.5F);
            this.ewLblHuellaFacturaInicial.Location = new Point(53, 172);
            this.ewLblHuellaFacturaInicial.Name = "ewLblHuellaFacturaInicial";
            this.ewLblHuellaFacturaInicial.Size = new Size(47, 17);
            this.ewLblHuellaFacturaInicial.TabIndex = 22;
            this.ewLblHuellaFacturaInicial.Text = "Huella:";
            // 
            // ewtxtHuellaFacturaInicial
            // 
            this.ewtxtHuellaFacturaInicial._CanChangeStyle = false;
            this.ewtxtHuellaFacturaInicial._DescripcionError = "";
            this.ewtxtHuellaFacturaInicial._DescripcionOpcional = null;
            this.ewtxtHuellaFacturaInicial._EditMode = false;
            this.ewtxtHuellaFacturaInicial._ErrorValidation = false;
            this.ewtxtHuellaFacturaInicial._EsOpcionalConfigUser = false;
            this.ewtxtHuellaFacturaInicial._NoMostrarTecladoTactil = false;
            this.ewtxtHuellaFacturaInicial._PasswordChar = '\0';
            this.ewtxtHuellaFacturaInicial._PermitirConfigUser = true;
            this.ewtxtHuellaFacturaInicial._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtHuellaFacturaInicial._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtHuellaFacturaInicial._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtHuellaFacturaInicial._SoloNumeros = false;
            this.ewtxtHuellaFacturaInicial._Tactil_Teclat_Numeric = false;
            this.ewtxtHuellaFacturaInicial._Tooltip = "";
            this.ewtxtHuellaFacturaInicial._UsuarioPermiteConfigUser = false;
            this.ewtxtHuellaFacturaInicial.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtHuellaFacturaInicial.Location = new Point(146, 172);
            this.ewtxtHuellaFacturaInicial.Multiline = true;
            this.ewtxtHuellaFacturaInicial.Name = "ewtxtHuellaFacturaInicial";
            this.ewtxtHuellaFacturaInicial.Size = new Size(397, 39);
            this.ewtxtHuellaFacturaInicial.TabIndex = 23;
            // 
            // ewlblRegistroFacturaFinal
            // 
            this.ewlblRegistroFacturaFinal._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblRegistroFacturaFinal.AutoSize = true;
            this.ewlblRegistroFacturaFinal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblRegistroFacturaFinal.Location = new Point(23, 224);
            this.ewlblRegistroFacturaFinal.Name = "ewlblRegistroFacturaFinal";
            this.ewlblRegistroFacturaFinal.Size = new Size(175, 17);
            this.ewlblRegistroFacturaFinal.TabIndex = 44;
            this.ewlblRegistroFacturaFinal.Text = "Registro de facturación final:";
            // 
            // ewtxtNifEmisorFacturaFinal
            // 
            this.ewtxtNifEmisorFacturaFinal._CanChangeStyle = false;
            this.ewtxtNifEmisorFacturaFinal._DescripcionError = "";
            this.ewtxtNifEmisorFacturaFinal._DescripcionOpcional = null;
            this.ewtxtNifEmisorFacturaFinal._EditMode = false;
            this.ewtxtNifEmisorFacturaFinal._ErrorValidation = false;
            this.ewtxtNifEmisorFacturaFinal._EsOpcionalConfigUser = false;
            this.ewtxtNifEmisorFacturaFinal._NoMostrarTecladoTactil = false;
            this.ewtxtNifEmisorFacturaFinal._PasswordChar = '\0';
            this.ewtxtNifEmisorFacturaFinal._PermitirConfigUser = true;
            this.ewtxtNifEmisorFacturaFinal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtNifEmisorFacturaFinal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtNifEmisorFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtNifEmisorFacturaFinal._SoloNumeros = false;
            this.ewtxtNifEmisorFacturaFinal._Tactil_Teclat_Numeric = false;
            this.ewtxtNifEmisorFacturaFinal._Tooltip = "";
            this.ewtxtNifEmisorFacturaFinal._UsuarioPermiteConfigUser = false;
            this.ewtxtNifEmisorFacturaFinal.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNifEmisorFacturaFinal.Location = new Point(146, 247);
            this.ewtxtNifEmisorFacturaFinal.Name = "ewtxtNifEmisorFacturaFinal";
            this.ewtxtNifEmisorFacturaFinal.Size = new Size(129, 23);
            this.ewtxtNifEmisorFacturaFinal.TabIndex = 48;
            // 
            // ewlblNifEmisorFacturaFinal
            // 
            this.ewlblNifEmisorFacturaFinal._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblNifEmisorFacturaFinal.AutoSize = true;
            this.ewlblNifEmisorFacturaFinal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblNifEmisorFacturaFinal.Location = new Point(53, 251);
            this.ewlblNifEmisorFacturaFinal.Name = "ewlblNifEmisorFacturaFinal";
            this.ewlblNifEmisorFacturaFinal.Size = new Size(74, 17);
            this.ewlblNifEmisorFacturaFinal.TabIndex = 47;
            this.ewlblNifEmisorFacturaFinal.Text = "NIF Emisor:";
            // 
            // ewlblFacturaFacturaFinal
            // 
            this.ewlblFacturaFacturaFinal._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblFacturaFacturaFinal.AutoSize = true;
            this.ewlblFacturaFacturaFinal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblFacturaFacturaFinal.Location = new Point(53, 282);
            this.ewlblFacturaFacturaFinal.Name = "ewlblFacturaFacturaFinal";
            this.ewlblFacturaFacturaFinal.Size = new Size(53, 17);
            this.ewlblFacturaFacturaFinal.TabIndex = 45;
            this.ewlblFacturaFacturaFinal.Text = "Factura:";
            // 
            // ewtxtFacturaFacturaFinal
            // 
            this.ewtxtFacturaFacturaFinal._CanChangeStyle = false;
            this.ewtxtFacturaFacturaFinal._DescripcionError = "";
            this.ewtxtFacturaFacturaFinal._DescripcionOpcional = null;
            this.ewtxtFacturaFacturaFinal._EditMode = false;
            this.ewtxtFacturaFacturaFinal._ErrorValidation = false;
            this.ewtxtFacturaFacturaFinal._EsOpcionalConfigUser = false;
            this.ewtxtFacturaFacturaFinal._NoMostrarTecladoTactil = false;
            this.ewtxtFacturaFacturaFinal._PasswordChar = '\0';
            this.ewtxtFacturaFacturaFinal._PermitirConfigUser = true;
            this.ewtxtFacturaFacturaFinal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtFacturaFacturaFinal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtFacturaFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtFacturaFacturaFinal._SoloNumeros = false;
            this.ewtxtFacturaFacturaFinal._Tactil_Teclat_Numeric = false;
            this.ewtxtFacturaFacturaFinal._Tooltip = "";
            this.ewtxtFacturaFacturaFinal._UsuarioPermiteConfigUser = false;
            this.ewtxtFacturaFacturaFinal.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFacturaFacturaFinal.Location = new Point(146, 279);
            this.ewtxtFacturaFacturaFinal.Name = "ewtxtFacturaFacturaFinal";
            this.ewtxtFacturaFacturaFinal.Size = new Size(129, 23);
            this.ewtxtFacturaFacturaFinal.TabIndex = 46;
            // 
            // ewlblFechaExpedicionFacturaFinal
            // 
            this.ewlblFechaExpedicionFacturaFinal._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblFechaExpedicionFacturaFinal.AutoSize = true;
            this.ewlblFechaExpedicionFacturaFinal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblFechaExpedicionFacturaFinal.Location = new Point(309, 282);
            this.ewlblFechaExpedicionFacturaFinal.Name = "ewlblFechaExpedicionFacturaFinal";
            this.ewlblFechaExpedicionFacturaFinal.Size = new Size(111, 17);
            this.ewlblFechaExpedicionFacturaFinal.TabIndex = 49;
            this.ewlblFechaExpedicionFacturaFinal.Text = "Fecha expedición:";
            // 
            // ewtxtFechaExpedicionFacturaFinal
            // 
            this.ewtxtFechaExpedicionFacturaFinal._CanChangeStyle = false;
            this.ewtxtFechaExpedicionFacturaFinal._DescripcionError = "";
            this.ewtxtFechaExpedicionFacturaFinal._DescripcionOpcional = null;
            this.ewtxtFechaExpedicionFacturaFinal._EditMode = false;
            this.ewtxtFechaExpedicionFacturaFinal._ErrorValidation = false;
            this.ewtxtFechaExpedicionFacturaFinal._EsOpcionalConfigUser = false;
            this.ewtxtFechaExpedicionFacturaFinal._NoMostrarTecladoTactil = false;
            this.ewtxtFechaExpedicionFacturaFinal._PasswordChar = '\0';
            this.ewtxtFechaExpedicionFacturaFinal._PermitirConfigUser = true;
            this.ewtxtFechaExpedicionFacturaFinal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtFechaExpedicionFacturaFinal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtFechaExpedicionFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtFechaExpedicionFacturaFinal._SoloNumeros = false;
            this.ewtxtFechaExpedicionFacturaFinal._Tactil_Teclat_Numeric = false;
            this.ewtxtFechaExpedicionFacturaFinal._Tooltip = "";
            this.ewtxtFechaExpedicionFacturaFinal._UsuarioPermiteConfigUser = false;
            this.ewtxtFechaExpedicionFacturaFinal.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtFechaExpedicionFacturaFinal.Location = new Point(424, 279);
            this.ewtxtFechaExpedicionFacturaFinal.Name = "ewtxtFechaExpedicionFacturaFinal";
            this.ewtxtFechaExpedicionFacturaFinal.Size = new Size(119, 23);
            this.ewtxtFechaExpedicionFacturaFinal.TabIndex = 50;
            // 
            // ewlblHuellaFacturaFinal
            // 
            this.ewlblHuellaFacturaFinal._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblHuellaFacturaFinal.AutoSize = true;
            this.ewlblHuellaFacturaFinal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblHuellaFacturaFinal.Location = new Point(53, 312);
            this.ewlblHuellaFacturaFinal.Name = "ewlblHuellaFacturaFinal";
            this.ewlblHuellaFacturaFinal.Size = new Size(47, 17);
            this.ewlblHuellaFacturaFinal.TabIndex = 42;
            this.ewlblHuellaFacturaFinal.Text = "Huella:";
            // 
            // ewtxtHuellaFacturaFinal
            // 
            this.ewtxtHuellaFacturaFinal._CanChangeStyle = false;
            this.ewtxtHuellaFacturaFinal._DescripcionError = "";
            this.ewtxtHuellaFacturaFinal._DescripcionOpcional = null;
            this.ewtxtHuellaFacturaFinal._EditMode = false;
            this.ewtxtHuellaFacturaFinal._ErrorValidation = false;
            this.ewtxtHuellaFacturaFinal._EsOpcionalConfigUser = false;
            this.ewtxtHuellaFacturaFinal._NoMostrarTecladoTactil = false;
            this.ewtxtHuellaFacturaFinal._PasswordChar = '\0';
            this.ewtxtHuellaFacturaFinal._PermitirConfigUser = true;
            this.ewtxtHuellaFacturaFinal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtHuellaFacturaFinal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtHuellaFacturaFinal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtHuellaFacturaFinal._SoloNumeros = false;
            this.ewtxtHuellaFacturaFinal._Tactil_Teclat_Numeric = false;
            this.ewtxtHuellaFacturaFinal._Tooltip = "";
            this.ewtxtHuellaFacturaFinal._UsuarioPermiteConfigUser = false;
            this.ewtxtHuellaFacturaFinal.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtHuellaFacturaFinal.Location = new Point(146, 311);
            this.ewtxtHuellaFacturaFinal.Multiline = true;
            this.ewtxtHuellaFacturaFinal.Name = "ewtxtHuellaFacturaFinal";
            this.ewtxtHuellaFacturaFinal.Size = new Size(397, 39);
            this.ewtxtHuellaFacturaFinal.TabIndex = 43;
            // 
            // ewlblNumRegistrosAlta
            // 
            this.ewlblNumRegistrosAlta._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblNumRegistrosAlta.AutoSize = true;
            this.ewlblNumRegistrosAlta.Font = new Font("Segoe UI", 9.5F);
            this.ewlblNumRegistrosAlta.Location = new Point(23, 370);
            this.ewlblNumRegistrosAlta.Name = "ewlblNumRegistrosAlta";
            this.ewlblNumRegistrosAlta.Size = new Size(140, 17);
            this.ewlblNumRegistrosAlta.TabIndex = 53;
            this.ewlblNumRegistrosAlta.Text = "Número registros alta:";
            // 
            // ewtxtNumRegistrosAlta
            // 
            this.ewtxtNumRegistrosAlta._CanChangeStyle = false;
            this.ewtxtNumRegistrosAlta._DescripcionError = "";
            this.ewtxtNumRegistrosAlta._DescripcionOpcional = null;
            this.ewtxtNumRegistrosAlta._EditMode = false;
            this.ewtxtNumRegistrosAlta._ErrorValidation = false;
            this.ewtxtNumRegistrosAlta._EsOpcionalConfigUser = false;
            this.ewtxtNumRegistrosAlta._NoMostrarTecladoTactil = false;
            this.ewtxtNumRegistrosAlta._PasswordChar = '\0';
            this.ewtxtNumRegistrosAlta._PermitirConfigUser = true;
            this.ewtxtNumRegistrosAlta._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtNumRegistrosAlta._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtNumRegistrosAlta._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtNumRegistrosAlta._SoloNumeros = false;
            this.ewtxtNumRegistrosAlta._Tactil_Teclat_Numeric = false;
            this.ewtxtNumRegistrosAlta._Tooltip = "";
            this.ewtxtNumRegistrosAlta._UsuarioPermiteConfigUser = false;
            this.ewtxtNumRegistrosAlta.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumRegistrosAlta.Location = new Point(175, 367);
            this.ewtxtNumRegistrosAlta.Name = "ewtxtNumRegistrosAlta";
            this.ewtxtNumRegistrosAlta.Size = new Size(129, 23);
            this.ewtxtNumRegistrosAlta.TabIndex = 54;
            this.ewtxtNumRegistrosAlta.TextAlign = HorizontalAlignment.Right;
            // 
            // ewlblCuotaTotal
            // 
            this.ewlblCuotaTotal._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblCuotaTotal.AutoSize = true;
            this.ewlblCuotaTotal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblCuotaTotal.Location = new Point(23, 404);
            this.ewlblCuotaTotal.Name = "ewlblCuotaTotal";
            this.ewlblCuotaTotal.Size = new Size(75, 17);
            this.ewlblCuotaTotal.TabIndex = 51;
            this.ewlblCuotaTotal.Text = "Cuota total:";
            // 
            // ewtxtCuotaTotal
            // 
            this.ewtxtCuotaTotal._CanChangeStyle = false;
            this.ewtxtCuotaTotal._DescripcionError = "";
            this.ewtxtCuotaTotal._DescripcionOpcional = null;
            this.ewtxtCuotaTotal._EditMode = false;
            this.ewtxtCuotaTotal._ErrorValidation = false;
            this.ewtxtCuotaTotal._EsOpcionalConfigUser = false;
            this.ewtxtCuotaTotal._NoMostrarTecladoTactil = false;
            this.ewtxtCuotaTotal._PasswordChar = '\0';
            this.ewtxtCuotaTotal._PermitirConfigUser = true;
            this.ewtxtCuotaTotal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtCuotaTotal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtCuotaTotal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtCuotaTotal._SoloNumeros = false;
            this.ewtxtCuotaTotal._Tactil_Teclat_Numeric = false;
            this.ewtxtCuotaTotal._Tooltip = "";
            this.ewtxtCuotaTotal._UsuarioPermiteConfigUser = false;
            this.ewtxtCuotaTotal.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtCuotaTotal.Location = new Point(175, 401);
            this.ewtxtCuotaTotal.Name = "ewtxtCuotaTotal";
            this.ewtxtCuotaTotal.Size = new Size(129, 23);
            this.ewtxtCuotaTotal.TabIndex = 52;
            this.ewtxtCuotaTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // ewlblImporteTotal
            // 
            this.ewlblImporteTotal._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblImporteTotal.AutoSize = true;
            this.ewlblImporteTotal.Font = new Font("Segoe UI", 9.5F);
            this.ewlblImporteTotal.Location = new Point(23, 438);
            this.ewlblImporteTotal.Name = "ewlblImporteTotal";
            this.ewlblImporteTotal.Size = new Size(87, 17);
            this.ewlblImporteTotal.TabIndex = 55;
            this.ewlblImporteTotal.Text = "Importe total:";
            // 
            // ewtxtImporteTotal
            // 
            this.ewtxtImporteTotal._CanChangeStyle = false;
            this.ewtxtImporteTotal._DescripcionError = "";
            this.ewtxtImporteTotal._DescripcionOpcional = null;
            this.ewtxtImporteTotal._EditMode = false;
            this.ewtxtImporteTotal._ErrorValidation = false;
            this.ewtxtImporteTotal._EsOpcionalConfigUser = false;
            this.ewtxtImporteTotal._NoMostrarTecladoTactil = false;
            this.ewtxtImporteTotal._PasswordChar = '\0';
            this.ewtxtImporteTotal._PermitirConfigUser = true;
            this.ewtxtImporteTotal._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtImporteTotal._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtImporteTotal._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtImporteTotal._SoloNumeros = false;
            this.ewtxtImporteTotal._Tactil_Teclat_Numeric = false;
            this.ewtxtImporteTotal._Tooltip = "";
            this.ewtxtImporteTotal._UsuarioPermiteConfigUser = false;
            this.ewtxtImporteTotal.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtImporteTotal.Location = new Point(175, 435);
            this.ewtxtImporteTotal.Name = "ewtxtImporteTotal";
            this.ewtxtImporteTotal.Size = new Size(129, 23);
            this.ewtxtImporteTotal.TabIndex = 56;
            this.ewtxtImporteTotal.TextAlign = HorizontalAlignment.Right;
            // 
            // ewlblNumRegistrosAnulación
            // 
            this.ewlblNumRegistrosAnulación._Localizacion = LocalizacionOpcion.Traducir;
            this.ewlblNumRegistrosAnulación.AutoSize = true;
            this.ewlblNumRegistrosAnulación.Font = new Font("Segoe UI", 9.5F);
            this.ewlblNumRegistrosAnulación.Location = new Point(23, 472);
            this.ewlblNumRegistrosAnulación.Name = "ewlblNumRegistrosAnulación";
            this.ewlblNumRegistrosAnulación.Size = new Size(145, 17);
            this.ewlblNumRegistrosAnulación.TabIndex = 59;
            this.ewlblNumRegistrosAnulación.Text = "Número reg. anulación:";
            // 
            // ewtxtNumRegistrosAnulacion
            // 
            this.ewtxtNumRegistrosAnulacion._CanChangeStyle = false;
            this.ewtxtNumRegistrosAnulacion._DescripcionError = "";
            this.ewtxtNumRegistrosAnulacion._DescripcionOpcional = null;
            this.ewtxtNumRegistrosAnulacion._EditMode = false;
            this.ewtxtNumRegistrosAnulacion._ErrorValidation = false;
            this.ewtxtNumRegistrosAnulacion._EsOpcionalConfigUser = false;
            this.ewtxtNumRegistrosAnulacion._NoMostrarTecladoTactil = false;
            this.ewtxtNumRegistrosAnulacion._PasswordChar = '\0';
            this.ewtxtNumRegistrosAnulacion._PermitirConfigUser = true;
            this.ewtxtNumRegistrosAnulacion._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtNumRegistrosAnulacion._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtNumRegistrosAnulacion._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtNumRegistrosAnulacion._SoloNumeros = false;
            this.ewtxtNumRegistrosAnulacion._Tactil_Teclat_Numeric = false;
            this.ewtxtNumRegistrosAnulacion._Tooltip = "";
            this.ewtxtNumRegistrosAnulacion._UsuarioPermiteConfigUser = false;
            this.ewtxtNumRegistrosAnulacion.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewtxtNumRegistrosAnulacion.Location = new Point(176, 469);
            this.ewtxtNumRegistrosAnulacion.Name = "ewtxtNumRegistrosAnulacion";
            this.ewtxtNumRegistrosAnulacion.Size = new Size(129, 23);
            this.ewtxtNumRegistrosAnulacion.TabIndex = 60;
            this.ewtxtNumRegistrosAnulacion.TextAlign = HorizontalAlignment.Right;
            // 
            // DetalleEvento10NoVerifactu
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.ewPanelTituloResumen);
            this.Controls.Add(this.ewpanelDatosGeneralesEvento);
            this.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DetalleEvento10NoVerifactu";
            this.Size = new Size(566, 574);
            this.ewPanelTituloResumen.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.ResumeLayout(false);
            this.ewpanelDatosGeneralesEvento.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
