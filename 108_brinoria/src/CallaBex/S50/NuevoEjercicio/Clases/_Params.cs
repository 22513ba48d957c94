using System.Collections.Generic;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Parámetros de Functions._TraspasarDatosEjer: copia las filas de _Tabla que cumplen _Condicion
    /// de la base de datos _BdOrigen a _BdDestino (vacía: la base de datos del ejercicio destino).
    /// </summary>
    public class _Params
    {
        /// <summary>Alias ("COMUNES", "TPV", un ejercicio "2024") o nombre real de la base de datos origen.</summary>
        public string _BdOrigen = "";

        /// <summary>Alias o nombre real de la base de datos destino; vacía, la del ejercicio destino.</summary>
        public string _BdDestino = "";

        public string _Tabla = "";

        /// <summary>Filtro (sin WHERE) de las filas a copiar; vacío, todas.</summary>
        public string _Condicion = "";

        /// <summary>Borrar antes en destino las filas que cumplen la condición.</summary>
        public bool _Eliminar;

        /// <summary>Valores que sustituyen al de origen en las columnas indicadas (campo, valor).</summary>
        public Dictionary<string, string> _DicValores;
    }
}
