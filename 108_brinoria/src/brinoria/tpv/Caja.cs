using System.Management;

namespace brinoria.tpv
{
    /// <summary>
    /// Clase Caja, hereda de ewMante para funciones comunes de mantenimiento_e_ew
    /// </summary>
	class Caja: brinoria.ewbase.ewMante
	{
        /// <summary>
        /// constructor de la clase
        /// </summary>
		public Caja()
		{
            _Clave = "codigo";
            _DataBase = "TPV";
            _Tabla = "cajas";
		}
        /// <summary>
        /// constructor de la clase con parametro seleccion
        /// </summary>
        /// <param name="tcCodigo">Codigo de la caja</param>
        public Caja(string tcCodigo)
		{
            _Clave = "codigo";
            _DataBase = "TPV";
            _Tabla = "cajas";
            // Set after the table settings, which it may rely on to look up the record.
            _Codigo = tcCodigo;
        }
	}
}
