// Written from its callers (the company's page of the Canary Islands tax filer, which binds each
// field's Text to the company record, _CodigoPostal._Codigo and _Email._Web, and shows or hides
// the optional fields): no file held it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Datos de identificación y dirección de un declarante o presentador de modelos: NIF, nombre,
    /// dirección, código postal, municipio, provincia, teléfono, fax y correo.
    /// </summary>
    public class IdentificacionModelos : UserControl
    {
        private readonly ewRecuadro ewRecuadro = new ewRecuadro();
        private readonly FlowLayoutPanel flowCampos = new FlowLayoutPanel();
        private bool _lReadOnly = false;

        public readonly ewtextbox _Cif = new ewtextbox();
        public readonly ewtextbox _Nombre = new ewtextbox();
        public readonly ewtextbox _Apellidos = new ewtextbox();
        public readonly ewtextbox _Sigla = new ewtextbox();
        public readonly ewtextbox _NombreVia = new ewtextbox();
        public readonly ewtextbox _Numero = new ewtextbox();
        public readonly ewtextbox _Escalera = new ewtextbox();
        public readonly ewtextbox _Piso = new ewtextbox();
        public readonly ewtextbox _Puerta = new ewtextbox();
        public readonly txtCodPos _CodigoPostal = new txtCodPos();
        public readonly ewtextbox _CodigoMunicipio = new ewtextbox();
        public readonly ewtextbox _Municipio = new ewtextbox();
        public readonly ewtextbox _Provincia = new ewtextbox();
        public readonly ewtextbox _Telefono = new ewtextbox();
        public readonly ewtextbox _Fax = new ewtextbox();
        public readonly txtEmail _Email = new txtEmail();

        public IdentificacionModelos()
        {
            flowCampos.Dock = DockStyle.Fill;
            flowCampos.AutoSize = true;
            flowCampos.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ewRecuadro.Dock = DockStyle.Fill;
            ewRecuadro.AutoSize = true;
            ewRecuadro.Controls.Add(flowCampos);
            Controls.Add(ewRecuadro);

            _Sigla.MaxLength = 2;
            AddCampo("NIF", _Cif, 110);
            AddCampo("Nombre", _Nombre, 220);
            AddCampo("Apellidos", _Apellidos, 220);
            AddCampo("Sigla", _Sigla, 40);
            AddCampo("Vía pública", _NombreVia, 220);
            AddCampo("Número", _Numero, 50);
            AddCampo("Escalera", _Escalera, 40);
            AddCampo("Piso", _Piso, 40);
            AddCampo("Puerta", _Puerta, 40);
            AddCampo("Código postal", _CodigoPostal, 260);
            AddCampo("Cód. municipio", _CodigoMunicipio, 60);
            AddCampo("Municipio", _Municipio, 200);
            AddCampo("Provincia", _Provincia, 160);
            AddCampo("Teléfono", _Telefono, 110);
            AddCampo("Fax", _Fax, 110);
            AddCampo("Correo electrónico", _Email, 260);
        }

        /// <summary>
        /// Each field goes with its label in a panel of the flow, so hiding the field hides both.
        /// </summary>
        private void AddCampo(string tcTitulo, Control toControl, int tnAncho)
        {
            FlowLayoutPanel loCampo = new FlowLayoutPanel();
            loCampo.AutoSize = true;
            loCampo.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            loCampo.FlowDirection = FlowDirection.TopDown;
            loCampo.Margin = new Padding(3, 0, 6, 3);

            ewlabel loEtiqueta = new ewlabel();
            loEtiqueta.AutoSize = true;
            loEtiqueta.Text = tcTitulo;
            toControl.Width = tnAncho;

            loCampo.Controls.Add(loEtiqueta);
            loCampo.Controls.Add(toControl);
            flowCampos.Controls.Add(loCampo);
        }

        private static void MostrarCampo(Control toControl, bool tlMostrar)
        {
            toControl.Parent.Visible = tlMostrar;
        }

        [Category("Varios")]
        public string _Titulo
        {
            get { return ewRecuadro.Text; }
            set { ewRecuadro.Text = value; }
        }

        /// <summary>
        /// Longitud máxima del NIF.
        /// </summary>
        [Category("Varios")]
        public int _Ancho_Cif
        {
            get { return _Cif.MaxLength; }
            set { _Cif.MaxLength = value; }
        }

        [Category("Varios"), DefaultValue(true)]
        public bool _MostrarNombre
        {
            get { return _Nombre.Parent.Visible; }
            set
            {
                MostrarCampo(_Nombre, value);
                MostrarCampo(_Apellidos, value);
            }
        }

        [Category("Varios"), DefaultValue(true)]
        public bool _MostrarSigla
        {
            get { return _Sigla.Parent.Visible; }
            set { MostrarCampo(_Sigla, value); }
        }

        [Category("Varios"), DefaultValue(true)]
        public bool _MostrarMunicipio
        {
            get { return _Municipio.Parent.Visible; }
            set
            {
                MostrarCampo(_CodigoMunicipio, value);
                MostrarCampo(_Municipio, value);
            }
        }

        [Category("Varios"), DefaultValue(true)]
        public bool _MostrarEmail
        {
            get { return _Email.Parent.Visible; }
            set { MostrarCampo(_Email, value); }
        }

        [Category("Varios"), DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                foreach (ewtextbox loTexto in new[] { _Cif, _Nombre, _Apellidos, _Sigla, _NombreVia, _Numero, _Escalera, _Piso, _Puerta, _CodigoMunicipio, _Municipio, _Provincia, _Telefono, _Fax })
                    loTexto.ReadOnly = value;
                _CodigoPostal._ReadOnly = value;
                _Email._ReadOnly = value;
            }
        }
    }
}
