/*
 * Presents an ILineaAsiento as an incident whose read-only properties forward to the wrapped line
 * on every access, so a later change to the line shows through and no value is copied. The fields
 * it shares with account lines, such as _Divisa, _TipoIVA and _PorcenIVA, come from
 * IncidenciaLineaBase, which also carries the validation type and description.
 */
using System;
using gardenix.imexasi.Negocio.Interficies;

namespace gardenix.imexasi.Negocio.Clases
{
    public class IncidenciaLineaAsiento : IncidenciaLineaBase<ILineaAsiento>
    {
        #region Propiedades públicas
        /// <summary>
        /// Each getter goes through _Linea, which converts the stored dynamic reference back to
        /// ILineaAsiento at runtime before the member is read.
        /// </summary>
        public int _Asiento => _Linea._Asiento;
        public DateTime _Fecha => _Linea._Fecha;
        public string _Cuenta => _Linea._Cuenta;
        /// <summary>
        /// Reads _ContraPartidaIVA rather than a member named _ContraPartida, so this property and
        /// that line field return the same value.
        /// </summary>
        public string _ContraPartida => _Linea._ContraPartidaIVA;
        public string _Concepto => _Linea._Concepto;
        public string _Factura => _Linea._Factura;
        public string _Documento => _Linea._Documento;
        public string _TipoOperacion => _Linea._TipoOperacion;
        public string _Plan1_Nivel1 => _Linea._Plan1_Nivel1;
        public string _Plan1_Nivel2 => _Linea._Plan1_Nivel2;

        public decimal _DivisaCambio => _Linea._DivisaCambio;
        public decimal _DivisaDebe => _Linea._DivisaDebe;
        public decimal _DivisaHaber => _Linea._DivisaHaber;

        public string _SerieFactura => _Linea._SerieFactura;
        public decimal _Debe => _Linea._Debe;
        public decimal _Haber => _Linea._Haber;
        public string _Plan2_Nivel1 => _Linea._Plan2_Nivel1;
        public string _Plan2_Nivel2 => _Linea._Plan2_Nivel2;
        /// <summary>
        /// DateTime.MinValue is reported as null; for example, a line holding MinValue here yields
        /// null, while any other date is returned unchanged.
        /// </summary>
        public DateTime? _FechaOperacion => _Linea._FechaOperacion == DateTime.MinValue ? null : _Linea._FechaOperacion;
        public string _NIFTerceros => _Linea._NIFTerceros;
        public string _NombreRazonSocial => _Linea._NombreRazonSocial;
        public string _FacturaExterna => _Linea._FacturaExterna;
        public string _NumIniAgrup => _Linea._NumIniAgrup;
        public string _NumFinAgrup => _Linea._NumFinAgrup;
        public string _SerieFacturaRectificada => _Linea._SerieFacturaRectificada;
        public string _NumeroFacturaRectificada => _Linea._NumeroFacturaRectificada;
        public string _FacturaExternaRectificada => _Linea._FacturaExternaRectificada;
        /// <summary>
        /// Uses the same MinValue-to-null mapping as _FechaOperacion, applied to
        /// _FechaFacturaRectificada.
        /// </summary>
        public DateTime? _FechaFacturaRectificada => _Linea._FechaFacturaRectificada == DateTime.MinValue ? null : _Linea._FechaFacturaRectificada;
        public int _TipoRectificacion => _Linea._TipoRectificacion;
        public int _SIIEstado => _Linea._SIIEstado;
        public int _SIITipoClave => _Linea._SIITipoClave;
        public int _SIITipoExenci => _Linea._SIITipoExenci;
        public int _SIITipoNoSuje => _Linea._SIITipoNoSuje;
        public int _SIITipoFact => _Linea._SIITipoFact;
        public decimal _SIIImpCoste => _Linea._SIIImpCoste;
        public bool _SIIEmiTercer => _Linea._SIIEmiTercer;
        public int _SIIEntrPrest => _Linea._SIIEntrPrest;
        public int _SIITipoClave1 => _Linea._SIITipoClave1;
        public int _SIITipoClave2 => _Linea._SIITipoClave2;
        public bool _SIITAI => _Linea._SIITAI;
        public string _ConceptoNew => _Linea._ConceptoNew;
        public string _TerNifNew => _Linea._TerNifNew;
        public string _TerNomNew => _Linea._TerNomNew;
        public bool _SII1415 => _Linea._SII1415;
        public string _SIIAutoriza => _Linea._SIIAutoriza;
        public bool _SIIEmiTerDis => _Linea._SIIEmiTerDis;
        public string _SIINifSuced => _Linea._SIINifSuced;
        public string _SIIRazonSuced => _Linea._SIIRazonSuced;
        public bool _SIIFSimpli => _Linea._SIIFSimpli;
        public bool _SIIFSinIdent => _Linea._SIIFSinIdent;
        #endregion

        /// <summary>
        /// Hands the line to the base, which stores it; a null line is accepted here and fails only
        /// when a property is later read.
        /// </summary>
        public IncidenciaLineaAsiento(ILineaAsiento toLin) : base(toLin)
        { }
    }
}
