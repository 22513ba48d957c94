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
        Seguridad,
        // Written from their callers in 038 (the offline add-on's screens and wizard pages), which
        // assign these in designer code.
        Actual,
        Ano,
        Area,
        Arriba,
        BD,
        Escritorio,
        GeneracionCodigoBarras,
        INFORMATICA,
        Interno,
        Localizar,
        ManualPosition,
        NULL,
        NoLlegaNada,
        NoLocalizable,
        No_Aplica,
        System,
        Todos,
        TraducePropertyName,
        desplegar_izquierda,
        izda,
        sage,
        // Written from their callers in 033 (the data-exchange add-on's information pages and
        // guide mapping page), which assign these in designer code.
        Todas,
        WebMap,
        Sistema,
        // Written from their callers in 082 (the customer portal add-on's screens and wizard
        // pages), which assign these in designer code.
        resX,
        Directa,
        ArribaIzquierda,
        SinLocalizacion,
        ninguno
    }
}
