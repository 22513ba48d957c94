/*
 * A country maintenance form that gives the FormMante base a Paises object as _ewMante and binds
 * each field control on the General tab to one of its properties. The two constructors differ only
 * in whether that object is new or supplied by the caller. Both also limit the language lookup to
 * the current company. The _Binding and _BloquearControles overrides each run the base version
 * first and then handle this form's own controls. On load, a Sage50 setting hides the CSB panel
 * and shrinks the form by the panel's height.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;
using brinoria.objetos;
using brinoria.@global;

namespace brinoria.cliente.Forms
{
    public partial class frmPaises : FormMante
    {
        #region Variables propias
        bool _lbTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
        #endregion


        #region Constructores
        public frmPaises()
        {
            InitializeComponent();
            _ewMante = new Paises();
            _Pantalla = "PAISES";
            _TituloCabecera = "Países";
            // The designer leaves the condition as "empresa = ''"; here it becomes the current
            // company, with apostrophes doubled so the value stays inside the SQL literal (O'N
            // becomes O''N).
            txtIdioma._Browser_Condicion = string.Format("empresa = '{0}'", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''"));
        }

        /// <summary>
        /// Edits an existing Paises instance instead of creating a new one.
        /// </summary>
        public frmPaises(Paises toPais)
        {
            InitializeComponent();
            _ewMante = toPais;
            _Pantalla = "PAISES";
            _TituloCabecera = "Países";
            txtIdioma._Browser_Condicion = string.Format("empresa = '{0}'", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''"));
        }
        #endregion


        #region Sobreescrituras del Base

        protected override void _Binding()
        {
            base._Binding();
            
            // Each binding is cleared before it is added because adding a second binding for the
            // same control property throws ArgumentException if _Binding runs again.
            txtLetra.DataBindings.Clear();
            txtLetra.DataBindings.Add("Text", _ewMante, "_Letra");

            txtMatricula.DataBindings.Clear();
            txtMatricula.DataBindings.Add("Text", _ewMante, "_Matricula");

            ewnumericLongIban.DataBindings.Clear();
            // Binds the numeric control's Text rather than Value, so _MaxIban goes through text
            // conversion.
            ewnumericLongIban.DataBindings.Add("Text", _ewMante, "_MaxIban");

            txtPrefijo.DataBindings.Clear();
            txtPrefijo.DataBindings.Add("Text", _ewMante, "_Prefijo");

            txtIdioma.DataBindings.Clear();
            // The lookup controls bind _Codigo, not Text, so only the code is stored in the
            // property.
            txtIdioma.DataBindings.Add("_Codigo", _ewMante, "_Idioma");

            txtCodIntra.DataBindings.Clear();
            txtCodIntra.DataBindings.Add("Text", _ewMante, "_Cod_Intra");
            
            txtIso2.DataBindings.Clear();
            txtIso2.DataBindings.Add("Text", _ewMante, "_Iso2");

            txtIso.DataBindings.Clear();
            txtIso.DataBindings.Add("Text", _ewMante, "_Iso");

            txtEstad.DataBindings.Clear();
            txtEstad.DataBindings.Add("Text", _ewMante, "_Estad");

            chkCee.DataBindings.Clear();
            chkCee.DataBindings.Add("Checked", _ewMante, "_CEE");

            // Divisa
            txtDivisa._Codigo = "";
            txtDivisa.DataBindings.Clear();
            txtDivisa.DataBindings.Add("_Codigo", _ewMante, "_Moneda");

        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool lblDisEnab = false;
            // Any state not listed leaves lblDisEnab false, which keeps the fields editable.
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    {
                        lblDisEnab = true;
                        break;
                    }
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    {
                        lblDisEnab = false;
                        break;
                    }
            }

            txtIdioma._ReadOnly = lblDisEnab;
            txtPrefijo.ReadOnly = lblDisEnab;
            txtMatricula.ReadOnly = lblDisEnab;
            txtLetra.ReadOnly = lblDisEnab;
            txtCodIntra.ReadOnly = lblDisEnab;
            txtIso.ReadOnly = lblDisEnab;
            txtIso2.ReadOnly = lblDisEnab;
            ewnumericLongIban.ReadOnly = lblDisEnab;
            txtEstad.ReadOnly = lblDisEnab;
            txtDivisa._ReadOnly = lblDisEnab;
            // The checkbox has no ReadOnly, so Enabled is set to the inverse.
            chkCee.Enabled = !lblDisEnab;
        }

        private void frmPaises_Load(object sender, EventArgs e)
        {
            if (_Sage50)
            {
                ewPanelCSB.Visible = false;
                // The form shrinks by the panel's 59 pixels, so a form 650 high becomes 591 and
                // leaves no empty gap.
                Size = new System.Drawing.Size(Width, Height - ewPanelCSB.Size.Height);
            }
        }
        #endregion

        
    }
}
