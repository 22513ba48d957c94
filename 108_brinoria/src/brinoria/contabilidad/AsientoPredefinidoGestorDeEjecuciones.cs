/*
 * Collects the runs of predefined entries made in one pass and post-processes them when Execute is
 * called. Callers add each run with AddOperacionEjecutada, then call Execute with the map of
 * automatic invoice literals to real numbers. Execute rewrites line definitions with those numbers
 * and restores them on the generated entries. It then links pending payment or collection
 * forecasts tied to related invoices, and finally loads any chained predefined entry. Init clears
 * the collected runs and the map for a new pass.
 */
using brinoria.cliente;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace brinoria.contabilidad
{
    internal class AsientoPredefinidoGestorDeEjecuciones
    {
        private readonly AsientosPredefinidosGenerador generadorPredefinidos;
        private List<AsientoPredefinidoEjecutado> generacionesEjecutadas = new List<AsientoPredefinidoEjecutado>();
        /// <summary>
        /// Maps an automatic invoice literal found in line definitions to the invoice number it
        /// stands for.
        /// </summary>
        private Dictionary<string, string> dicFacturasAutomaticas = new Dictionary<string, string>();

        private AsientoPredefinidoGestorDeEjecuciones()
        {
        }
        public AsientoPredefinidoGestorDeEjecuciones(AsientosPredefinidosGenerador toGenerador) : this()
        {
            this.generadorPredefinidos = toGenerador;
        }
        public void AddOperacionEjecutada(IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLineas, IAsientos toAsientoGenerado)
        {
            this.generacionesEjecutadas.Add(new AsientoPredefinidoEjecutado(this.generadorPredefinidos, toLineas, toAsientoGenerado));
        }

        public void Init()
        {
            this.generacionesEjecutadas.Clear();
            // The stored map is the one passed to the last Execute call, since Execute keeps the
            // caller's dictionary by reference. Calling Init after Execute therefore empties the
            // caller's dictionary too.
            this.dicFacturasAutomaticas.Clear();
        }

        public void Execute(Dictionary<string, string> tdicNumFraAutomatico)
        {
            this.dicFacturasAutomaticas = tdicNumFraAutomatico;

            // Definitions are corrected before forecasts are settled, and the chained entry is
            // loaded last, after all work on the current runs is done.
            this.CorreccionDeDefinicionesEnAsientoGenerado();

            if (this.TieneRelacionesInformadas())
            {
                // Payment runs are settled before collection runs. A run is only settled when it
                // is classified as Pago or Cobro and has a non-blank relation.
                this.generacionesEjecutadas.Where(loExec => loExec.EsUnPagoConRelaciones()).ToList()
                    .ForEach(loEjecucion => this.MatarPrevisonesDePago(loEjecucion));
                this.generacionesEjecutadas.Where(loExec => loExec.EsUnCobroConRelaciones()).ToList()
                    .ForEach(loEjecucion => this.MatarPrevisonesDeCobro(loEjecucion));
            }

            if (this.generadorPredefinidos.TienePredefinidoConcatenado())
            {
                String lcPredefinidoConcatenado = this.generadorPredefinidos.GetPredefinidoConcatenado();
                Trace.WriteLineIf(Debugger.IsAttached, "Invocar predefinido concatenado " + lcPredefinidoConcatenado, "AsientosPredefinidos");
                // The chained entry takes the date of the first run's generated entry. If there is
                // no run, or the first run has no entry, the generator's overload without a date
                // is used.
                if (generacionesEjecutadas.Any() && generacionesEjecutadas.First().GetAsiento() != null)
                {
                    DateTime ldFecha = generacionesEjecutadas.First().GetAsiento()._Fecha;
                    AsientosPredefinidosGenerador._CargarPredefinidoEnAsiento(lcPredefinidoConcatenado, ldFecha);
                }
                else
                {
                    AsientosPredefinidosGenerador._CargarPredefinidoEnAsiento(lcPredefinidoConcatenado);
                }
            }
        }

        private void CorreccionDeDefinicionesEnAsientoGenerado()
        {
            // Each literal is replaced by its number wrapped in brackets. For example, key "K"
            // with value "123" turns "Fra K" into "Fra [123]".
            this.dicFacturasAutomaticas.ToList()
                .ForEach(kvp => this.SustituirLiteralesAutomaticosEnNombre(kvp.Key, "[" + kvp.Value + "]"));

            this.generacionesEjecutadas.ForEach(ejecucion => this.CorregirDefiniciones(ejecucion));
        }

        private void CorregirDefiniciones(AsientoPredefinidoEjecutado ejecucion)
        {
            // Runs that produced no entry are skipped.
            if (ejecucion.GetAsiento() == null) return;

            List<AsientoPredefinido.LineaAsientoPredefinido> lineasPredefinido = ejecucion.GetLineas().ToList();
            IAsientos asientoGenerado = ejecucion.GetAsiento();
            AsientosPredefinidosGenerador.RestablecerDefinicionesLineas(lineasPredefinido, asientoGenerado, this.dicFacturasAutomaticas);
        }
        /// <summary>
        /// Uses plain, case-sensitive string Replace on every occurrence. It changes the shared
        /// line objects, so the next step and any other holder of those lines see the rewritten
        /// definitions.
        /// </summary>
        private void SustituirLiteralesAutomaticosEnNombre(String tcLiteral, String tcValor)
        {
            this.generacionesEjecutadas.ForEach(ejecucion =>
                    ejecucion.GetLineas().ToList().ForEach(linea =>
                            linea._Definicion = linea._Definicion.Replace(tcLiteral, tcValor)));
        }
        /// <summary>
        /// Takes the first treasury account as the bank, the first supplier account, the entry's
        /// total debit as the amount and the first line's entry number. The first relation is
        /// translated through the automatic invoice map when it is a key there. Pending forecasts
        /// are then filtered by company, invoice, supplier and the year held in the global
        /// "wc_any". All of them are linked only if their sum is within 0.011 of the amount. For
        /// example, forecasts of 60.00 and 40.00 against a debit of 100.01 differ by 0.01 and are
        /// linked, while a debit of 100.02 links none.
        /// </summary>
        private void MatarPrevisonesDePago(AsientoPredefinidoEjecutado loEjecucion)
        {
            String lcBanco = loEjecucion.GetLineas().Where(lolinea => CONTABILIDAD._EsTesoreria(lolinea._Cuenta)).FirstOrDefault()._Cuenta;
            String lcProveedor = loEjecucion.GetLineas().Where(lolinea => CONTABILIDAD._EsProveedor(lolinea._Cuenta)).FirstOrDefault()._Cuenta;
            decimal ldImporte = loEjecucion.GetAsiento()._TotalDebe;
            DateTime ldFecha = loEjecucion.GetAsiento()._Fecha;
            String lcEmpresa = loEjecucion.GetAsiento()._Empresa;
            String lcAsiento = loEjecucion.GetAsiento()._Lineas.First()._Asi;

            String lcFactura = loEjecucion.ObtenerRelaciones().FirstOrDefault();
            if (this.dicFacturasAutomaticas.Keys.Contains(lcFactura))
            {
                lcFactura = this.dicFacturasAutomaticas[lcFactura];
            }


            PrevisionPago loPrevisionPago = new PrevisionPago()
            { _Empresa = lcEmpresa, _Factura = lcFactura, _Proveedor = lcProveedor, _Ejercicio = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) };
            
            var loPrevisiones = loPrevisionPago._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Pendientes);
            decimal lnTotalPendiente = 0.0M;
            loPrevisiones.ForEach(prevision => lnTotalPendiente += prevision._Importe);

            if (Math.Abs(lnTotalPendiente - ldImporte).CompareTo(0.011M) <= 0)
            {
                loPrevisiones.ForEach(prevision => prevision._Contbilizar_VincularPrevisionConAsiento(ldFecha, lcAsiento, lcBanco));
            }
        }
        /// <summary>
        /// Mirrors the payment case using the first customer account and collection forecasts. The
        /// same rule applies: all pending forecasts are linked only when their total is within
        /// 0.011 of the entry's total debit.
        /// </summary>
        private void MatarPrevisonesDeCobro(AsientoPredefinidoEjecutado loEjecucion)
        {
            String lcBanco = loEjecucion.GetLineas().Where(lolinea => CONTABILIDAD._EsTesoreria(lolinea._Cuenta)).FirstOrDefault()._Cuenta;
            String lcCliente = loEjecucion.GetLineas().Where(lolinea => CONTABILIDAD._EsCliente(lolinea._Cuenta)).FirstOrDefault()._Cuenta;
            decimal ldImporte = loEjecucion.GetAsiento()._TotalDebe;
            DateTime ldFecha = loEjecucion.GetAsiento()._Fecha;
            String lcEmpresa = loEjecucion.GetAsiento()._Empresa;
            String lcAsiento = loEjecucion.GetAsiento()._Lineas.First()._Asi;

            String lcFactura = loEjecucion.ObtenerRelaciones().FirstOrDefault();
            if (this.dicFacturasAutomaticas.Keys.Contains(lcFactura))
            {
                lcFactura = this.dicFacturasAutomaticas[lcFactura];
            }

            PrevisionCobro loPrevisionCobro = new PrevisionCobro()
            { _Empresa = lcEmpresa, _Factura = lcFactura, _Cliente = lcCliente, _Ejercicio = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) };
            
            var loPrevisiones = loPrevisionCobro._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Pendientes);
            decimal lnTotalPendiente = 0.0M;
            loPrevisiones.ForEach(prevision => lnTotalPendiente += prevision._Importe);

            if (Math.Abs(lnTotalPendiente - ldImporte).CompareTo(0.011M) <= 0)
            {
                loPrevisiones.ForEach(prevision => prevision._Contbilizar_VincularPrevisionConAsiento(ldFecha, lcAsiento, lcBanco));
            }
        }

        /// <summary>
        /// True as soon as any run has a non-blank relation, whatever its classification.
        /// </summary>
        private bool TieneRelacionesInformadas()
        {
            return this.generacionesEjecutadas.Any(ejecucion => ejecucion.ContieneRelaciones());
        }
    }
}
