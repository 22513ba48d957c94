namespace Instalador
{
    public enum AccionProcesoAdicional
    {
        /// <summary>
        /// The values are odd and explicitly set, so they must stay fixed if they are stored or
        /// compared.
        /// </summary>
        // None, CsvComunes, CsvGestion, Sql and Extensiones are the steps the processes of 7780 and
        // 7800 name; they run nothing.
        None = 0,
        Comunes = 1,
        CsvComunes = 2,
        Gestion = 3,
        CsvGestion = 4,
        Sql = 6,
        Extensiones = 8,
        Addon = 5,
        Manual = 7,
        Final = 9
    }
}
