/*
 * A maintenance form for CertifObra documents. _Init refuses to open when the tallas y colores
 * global flag is on. Otherwise it creates the CertifObra the first time, wires its navigation and
 * detail grid, and links the presupuesto browser to that document's budget object. Each navigation
 * step first clears the form with New(), then copies the selected row's keys into the document,
 * loads it and redraws.
 */
namespace brinoria.docsven.Forms
{
    using brinoria.botones;
    using brinoria.docsven;
    using brinoria.docsven.UserControls;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.@global;
    using brinoria.objetos;
    using brinoria.objetos.UserControls;
    using brinoria.txtbox.UserControls;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public partial class frmCertifObra : FormBaseDocumento
    {
        public ewMante _ewMante;
        private IContainer components;
        /// <summary>
        /// Stays empty until _Constructor_Base copies the presupuesto browser's _Condicion into it.
        /// </summary>
        private string condicionbrowserpresuven = "";
        private ewbutton btOpciones;
        private btBrowPresupuestoVenta btBrowPresupuestoVenta1;
        /// <summary>
        /// Read once, when the form instance is created, so later changes to wl_divisaventa are not
        /// seen by this form.
        /// </summary>
        private bool divisaenventas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));
        private ewbutton ewbuttonGenerar;
        private ewbutton ewbuttonPrevision;
        private ewbutton ewbuttonVerAlbaran;
        private ewcheckbox ewcheckboxIncluirComentarios;
        private ewgrid ewgridTotals;
        private ewlabel ewlabelInfoCertificado;
        private ewlabel ewlabelLetra;
        private ewlabel ewlabelNumero;
        private ewlabel ewlabelObra;
        private ewpanel ewpanel1;
        private ewtextbox ewtextboxNumero;
        private ewtextbox ewtextboxPresuven;
        private txtClienteDocVen txtClienteDocVen1;
        private txtObraVentas txtObra;
        private txtSerie txtLetra;

        /// <summary>
        /// The date label and field are hidden, so this screen never shows or edits a date.
        /// </summary>
        public frmCertifObra()
        {
            this.InitializeComponent();
            base._Pantalla = "CERTIFIC";
            this.ewlabelFecha.Visible = false;
            this.txtFecha.Visible = false;
            this.SuscripcionEventos();
            this.CrearColumnasGridTotales();
            this.ConfigurarComboSeries();
        }

        protected override void _BtNavegacion__Click_After(EW_GLOBAL._AccionsBotonera teAccion, object toClaves)
        {
            DataRow _CurrentRow = base.btNavegacion._Navegacion._CurrentRow;
            if (_CurrentRow != null)
            {
                // The document is flagged as loading only while its keys are filled and _Load
                // runs; the flag is cleared before the form redraws.
                this.Documento._IsLoading = true;
                this.Documento._Empresa = _CurrentRow["EMPRESA"].ToString();
                this.Documento._Presuven = _CurrentRow["PRESUP"].ToString();
                this.Documento._Letra = _CurrentRow["LETRA"].ToString();
                this.Documento._Obra = _CurrentRow["OBRA"].ToString();
                // CERTIFIC is trimmed and right-aligned in a 10-character field, e.g. "42" becomes
                // eight spaces followed by "42", so it matches the padded key form.
                this.Documento._Numero = Convert.ToString(_CurrentRow["CERTIFIC"]).Trim().PadLeft(10);
                this.Documento._Load();
                this.Documento._IsLoading = false;
                this._Cargar_Documento(true);
                this.ewlabelInfoCertificado.Text = "";
            }
        }

        /// <summary>
        /// New() runs only when the base handler leaves tlOk true, so a cancelled navigation keeps
        /// the current document untouched.
        /// </summary>
        protected override void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            base._BtNavegacion__Click_Before(teAccion, ref tlOk);
            if (tlOk)
            {
                this.New();
            }
        }

        /// <summary>
        /// The dynamic argument is cast to CertifObra for the base call, so any other type fails at
        /// run time. The browser can only be linked after the base constructor and binding have
        /// run.
        /// </summary>
        protected override void _Constructor_Base(dynamic toDocumento)
        {
            this._ewMante = toDocumento;
            base._Constructor_Base((CertifObra) toDocumento);
            this.PrepararPantalla();
            this._Binding();
            this.btBrowPresupuestoVenta1._Documento = ((CertifObra) this._ewMante)._PresupuestoObject;
            this.condicionbrowserpresuven = this.btBrowPresupuestoVenta1._Condicion;
        }

        protected override void _Imprimir()
        {
            ((CertifObra) this.Documento)._Print();
        }

        /// <summary>
        /// A false return stops _Show and _ShowDialog from displaying the form.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")))
            {
                this._MessageBox("Tiene activado el addon de tallas y colores que no es compatible con certificación de obras.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }
            if (this.Documento == null)
            {
                // The first assignment to Documento runs _Constructor_Base, because the setter
                // forwards only while _oDocumento is null.
                CertifObra obra = new CertifObra();
                obra._FormMante = this;
                this.Documento = obra;
                base.btNavegacion._Navegacion = obra.Navegacion;
                this.Documento = obra;
                this._ewMante = obra;
                this._EstadoDocumento = EstadosDocumento.NoHayDocumento;
                obra._Detalle._Grid = this.mantegridLinies;
            }
            else
            {
                this._ComprobarDocumentos();
            }
            this.RefreshPantalla();
            return true;
        }

        /// <summary>
        /// The parameters are ignored, so direct access behaves like a plain _Init.
        /// </summary>
        public override bool _InitAccesoDirecto(object[] taParams)
        {
            return this._Init(null);
        }

        public override void _Show()
        {
            if (this._Init(null))
            {
                base._Show();
                this.ewlabelInfoCertificado.Text = "";
            }
        }

        public override void _ShowDialog()
        {
            if (this._Init(null))
            {
                base._ShowDialog();
            }
        }

        public dynamic Documento
        {
            get
            {
                return this._oDocumento;
            }
            // The setter never stores the value itself; it forwards to _Constructor_Base only
            // while _oDocumento is null.
            set
            {
                if (this._oDocumento == null)
                {
                    this._Constructor_Base(value);
                }
            }
        }
    }
}
