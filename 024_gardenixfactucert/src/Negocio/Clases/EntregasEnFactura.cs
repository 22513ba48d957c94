/*
 * Works out how much of a sales invoice is paid by the customer's pending deliveries, split by VAT
 * type. The constructor stores the invoice data and runs Calcular once. Calcular groups the
 * selected deliveries by VAT type, caps each group's available amount at the invoice total for
 * that type, and splits the applied amount into base, VAT and surcharge. The resulting list,
 * HayEntregasAplicadas and ImporteTotal can only be read from outside, and callers look up the
 * list per VAT code.
 */
using brinoria.articulo;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.global;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Security.Cryptography;

namespace gardenix.factucert.Negocio.Clases
{
    public class EntregasEnFactura
    {
        public class EntregaEnFactura
        {
            public string CodigoIva { get; set; }
            public decimal Importe { get; set; }
            public decimal Base { get; set; }
            public decimal ImporteIva { get; set; }
            public decimal ImporteRecargo { get; set; }
            public decimal PorcentajeIva { get; set; }
            public bool IvaExento { get; set; }
        }

        #region Campos y propiedades
        private readonly AsientosFacturasVentaGenerador _datosFactura;
        public bool HayEntregasAplicadas { get; private set; }
        public decimal ImporteTotal { get; private set; }

        /// <summary>
        /// Read from the global variable "wl_entfac" when the object is built. When it is false,
        /// Calcular leaves the list empty and both lookups report nothing.
        /// </summary>
        private readonly bool AdmiteEntregasFactura =
            Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_entfac"));

        private List<EntregaEnFactura> _lisEntregas = new List<EntregaEnFactura>();
        public IEnumerable<EntregaEnFactura> Entregas => _lisEntregas;
        #endregion


        #region Constructores
        private EntregasEnFactura()
        {

        }

        public EntregasEnFactura(AsientosFacturasVentaGenerador datosFactura) : this()
        {
            _datosFactura = datosFactura;
            // With null invoice data no calculation runs, so the list stays empty,
            // HayEntregasAplicadas stays false and ImporteTotal stays 0.
            if (datosFactura != null)
            {
                Calcular();
            }
        }
        #endregion


        #region Métodos públicos
        public bool HayEntregasDelTipoIva(string codigoIva)
        {
            return AdmiteEntregasFactura
                && _lisEntregas.Count > 0
                && _lisEntregas.Any(e => e.CodigoIva.Equals(codigoIva));
        }
        /// <summary>
        /// Returns null when the setting is off, the list is empty or no entry has that code.
        /// </summary>
        public EntregaEnFactura GetEntregaDelTipoIva(string codigoIva)
        {
            if (AdmiteEntregasFactura && _lisEntregas.Count > 0)
                return _lisEntregas
                    .Where(e => e.CodigoIva.Equals(codigoIva)).FirstOrDefault();
            return default(EntregaEnFactura);
        }
        #endregion


        #region Métodos privados
        /// <summary>
        /// Called only from the constructor, so the results reflect the invoice data and delivery
        /// selection at that moment.
        /// </summary>
        private void Calcular()
        {
            _lisEntregas = new List<EntregaEnFactura>();

            // Does nothing unless the setting is on and there are pending deliveries; deliveries
            // not marked _Sel are ignored.
            if (AdmiteEntregasFactura
                && _datosFactura._EntregasCliProPendientes != null
                && _datosFactura._EntregasCliProPendientes._Items.Count > 0)
            {
                if (_datosFactura._EntregasCliProPendientes._Items.Where(e => e._Sel == true).Any())
                {
                    /* Agrupo las entregas seleccionadas por Tipo de Iva */
                    var entregasPorTipoIva =
                        _datosFactura._EntregasCliProPendientes._Items
                            .Where(e => e._Sel == true).ToList()
                                .GroupBy(e => new { codigoTipoIva = e._TipoIva })
                                    .Select(ge => new
                                    {
                                        codigoTipoIva = ge.Key.codigoTipoIva,
                                        items = ge.ToList()
                                    });

                    // Loops over the invoice's VAT-type lines. Selected deliveries whose VAT type
                    // is not on the invoice produce no entry, and each invoice line adds at most
                    // one.
                    foreach (var tipoIva in _datosFactura._TipoIvaLineas)
                    {
                        // The amount to cover is the line's VAT-included total plus its
                        // equivalence surcharge.
                        decimal importeConRecargoEquivalencia =
                            tipoIva._TotalIvaIncluido + tipoIva._TotalRecEquiv;

                        /* Puede ser que hayan seleccionado entregas incompatibles
                         * con alguna línea de la factura */
                        if (entregasPorTipoIva.Any(a => a.codigoTipoIva.Equals(tipoIva._Codigo)))
                        {
                            // The preceding Any check guarantees this group exists, so
                            // FirstOrDefault is not null here. The sum is the _ImporteDisponible
                            // of every selected delivery of this type.
                            decimal disponibleEnEntregasEnTipoIva =
                                (entregasPorTipoIva.Where(at => at.codigoTipoIva.Equals(tipoIva._Codigo)).FirstOrDefault())
                                    .items.Sum(e => e._ImporteDisponible);

                            /* Puede ser que haya mas importe disponible en entregas
                             * que el necesario para cubrir la factura, es decir:
                             * pueden sobrar entregas */
                            decimal importeAAplicarEnEntregas;
                            // Applies the smaller of the two amounts. With 500 available and 242
                            // needed, 242 is applied; with 100 available, 100 is applied.
                            if (disponibleEnEntregasEnTipoIva >= importeConRecargoEquivalencia)
                                importeAAplicarEnEntregas = importeConRecargoEquivalencia;
                            else
                                importeAAplicarEnEntregas = disponibleEnEntregasEnTipoIva;

                            /* Capturo el IVA y el Recargo aplicado al tipo */
                            bool clienteConRecargoEquivalencia =
                                CONTABILIDAD._EsCliProConRecargoEquivalencia(_datosFactura._CliPro);
                            TipoIVA dr = new TipoIVA { _Codigo = tipoIva._Codigo };
                            TipoIVA tipoIVA = dr;
                            tipoIVA._Load();
                            // The rate used to extract the base is the loaded type's VAT % plus
                            // its surcharge % only for surcharge customers. The base is then
                            // rounded to "wn_decimales" places.
                            decimal prcIvaRec = tipoIVA._IVA +
                                (clienteConRecargoEquivalencia ? tipoIVA._Recargo : 0);

                            /* Calcula la base del importe a aplicar en entregas con el % de IVA del tipo */
                            decimal importeBaseGestionado =
                                FUNCTIONS._Round(FUNCTIONS._Calcular_Base(importeAAplicarEnEntregas, prcIvaRec),
                                                 Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));

                            /* Calculo IVA correspondiente a la Base gestionada y sustraigo de los importes aplicados */
                            decimal importeIva = 0, importeRecargo = 0;
                            // VAT is computed from the rounded base and the surcharge takes
                            // whatever remains, so Base + IVA + Recargo always equals Importe. If
                            // 126.2 was applied and the base came out as 100 at 21% VAT, VAT is 21
                            // and the surcharge is 5.2.
                            if (clienteConRecargoEquivalencia)
                            {
                                importeIva =
                                    FUNCTIONS._Round(importeBaseGestionado * tipoIVA._IVA / 100,
                                         Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
                                importeRecargo = importeAAplicarEnEntregas - importeBaseGestionado - importeIva;
                            }
                            else
                            {
                                // Without a surcharge, VAT is the remainder after the base, which
                                // keeps the three parts summing exactly to the applied amount.
                                importeIva = importeAAplicarEnEntregas - importeBaseGestionado;
                            }
                            // PorcentajeIva and IvaExento come from the invoice's VAT line, not
                            // from the loaded type.
                            var entregasEnFactura =
                                new EntregaEnFactura
                                {
                                    CodigoIva = tipoIva._Codigo,
                                    Base = importeBaseGestionado,
                                    ImporteRecargo = importeRecargo,
                                    ImporteIva = importeIva,
                                    Importe = importeAAplicarEnEntregas,
                                    PorcentajeIva = tipoIva._PrcIva,
                                    IvaExento = tipoIva._IvaExento
                                };
                            _lisEntregas.Add(entregasEnFactura);
                        }
                    }
                }
            }

            // ImporteTotal is set only when there are entries and is otherwise left at 0. It is
            // the sum of the capped applied amounts, not of everything available.
            if (_lisEntregas.Any())
            {
                HayEntregasAplicadas = true;
                ImporteTotal = _lisEntregas.Sum(e => e.Importe);
            }
            else
                HayEntregasAplicadas = false;
        }
        #endregion

    }
}
