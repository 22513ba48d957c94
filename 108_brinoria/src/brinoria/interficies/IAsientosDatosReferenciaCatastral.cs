/*
 * Declares the contract for a ReferenciaCatastral line on an invoice entry. It holds a code,
 * reference, amount, base and IVA, plus an optional retention link through _Retencion and _AsiRet.
 */
namespace brinoria.interficies
{
    public interface IAsientosDatosReferenciaCatastral
    {
        string _Empresa { get; }
        string _Factura { get; }
        string _Asi { get; }

        string _Codigo { get; set; }
        string _Referencia { get; set; }

        int _Linea { get; set; }
        decimal _Importe { get; set; }

        string _Cuenta { get; set; }
        string _Tipo { get; set; } // ERW_ASIIVA.CUENTA

        bool _Retencion { get; set; }
        string _AsiRet { get; set; }

        /// <summary>
        /// _DeleteRef is a settable flag, separate from the _Delete method.
        /// </summary>
        bool _DeleteRef { get; set; }

        decimal _BImpo { get; set; }
        decimal _Iva { get; set; }

        bool _Save();
        void _Clonar(IAsientosDatosReferenciaCatastral toIRefCat);
        bool _Delete();

    }
}
