/*
 * Declares one entry line as a flat set of read-write members with no behavior, covering amounts,
 * dates, texts, a rectification group and a long run of SII fields. _LineaFichero and the
 * TipoValidacion-typed _Validacion recur with the same types in the observation and account line
 * interfaces. _Divisa, _TipoIVA, _ClaveIRPF, _PorcenIVA and _PorcenRec also appear on
 * ILineaCuenta.
 */
namespace gardenix.imexasi.Negocio.Interficies
{
    using gardenix.imexasi.Negocio.Enums;
    using System;

    public interface ILineaAsiento
    {
        int _LineaFichero { get; set; }
        int _Asiento { get; set; }
        /// <summary>
        /// All five date members are non-nullable DateTime, so an implementer cannot store null for
        /// a missing date and needs some other value instead.
        /// </summary>
        DateTime _Fecha { get; set; }
        string _Cuenta { get; set; }
        string _ContraPartidaIVA { get; set; }
        string _Concepto { get; set; }
        string _Factura { get; set; }
        decimal _PorcenIVA { get; set; }
        decimal _PorcenRec { get; set; }
        string _Documento { get; set; }
        string _Plan1_Nivel1 { get; set; }
        string _Plan1_Nivel2 { get; set; }
        decimal _DivisaCambio { get; set; }
        /// <summary>
        /// Debe and Haber come in two decimal pairs, one plain and one with the Divisa prefix, next
        /// to the decimal _DivisaCambio.
        /// </summary>
        decimal _DivisaDebe { get; set; }
        decimal _DivisaHaber { get; set; }
        string _SerieFactura { get; set; }
        string _Divisa { get; set; }
        decimal _Debe { get; set; }
        decimal _Haber { get; set; }
        string _Plan2_Nivel1 { get; set; }
        string _Plan2_Nivel2 { get; set; }
        DateTime _FechaOperacion { get; set; }
        string _TipoOperacion { get; set; }
        string _NIFTerceros { get; set; }
        string _NombreRazonSocial { get; set; }
        string _FacturaExterna { get; set; }
        string _TipoIVA { get; set; }
        string _ClaveIRPF { get; set; }
        string _NumIniAgrup { get; set; }
        string _NumFinAgrup { get; set; }
        decimal _BaseImporte { get; set; }
        DateTime _FechaEx { get; set; }
        TipoValidacion _Validacion { get; set; }

        /// <summary>
        /// _Rectificada is a plain bool, and nothing in the interface ties the rectified-invoice
        /// members below to its value.
        /// </summary>
        bool _Rectificada { get; set; }
        string _SerieFacturaRectificada { get; set; }
        string _NumeroFacturaRectificada { get; set; }
        decimal _BaseImponibleRectificada { get; set; }
        string _FacturaExternaRectificada { get; set; }
        DateTime _FechaFacturaRectificada { get; set; }
        bool _FechaFactRectifComoFechaAsi { get; set; }
        int _TipoRectificacion { get; set; }
        int _TerIDNIF { get; set; }
        DateTime _FechaRegistro { get; set; }
        /// <summary>
        /// The SII codes are raw ints rather than enums like _Validacion, so the type system does
        /// not restrict their values.
        /// </summary>
        int _SIIEstado { get; set; }
        int _SIITipoClave { get; set; }
        int _SIITipoExenci { get; set; }
        int _SIITipoNoSuje { get; set; }
        int _SIITipoFact { get; set; }
        decimal _SIIImpCoste { get; set; }
        bool _SIIEmiTercer { get; set; }
        int _SIIEntrPrest { get; set; }
        int _SIITipoClave1 { get; set; }
        int _SIITipoClave2 { get; set; }
        bool _SIITAI { get; set; }
        /// <summary>
        /// Concepto, the third-party NIF and the third-party name each appear twice more, as
        /// separate strings with New and Unif suffixes.
        /// </summary>
        string _ConceptoNew { get; set; }
        string _ConceptoUnif { get; set; }
        string _TerNifNew { get; set; }
        string _TerNomNew { get; set; }
        string _TerNifUnif { get; set; }
        string _TerNomUnif { get; set; }
        bool _SII1415 { get; set; }
        string _SIIAutoriza { get; set; }
        bool _SIIEmiTerDis { get; set; }
        string _SIINifSuced { get; set; }
        string _SIIRazonSuced { get; set; }
        bool _SIIFSimpli { get; set; }
        bool _SIIFSinIdent { get; set; }
        bool _ExisteFactura { get; set; }
    }
}
