/*
 * A WinForms user control that pairs a "create electronic invoice" checkbox with a button that
 * opens the editor for that invoice's data. Assigning _Documento either adopts an obveVanFRA
 * invoice's own data object or passes the document to a lazily created one, and _Cliente is
 * forwarded the same way. When the checkbox changes, the global company's _EFactura flag is
 * consulted: if it is set, _OnCheckedChanged subscribers may change the new state through their
 * ref argument; if not, the box is forced off. The button opens the editor only while the box is
 * checked, and the IConfigUserOption members read and restore the checkbox as a user option.
 */
using Microsoft.VisualBasic;
using brinoria.docsven.Clases;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using static brinoria.functions.FUNCTIONS;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.docsven.UserControls
{
    public class chFacturaElectronicaDoc : UserControl, IConfigUserOption
    {
        private IContainer components;
        private ewcheckbox ewchCrearFraElectr;
        private ewbutton ewbtDatosFraElectronica;

        public chFacturaElectronicaDoc()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                constructorVarios();

                subscripcionEventos();
            }
        }

        ~chFacturaElectronicaDoc()
        {
            cancelarSubscripcionEventos();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                cancelarSubscripcionEventos();

                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DatosFraElectronicaDoc _oDatosFraElectronicaDoc;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DatosFraElectronicaDoc _DatosFraElectronicaDoc
        {
            get
            {
                // The object is created on first read, but the _Documento setter can replace it
                // with the invoice's own instance, so read it only after assigning the document.
                if (_oDatosFraElectronicaDoc == null)
                {
                    _oDatosFraElectronicaDoc = new DatosFraElectronicaDoc();
                }
                return _oDatosFraElectronicaDoc;
            }
        }

        public bool _EsOpcionalConfigUser { get; set; }
        public bool _UsuarioPermiteConfigUser { get; set; }
        public bool _PermitirConfigUser { get; set; }

        public string _DescripcionError { get; set; }

        public bool _EditMode { get; set; }

        public delegate void OnCheckedChanged(ref bool tbChecked);
        public event OnCheckedChanged _OnCheckedChanged;

        private object _oDocumento;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;

                // For example, an obveVanFRA invoice brings its existing data object, while any
                // other object, including null, is stored on whatever data object the getter
                // yields.
                if (value is obveVanFRA oFac)
                {
                    _oDatosFraElectronicaDoc = oFac._DatosFraElectronicaDoc;
                }
                else
                {
                    _DatosFraElectronicaDoc._Documento = value;
                }
            }
        }

        public string _DescripcionOpcional { get; set; } = "";

        bool _lActivado;

        string _cCliente = string.Empty;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _Cliente
        {
            get
            {
                return _cCliente;
            }
            set
            {
                _cCliente = value;
                // Going through the getter creates a data object if needed; a later _Documento set
                // to an obveVanFRA replaces that object, and this client value is not copied over.
                _DatosFraElectronicaDoc._Cliente = value;
            }
        }

        public bool _Activado
        {
            get
            {
                return _lActivado;
            }
            set
            {
                _lActivado = value;
                // If the checkbox raises CheckedChanged here, the handler runs and may overwrite
                // _lActivado from the _EFactura check.
                ewchCrearFraElectr.Checked = value;
            }
        }

        public bool _EnvioAutomaticoActivo { get; set; } = true;

        private void constructorVarios()
        {
            ewchCrearFraElectr.Checked = false;

            ewbtDatosFraElectronica._PropiedadesDeEstilos._AplicarEstilos = false;
            ewbtDatosFraElectronica.FlatStyle = FlatStyle.Flat;
            ewbtDatosFraElectronica.FlatAppearance.BorderSize = 0;
            ewbtDatosFraElectronica.Image = brinoria.images.Properties.Resources.configuracion_pantalla;
            ewbtDatosFraElectronica._Tooltip = "Configuración de factura electrónica";
        }

        private void EwchCrearFraElectr_CheckedChanged(object sender, EventArgs e)
        {
            bool lChecked = ewchCrearFraElectr.Checked;

            // _Empresa is read dynamically, so a missing _EFactura member fails only at run time.
            if (((dynamic)_Empresa)._EFactura)
            {
                // A subscriber can veto the change. For example, the user ticks the box, the
                // subscriber sets tbChecked to false, and the box is unticked again. That
                // reassignment can re-enter this handler once with the new value.
                _OnCheckedChanged?.Invoke(ref lChecked);
                ewchCrearFraElectr.Checked = lChecked;
                _lActivado = lChecked;
            }
            else
            {
                // With electronic invoicing disabled for the company, any tick is reverted at
                // once.
                ewchCrearFraElectr.Checked = _lActivado = false;
            }
        }

        private void subscripcionEventos()
        {
            ewbtDatosFraElectronica.Click += new EventHandler(ewbtDatosFraElectronica_Click);

            ewchCrearFraElectr.CheckedChanged += new EventHandler(EwchCrearFraElectr_CheckedChanged);
        }

        private void cancelarSubscripcionEventos()
        {
            ewbtDatosFraElectronica.Click -= new EventHandler(ewbtDatosFraElectronica_Click);

            ewchCrearFraElectr.CheckedChanged -= new EventHandler(EwchCrearFraElectr_CheckedChanged);
        }

        private void ewbtDatosFraElectronica_Click(object sender, EventArgs e)
        {
            // The editor opens only while the option is ticked; otherwise an error message is
            // shown and nothing else happens.
            if (!ewchCrearFraElectr.Checked)
            {
                _MessageBox("No ha marcado la opción para crear factura electrónica.", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                return;
            }

            _DatosFraElectronicaDoc._Show();
        }

        #region "Implementación de la interfaz"
        public object _GetValueUserOption()
        {
            // The live checkbox state is returned, not _lActivado.
            return ewchCrearFraElectr.Checked;
        }

        public void _SetValueUserOption(object toValor)
        {
            // The stored value is applied only when a document is set and its header client has
            // _ImprimirFacturaElectronica set. Otherwise the call changes nothing.
            if ((dynamic)_Documento != null && ((dynamic)_Documento)._Cabecera._oCliente._ImprimirFacturaElectronica)
            {
                // Only text that bool.TryParse accepts, such as "True" or "false", is honoured.
                // For example, "1" gives false.
                ewchCrearFraElectr.Checked = bool.TryParse(toValor.ToString(), out bool lValue) ? lValue : false;
            }
        }
        #endregion

        public event EventHandler OnConfigUserValueChanged;

        /// <summary>
        /// Lays out the checkbox at x=0 and the 30-pixel button at x=170 inside a control that has
        /// a minimum size of 203×32.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewchCrearFraElectr = new ewcheckbox();
            this.ewbtDatosFraElectronica = new ewbutton();
            this.SuspendLayout();
            // 
            // ewchCrearFraElectr
            // 
            this.ewchCrearFraElectr._DescripcionError = "";
            this.ewchCrearFraElectr._DescripcionOpcional = null;
            this.ewchCrearFraElectr._EditMode = false;
            this.ewchCrearFraElectr._EsOpcionalConfigUser = false;
            this.ewchCrearFraElectr._GuardarEnSettings = false;
            this.ewchCrearFraElectr._OpcionConfiguracion = "";
            this.ewchCrearFraElectr._PermitirConfigUser = true;
            this.ewchCrearFraElectr._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewchCrearFraElectr._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewchCrearFraElectr._UsuarioPermiteConfigUser = false;
            this.ewchCrearFraElectr.AutoSize = true;
            this.ewchCrearFraElectr.Font = new Font("Segoe UI", 9.5F);
            this.ewchCrearFraElectr.Location = new Point(0, 5);
            this.ewchCrearFraElectr.Name = "ewchCrearFraElectr";
            this.ewchCrearFraElectr.Size = new Size(170, 21);
            this.ewchCrearFraElectr.TabIndex = 0;
            this.ewchCrearFraElectr.Text = "Crear factura electrónica";
            this.ewchCrearFraElectr.UseVisualStyleBackColor = true;
            // 
            // ewbtDatosFraElectronica
            // 
            this.ewbtDatosFraElectronica._Localizacion = LocalizacionOpcion.Bottom;
            this.ewbtDatosFraElectronica._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbtDatosFraElectronica._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbtDatosFraElectronica._Tooltip = "";
            this.ewbtDatosFraElectronica.FlatAppearance.BorderSize = 0;
            this.ewbtDatosFraElectronica.Font = new Font("Segoe UI", 9.5F);
            this.ewbtDatosFraElectronica.Location = new Point(170, 1);
            this.ewbtDatosFraElectronica.Name = "ewbtDatosFraElectronica";
            this.ewbtDatosFraElectronica.Size = new Size(30, 29);
            this.ewbtDatosFraElectronica.TabIndex = 1;
            this.ewbtDatosFraElectronica.UseVisualStyleBackColor = true;
            // 
            // chFacturaElectronicaDoc
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ewchCrearFraElectr);
            this.Controls.Add(this.ewbtDatosFraElectronica);
            this.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new Size(203, 32);
            this.Name = "chFacturaElectronicaDoc";
            this.RightToLeft = RightToLeft.No;
            this.Size = new Size(203, 32);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
