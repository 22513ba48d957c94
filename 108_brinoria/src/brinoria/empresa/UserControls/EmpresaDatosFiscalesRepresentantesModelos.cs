// Written from its callers: EmpresaPaginaGeneralDatosFiscales shows this control on its
// "Representante territorio CA" tab and uses _oEmpresa, _TipoImpuesto (IGIC), _ReadOnly, _Binding
// and _Refresh (called each time the tab is entered, once the company's NIF is known). What it
// edits is what ModeloFiscalCanarias reads as the company's representatives: for a natural-person
// NIF (_CifTC) the single representative of the company fields (_CifRepresentanteCanarias ...),
// otherwise the list of legal-entity representatives (_RepresentantesPersonasJuridicasCanariasModelo).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Representatives of the company for the Canary Islands tax models.
    /// </summary>
    public class EmpresaDatosFiscalesRepresentantesModelos : UserControl
    {
        private Empresa _loEmpresa;
        private bool _lReadOnly;
        private articulo.TipoIVA.TipoImpuesto _oTipoImpuesto;

        private IContainer components;
        private ewtablelayoutpanel MainTableLayout;
        private IdentificacionModelos DatosRepresentante;
        private Mantegrid ManteGridRepresentantes;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Empresa _oEmpresa
        {
            get { return _loEmpresa; }
            set { _loEmpresa = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public articulo.TipoIVA.TipoImpuesto _TipoImpuesto
        {
            get { return _oTipoImpuesto; }
            set { _oTipoImpuesto = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                DatosRepresentante._ReadOnly = value;
                ManteGridRepresentantes._ReadOnly = value;
            }
        }

        public EmpresaDatosFiscalesRepresentantesModelos()
        {
            InitializeComponent();

            DatosRepresentante._Titulo = "Identificación representante";
            DatosRepresentante._MostrarEmail = false;
            DatosRepresentante._MostrarMunicipio = true;
        }

        /// <summary>
        /// Shows the single representative for a natural-person NIF and the legal-entity list
        /// otherwise.
        /// </summary>
        public void _Refresh()
        {
            if (_oEmpresa == null)
                return;

            bool llPersonaFisica = FUNCTIONS._NIFPersonaFisica(_oEmpresa._CifTC.Trim());
            DatosRepresentante.Visible = llPersonaFisica;
            ManteGridRepresentantes.Visible = !llPersonaFisica;
        }

        public void _Binding()
        {
            if (_oEmpresa == null)
                return;

            BindearControlPropiedad(DatosRepresentante._Cif, "Text", "_CifRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Nombre, "Text", "_NombreRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Apellidos, "Text", "_ApellidosRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Sigla, "Text", "_SiglaRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._NombreVia, "Text", "_NombreViaRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Numero, "Text", "_NumeroRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Escalera, "Text", "_EscaleraRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Piso, "Text", "_PisoRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Puerta, "Text", "_PuertaRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._CodigoPostal, "_Codigo", "_CodigoPostalRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._CodigoMunicipio, "Text", "_CodigoMunicipioRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Municipio, "Text", "_MunicipioRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Provincia, "Text", "_ProvinciaRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Telefono, "Text", "_TelefonoRepresentanteCanarias");
            BindearControlPropiedad(DatosRepresentante._Fax, "Text", "_FaxRepresentanteCanarias");

            // The list is loaded by the company for its own code; the grid is attached once.
            if (_oEmpresa._RepresentantesPersonasJuridicasCanariasModelo._Grid == null)
            {
                _oEmpresa._RepresentantesPersonasJuridicasCanariasModelo._Grid = ManteGridRepresentantes;
            }

            _Refresh();
        }

        private void BindearControlPropiedad(Control toControl, string tcNombrePropiedadControl, string tcNombrePropiedadNegocio)
        {
            if (toControl.DataBindings[tcNombrePropiedadControl] != null)
            {
                toControl.DataBindings[tcNombrePropiedadControl].ReadValue();
                return;
            }

            toControl.DataBindings.Add(tcNombrePropiedadControl, _oEmpresa, tcNombrePropiedadNegocio, true);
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
            this.MainTableLayout = new ewtablelayoutpanel();
            this.DatosRepresentante = new IdentificacionModelos();
            this.ManteGridRepresentantes = new Mantegrid();
            this.MainTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainTableLayout
            // 
            this.MainTableLayout.ColumnCount = 1;
            this.MainTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.MainTableLayout.Controls.Add(this.DatosRepresentante, 0, 0);
            this.MainTableLayout.Controls.Add(this.ManteGridRepresentantes, 0, 1);
            this.MainTableLayout.Dock = DockStyle.Fill;
            this.MainTableLayout.Location = new Point(0, 0);
            this.MainTableLayout.Margin = new Padding(0);
            this.MainTableLayout.Name = "MainTableLayout";
            this.MainTableLayout.RowCount = 2;
            this.MainTableLayout.RowStyles.Add(new RowStyle());
            this.MainTableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.MainTableLayout.Size = new Size(846, 385);
            this.MainTableLayout.TabIndex = 0;
            // 
            // DatosRepresentante
            // 
            this.DatosRepresentante.AutoSize = true;
            this.DatosRepresentante.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.DatosRepresentante.Dock = DockStyle.Fill;
            this.DatosRepresentante.Location = new Point(3, 3);
            this.DatosRepresentante.Name = "DatosRepresentante";
            this.DatosRepresentante.Size = new Size(840, 186);
            this.DatosRepresentante.TabIndex = 1;
            // 
            // ManteGridRepresentantes
            // 
            this.ManteGridRepresentantes.Dock = DockStyle.Fill;
            this.ManteGridRepresentantes.Location = new Point(3, 195);
            this.ManteGridRepresentantes.Name = "ManteGridRepresentantes";
            this.ManteGridRepresentantes.Size = new Size(840, 187);
            this.ManteGridRepresentantes.TabIndex = 2;
            // 
            // EmpresaDatosFiscalesRepresentantesModelos
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.MainTableLayout);
            this.Font = new Font("Segoe UI", 8.25F);
            this.Name = "EmpresaDatosFiscalesRepresentantesModelos";
            this.Size = new Size(846, 385);
            this.MainTableLayout.ResumeLayout(false);
            this.MainTableLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
