namespace brinoria.ewbase
{
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.@global.Diccionarios;
    using System;

    /// <summary>
    ///  Clase con posibili resultats soets a una assignació de mascara
    /// </summary>
    public class ewMascara
    {
        /// <summary>
        /// Derived from the mask by ConvertirMascara; Redondeo rounds to this many decimals.
        /// </summary>
        public int _Num_Decimales;
        private string _cMascara_VFP = "";
        private bool _lAplicar_Redondeo = true;
        public decimal _Rango_Max;
        public decimal _Rango_Min;
        public string _Mascara_Net = "#,#0";

        /// <summary>
        ///  Mascara Foxpro
        /// </summary>
        /// <returns></returns>
        public string _Mascara_VFP
        {
            get
            {
                return _cMascara_VFP;
            }

            set
            {
                // Setting the mask recalculates decimals, .NET format and range at once, so these
                // fields never lag behind it.
                _cMascara_VFP = value.Trim();
                ConvertirMascara();
            }
        }

        public ewMascara()
        {
        }

        public ewMascara(string tcMascaraEW)
        {
            Internal_ewMascara(tcMascaraEW);
        }

        public ewMascara(KeyDiccionarioMascara keyDiccionario)
        {
            Internal_ewMascara(EW_GLOBAL._GetMascara(keyDiccionario));
        }

        /// <summary>
        /// Outside the executable environment the mask stays empty, and the fields keep their
        /// defaults: no decimals, "#,#0" and a zero range.
        /// </summary>
        private void Internal_ewMascara(string tcMascaraEW)
        {
            // La mascara serà buida fora del entorn VFP
            if (EW_GLOBAL._EsEjecutable)
            {
                _cMascara_VFP = tcMascaraEW.Trim();
                ConvertirMascara();
            }
        }

        public decimal Redondeo(decimal tnImporte)
        {
            if (_lAplicar_Redondeo)
            {
                tnImporte = brinoria.functions.FUNCTIONS._Round(tnImporte, this._Num_Decimales);
            }

            return tnImporte;
        }

        public string StringFormatNet(decimal tnValue)
        {
            // The mask is placed inside a composite format item, e.g. "#,#0.00" formats 1234.5 as
            // "1,234.50" under a comma-grouping culture.
            return string.Format("{0:" + _Mascara_Net + "}", tnValue);
        }

        /// <summary>
        ///  Calcul de les propietats d'esta mascara a partir de la mascara VFP
        /// </summary>
        /// <remarks></remarks>
        private void ConvertirMascara()
        {
            int lnNumDecs = 0;  // Numero de decimals a mostrar
            // Reset first so a mask with fewer decimals does not keep the decimal part left from a
            // previous one.
            _Mascara_Net = "#,#0";

            // cal rera traure la coma (solament traure si la te)
            // es forma massa corrent d'introduir mascares, però falla en la comprovació de càlcul de mascara
            if (_cMascara_VFP.Length > 0 && _cMascara_VFP.Substring(_cMascara_VFP.Length - 1) == ".")
            {
                // A trailing point would otherwise count as a decimal separator with zero digits
                // after it.
                _cMascara_VFP = _cMascara_VFP.Substring(0, _cMascara_VFP.Length - 1);
            }

            // detectem la quantitat de decimals a mostrar
            int iPos = _cMascara_VFP.LastIndexOf('.');
            // A point at position 0 is not treated as a separator, so a mask like ".99" gives no
            // decimals.
            if (iPos > 0 && iPos < _cMascara_VFP.Length)
            {
                // Example: "999,999.99" has its last point at index 7, so 10 - 8 = 2 decimals.
                lnNumDecs = _cMascara_VFP.Length - (iPos + 1);
            }
            else
            {
                lnNumDecs = 0;
            }

            _Num_Decimales = lnNumDecs;

            // cram la mascara net (formatstringmask) i detectem el separador decimal
            if (lnNumDecs > 0)
            {
                _Mascara_Net = _Mascara_Net + "." + new string('0', lnNumDecs);
            }

            // finalment determinam el rang que es pot mostrar o introduir per este tipus de camps, limitat a la mascara
            // soles determina els materials de codi num·ric, no alfanumÈric
            // especifica rang màxim i mínim pels controls que estiguin emprant esta mascara

            if (string.IsNullOrWhiteSpace(_cMascara_VFP))
            {
                // An empty mask gives a default range of -999999 to 999999.
                _Rango_Max = 999999;
            }
            else
            {
                // The configured decimal separator is used so Convert.ToDecimal can parse the
                // built string under the current culture.
                string cDecimal = Convert.ToString(EW_GLOBAL._GetVariable("wc_point")); // Separador de decimals
                string lcMascara = _cMascara_VFP.Replace(",", string.Empty); // Treiem la coma del milers, no ens interessa per determinar el rang
                                                                             // segurament la resta de la mascara és correcta
                lcMascara = lcMascara.Replace(".", ""); // Treiem el punt decimal també
                // Example: "9,999.99" becomes "999999" after stripping, then "9999" plus separator
                // plus "99", i.e. 9999.99.
                lcMascara = (lcMascara.Length - lnNumDecs > 0 ? new string('9', lcMascara.Length - lnNumDecs) : "0") + cDecimal + new string('9', lnNumDecs);
                _Rango_Max = Convert.ToDecimal(lcMascara);
            }

            // The range is always symmetric around zero.
            _Rango_Min = _Rango_Max * -1;
        }
    }
}
