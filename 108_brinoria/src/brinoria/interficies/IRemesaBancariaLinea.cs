/*
 * Describes a bank remittance line with company, number, account, amount and concept. Both of its
 * dates are nullable, so a line may carry neither a due date nor a remittance date, and Fila_Plena
 * gives the row-level check. Two derived contracts add either _Pagare, or _Factura, _Orden,
 * _ImporteDiv, _Cambio and _Divisa.
 */
using System;
namespace brinoria.interficies
{
    public interface IRemesaBancariaLinea
    {
        string _Empresa { get; set; }
        int _Numero { get; set; }
        string _Cuenta { get; set; }
        string _NombreCuenta { get; set; }
        DateTime? _Vencim { get; set; }
        Decimal _Importe { get; set; }
        string _Concepto { get; set; }
        DateTime? _FecReme { get; set; }

        bool Fila_Plena();
    }
    public interface IRemesaBancariaLineaPagare : IRemesaBancariaLinea
    {
        string _Pagare { get; set; }
    }
    public interface IRemesaBancariaLineaPrevision : IRemesaBancariaLinea
    {
        string _Factura { get; set; }
        int _Orden { get; set; }
        Decimal _ImporteDiv { get; set; }
        Decimal _Cambio { get; set; }
        string _Divisa { get; set; }
    }
}
