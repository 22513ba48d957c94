/*
 * Numeric spin box for weights, right-aligned and without a thousands separator. It starts at two
 * decimals and ±999999999999, and when EW_GLOBAL._EsEjecutable is true replaces those with the
 * decimals and limits of the wc_mascarapeso mask.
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
    /// Nombre de clase: ewTxtPeso
    /// Descripción: Caja de texto enriquecida para la entrada de pesos
    /// </summary>
    public class ewTxtPeso : ewnumericupdown
    {
        public ewTxtPeso()
            : base()
        {

            base.Increment = 1;
            this.ThousandsSeparator = false;
            this.TextAlign = HorizontalAlignment.Right;

            this.DecimalPlaces = 2;
            this.Maximum = 999999999999;
            this.Minimum = -999999999999;

            // Without _EsEjecutable, the fixed two decimals and limits set above remain.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            ewMascara _Oewmascara = new ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso)));
            this.DecimalPlaces = _Oewmascara._Num_Decimales;
            this.Maximum = _Oewmascara._Rango_Max;
            this.Minimum = _Oewmascara._Rango_Min;
        }
    }
}
