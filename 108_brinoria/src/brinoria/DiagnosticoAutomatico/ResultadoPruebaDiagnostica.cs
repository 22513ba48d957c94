using System;

namespace brinoria.DiagnosticoAutomatico
{
    /// <summary>
    /// Because this is a struct, each cast to the interface boxes a copy. Later changes made
    /// through the interface affect only that boxed copy.
    /// </summary>
    public struct ResultadoPruebaDiagnostica : IResultadoPruebaDiagnostica
    {
        private string _Query;

        public string Nombre { get; set; }
        public string Descripcion { get; set; }
        public TipoCategoriaPruebaDiagnostica Categoria { get; set; }
        public TipoResultadoPruebaDiagnostica Resultado { get; set; }
        /// <summary>
        /// The setter reformats the text, but the constructor assigns the field directly, so a
        /// query passed to the constructor keeps its line breaks.
        /// </summary>
        public string Query { get => _Query; set => _Query = FormatQuery(value); }
        public IAccionCorrectora AccionCorrectora { get; set; }

        public ResultadoPruebaDiagnostica(string tcNombre, string tcDescripcion, TipoCategoriaPruebaDiagnostica toCategoria, TipoResultadoPruebaDiagnostica toResultado, string tcQuery = "", IAccionCorrectora toAccion = null)
        {
            Nombre = tcNombre;
            Descripcion = tcDescripcion;
            Categoria = toCategoria;
            Resultado = toResultado;
            _Query = tcQuery;
            AccionCorrectora = toAccion;
        }

        /// <summary>
        ///     Actua sobre la consulta que se pretende devolver y le da formato, para facilitar su ejecución desde la consola (eliminar los caracteres de retorno y salto de linea). 
        /// </summary>
        /// <param name="tcString">Sentencia SQL</param>
        /// <returns>Sentencia SQL con un formato correcto</returns>
        string FormatQuery(string tcString)
        {
            if (string.IsNullOrWhiteSpace(tcString))
            {
                return tcString;
            }
            else
            {
                // Removes only CRLF pairs, not lone LF characters, and collapses one level of
                // double spaces. For example, four spaces become two.
                tcString = tcString.Replace("\r\n", "").Replace("  ", " ").TrimStart();
                return tcString;
            }
        }
    }
}
