using brinoria.contabilidad;
using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Cash payment data for a third party, totalled per quarter.
    /// </summary>
    public interface ICobroEnMetalico
    {
        string _Ejercicio { get; set; }
        string _NIF { get; set; }
        string _Nombre { get; set; }
        string _Cuenta { get; set; }

        /// <summary>
        /// Tells which kind of identifier _NIF holds.
        /// </summary>
        TipoIdentificacionFiscal _TipoIdentificacion { get; set; }

        /// <summary>
        /// Una cuenta es comunitaria si el tercero tiene CommunityInscriptionCode igual a True, de lo contrario será interna.
        /// 0: Communitary
        /// 1: Internal
        /// </summary>
        Int32 _CuentaComunitaria { get; }

        string _LetraPais { get; set; }
        string _CodigoPais { get; set; }
        /// <summary>
        /// _Importe is the total amount and _Trimestre1 to _Trimestre4 are the quarterly amounts.
        /// </summary>
        Decimal _Importe { get; set; }
        Decimal _Trimestre1 { get; set; }
        Decimal _Trimestre2 { get; set; }
        Decimal _Trimestre3 { get; set; }
        Decimal _Trimestre4 { get; set; }

        TipoEstadoMetalico _TipoEstado { get; set; }
    }

}
