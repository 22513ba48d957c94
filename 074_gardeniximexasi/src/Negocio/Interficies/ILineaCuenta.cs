/*
 * Declares an account line as read-write members with no behavior: text fields for code, name,
 * address and contact, tax rates and keys, and a TipoValidacion result like the entry and note
 * lines have.
 */
namespace gardenix.imexasi.Negocio.Interficies
{
    using gardenix.imexasi.Negocio.Enums;

    public interface ILineaCuenta
    {
        int _LineaFichero { get; set; }
        string _Codigo { get; set; }
        string _Nombre { get; set; }
        string _CIF { get; set; }
        string _Direccion { get; set; }
        string _Poblacion { get; set; }
        string _Provincia { get; set; }
        string _CPostal { get; set; }
        string _Divisa { get; set; }
        string _TipoIVA { get; set; }
        string _Plan1 { get; set; }
        string _Plan2 { get; set; }
        /// <summary>
        /// These rates are decimals, like _PorcenIVA and _PorcenRec on ILineaAsiento, while
        /// _PorcenIRPF has no counterpart there.
        /// </summary>
        decimal _PorcenIVA { get; set; }
        decimal _PorcenRec { get; set; }
        string _Email { get; set; }
        string _NombreLargo { get; set; }
        string _Pais { get; set; }
        decimal _PorcenIRPF { get; set; }
        string _ClaveIRPF { get; set; }
        string _DescripcionCuenta { get; set; }
        string _CuentaRecargo { get; set; }
        string _Fax { get; set; }
        TipoValidacion _Validacion { get; set; }

        int _IDNIF { get; set; }
        string _CIFNEW { get; set; }
        bool _SujeCero { get; set; }
        bool _Exento { get; set; }
    }
}
