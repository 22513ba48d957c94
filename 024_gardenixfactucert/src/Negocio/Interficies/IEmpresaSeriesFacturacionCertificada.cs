/*
 * Internal check for nine-digit invoices given a code and date. It returns a result plus a
 * posterior flag and an error message through out parameters.
 */
using System;

namespace gardenix.factucert.Negocio.Interficies
{
    internal interface IEmpresaSeriesFacturacionCertificada
    {
        bool _ExistenFacturasNueveDigitos(string codigo, DateTime fecha, out bool posterior, out string messageError);
    }
}
