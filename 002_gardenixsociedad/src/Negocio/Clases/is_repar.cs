/*
 * Plain holder for one record of company, year, code and amount; each property reads or writes its
 * backing field directly, with no checks.
 */
namespace gardenix.sociedad.Negocio.Clases
{
    public class is_repar
    {
        /// <summary>
        /// Strings start empty and the amount at zero, so an unset record never yields null.
        /// </summary>
        private string _empresa = "", _ejercicio = "", _codigois = "";
        private decimal _importe = 0.00m;

        public string _EMPRESA
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        public string _EJERCICIO
        {
            get { return _ejercicio; }
            set { _ejercicio = value; }
        }

        public string _CODIGOIS
        {
            get { return _codigois; }
            set { _codigois = value; }
        }

        public decimal _IMPORTE
        {
            get { return _importe; }
            set { _importe = value; }
        }
    }
}
