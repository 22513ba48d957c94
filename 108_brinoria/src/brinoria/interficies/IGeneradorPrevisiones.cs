/*
 * Input for generating forecasts from an invoice: invoice number and guid, account, amount in base
 * and foreign currency with rate, nullable dates, split lists, bank number, flags and an error
 * message string, then _Save. IGeneradorPrevisionesCobro adds seller, collector, mandate, payment
 * method and a flag. IGeneradorPrevisionesPago adds a bank code and an asiento date option.
 */
using System;
using System.Collections.Generic;

namespace brinoria.interficies
{
    using brinoria.ewbase.Clases;

    public interface IGeneradorPrevisiones
    {

        string _Factura { get; set; }
        string _Cuenta { get; set; }
        decimal _Importe { get; set; }
        decimal _ImporteDiv { get; set; }
        string _Divisa { get; set; }
        decimal _Cambio { get; set; }

        DateTime? _FechaFactura { get; set; }
        DateTime? _FechaOperacion { get; set; }

        bool _Recc { get; set; }
        /// <summary>
        /// _Giros holds plain int values, while _GirosPrc holds LineaGiro entries; both lists are
        /// replaceable as a whole.
        /// </summary>
        List<int> _Giros { get; set; }
        List<LineaGiro> _GirosPrc { get; set; }
        int? _NumBanco { get; set; }
        /// <summary>
        /// These are two separate flags, not one choice, so nothing in the contract prevents both
        /// from being true.
        /// </summary>
        bool _VencimPorFechaFactura { get; set; }
        bool _VencimPorFechaOperacion { get; set; }
        Boolean _ContabilizarCobroPago { get; set; }
        string _Mensaje_Error { get; set; }
        string _Concepto { get; set; }
        string _GuidFactura { get; set; }

        bool _Save();
    }

    public interface IGeneradorPrevisionesCobro : IGeneradorPrevisiones
    {
        string _Vendedor { get; set; }
        string _Cobrador { get; set; }
		string _Mandato { get; set; }
        string _FormaPago { get; set; }
        bool _RetencionNofiscal { get; set; }
    }

    public interface IGeneradorPrevisionesPago : IGeneradorPrevisiones
    {
        string _Banco { get; set; }
        /// <summary>
        /// _VencimFechaAsiento pairs with _FechaAsiento, which is non-nullable, unlike the base
        /// interface's nullable dates.
        /// </summary>
        bool _VencimFechaAsiento { get; set; }
        DateTime _FechaAsiento { get; set; }
    }
}
