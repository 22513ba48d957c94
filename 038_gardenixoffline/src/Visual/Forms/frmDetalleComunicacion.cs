/*
 * Shows a data-type name and its detail text in a read-only dialog. The three-string constructor
 * stores the values in a DetalleComunicacion object, and the Load handler later copies the name
 * into the label and the detail into the multi-line text box. The parameterless constructor only
 * builds the controls and sets no values.
 */
using brinoria.formul.Forms;
using gardenix.offline.Negocio.Clases;
using System;

namespace gardenix.offline.Visual.Forms
{
    public partial class frmDetalleComunicacion : FormSalir
    {
        private DetalleComunicacion _oDetalle = new DetalleComunicacion();

        public frmDetalleComunicacion()
        {
            InitializeComponent();
        }

        public frmDetalleComunicacion(string lcTipoDato, string lcNom_TipoDato, string lcDetalle)
        {
            InitializeComponent();

            // These four flags hide options that FormSalir would otherwise offer.
            this._MostrarGestionAccesos = false;
            this._MostrarCrearTareaProgramada = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarAccesoFavoritos = false;

            _oDetalle.TipoDato = lcTipoDato;
            _oDetalle.Nom_TipoDato = lcNom_TipoDato;
            _oDetalle.Detalle = lcDetalle;
        }

        private void frmDetalleComunicacion_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so the values stored there are ready to display.
            ewtextboxDetalle.ReadOnly = true;
            ewtextboxDetalle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            ewlabelDetalle.Text = _oDetalle.Nom_TipoDato;
            ewtextboxDetalle.Text = _oDetalle.Detalle;
        }
    }
}
