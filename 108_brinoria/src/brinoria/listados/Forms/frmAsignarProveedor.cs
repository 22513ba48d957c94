/*
 * Collects a supplier code and a price-update choice for a bulk change over the rows the caller
 * passes in. The constructor keeps the rows. When the control is created, ConfigureForm wires the
 * accept click, styles the info label and writes how many rows will change. On accept, the chosen
 * code and the checkbox state are stored so the caller can read them through _Aceptar, _CodProv
 * and _Actualizar.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.formul.Forms;

namespace brinoria.listados.Forms
{
    public partial class frmAsignarProveedor : FormDialog
    {
        private DataRow[] _drProveedores;

        private Boolean _lAceptar;
        public Boolean _Aceptar
        {
            get
            {
                return this._lAceptar;
            }
        }

        private Boolean _lActualizar = true;
        /// <summary>
        /// The getter reads the code live from txtProveedor, and the setter stores txtProveedor's
        /// current code in _cCodProv.
        /// </summary>
        public string _CodProv { get => txtProveedor._Codigo; set => _cCodProv = txtProveedor._Codigo; }
        public bool _Actualizar { get => _lActualizar; }
        public string _cCodProv = string.Empty;

        public frmAsignarProveedor(DataRow[] tdrProveedores)
        {
            this.InitializeComponent();
            if (!this.DesignMode)
            {
                // The rows are used only for their count, which drives the message built in
                // InformacionTotalReferencias.
                this._drProveedores = tdrProveedores;

                this._MostrarGestionAccesos = false;
                this._MostrarAccesoFavoritos = false;
                this._MostrarCrearAccesoDirecto = false;

            }

            // This line sits outside the DesignMode check, so the checkbox always starts checked,
            // matching the default of _lActualizar.
            this.ewchActualizarPrecios.Checked = true;

        }

        protected override void OnCreateControl()
        {
            ConfigureForm();

            base.OnCreateControl();
        }

        private void SubscripcionEventos()
        {
            this.btDocAceptar1.Click += new System.EventHandler(this.BtDocAceptar1_Click);
        }

        private void ConfiguracionVisual()
        {
            this.ewlabelInformacion._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelInformacion.ForeColor = this.ewPanelOpciones._ColorTextoTitulo;
        }

        private void ConfigureForm()
        {
            // Clears the accept button so that pressing Enter does not click a button through it.
            this.AcceptButton = null;

            this.SubscripcionEventos();
            this.ConfiguracionVisual();
            this.InformacionTotalReferencias();
        }

        private Int32 NumeroReferencias()
        {
            return this._drProveedores.Count();
        }

        private void InformacionTotalReferencias()
        {
            Int32 lNumRepetidos = this.NumeroReferencias();
            String cInforme = "Los cambios se aplicarán en ";
            // One row gives "...en el registro seleccionado", three rows give "...en los 3
            // registros seleccionados", and zero also takes the plural form.
            if (lNumRepetidos == 1)
            {
                cInforme = cInforme + "el registro seleccionado";
            }
            else
                cInforme = cInforme + "los " + Convert.ToString(lNumRepetidos).TrimEnd() + " registros seleccionados";

            this.ewlabelInformacion.Text = cInforme;
        }


        private void BtDocAceptar1_Click(object sender, System.EventArgs e)
        {

            // _Aceptar becomes true only here, and _Actualizar takes the checkbox state at the
            // moment of the click.
            this._lAceptar = true;
            _lActualizar = ewchActualizarPrecios.Checked;
            _CodProv = txtProveedor._Codigo;


        }


    }

}
