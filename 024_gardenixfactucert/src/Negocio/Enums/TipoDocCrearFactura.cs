namespace gardenix.factucert.Negocio.Enums
{
    //Se usa para filtrs
    public enum TipoDocCrearFactura: int
    {
        Todos,
        Certificada,
        NoCertificada,
        Ambas
    }
}
