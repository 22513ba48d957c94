/*
 * Contract for a withholding type. In TratamientoTipoRetencion, an empty _Codigo marks a type that
 * still has to be created.
 */
namespace gardenix.imexasi.Negocio.Interficies
{
    public interface IGestionTipoRetencion
    {
        string _Codigo { get; set; }
        string _Nombre { get; set; }
        decimal _Retencion { get; set; }
        string _CTA_RE_REP { get; set; }
        string _CTA_RE_SOP { get; set; }
        string _G_Contri { get; set; }
        string _Guid { get; set; }
        bool _ApliPorcen { get; set; }
    }
}
