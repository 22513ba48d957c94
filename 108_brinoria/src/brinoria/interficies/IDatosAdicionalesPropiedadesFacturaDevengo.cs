/*
 * Declares accrual values: the initial invoice and ejercicio as text, two nullable dates, and
 * base, VAT percentage, quota and surcharge as decimals. These are kept apart from the load and
 * clone members.
 */
using System;

namespace brinoria.interficies
{
    public interface IDatosAdicionalesPropiedadesFacturaDevengo
    {
        string _SIIDevengoFraIni { get; set; }
        string _SIIDevengoEjerIni { get; set; }
        DateTime? _SIIDevengoFechaIni { get; set; }
        DateTime? _SIIDevengoFechaOper { get; set; }
        decimal _SIIDevengoBase { get; set; }
        decimal _SIIDevengoTPCIva { get; set; }
        decimal _SIIDevengoCuota { get; set; }
        decimal _SIIDevengoRecargo { get; set; }
    }
}
