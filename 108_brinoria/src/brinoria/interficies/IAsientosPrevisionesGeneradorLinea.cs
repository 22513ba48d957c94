/*
 * Declares the contract for one row of a previsiones generator: account, concept, amounts, invoice
 * and order, dates, currency with two exchange rates, and a back reference to the header through
 * _CabeceraPrevisiones.
 */
using System;

namespace brinoria.interficies
{
    public interface IAsientosPrevisionesGeneradorLinea
    {
        string _Cuenta { get; set; }
        string _Concepto { get; set; }
        decimal _Entrega { get; set; }
        string _DefinicionAsiento { get; set; }
        string _CuentaBancaria { get; set; }
        decimal _Importe { get; set; }
        string _Factura { get; set; }
        int _Orden_Numereb { get; set; }
        DateTime? _Emision { get; set; }
        bool _Prevision { get; set; }
        int _Periodo { get; set; }
        int _Pendiente { get; set; }
        DateTime? _Vencimiento { get; set; }
        string _DocCargo { get; set; }
        string _Asi { get; set; }
        string _Divisa { get; set; }
        decimal _Cambio { get; set; }
        decimal _CambioPrevision { get; set; }
        string _FacturaExpedicion { get; set; }
        IAsientosPrevisionesGenerador _CabeceraPrevisiones { get; set; }
        bool _Automatico { get; set; }
        string _Referencia { get; set; }

        /// <summary>
        /// Takes an account string and returns a string rather than a bool.
        /// </summary>
        string _Validar_Cuenta(string tcCuenta);
    }
}
