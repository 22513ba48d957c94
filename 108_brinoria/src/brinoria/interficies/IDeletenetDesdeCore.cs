namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para las interacciones para borrar documentos de forma atómica.
    /// Para su uso desde las operaciones del core.
    /// </summary>
    public interface IDeletenetDesdeCore
    {

        /// <summary>
        /// Identifies the record to delete: key, database, table and fiscal year.
        /// </summary>
        string _Id { get; set; }
        string _ClaveTab { get; set; }
        string _Db { get; set; }
        string _Tabla { get; set; }
        string _Ejercicio { get; set; }

        /// <summary>
        /// Kind of deletion; _Sql holds the statement to run for it.
        /// </summary>
        int _Tipo { get; set; }

        string _Sql { get; set; }

    }
}
