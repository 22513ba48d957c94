using System;

// CUIDADO AL AÑADIR COSAS NUEVAS A ESTA INTERFAZ
// Siempre actualizar la función de clonar
// O el _IRetencion no funcionará correctamente

// IMPORTANTE !!! NO CAMBIAR NAMESPACE
namespace brinoria.interficies
{
    /// <summary>
    /// Withholding data for one line. _eTipoRet is read-only and fixes which side the withholding
    /// belongs to.
    /// </summary>
    public interface IAsientosDatosRetencion
    {
        brinoria.contabilidad.eTipoCuenta _eTipoRet { get; }

        string _Empresa { get; }
        string _Cuenta { get; set; }
        DateTime _Fecha { get; set; }
        /// <summary>
        /// The invoice number is stored but is not part of the record key, so it does not identify
        /// the record.
        /// </summary>
        string _Factura { get; } // ERW_ASIRET.FACTURA no clave
        decimal _Base { get; set; }
        decimal _BaseDiv { get; set; }
        string _CodigoRetencion { get; set; }
        decimal _PorcenRetencion { get; set; }
        decimal _Retencion { get; set; }
        decimal _RetencionDiv { get; set; }
        string _Asi { get; }
        int _Liquidacion { get; set; }
        int _ModoRetencion { get; set; }
        int _EjerLiq { get; set; }
        string _Clave { get; set; }
        string _Subclave { get; set; }
        string _Referencia { get; set; }
        string _Guid_Id { get; }
        bool _Save();
        void _Clonar(IAsientosDatosRetencion toIRetencion);
        /// <summary>
        /// These two overloads overlap. A call with only one bool argument binds to the first, so
        /// the second is only reached by passing both arguments.
        /// </summary>
        bool _Delete(bool tlBorrarLinea = false);
        bool _Delete(bool tlBorrarLinea, bool tlDesdeBorrarAsiento = false);
    }
}
