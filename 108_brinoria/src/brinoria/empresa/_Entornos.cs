// Written from its callers (Empresa.SaveYServiciosCloud.cs): the databases ("entornos") and tables whose names the
// company's field lists are loaded from and saved to; the callers use their names (ToString()).
namespace brinoria.empresa
{
    public enum CodigosEntorno
    {
        GESTION
    }

    public enum CodigosEntornoComunes
    {
        COMUNES,
        GESTION
    }

    public enum GestionTablas
    {
        CFGFACT,
        CODIGOS,
        CONTADOR,
        FACTUCNF,
        FLAGS,
        MODCCAN,
        MODCONFI
    }

    public enum ComunesTablas
    {
        CFGBABEL,
        CFGFACT,
        CONTACNF,
        OTROSCFG,
        SOCIAL365
    }
}
