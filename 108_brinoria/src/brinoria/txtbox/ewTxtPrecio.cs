/*
 * Numeric spin box for prices whose decimals and range follow a currency. Decimals start from the
 * global wn_decimales and limits from ±9999999999. When _EsEjecutable is true, the constructor
 * applies the global currency's mask, and each later assignment to _Divisa reapplies the mask for
 * that currency through Actualizar_Datos_Internos_Para_Mascara.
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
    /// Nombre de clase: ewTxtPrecio
    /// Descripción: Caja de texto enriquecida para la entrada de precios
    /// </summary>
    public class ewTxtPrecio : ewnumericupdown
    {
        /// <summary>
        /// Assigning a currency reconfigures the control at once; a blank value stores the code but
        /// changes nothing else.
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

        public ewTxtPrecio()
            : base()
        {
            base.Increment = 1;
            this.ThousandsSeparator = false;
            this.TextAlign = HorizontalAlignment.Right;
            
            // This is read before the _EsEjecutable check, so the wn_decimales lookup runs even
            // when the mask step is skipped.
            this.DecimalPlaces = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales"));
            this.Maximum = 9999999999;
            this.Minimum = -9999999999;

            if (!EW_GLOBAL._EsEjecutable)
                return;

            // _cDivisa is still empty at this point, so construction always uses wc_moneda.
            string cDivisa = (String.IsNullOrWhiteSpace(_cDivisa) ? Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")) : _cDivisa);
            this.Actualizar_Datos_Internos_Para_Mascara(cDivisa);
        }

        private void Actualizar_Datos_Internos_Para_Mascara(string tcDivisa)
        {
            if (String.IsNullOrWhiteSpace(tcDivisa))
                return;

            ewMascara _Oewmascara = null;
            // A currency other than wc_moneda uses its own PREUVENTA field as the mask; the global
            // currency uses the shared wc_precioven mask.
            if (tcDivisa != Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")))
                _Oewmascara = new ewMascara(Convert.ToString(new Divisa(tcDivisa)._Campo("PREUVENTA")));
            else
                _Oewmascara = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString());
            
            this.DecimalPlaces = _Oewmascara._Num_Decimales;
            this.Maximum = _Oewmascara._Rango_Max;
            this.Minimum = _Oewmascara._Rango_Min;
        }
    }
}
