/*
 * Contract for a VAT type record: a code, a name and a set of repercussed, supported, surcharge,
 * pending and non-deductible accounts. It also holds VAT and surcharge rates, numeric type fields
 * and several flags. Only the error message is read-only; every other member can be read and
 * written.
 */
namespace gardenix.imexasi.Negocio.Interficies
{
    public interface IGestionTipoIVA
    {
        string _Codigo { get; set; }
        string _Nombre { get; set; }
        string _Cta_IVA_Rep { get; set; }
        string _Cta_IVA_Sop { get; set; }
        string _IVA_CEE { get; set; }
        string _Cta_REC_Sop { get; set; }
        string _Cta_REC_Rep { get; set; }
        string _Pendevrep { get; set; }
        string _Pendedsop { get; set; }
        string _Recrepcdev { get; set; }
        string _Recsopcdev { get; set; }
        string _Cta_IVA_Sop_Nodeduc { get; set; }
        string _Pendedsop_Nodeduc { get; set; }
        decimal _IVA { get; set; }
        decimal _Recargo { get; set; }
        string _Guid { get; set; }
        bool _IVA_Servicios { get; set; }
        bool _IGICImplicito { get; set; }
        int _Tipo { get; set; }
        int _TipoImp { get; set; }
        string _Mensaje_Error { get; }
        bool _SujeCero { get;set; }
        bool _Exento { get; set; }
    }
}
