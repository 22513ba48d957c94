/*
 * Specialises the shared RECC VAT breakdown form for collection entries: it sets type "R" before
 * the base configuration runs, rebinds the RECC date field to the collection date and binds a
 * sales invoice-number box to the invoice, and when the form is shown it adjusts that box and the
 * title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmAsientosIvaRECCRepercutido : brinoria.contabilidad.frmAsientosIvaRECC
    {
        public frmAsientosIvaRECCRepercutido()
        {
            InitializeComponent();
        }

        protected override void _Binding()
        {
            base._Binding();

            Control oControl = base.BuscarControl("ewdateFechaRECC");

            if (oControl != null)
            {
                if (oControl.DataBindings.Count > 0)
                {
                    // Removes the first existing binding before adding, because binding the same
                    // property a second time throws.
                    oControl.DataBindings.RemoveAt(0);
                }
                oControl.DataBindings.Add("Value", _oAsientoLineaBind._DatosIvaRECC, "_FechaCobro", true);
            }

            if (this.txtFactura.DataBindings.Count > 0)
            {
                this.txtFactura.DataBindings.RemoveAt(0);
            }
            this.txtFactura.DataBindings.Add("_Factura", _oAsientoLineaBind._DatosIvaRECC, "_Factura", true);
        }

        protected override void _VisibleChanged()
        {
            // Returns only when the form is hidden without being disposed; when it is shown or
            // disposing, the base logic runs and the invoice box is set up.
            if (!this.IsDisposed && !this.Disposing && !this.Visible)
            {
                return;   
            }

            base._VisibleChanged();

            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("Wl_SerFact")) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("Wl_FactSer")))
            {
                //define la posocion de la caja de serie
                txtFactura.Location = new Point(txtFactura.Location.X - 3, txtFactura.Location.Y); 
            }

            txtFactura._ValidarCambioSerie = true;
            txtFactura._ValidarFacturaExistente = false;

            this.Text = "Desglose de " + _cIva + " RECC en asientos de cobros";
        }

        protected override void _ConfigurarFormulario()
        {
            // Assigned before the base call so that the base configuration sees "R".
            _cTipo = "R";
            base._ConfigurarFormulario();
        }
    }
}
