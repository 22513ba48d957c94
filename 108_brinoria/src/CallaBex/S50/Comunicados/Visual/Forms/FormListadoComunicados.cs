/*
 * Shows a listing's filter and option screen as a dialog that edits the listing configuration
 * stored for a communication or template. The constructor that takes a
 * ConfiguracionExpresionesListados passes its code, filters, options, configuration number and
 * currency to the base listing, then keeps the object. When the form is shown, it turns the accept
 * button into Save, locks the options area and clears the left button panel. Both Save and a
 * finished background run call _GetData, which writes a clone of the listing and its recipients
 * back into that object.
 */
using Newtonsoft.Json.Linq;
using brinoria.botones.UserControls;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.objetos;
using CallaBex.S50.Comunicados.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.Forms
{
    public class FormListadoComunicados : brinoria.formul.Forms.FormListado
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Configuration number that Shown preselects in the searches combo; only values above zero
        /// are applied.
        /// </summary>
        private int _ConfiguracionListado { get; set; }
        /// <summary>
        /// Set only by the constructor that takes it; when null, as with the other two
        /// constructors, _GetData does nothing.
        /// </summary>
        private ConfiguracionExpresionesListados _ConfiguracionExpresionesListados { get; }
        protected override bool _ControlFormularioAbierto => false;
        public bool _IsPlantilla { get; set; }
        public string _ConfiguracionFiltrosListado { get; set; }
        public string _ConfiguracionOpcionesListado { get; set; }
        public DataTable _DataTableResultados { get; set; }

        public FormListadoComunicados()
        {
            InitializeComponent();
        }

        public FormListadoComunicados(string tcPantalla, string tcFiltros, string tcOpciones, int tnConfiguracionListado
            , string tcDivisa) : base(tcPantalla, tcFiltros, tcOpciones)
        {
            // Shown is wired only here, so a form built with the parameterless constructor gets
            // none of the Save or locking behaviour.
            Shown += FormListadoComunicados_Shown;

            // Filters, options and currency are applied only when the base constructor produced a
            // listing.
            if (_Listado != null)
            {
                _Listado._Pantalla = tcPantalla;
                _ConfiguracionListado = tnConfiguracionListado;
                _Listado._ConvertVisualFiltersOptionsToObjects(_Filtros, _Opciones);
                _EstableceDivisaConfiguracion(tcDivisa);
            }
        }

        public FormListadoComunicados(ConfiguracionExpresionesListados toConfiguracionExpresionesListados) : this(toConfiguracionExpresionesListados._CodigoListado
            , toConfiguracionExpresionesListados._ConfiguracionFiltrosListado, toConfiguracionExpresionesListados._ConfiguracionOpcionesListado
            , toConfiguracionExpresionesListados._ConfiguracionListado, toConfiguracionExpresionesListados._ConfiguracionDivisaListado)
        {
            _ConfiguracionExpresionesListados = toConfiguracionExpresionesListados;
        }

        private void FormListadoComunicados_Shown(object sender, EventArgs e)
        {

            // With _IsPlantilla false the suffix reads " - Configuración del comunicado", because
            // "de" joins "l comunicado"; with it true it reads " - Configuración de la plantilla".
            Text = Text.Trim() + " - Configuración de" + (_IsPlantilla ? " la plantilla" : "l comunicado");

            btDocAceptar1.Text = "Guardar";
            btDocAceptar1._Tooltip = "Guardar filtros";

            btDocAceptar1.Click += BtDocAceptar1_Click;

            btInfo loInfo = new btInfo();

            ewpanel loPanel = _FindControl("PanelOpcionesTitulo") as ewpanel;
            ewlabel loLabel = _FindControl("LabelOpciones") as ewlabel;
            FlowLayoutPanel loFlowLayoutControlDialogPadre = _FindControl("FlowOpciones") as FlowLayoutPanel;
            ewpicturebox loPictureBox = _FindControl("ImageOpciones") as ewpicturebox;
            ewFlowLayoutPanel loPanelBotones = _FindControl("PanelBotonesIzquierda") as ewFlowLayoutPanel;
            ewcombobox loComboConfiguraciones = _FindControl("ewcomboBusquedas") as ewcombobox;

            if (_ConfiguracionListado > 0 && loComboConfiguraciones != null)
            {
                loComboConfiguraciones.SelectedValue = _ConfiguracionListado;
            }

            // The info button and selective locking need all four controls; if any is missing but
            // the flow exists, the whole options flow is disabled instead.
            if (loPanel != null && loLabel != null && loFlowLayoutControlDialogPadre != null && loPictureBox != null)
            {
                loLabel.AutoSize = true;
                loLabel.Text += " no modificables";

                // Centres the info button horizontally over the picture box, 15 pixels below its
                // top: a picture at X=100 of width 32 with a 20-wide button gives
                // X=100+(32-20)/2=106.
                loInfo.Location = new System.Drawing.Point(loPictureBox.Location.X + (loPictureBox.Width - loInfo.Width) / 2
                    , (loPictureBox.Location.Y + 15));
                loInfo._TextoInformacion = _GetInfo();
                loInfo.Padding = new Padding(15);

                loPanel.Controls.Add(loInfo);
                loInfo.BringToFront();

                // Only the title panel stays enabled; every other control in the options flow is
                // disabled, so the options can't be changed.
                loFlowLayoutControlDialogPadre.Controls.Cast<Control>().ToList().ForEach(x =>
                    x.Enabled = x == loPanel
                );
            }
            else if (loFlowLayoutControlDialogPadre != null)
            {
                loFlowLayoutControlDialogPadre.Enabled = false;
            }

            if (loPanelBotones != null)
            {
                loPanelBotones.Controls.Clear();
            }

            _Listado._EjecucionTareaProgramada = true;

        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Data is captured before DialogResult is set, because setting it on a modal dialog
            // closes the form.
            _GetData();
            DialogResult = DialogResult.OK;
        }

        private TextoInformacion _GetInfo()
        {
            TextoInformacion loRet;

            loRet = new TextoInformacion
            {
                _TextoParrafos = new List<string>(),
                _Titulo = "Opciones del listado no modificables"
            };

            loRet._TextoParrafos.Add("");
            loRet._TextoParrafos.Add("Las opciones del listado no podrán ser modificadas debido a que pueden alterar la información" +
                " mostrada en el listado usada para crear el comunicado. Si desea cambiar dichas opciones, para obtener una nueva" +
                " presentación del listado, tendrá que crear de nuevo un comunicado desde el propio listado.");
            loRet._TextoParrafos.Add("Si es posible cambiar las condiciones del filtro del listado, para tenerlas en cuenta en" +
                " el próximo envío del comunicado.");

            return loRet;
        }

        public override void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Captures the listing ahead of the base completion handler, so each finished run also
            // updates the stored configuration.
            _GetData();
            base._RunWorkerCompleted(sender, e);
        }

        private void _GetData()
        {
            if (_ConfiguracionExpresionesListados != null)
            {
                // Replaces the stored listing with a clone, then rebuilds the recipients from the
                // listing's combined original result.
                _ConfiguracionExpresionesListados._Listado = _Listado._Clonar();
                _ConfiguracionExpresionesListados._RefreshDestinatarios(_Listado._ResultadoOriginalCombinado);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListadoComunicados));
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btDocAceptar1.Location = new System.Drawing.Point(105, 210);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            // 
            // FormListadoComunicados
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "FormListadoComunicados";
            this.Text = "FormListadoComunicados";
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
