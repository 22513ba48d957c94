namespace CallaBex.S50.Modelos.Interficies
{
    using System;
    using brinoria.contabilidad;
    using CallaBex.S50.Modelos.enumerados;

    /// <summary>
    /// Interfaz de la clase <see cref="RegistroFiscal"/> (registro de IVA o retención que leen los modelos fiscales).
    /// </summary>
    public interface IRegistroFiscal
    {
        bool _Anual { get; set; }
        decimal _Bimpo { get; set; }
        string _Cif { get; set; }
        string _CifIVA { get; set; }
        string _ClaveConfiguracion { get; set; }
        bool _Comunitario { get; set; }
        bool _CriterioCaja { get; set; }
        string _Cuenta { get; set; }
        int _CuentaComunitaria { get; set; }
        DateTime? _DateCorrection { get; set; }
        IRegistroFiscalDatosEOS _DatosEOS { get; set; }
        IRegistroFiscalDatosRetencion _DatosRetencion { get; set; }
        string _DescripcionTipoImpuesto { get; set; }
        bool _Devengado { get; set; }
        bool _Devolucion { get; set; }
        string _Empresa { get; set; }
        string _Factura { get; set; }
        bool _ISP { get; set; }
        decimal _IVA { get; set; }
        decimal _IVADeducible { get; set; }
        bool _IsCorrection { get; }
        int _LiquidacionFacturaOrigen { get; set; }
        int _LiquidacionOperacion { get; set; }
        string _Nombre { get; set; }
        string _NombreIVA { get; set; }
        int _OperacionAsiento { get; set; }
        eOperacionFiscal _OperacionFiscal { get; set; }
        bool _OperacionNoSujeta { get; set; }
        bool _PeriodoAnterior { get; set; }
        decimal _PorcenIVA { get; set; }
        bool _ProrrataAplicar { get; set; }
        bool _ProrrataNoDeducible { get; set; }
        decimal _Recargo { get; set; }
        string _TaxUID { get; set; }
        TipoDeduccionFactura _TipoDeduccionFactura { get; set; }
        bool _TipoIGICImplicito { get; set; }
        string _TipoIVA { get; set; }
        bool _TipoIVABienInversion { get; set; }
        bool _TipoIVADeducible { get; set; }
        bool _TipoIVAServicio { get; set; }
        string _TipoRegistro { get; set; }
        string _TransactionType { get; }
        bool _TratamientoNacional { get; set; }
        bool _VolumenOperaciones { get; set; }
        decimal _PorcenRec { get; set; }
        string _YearCorrection { get; set; }
    }
}
