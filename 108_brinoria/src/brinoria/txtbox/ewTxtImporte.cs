/*
 * Numeric spin box for amounts, shown with a thousands separator, whose decimals and range follow
 * a currency. The constructor sets fallback limits, then, when _EsEjecutable is true, applies the
 * mask of the global currency wc_moneda. Each later assignment to _Divisa reruns
 * Actualizar_Datos_Internos_Para_Mascara, which picks the mask for the new currency.
 */
using System;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: ewTxtImporte
    /// Descripción: Caja de texto enriquecida para la entrada de importe
    /// </summary>
    public class ewTxtImporte : ewnumericupdown
    {
        /// <summary>
        /// Setting a currency reconfigures decimals and limits at once; a blank value is stored but
        /// leaves the current settings as they were.
        /// </summary>
        public string _Divisa
        {
            get { return _cDivisa; }
            set
            {
                _cDivisa = value;

                Actualizar_Datos_Internos_Para_Mascara(_cDivisa);
            }
        }
        string _cDivisa = String.Empty;
        public ewTxtImporte()
            : base()
        {
            base.Increment = 1;
            this.ThousandsSeparator = true;
            this.TextAlign = HorizontalAlignment.Right;

            this.DecimalPlaces = 2;
            this.Maximum = 999999999999;
            this.Minimum = -999999999999;

            if (!EW_GLOBAL._EsEjecutable)
                return;

            // _cDivisa still holds only its empty initializer here, so construction always falls
            // back to the global currency wc_moneda.
            string cDivisa = (String.IsNullOrWhiteSpace(_cDivisa) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) : _cDivisa);
            this.Actualizar_Datos_Internos_Para_Mascara(cDivisa);
        }

        private void Actualizar_Datos_Internos_Para_Mascara(string tcDivisa)
        {
            if (String.IsNullOrWhiteSpace(tcDivisa))
                return;

            ewMascara _Oewmascara = null;
            // A currency other than wc_moneda takes its mask from its own TOTAL field; the global
            // currency uses the shared wc_total mask.
            if (tcDivisa != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")))
                _Oewmascara = new ewMascara(Convert.ToString(new Divisa(tcDivisa)._Campo("TOTAL")));
            else
                _Oewmascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total).ToString());

            this.DecimalPlaces = _Oewmascara._Num_Decimales;
            this.Maximum = _Oewmascara._Rango_Max;
            this.Minimum = _Oewmascara._Rango_Min;
        }
    }
}
