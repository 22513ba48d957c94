/*
 * Applies a discount to a whole document, either as a fixed amount or as a percentage of the
 * document total, and shows the resulting total. The caller sets _TotalDocumento, and may set
 * _TipoDescuento, _DtoImporte, _DtoTPC and _AnadirNota, before showing the form. On Shown these
 * values fill the controls. Each change of the mode radios or the discount value reruns
 * _Calculo_Descuento, which writes the public result fields back for the caller to read after the
 * dialog closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using brinoria.botones.UserControls;
using brinoria.@global;
using brinoria.formul;
using brinoria.formul.Forms;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.Forms
{
    public partial class frmDescuentoTotal : FormSatelite
    {
        public decimal _DtoImporte;
        public decimal _DtoTPC;
        public decimal _TotalDescuento;
        public decimal _TotalDocumento;
        public bool _AnadirNota = true;
        /// <summary>
        /// 1 means a fixed amount and 2 means a percentage. _Calculo_Descuento sets it from the
        /// checked radio, and Shown checks the radio from it.
        /// </summary>
        public int _TipoDescuento = 1;

        /// <summary>
        /// These masks supply the decimal places and min/max range that txtDescuento gets in each
        /// mode.
        /// </summary>
        private ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewbase.ewMascara _oMascaraPorcent = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));

        public frmDescuentoTotal()
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                _Pantalla = "DESC_TOTAL";
                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
            }
        }

        private void ewrbDescuentoCantidad_CheckedChanged(object sender, EventArgs e)
        {
            _Calculo_Descuento();
        }

        private void ewtbDescuento_TextChanged(object sender, EventArgs e)
        {
            _Calculo_Descuento();
        }

        private void ewcbNota_CheckedChanged(object sender, EventArgs e)
        {
            _AnadirNota = ewcbNota.Checked;
        }

        private void txtDescuento_ValueChanged(object sender, EventArgs e)
        {
            _Calculo_Descuento();
        }

        private  void _Calculo_Descuento()
        {
            decimal dTotalSinDtoF;

            dTotalSinDtoF = new decimal();

            // The bounds are reset on every recalculation so that one input box can hold either an
            // amount or a percentage. For example, 10 in percentage mode on a total of 250 gives a
            // discount of 25 and a total of 225.
            if (ewrbDescuentoCantidad.Checked)
            {
                this.txtDescuento.DecimalPlaces = _oMascaraImport._Num_Decimales;
                this.txtDescuento.Maximum = _oMascaraImport._Rango_Max;
                this.txtDescuento.Minimum = _oMascaraImport._Rango_Min;
   
                _TipoDescuento = 1;
                _DtoImporte = this.txtDescuento.Value;
                _TotalDescuento = _DtoImporte;
            }
            else
            {
                this.txtDescuento.DecimalPlaces = _oMascaraPorcent._Num_Decimales;
                this.txtDescuento.Maximum = _oMascaraPorcent._Rango_Max;
                this.txtDescuento.Minimum = _oMascaraPorcent._Rango_Min;
   
                _TipoDescuento = 2;
                _DtoTPC = Convert.ToDecimal(this.txtDescuento.Value);
                _TotalDescuento = (_DtoTPC * _TotalDocumento) / 100;
            }
            dTotalSinDtoF = _TotalDocumento - _TotalDescuento;
            // Only the displayed total is rounded; _TotalDescuento keeps full precision. For
            // example, 7.5% of 33.33 is 2.49975, and the total 30.84025 is shown as 30.84.
            dTotalSinDtoF = Math.Round(dTotalSinDtoF, 2, MidpointRounding.AwayFromZero);
           

            this.txtTotal.Value = dTotalSinDtoF;
        }

        private void frmDescuentoTotal_Shown(object sender, EventArgs e)
        {
            // The touch keypad writes its digits into the discount box.
            btNumerosTactilesDescuento._otxtBox = this.txtDescuento;
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                this.txtDescuento._Tactil = false;
            }

            this.txtImporte.Value = _TotalDocumento;

            // Checking the radio fires CheckedChanged, which applies that mode's bounds before the
            // stored value is assigned.
            if (_TipoDescuento == 1)
            {
                ewrbDescuentoCantidad.Checked = true;
                txtDescuento.Value = _DtoImporte;
            }
            if (_TipoDescuento == 2)
            {
                ewrbDescuentoTanto.Checked = true;
                this.txtDescuento.Value = _DtoTPC;
            }

            this.txtImporte.ReadOnly = true;
            this.txtTotal.ReadOnly = true;

            ewcbNota.Checked = _AnadirNota;

            txtDescuento._SelectOnEntry = true;
            txtDescuento.Select();
            txtDescuento.Focus();

            // Recalculates even when no event fired, for example if the radio was already checked
            // and the value did not change.
            _Calculo_Descuento();
            

        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (_TotalDocumento < _TotalDescuento)
            {
                _MessageBox("El descuento supera el importe del documento.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Setting DialogResult to None keeps the form from closing, so the user can
                // correct the discount.
                this.DialogResult = DialogResult.None;
            }
        }
    }
}
