/*
 * Holds one row of a discount table bounded by dates and quantities, and checks each edit before
 * accepting it. Dates are kept as day/month text and compared by appending the current year and
 * parsing with Spanish culture, while the two unit bounds are compared against each other. Every
 * validated setter first asks the owning collection, reached through _Parent as IDescuento,
 * whether it is loading, and while it is, values are stored unchecked. A rejected edit leaves the
 * stored value unchanged and sends a message to the owner through Descuentos__Error_Validar_Valor,
 * so _Parent must be assigned before any validated property is set.
 */
using brinoria.articulo.DataAccess;
using System;
using System.Globalization;
using static brinoria.articulo.Familia.Descuentos;

namespace brinoria.articulo
{
    /// <summary>
    /// Concrete lines supply the parent link and the rule for when a row counts as filled in.
    /// </summary>
    public abstract class DescuentoLiniaBase : interficies.ILinTRel
    {
        /// <summary>
        /// Read by every validated setter: a null parent makes those setters throw, and so does a
        /// parent that does not implement IDescuento, through the direct casts.
        /// </summary>
        public abstract object _Parent { get; set; }

        /// <summary>
        /// Decides whether the row has all its required data; the order of the bounds is checked
        /// elsewhere.
        /// </summary>
        public abstract bool Fila_Plena();
        /// <summary>
        /// Both unit bounds start at 1, so a new line holds a valid one-unit range; because each
        /// bound is checked against the other, outside loading a start of 5 is refused until the
        /// end has first been raised to at least 5.
        /// </summary>
        private decimal _nUni_Ini = 1;
        private decimal _nUni_Fin = 1;
        private int _nLinia;
        /// <summary>
        /// Dates are stored as day/month text such as 15/03, without a year, and start empty.
        /// </summary>
        private string _cFecha_Fin = "";
        private string _cFecha_Ini = "";
        private decimal _nDescuento;

        protected DescuentoLiniaBase()
        {
        }
        public string _Fecha_Ini
        {
            get
            {
                return _cFecha_Ini;
            }
            set
            {
                // While the parent is loading stored rows the value is taken as it is, so rows
                // read back are not rechecked one field at a time.
                if (((IDescuento)_Parent)._IsLoading)
                {
                    _cFecha_Ini = value;
                    return;
                }
                // When the check fails the field keeps its previous date; the validation has
                // already sent the error message.
                if (_ValidarFechaIni(value))
                    _cFecha_Ini = value;
                else
                    value = _cFecha_Ini;
            }
        }

        public int _Linia
        {
            get
            {
                return _nLinia;
            }
            set
            {
                _nLinia = value;
            }
        }
   
        public string _Fecha_Fin
        {
            get
            {
                return _cFecha_Fin;
            }
            set
            {
                if (((IDescuento)_Parent)._IsLoading)
                {
                    _cFecha_Fin = value;
                    return;
                }
                if (_ValidarFechaFin(value))
                    _cFecha_Fin = value;
                else
                    value = _cFecha_Fin;
            }
        }

        public decimal _Uni_Ini
        {
            get
            {
                return _nUni_Ini;
            }
            set
            {
                // Outside loading, the value is accepted only if it does not exceed the current
                // end bound, and equal bounds pass. For example, with the end at 10, a start of 10
                // is stored and 12 is refused with a message, leaving the old start.
                if (((IDescuento)_Parent)._IsLoading || _nUni_Fin >= value)
                    _nUni_Ini = value;
                else
                {
                    string lcValue = "Las unidades iniciales deben ser más pequeñas que las iniciales";
                    (_Parent as IDescuento).Descuentos__Error_Validar_Valor(lcValue); // Devuelvo el evento al formulario
                }
            }
        }

        public decimal _Uni_Fin
        {
            get
            {
                return _nUni_Fin;
            }
            set
            {
                // Mirror of the start check: the end must be at least the current start, so with a
                // start of 5 an end of 4 is refused.
                if (((IDescuento)_Parent)._IsLoading || _nUni_Ini <= value)
                    _nUni_Fin = value;
                else
                {
                    string lcValue = "Las unidades finales deben ser más grandes que las iniciales";
                    (_Parent as IDescuento).Descuentos__Error_Validar_Valor(lcValue); // Devuelvo el evento al formulario
                }
            }
        }

        public decimal _Descuento
        {
            get
            {
                return _nDescuento;
            }
            set
            {
                _nDescuento = value;
            }
        }

        /// <summary>
        /// Checks that both dates parse and that the end is not before the start. An empty argument
        /// means the stored field is used, so callers pass only the candidate value being tested.
        /// Example: start 01/03 and end 15/02 become 1 March and 15 February of the current year,
        /// giving false, while 01/03 to 01/03 gives true.
        /// </summary>
        public bool _ValidarFechas(string tcValorIni = "", string tcValorFin = "")
        {
            //Establecer cultura tipo fecha
            CultureInfo culture = CultureInfo.CreateSpecificCulture("es-ES");
            DateTimeStyles styles = DateTimeStyles.AssumeLocal;
            //Transformar fecha inicial en DATE
            tcValorIni = string.IsNullOrEmpty(tcValorIni) ? _cFecha_Ini : tcValorIni;

            DateTime ltFechaIni;
            // Appending the current year turns day/month into a full es-ES date. Because both
            // dates get the same year, a range that wraps past 31/12 counts as an end before the
            // start, and 29/02 fails to parse in a non-leap year.
            if (!DateTime.TryParse(tcValorIni + "/" + (DateTime.Today.Year.ToString()), culture, styles, out ltFechaIni))
            {
                return false;
            }

            //Transformar fecha final en DATE
            tcValorFin = string.IsNullOrEmpty(tcValorFin) ? _cFecha_Fin : tcValorFin;
            DateTime ltFechaFin;
            if (!DateTime.TryParse(tcValorFin + "/" + (DateTime.Today.Year.ToString()), culture, styles, out ltFechaFin))
            {
                return false;
            }

            //Comparación fecha inicial y final
            if (ltFechaFin < ltFechaIni)
            {
                return false;
            }

            return true;
        }

        private bool _ValidarFechaIni(string tcValor)
        {
            bool lbVal = true;
            //Si el valor de la fecha no tiene el formato válido, no se valida.
            if ((lbVal = _ValidarFecha(tcValor)) && (!string.IsNullOrEmpty(_Fecha_Fin)) && (!_ValidarFechas(tcValor, "")))
            {
                string lcValue = "La fecha inial debe ser menor o igual que la fecha final";
                (_Parent as IDescuento).Descuentos__Error_Validar_Valor(lcValue); // Devuelvo el evento al formulario
                lbVal = false;
            }

            return lbVal;
        }

        private bool _ValidarFechaFin(string tcValor)
        {
            bool lbVal = true;
            //Si el valor de la fecha no tiene el formato válido, no se valida.
            if ((lbVal = _ValidarFecha(tcValor)) && (!string.IsNullOrEmpty(_Fecha_Ini)) && (!_ValidarFechas("", tcValor)))
            {
                string lcValue = "La fecha final debe ser mayor o igual que la inicial";
                (_Parent as IDescuento).Descuentos__Error_Validar_Valor(lcValue); // Devuelvo el evento al formulario
                lbVal = false;
            }

            return lbVal;
        }

        /// <summary>
        /// Only checks that the text parses as a date in the current year, and reports a message to
        /// the parent when it does not; it does not compare the value with the other date.
        /// </summary>
        private bool _ValidarFecha(string tcValor)
        {
            bool lbVal = true;
            //Parsear fecha recibida en formato día y mes y validar el formato correcto
            CultureInfo culture = CultureInfo.CreateSpecificCulture("es-ES");
            DateTimeStyles styles = DateTimeStyles.AssumeLocal;


            //Si la fecha no tiene el formato adecuado, no se realiza la validación
            if (DateTime.TryParse(tcValor + "/" + (DateTime.Today.Year.ToString()), culture, styles, out _))
            {
                lbVal = true;
            }
            else
            {
                string lcValue = "La fecha introducida es incorrecta.";
                (_Parent as IDescuento).Descuentos__Error_Validar_Valor(lcValue); // Devuelvo el evento al formulario
                lbVal = false;
            }

            return lbVal;
        }
    }
}
