namespace brinoria.interficies
{
    /// <summary>
    /// Enumerado con la información de posición del destino de la ventan en pantalla
    /// </summary>
    public enum LocalizacionOpcion
    {
        /// <summary>
        /// Only Top and Bottom are read.
        /// </summary>
        Top,
        Bottom,
        // Written from their callers: the values the designer code of the add-on modules (002, 007)
        // assigns; nothing reads them apart from Top and Bottom, so they place like the default.
        Si,
        Traducir,
        NoTraducir,
        Listado,
        UserControlReverseUserControl,
        left,
        Right,
        // 016 (the loyalty add-on's configuration page) assigns this one.
        Seguridad
    }
}
