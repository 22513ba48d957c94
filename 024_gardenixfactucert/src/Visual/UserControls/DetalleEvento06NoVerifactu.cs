/*
 * A WinForms user control that shows, read-only, the details of one anomaly-detection event. When
 * the control is created, it parses the event's JSON Detalle into a
 * DeteccionAnomaliasRegEventoCom. It then fills four text boxes: the anomaly code with its
 * description, the event code with its description, the event timestamp with its offset, and
 * HuellaEvento. Callers must set _Evento before the control is created, because the fill runs only
 * from OnCreateControl.
 */
using Newtonsoft.Json;
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using CallaBex.Verifactu.Entities.ComModel.V1_0;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public class DetalleEvento06NoVerifactu : UserControl
    {
        private bool _lReadOnly = false;
        public bool _ReadOnly { get { return _lReadOnly; } set { _lReadOnly = value; } }

        /// <summary>
        /// The event whose Detalle is shown; if it is null or its Detalle is blank, all four fields
        /// stay empty.
        /// </summary>
        private EventosDTO _oEvento = null;
        public EventosDTO _Evento { get { return _oEvento; } set { _oEvento = value; } }

        public DetalleEvento06NoVerifactu()
        {
            InitializeComponent();
        }

        private void configurarControles()
        {
            // The fields are cleared first, so a missing event or a failed parse leaves them blank
            // rather than showing old values.
            ewtxtTipoAnomalia.Text = "";
            ewtxtFechaRegistro.Text = "";
            ewtxtTipoEvento.Text = "";
            ewtxtHuella.Text = "";

            if (_oEvento != null && !string.IsNullOrWhiteSpace(_oEvento.Detalle))
            {
                DeteccionAnomaliasRegEventoCom _oNoVerifactu = null;

                try
                {
                    // Parsing dates as DateTimeOffset keeps the offset from the payload, so the
                    // "zzz" format applied to the timestamp later shows it (for example "+01:00").
                    JsonSerializerSettings _oConfigJSON = new JsonSerializerSettings
                    {
                        DateParseHandling = DateParseHandling.DateTimeOffset,
                        DateFormatString = "yyyy-MM-ddTHH:mm:sszzz",
                        DateTimeZoneHandling = DateTimeZoneHandling.Local,
                    };

                    _oConfigJSON.Converters.Add(new TipoAnomaliaEnumConverter());
                    _oConfigJSON.Converters.Add(new RegEventoComConverter());
                    _oConfigJSON.Converters.Add(new TipoEventoEnumConverter());

                    _oNoVerifactu = JsonConvert.DeserializeObject<DeteccionAnomaliasRegEventoCom>(_oEvento.Detalle.Trim(), _oConfigJSON);
                }
                catch (System.Exception _oEx)
                {
                    // On a parse failure the user is warned, the exception is logged and the
                    // method returns, leaving every field blank.
                    FUNCTIONS._MessageBox("No se ha podido decodificar el contenido de los datos propios del evento.", "Eventos",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                    DB.Registrar_Error(_oEx);
                    return;
                }

                // The code is looked up first and then used to find its description, so the box
                // reads as the code, a space and the description.
                string _cCodigoTipoAnomalia = FunctionsFactuCert._ObtenerCodigoAnomalia(_oNoVerifactu.TipoAnomalia);

                ewtxtTipoAnomalia.Text = _cCodigoTipoAnomalia + " " + FunctionsFactuCert._ObtenerDescripcionAnomaliaEventoNoVerifactu(_cCodigoTipoAnomalia);

                string _cCodigoEvento = FunctionsFactuCert._ObtenerCodigoEvento(_oNoVerifactu.RegEventoAnomalo.TipoEvento);

                ewtxtTipoEvento.Text = _cCodigoEvento + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(_cCodigoEvento);

                ewtxtFechaRegistro.Text = _oNoVerifactu.RegEventoAnomalo.FechaHoraHusoEvento.ToString("dd/MM/yyyy HH:mm:ss zzz");

                ewtxtHuella.Text = _oNoVerifactu.RegEventoAnomalo.HuellaEvento;
            }
        }

        private void estadoControles()
        {
            ewtxtTipoAnomalia.ReadOnly = true;
            ewtxtFechaRegistro.ReadOnly = true;
            ewtxtTipoEvento.ReadOnly = true;
            ewtxtHuella.ReadOnly = true;
        }

        protected override void OnCreateControl()
        {
            // A live control that is not visible returns here without calling base, so none of the
            // fill happens for it.
            if (!IsDisposed && !Disposing && !Visible) return;
            // Skipping in the designer stops it from trying to parse event data.
            if (this.DesignMode) return;
            base.OnCreateControl();

            configurarControles();
            // The boxes are filled before they are made read-only, so the user can only view the
            // values.
            estadoControles();
        }

        private void InitializeComponent()
        {
            ewPanelTituloAnomalia = new brinoria.objetos.UserControls.ewPanelTitulo();
            ewpanelDatosGeneralesEvento = new ewpanel();
            ewLblTipoAnomalia = new ewlabel();
            ewtxtTipoAnomalia = new ewtextbox();
            ewlblTipoEvento = new ewlabel();
            ewtxtTipoEvento = new ewtextbox();
            ewLblHuella = new ewlabel();
            ewtxtHuella = new ewtextbox();
            ewLblFechaRegistro = new ewlabel();
            ewtxtFechaRegistro = new ewtextbox();
            ewPanelTituloAnomalia.SuspendLayout();
            ewpanelDatosGeneralesEvento.SuspendLayout();
            SuspendLayout();

            //
            // ewPanelTituloAnomalia
            //
            ewPanelTituloAnomalia._Panel.Location = new Point(0, 0);
            ewPanelTituloAnomalia._Panel.Name = "_Panel";
            ewPanelTituloAnomalia._Panel.Size = new Size(533, 72);
            ewPanelTituloAnomalia._Panel.TabIndex = 1;
            ewPanelTituloAnomalia._Titulo = "Anomalía";
            ewPanelTituloAnomalia.AllowDrop = true;
            ewPanelTituloAnomalia.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewPanelTituloAnomalia.BackColor = SystemColors.Control;
            ewPanelTituloAnomalia.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewPanelTituloAnomalia.Location = new Point(5, 2);
            ewPanelTituloAnomalia.Margin = new Padding(0);
            ewPanelTituloAnomalia.Name = "ewPanelTituloAnomalia";
            ewPanelTituloAnomalia.Size = new Size(559, 29);
            ewPanelTituloAnomalia.TabIndex = 22;
            ewPanelTituloAnomalia.TabStop = false;
            //
            // ewpanelDatosGeneralesEvento
            //
            ewpanelDatosGeneralesEvento.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ewpanelDatosGeneralesEvento.Controls.Add(ewLblTipoAnomalia);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtTipoAnomalia);
            ewpanelDatosGeneralesEvento.Controls.Add(ewlblTipoEvento);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtTipoEvento);
            ewpanelDatosGeneralesEvento.Controls.Add(ewLblFechaRegistro);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtFechaRegistro);
            ewpanelDatosGeneralesEvento.Controls.Add(ewLblHuella);
            ewpanelDatosGeneralesEvento.Controls.Add(ewtxtHuella);
            ewpanelDatosGeneralesEvento.Font = new Font("Sage UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewpanelDatosGeneralesEvento.Location = new Point(5, 26);
            ewpanelDatosGeneralesEvento.Name = "ewpanelDatosGeneralesEvento";
            ewpanelDatosGeneralesEvento.Size = new Size(558, 195);
            ewpanelDatosGeneralesEvento.TabIndex = 0;
            //
            // ewLblTipoAnomalia
            //
            ewLblTipoAnomalia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLblTipoAnomalia.AutoSize = true;
            ewLblTipoAnomalia.Font = new Font("Segoe UI", 9.5F);
            ewLblTipoAnomalia.Location = new Point(21, 8);
            ewLblTipoAnomalia.Name = "ewLblTipoAnomalia";
            ewLblTipoAnomalia.Size = new Size(94, 17);
            ewLblTipoAnomalia.TabIndex = 22;
            ewLblTipoAnomalia.Text = "Tipo anomalía:";
            //
            // ewtxtTipoAnomalia
            //
            ewtxtTipoAnomalia._CanChangeStyle = false;
            ewtxtTipoAnomalia._DescripcionError = "";
            ewtxtTipoAnomalia._DescripcionOpcional = null;
            ewtxtTipoAnomalia._EditMode = false;
            ewtxtTipoAnomalia._ErrorValidation = false;
            ewtxtTipoAnomalia._EsOpcionalConfigUser = false;
            ewtxtTipoAnomalia._NoMostrarTecladoTactil = false;
            ewtxtTipoAnomalia._PasswordChar = char.MinValue;
            ewtxtTipoAnomalia._PermitirConfigUser = true;
            ewtxtTipoAnomalia._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtxtTipoAnomalia._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtxtTipoAnomalia._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtxtTipoAnomalia._SoloNumeros = false;
            ewtxtTipoAnomalia._Tactil_Teclat_Numeric = false;
            ewtxtTipoAnomalia._Tooltip = "";
            ewtxtTipoAnomalia._UsuarioPermiteConfigUser = false;
            ewtxtTipoAnomalia.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewtxtTipoAnomalia.Location = new Point(138, 8);
            ewtxtTipoAnomalia.Multiline = true;
            ewtxtTipoAnomalia.Name = "ewtxtTipoAnomalia";
            ewtxtTipoAnomalia.Size = new Size(404, 39);
            ewtxtTipoAnomalia.TabIndex = 23;
            //
            // ewlblTipoEvento
            //
            ewlblTipoEvento._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblTipoEvento.AutoSize = true;
            ewlblTipoEvento.Font = new Font("Segoe UI", 9.5F);
            ewlblTipoEvento.Location = new Point(21, 58);
            ewlblTipoEvento.Name = "ewlblTipoEvento";
            ewlblTipoEvento.Size = new Size(80, 17);
            ewlblTipoEvento.TabIndex = 34;
            ewlblTipoEvento.Text = "Tipo evento:";
            //
            // ewtxtTipoEvento
            //
            ewtxtTipoEvento._CanChangeStyle = false;
            ewtxtTipoEvento._DescripcionError = "";
            ewtxtTipoEvento._DescripcionOpcional = null;
            ewtxtTipoEvento._EditMode = false;
            ewtxtTipoEvento._ErrorValidation = false;
            ewtxtTipoEvento._EsOpcionalConfigUser = false;
            ewtxtTipoEvento._NoMostrarTecladoTactil = false;
            ewtxtTipoEvento._PasswordChar = char.MinValue;
            ewtxtTipoEvento._PermitirConfigUser = true;
            ewtxtTipoEvento._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtxtTipoEvento._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtxtTipoEvento._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtxtTipoEvento._SoloNumeros = false;
            ewtxtTipoEvento._Tactil_Teclat_Numeric = false;
            ewtxtTipoEvento._Tooltip = "";
            ewtxtTipoEvento._UsuarioPermiteConfigUser = false;
            ewtxtTipoEvento.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewtxtTipoEvento.Location = new Point(138, 58);
            ewtxtTipoEvento.Multiline = true;
            ewtxtTipoEvento.Name = "ewtxtTipoEvento";
            ewtxtTipoEvento.Size = new Size(404, 39);
            ewtxtTipoEvento.TabIndex = 35;
            //
            // ewLblHuella
            //
            ewLblHuella._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLblHuella.AutoSize = true;
            ewLblHuella.Font = new Font("Segoe UI", 9.5F);
            ewLblHuella.Location = new Point(21, 142);
            ewLblHuella.Name = "ewLblHuella";
            ewLblHuella.Size = new Size(47, 17);
            ewLblHuella.TabIndex = 26;
            ewLblHuella.Text = "Huella:";
            //
            // ewtxtHuella
            //
            ewtxtHuella._CanChangeStyle = false;
            ewtxtHuella._DescripcionError = "";
            ewtxtHuella._DescripcionOpcional = null;
            ewtxtHuella._EditMode = false;
            ewtxtHuella._ErrorValidation = false;
            ewtxtHuella._EsOpcionalConfigUser = false;
            ewtxtHuella._NoMostrarTecladoTactil = false;
            ewtxtHuella._PasswordChar = char.MinValue;
            ewtxtHuella._PermitirConfigUser = true;
            ewtxtHuella._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtxtHuella._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtxtHuella._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtxtHuella._SoloNumeros = false;
            ewtxtHuella._Tactil_Teclat_Numeric = false;
            ewtxtHuella._Tooltip = "";
            ewtxtHuella._UsuarioPermiteConfigUser = false;
            ewtxtHuella.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewtxtHuella.Location = new Point(138, 142);
            ewtxtHuella.Multiline = true;
            ewtxtHuella.Name = "ewtxtHuella";
            ewtxtHuella.Size = new Size(404, 39);
            ewtxtHuella.TabIndex = 27;
            //
            // ewLblFechaRegistro
            //
            ewLblFechaRegistro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewLblFechaRegistro.AutoSize = true;
            ewLblFechaRegistro.Font = new Font("Segoe UI", 9.5F);
            ewLblFechaRegistro.Location = new Point(21, 111);
            ewLblFechaRegistro.Name = "ewLblFechaRegistro";
            ewLblFechaRegistro.Size = new Size(94, 17);
            ewLblFechaRegistro.TabIndex = 30;
            ewLblFechaRegistro.Text = "Fecha registro:";
            //
            // ewtxtFechaRegistro
            //
            ewtxtFechaRegistro._CanChangeStyle = false;
            ewtxtFechaRegistro._DescripcionError = "";
            ewtxtFechaRegistro._DescripcionOpcional = null;
            ewtxtFechaRegistro._EditMode = false;
            ewtxtFechaRegistro._ErrorValidation = false;
            ewtxtFechaRegistro._EsOpcionalConfigUser = false;
            ewtxtFechaRegistro._NoMostrarTecladoTactil = false;
            ewtxtFechaRegistro._PasswordChar = char.MinValue;
            ewtxtFechaRegistro._PermitirConfigUser = true;
            ewtxtFechaRegistro._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            ewtxtFechaRegistro._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            ewtxtFechaRegistro._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            ewtxtFechaRegistro._SoloNumeros = false;
            ewtxtFechaRegistro._Tactil_Teclat_Numeric = false;
            ewtxtFechaRegistro._Tooltip = "";
            ewtxtFechaRegistro._UsuarioPermiteConfigUser = false;
            ewtxtFechaRegistro.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewtxtFechaRegistro.Location = new Point(138, 108);
            ewtxtFechaRegistro.Name = "ewtxtFechaRegistro";
            ewtxtFechaRegistro.Size = new Size(178, 23);
            ewtxtFechaRegistro.TabIndex = 31;
            //
            // DetalleEvento06NoVerifactu
            //
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(ewPanelTituloAnomalia);
            Controls.Add(ewpanelDatosGeneralesEvento);
            Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "DetalleEvento06NoVerifactu";
            Size = new Size(566, 229);
            ewPanelTituloAnomalia.ResumeLayout(false);
            ewpanelDatosGeneralesEvento.ResumeLayout(false);
            ewpanelDatosGeneralesEvento.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAnomalia;
        private ewpanel ewpanelDatosGeneralesEvento;
        private ewToolTip ewToolTipDatos;
        private ewlabel ewlblTipoEvento;
        private ewtextbox ewtxtTipoEvento;
        private ewlabel ewLblFechaRegistro;
        private ewtextbox ewtxtFechaRegistro;
        private ewlabel ewLblHuella;
        private ewtextbox ewtxtHuella;
        private ewlabel ewLblTipoAnomalia;
        private ewtextbox ewtxtTipoAnomalia;
    }
}
