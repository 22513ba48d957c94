using brinoria.enumerations;
using System;
using System.Text.RegularExpressions;
using System.Globalization;

using Microsoft.VisualBasic;
using System.Collections.Generic;

namespace brinoria.ewbase
{
    /// <summary>
    /// Contiene una serie de métodos para la validacion de datos.
    /// </summary>
    public class ExpresionesRegulares
    {
        /// <summary>
        /// Mensaje de error de la ultima condicion de validacion incumplida.
        /// </summary>
        public string _Error_Message = string.Empty;
        public ExpresionesRegulares()
        {

        }

        /// <summary>
        /// Valida el valor devolviendo true o false
        /// </summary>
        /// <param name="toFormatoExpresionRegular">FormatoExpresionRegular.Entero = Valida un numero entero
        /// <para>FormatoExpresionRegular.Hora = Valida un numero con formato de horas.</para>
        /// <para>FormatoExpresionRegular.CadenaSinNumeros = Valida una cadena que no contenga numeros.</para>
        /// </param>
        /// <param name="tcValor">Valor a validar.</param>
        public bool _Validate(FormatoExpresionRegular toFormatoExpresionRegular, string tcValor)
        {
            bool llValido = false;
            switch (toFormatoExpresionRegular)
            {
                case FormatoExpresionRegular.Entero:
                    llValido = ValidateNumero(tcValor);
                    break;
                case FormatoExpresionRegular.Hora:
                    llValido = ValidateHora(tcValor);
                    break;
                case FormatoExpresionRegular.CadenaSinNumeros:
                    llValido = ValidateCadenaSinNumeros(tcValor);
                    break;
            }
            return llValido;
        }
        /// <summary>
        ///  Valida el valor devolviendo true o false
        /// </summary>
        /// <param name="toFormatoExpresionRegular">FormatoExpresionRegular.NumeroConDecimales = Valida un numero con decimales.</param>
        /// <param name="tcValor">Valor a validar.</param>
        /// <param name="tnValor">Decimales que se validaran.</param>
        public bool _Validate(FormatoExpresionRegular toFormatoExpresionRegular, string tcValor, int tnValor)
        {
            bool llValido = false;
            switch (toFormatoExpresionRegular)
            {
                case FormatoExpresionRegular.NumeroConDecimales:
                    llValido = ValidateNumeroConDecimales(tcValor, tnValor);
                    break;
            }
            return llValido;
        }

        private bool ValidateNumero(string tcNumero)
        {

            // Quitamos el separador de miles.
            string lcNumberGroupSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator;
            string lcNumberDecimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            string lcRemoveNumberGroupSeparator = tcNumero.Replace(lcNumberGroupSeparator, "");
            // The thousands separator of the current UI culture is removed before matching, so
            // "1.234" matches as "1234" in a culture whose group separator is a dot. An empty
            // string also matches, because every part of the pattern is optional.
            Regex numRegex = new Regex("^(\\d|-)?(\\d|,)*\\.?\\d*$");
            bool match = numRegex.IsMatch(lcRemoveNumberGroupSeparator);
            return match;

        }
        private bool ValidateHora(string valor)
        {

            // Validamos los 2:2
            bool match = Regex.IsMatch(valor, "^((\\d{2}:?\\d{2})|([1-9]:?[0-5][0-9]))$");
            // Si hace match entonces hacemos la prueba de las horas.
            if (match)
            {
                valor = valor.Replace(":", "");

                // A three-digit value such as "9:30" has lost its colon here, so the missing
                // leading zero is added to keep the hours in the first two characters.
                if (valor.Length < 4)
                {
                    valor = "0" + valor;
                }
                // Both parts are read as two digits after padding, so "930" becomes "0930", giving
                // 9 hours and 30 minutes.
                int lnHoras = System.Convert.ToInt32(valor.Substring(0, 2));
                int lnMinutos = System.Convert.ToInt32(valor.Substring(2, 2));
                // The pattern alone accepts any two digits, so the 0-23 hour and 0-59 minute
                // ranges are enforced here; "2460" reaches this point and is rejected.
                match = (lnHoras < 24 && lnMinutos < 60);
                if (!match)
                {
                    match = false;
                    _Error_Message = "Las horas deben ser menos de 24 y los minutos deben ser menos de 60.";
                }
            }
            else
            {
                _Error_Message = valor + " no es una hora correcta. Debe tener el formato hh:mm o hhmm";
            }
            return match;
        }
        private bool ValidateCadenaSinNumeros(string valor)
        {
            // Only ASCII letters and "s" are accepted; spaces, accented letters and the empty
            // string are rejected.
            Regex numRegex = new Regex("^[a-zA-Zs]+$");
            bool match = numRegex.IsMatch(valor);
            if (!match)
            {
                _Error_Message = valor + " es una cadena sin números";
            }
            return match;
        }
        private bool ValidateNumeroConDecimales(string tcNumero, int tnDecimales)
        {
            bool llValido = false;
            // PRIMERO: Es un numero
            if (ValidateNumero(tcNumero) == false)
            {
                return llValido;
            }
            // Quitamos el separador de miles.
            string lcNumberGroupSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberGroupSeparator;
            string lcNumberDecimalSeparator = CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
            string lcRemoveNumberGroupSeparator = tcNumero.Replace(lcNumberGroupSeparator, "");

            string lcDecimales = string.Empty;
            if (tnDecimales > 0)
            {
                // Builds the quantifier body, for example "1,2" for two decimals, so between one
                // and that many significant decimal digits are allowed.
                lcDecimales = "1," + System.Convert.ToString(tnDecimales);
            }
            else
            {
                lcDecimales = "0";
            }
            // Example with a comma decimal separator and two decimals: the pattern allows "-12,5"
            // and "12,50000" (trailing zeros up to ten), but not "12,505". With zero decimals,
            // only a whole number matches.
            Regex numRegex = new Regex("^-?\\d+(" + lcNumberDecimalSeparator + "\\d{" + lcDecimales + "}0{0,10})?$");
            bool match = numRegex.IsMatch(lcRemoveNumberGroupSeparator);
            return match;
        }



    }
	/// <summary>
	/// Describes one grid column: its bound property, table field, visibility, whether it is saved
	/// and edited, its header, its type, and optionally its combo values, width and button text.
	/// </summary>
	public class ColumManteTRelParam
	{
		public ColumManteTRel _Columna { get; set; }
		public String _Propiedad { get; set; }
		public String _CampoTabla { get; set; }
		public bool _Visible { get; set; }
		public bool _Updatable { get; set; }
		public bool _Editable { get; set; }
		public String _Titulo { get; set; }
		public gridColumnsTypes _TipoColumna { get; set; } = (gridColumnsTypes.Texto);
		public List<Object> _ComboValues { get; set; }
		public decimal _AnchoColumna { get; set; } = 0;
		public Object _Mascara { get; set; } = null;
		public string _TextButton { get; set; } = "";
		/// <param name="toColumna">Objeto de la columna</param>
		/// <param name="tcPropiedad">Propiedad del objeto de datos</param>
		/// <param name="tcCampoTabla">Campo de la tabla asociada a la propiedad</param>
		/// <param name="tlVisible">Columna visible o no</param>
		/// <param name="tlUpdatable">Se puede meter en los procesos de guardar</param>
		/// <param name="tlEditable">Sirve para meter un DX</param>
		/// <param name="tcTitulo">Título de la cabecera de la columna</param>
		/// <param name="toTipoColumna">Tipo de columna: texto,combo,etc.</param>
		/// <param name="toComboValues">Valores del combo</param>
		/// <param name="toMascara">Mascaras para entrada o salida</param>
		/// <param name="tnAncho">Ancho de la columna en mm</param>
		public ColumManteTRelParam(ColumManteTRel toColumna, String tcPropiedad, String tcCampoTabla, bool tlVisible, bool tlUpdatable, bool tlEditable, String tcTitulo, gridColumnsTypes toTipoColumna = (gridColumnsTypes.Texto), List<Object> toComboValues = null, object toMascara = null, decimal tnAncho = 0,string tcTextButton="")
		{
			this._Columna = toColumna;
			this._Propiedad = tcPropiedad;
			this._CampoTabla = tcCampoTabla;
			this._Visible = tlVisible;
			this._Updatable = tlUpdatable;
			this._Editable = tlEditable;
			this._Titulo = tcTitulo;
			this._TipoColumna = toTipoColumna;
			this._ComboValues = toComboValues;
			this._AnchoColumna = tnAncho;
			// toMascara is kept as the column's input/output mask.
			this._Mascara = toMascara;
			this._TextButton = tcTextButton;
		}
	}
}
