namespace brinoria.interficies
{
    /// <summary>
    /// Describes extra columns coming from business logic.
    /// </summary>
    public interface IBrowserColumnsExtender
    {
        /// <summary>
        /// Columnas a añadir o quitar en el grid del browser, separadas por comas, que proceden de la lógica
        /// </summary>
        string _Campos
        {
            // _Campos and _Titulos_Campos are comma separated and paired by position, so both
            // lists need the same count.
            get;
            set;
        }

        /// <summary>
        /// Titulos De Los campos separados por comas
        /// </summary>
        string _Titulos_Campos
        {
            get;
            set;
        }

        /// <summary>
        /// Database de las columnas nuevas entrantes
        /// </summary>
        string _DataBase
        {
            get;
            set;
        }

        /// <summary>
        /// Tabla de las columnas nuevas entrantes
        /// </summary>
        string _Tabla
        {
            get;
            set;
        }

    }
}
