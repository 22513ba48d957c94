/*
 * Adds accounting-entry detail to the cash payment data: company, entry and operation numbers,
 * invoice and forecast references, debit and credit amounts, VAT type flags and identifiers.
 */
using brinoria.contabilidad;
using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Datos que se utilizan en el informe de a partir de 3000€ en efectivo,
    /// Hereda esta interface de ICobroEnMetalico
    /// </summary>
    public interface IDatosCobroEnMetalico : ICobroEnMetalico
    {
        string _Empresa { get; set; }
        int _Asiento { get; set; }
        int _Operacion { get; set; }
        string _Definicion { get; set; }
        string _Factura { get; set; }
        DateTime _FechaAsiento { get; set; }
        string _ClienteFinal { get; set; }
        decimal _Debe { get; set; }
        decimal _Haber { get; set; }
        string _FacturaPrevision { get; set; }
        int _OrdenPrevision { get; set; }
        /// <summary>
        /// A method placed among the properties; it takes no arguments and returns a Boolean.
        /// </summary>
        Boolean _OperacionIVAEuropeo();
        string _EjercicioOperacion { get; set; }
        Boolean _Metalico { get; set; }
        /// <summary>
        /// Read-only, unlike the VAT flags that follow it.
        /// </summary>
        string _TipoIVA { get; }
        bool _TipoIVAServicio { get; set; }
        bool _TipoIVAExento { get; set; }
        bool _Suplido { get; set; }
        /// <summary>
        /// Copies from another instance and is named without the leading underscore the other
        /// members use.
        /// </summary>
        void Clonar(IDatosCobroEnMetalico toIDatosCobroEnMetalico);
        bool _Incluir { get; set; }
        string _Asi { get; set; }
        string _Guid { get; set; }
        string _Guid_id { get; set; }
    }

}
