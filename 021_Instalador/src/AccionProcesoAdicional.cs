namespace Instalador
{
    public enum AccionProcesoAdicional
    {
        /// <summary>
        /// The values are odd and explicitly set, so they must stay fixed if they are stored or
        /// compared.
        /// </summary>
        Comunes = 1,
        Gestion = 3,
        Addon = 5,
        Manual = 7,
        Final = 9
    }
}
