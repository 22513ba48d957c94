/*
 * Presents an ILineaCuenta as an incident, forwarding each property to the wrapped line when it is
 * read. The shared _Divisa, _TipoIVA and related fields come from IncidenciaLineaBase.
 */
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    public class IncidenciaLineaCuenta : IncidenciaLineaBase<ILineaCuenta>
    {
        #region Propiedades públicas
        public string _Codigo => _Linea._Codigo;
        public string _Nombre => _Linea._Nombre;
        public int _IDNIF => _Linea._IDNIF;
        public string _CIF => _Linea._CIF;
        public string _CIFNEW => _Linea._CIFNEW;
        public string _Direccion => _Linea._Direccion;
        public string _Poblacion => _Linea._Poblacion;
        public string _Provincia => _Linea._Provincia;
        public string _Plan1 => _Linea._Plan1;
        public string _Plan2 => _Linea._Plan2;
        public string _CPostal => _Linea._CPostal;
        public string _Email => _Linea._Email;
        public string _NombreLargo => _Linea._NombreLargo;
        public string _Pais => _Linea._Pais;
        /// <summary>
        /// Of the two line incidents, only the account one exposes _PorcenIRPF; _PorcenIVA and
        /// _PorcenRec are inherited.
        /// </summary>
        public decimal _PorcenIRPF => _Linea._PorcenIRPF;
        public string _DescripcionCuenta => _Linea._DescripcionCuenta;
        #endregion

        /// <summary>
        /// There is no null check: the line is stored as given and read again on each property
        /// access.
        /// </summary>
        public IncidenciaLineaCuenta(ILineaCuenta toLin) : base(toLin)
        { }
    }
}
