/*
 * Sets up a right-aligned numeric spin box for discounts, with no thousands separator and steps of
 * 1. The constructor first applies fixed defaults (two decimals, range -999 to 999), then replaces
 * them from the wc_tpc mask when EW_GLOBAL._EsEjecutable is true.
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
    /// Nombre de clase: ewTxtDto
    /// Descripción: Caja de texto enriquecida para la entrada de los descuentos
    /// </summary>
    public class ewTxtDto : ewnumericupdown
    {
        public ewTxtDto()
            : base()
        {
            base.Increment = 1;
            this.ThousandsSeparator = false;
            this.TextAlign = HorizontalAlignment.Right;

            this.DecimalPlaces = 2;
            this.Maximum = 999;
            this.Minimum = -999;

            // When _EsEjecutable is false, construction stops here and the fixed defaults above
            // stay in force.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            // The decimal places and both limits come from the mask stored under wc_tpc,
            // overriding the defaults.
            ewMascara _Oewmascara = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc)));
            this.DecimalPlaces = _Oewmascara._Num_Decimales;
            this.Maximum = _Oewmascara._Rango_Max;
            this.Minimum = _Oewmascara._Rango_Min;
        }
    }
}
