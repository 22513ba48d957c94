namespace CallaBex.S50.Modelos.Interficies
{
    using System;
    using brinoria.contabilidad;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de la clase <see cref="LibroFilaBase"/> (fila de un libro de un modelo fiscal).
    /// </summary>
    public interface ILibroFila
    {
        int _Asiento { get; set; }
        string _Autorizacion { get; set; }
        decimal _Base { get; set; }
        int _CausaOperacionNoSujeta { get; set; }
        int _CausaOperacionSujeta { get; set; }
        int _CausaOperacionSujetaCanarias { get; set; }
        int _ClaveDeclarado { get; set; }
        string _ClaveOperacion { get; set; }
        string _CodPostal { get; set; }
        string _Codigo { get; set; }
        System.Drawing.Color _Color { get; set; }
        bool _Contado { get; set; }
        string _CuentaBancaria { get; set; }
        string _CuentaODescripcionMedioRECC { get; set; }
        string _DescripcionBien { get; set; }
        string _DescripcionOperacion { get; set; }
        string _DireccionOperador { get; set; }
        int _Ejercicio { get; set; }
        string _EjercicioRECC { get; set; }
        EstadoModelos _Estado { get; set; }
        EstadoAEATModelos _EstadoAEAT { get; set; }
        string _Factura { get; set; }
        DateTime? _FechaAsiento { get; set; }
        DateTime? _FechaCobro { get; set; }
        DateTime? _FechaCreacion { get; set; }
        DateTime? _FechaEntregaBien { get; set; }
        DateTime? _FechaEnvio { get; set; }
        DateTime? _FechaExpedicion { get; set; }
        DateTime? _FechaInicio { get; set; }
        DateTime? _FechaOperacion { get; set; }
        DateTime? _FechaPago { get; set; }
        DateTime? _FechaPartidaInventario { get; set; }
        DateTime? _FechaRECC { get; set; }
        DateTime? _FechaRegistro { get; set; }
        decimal _IVA { get; set; }
        decimal _IVADeducible { get; set; }
        decimal _IVANoDeducible { get; set; }
        string _IdentificacionBien { get; set; }
        string _IdentificacionEntrega { get; set; }
        string _IdentificacionFactura { get; set; }
        decimal _Importe { get; set; }
        decimal _ImporteRECC { get; set; }
        string _Incidencia { get; set; }
        string _MedioRECC { get; set; }
        TipoCompraClave _ModClave { get; set; }
        string _MotivoRegistro { get; set; }
        string _NIF { get; set; }
        string _NombreRazonSocial { get; set; }
        string _NumeroFacturaExpedicion { get; set; }
        int _Orden { get; set; }
        string _OtrasFacturasDocumentacion { get; set; }
        int _PlazoOperacion { get; set; }
        string _Poblacion { get; set; }
        decimal _ProrrataAnualDefinitiva { get; set; }
        TipoEnvioModelos _ProximoEnvio { get; set; }
        decimal _Recargo { get; set; }
        decimal _RegularizacionAnualDeduccion { get; set; }
        decimal _RegularizacionDeduccionEfectuada { get; set; }
        bool _Seleccion { get; set; }
        string _Territorio { get; set; }
        string _TipoDocumento { get; set; }
        TipoEnvioModelos _TipoEnvio { get; set; }
        TipoIdentificacionFiscal _TipoIdentificacion { get; set; }
        string _TipoOperacion { get; set; }
        int _TipoOperacionIntra { get; set; }
    }
}
