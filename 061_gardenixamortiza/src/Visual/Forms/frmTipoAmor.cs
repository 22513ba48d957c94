/*
 * Windows Forms maintenance screen for an amortization type record, built on FormMante. The
 * constructor sets decimal places from a mask and makes the numeric boxes select their whole text
 * when entered. _Binding ties the four boxes to the _Porcentaje, _Anyos, _Fiscal and _Meses
 * properties, and _BloquearControles makes them read-only by maintenance state. When the form
 * loads, the years and months boxes are recomputed from the percentage.
 */
#region

using System;
using System.Windows.Forms;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using gardenix.amortiza.Negocio.Mantes;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
#endregion

namespace gardenix.amortiza.Visual.Forms
{
    public partial class frmTipoAmor : FormMante
    {
        public frmTipoAmor()
        {
            InitializeComponent();
            _ActivateValidationDataAnnotation = true;

            // Both masks are read with the same wc_tpc key, so the percentage box and the fiscal
            // box get the same number of decimal places.
            ewMascara vMascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
            ewMascara vMascaraFiscal = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

            ewnumericupdownPorcentaje.DecimalPlaces = vMascara._Num_Decimales;
            ewnumericupdownFiscal.DecimalPlaces = vMascaraFiscal._Num_Decimales;
            ewnumericupdownAnys.GotFocus += SelectAll;
            ewnumericupdownMeses.GotFocus += SelectAll;
            ewnumericupdownPorcentaje.GotFocus += SelectAll;
            ewnumericupdownFiscal.GotFocus += SelectAll;

            // MouseUp repeats the selection so that a mouse click also ends with the whole text
            // selected.
            ewnumericupdownAnys.MouseUp += SelectAll;
            ewnumericupdownMeses.MouseUp += SelectAll;
            ewnumericupdownPorcentaje.MouseUp += SelectAll;
            ewnumericupdownFiscal.MouseUp += SelectAll;

            base._Relleno = '0';

        }

        private void SelectAll(object sender, EventArgs e)
        {
            // The cast holds because this handler is only attached to the four ewnumericupdown
            // boxes.
            var ewudN = (ewnumericupdown)sender;
            ewudN.Select(0, ewudN.Text.Length);
        }

        protected override void _Binding()
        {
            TipoAmor lcMante = (TipoAmor)_ewMante;

            base._Binding();

            // The binding is added only on the first call. Later calls only re-read the value from
            // _ewMante, so no second binding is added to the same property. DataBindings[0] is
            // taken to be that Value binding.
            if (ewnumericupdownPorcentaje.DataBindings["Value"] == null)
            {
                ewnumericupdownPorcentaje.DataBindings.Add("Value", _ewMante, "_Porcentaje", true);
            }
            else
            {
                ewnumericupdownPorcentaje.DataBindings[0].ReadValue();
            }

            if (ewnumericupdownAnys.DataBindings["Value"] == null)
                ewnumericupdownAnys.DataBindings.Add("Value", _ewMante, "_Anyos", true);
            else
                ewnumericupdownAnys.DataBindings[0].ReadValue();

            if (ewnumericupdownFiscal.DataBindings["Value"] == null)
                ewnumericupdownFiscal.DataBindings.Add("Value", _ewMante, "_Fiscal", true);
            else
                ewnumericupdownFiscal.DataBindings[0].ReadValue();
            
            if (ewnumericupdownMeses.DataBindings["Value"] == null)
                ewnumericupdownMeses.DataBindings.Add("Value", _ewMante, "_Meses", true);
            else
                ewnumericupdownMeses.DataBindings[0].ReadValue();
        }

        protected override void _BloquearControles()
        {
            base._BloquearControles();

            bool lEstado = false;

            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                    {
                        lEstado = false;
                        break;
                    }
                // Boxes are locked while waiting for a code or after a delete. Editing, entering a
                // new record and every other state leave them editable.
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewMante._EstadosMantenimiento.Borrado:
                    {
                        lEstado = true;
                        break;
                    }
                default:
                    {
                        lEstado = false;
                        break;
                    }
            }

            ewnumericupdownAnys.ReadOnly = lEstado;
            ewnumericupdownMeses.ReadOnly = lEstado;
            ewnumericupdownPorcentaje.ReadOnly = lEstado;
            ewnumericupdownFiscal.ReadOnly = lEstado;
        }

        private void frmtipoamor_Load(object sender, EventArgs e)
        {

            _oStatusStrip.Hide();

            // Zero or negative percentages skip the division and clear both boxes. For example, 8%
            // gives 100/8 = 12.5, so 12 years, and 0.5 × 12 = 6 months.
            if (ewnumericupdownPorcentaje.Value > 0)
            {
                decimal lnAnys = 100 / ewnumericupdownPorcentaje.Value;
                decimal lnAnysEnteros = Math.Truncate(lnAnys);

                ewnumericupdownAnys.Value = Convert.ToInt32(lnAnysEnteros);
                ewnumericupdownMeses.Value = Convert.ToInt32(Math.Truncate((lnAnys - lnAnysEnteros) * 12));
            }
            else
            {
                ewnumericupdownAnys.Value = 0;
                ewnumericupdownMeses.Value = 0;
            }

        }
    }
}
