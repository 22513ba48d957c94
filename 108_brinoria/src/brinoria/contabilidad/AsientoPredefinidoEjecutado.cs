/*
 * Records one run of a predefined entry: the generator, the template lines and the accounting
 * entry produced, which may be null. At construction it classifies the run once as sales invoice,
 * purchase invoice, collection, payment, undetermined or none. The classification uses the
 * generator's invoice checks and the CONTABILIDAD account predicates on each line's _Cuenta. The
 * manager of executions uses this result to decide which runs settle pending payment or collection
 * forecasts.
 */
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.enumerations;
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.contabilidad
{
    internal class AsientoPredefinidoEjecutado
    {
        private readonly AsientosPredefinidosGenerador generadorPredefinidos;
        private readonly IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> lineasPredefinido;
        private readonly IAsientos asientoGenerado;
        /// <summary>
        /// Set only by evaluarTipoAsiento during construction. Later changes to the lines do not
        /// update it.
        /// </summary>
        private eTipoAsientoPredefinidoPrevisto tipoAsientoPrevisto;

        private AsientoPredefinidoEjecutado()
        {
        }

        public AsientoPredefinidoEjecutado(AsientosPredefinidosGenerador toGenerador, IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> toLineas, IAsientos toAsiento)
        {
            this.lineasPredefinido = toLineas;
            this.asientoGenerado = toAsiento;
            this.generadorPredefinidos = toGenerador;
            // Runs last so that the generator and lines fields are already assigned when the
            // classification reads them.
            this.evaluarTipoAsiento();
        }
        public AsientosPredefinidosGenerador GetGenerador()
        {
            return this.generadorPredefinidos;

        }
        public IAsientos GetAsiento()
        {
            return this.asientoGenerado;
        }
        public IEnumerable<AsientoPredefinido.LineaAsientoPredefinido> GetLineas()
        {
            return this.lineasPredefinido;
        }

        public eTipoAsientoPredefinidoPrevisto GetTipoAsientoPrevisto()
        {
            return this.tipoAsientoPrevisto;
        }
        public bool EsFactura()
        {
            return this.generadorPredefinidos._DebeContenerInformacionDeFactura(this.lineasPredefinido);
        }
        public bool EsFacturaDeVenta()
        {
            return this.generadorPredefinidos._EsFacturaVenta(this.lineasPredefinido);
        }
        public bool EsFacturaDeCompra()
        {
            return this.generadorPredefinidos._EsFacturaCompra(this.lineasPredefinido);
        }
        public bool EsUnCobro()
        {
            return this.tipoAsientoPrevisto == eTipoAsientoPredefinidoPrevisto.Cobro;
        }
        public bool EsUnPago()
        {
            return this.tipoAsientoPrevisto == eTipoAsientoPredefinidoPrevisto.Pago;
        }
        public bool EsUnCobroConRelaciones()
        {
            bool lbEsUnCobro = this.tipoAsientoPrevisto == eTipoAsientoPredefinidoPrevisto.Cobro;
            bool lbContieneRelaciones = this.ContieneRelaciones();

            return lbEsUnCobro && lbContieneRelaciones;
        }
        public bool EsUnPagoConRelaciones()
        {
            bool lbEsUnPago = this.tipoAsientoPrevisto == eTipoAsientoPredefinidoPrevisto.Pago;
            bool lbContieneRelaciones = this.ContieneRelaciones();

            return lbEsUnPago && lbContieneRelaciones;
        }
        public bool ContieneBancos()
        {
            return lineasPredefinido.Where(lolinea => CONTABILIDAD._EsBanco(lolinea._Cuenta)).ToList().Any();
        }
        public bool ContieneTesoreria()
        {
            return lineasPredefinido.Where(lolinea => CONTABILIDAD._EsTesoreria(lolinea._Cuenta)).ToList().Any();
        }
        public bool ContieneClientes()
        {
            return lineasPredefinido.Where(lolinea => CONTABILIDAD._EsCliente(lolinea._Cuenta)).ToList().Any();
        }
        public bool ContieneProveedores()
        {
            return lineasPredefinido.Where(lolinea => CONTABILIDAD._EsProveedor(lolinea._Cuenta)).ToList().Any();
        }
        public bool ContieneTrabajadores()
        {
            return lineasPredefinido.Where(lolinea => CONTABILIDAD._EsTrabajador(lolinea._Cuenta)).ToList().Any();
        }
        /// <summary>
        /// A relation counts only when it holds a non-whitespace character; blank or null values
        /// are ignored.
        /// </summary>
        public bool ContieneRelaciones()
        {
            return lineasPredefinido.Any(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion));
        }
        /// <summary>
        /// Returns the relations in line order and keeps duplicates, so callers that take the first
        /// one get the relation of the earliest line that has one.
        /// </summary>
        public IEnumerable<string> ObtenerRelaciones()
        {
            List<string> lisRelaciones = new List<string>();

            lineasPredefinido.Where(lolinea => !string.IsNullOrWhiteSpace(lolinea._Relacion))
                .ToList().ForEach(loLinea => lisRelaciones.Add(loLinea._Relacion));
            return lisRelaciones;
        }
        /// <summary>
        /// The order of the checks sets the precedence. A null entry gives Ninguno, invoice content
        /// is tested before treasury, and anything else is Indetermiando. As a result, Cobro and
        /// Pago can only be assigned when at least one treasury line exists.
        /// </summary>
        private void evaluarTipoAsiento()
        {
            if(this.asientoGenerado == null)
            {
                this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.Ninguno;
            }
            else if (this.generadorPredefinidos._DebeContenerInformacionDeFactura(this.lineasPredefinido))
            {
                this.evaluarTipoAsiento_Facturas();
            }
            else if (this.ContieneTesoreria())
            {
                this.evaluarTipoAsiento_CobrosPagos();
            }
            else
            {
                this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.Indetermiando;
            }
        }
        /// <summary>
        /// If the lines qualify as both sales and purchase invoice, the result is Indetermiando. If
        /// they qualify as neither, the field keeps its default enum value.
        /// </summary>
        private void evaluarTipoAsiento_Facturas()
        {
            bool lbFacturaDeVenta = this.EsFacturaDeVenta();
            bool lbFacturaDeCompra = this.EsFacturaDeCompra();
            if ( lbFacturaDeVenta && lbFacturaDeCompra)
            {
                this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.Indetermiando;
                return;
            }
            else 
            {
                if (lbFacturaDeVenta)
                {
                    this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.FacturaVenta;
                }
                if (lbFacturaDeCompra)
                {
                    this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.FacturaCompra;
                }
                return;
            }
        }
        /// <summary>
        /// Supplier and worker accounts both count as creditors. For example, a treasury line plus
        /// a customer line gives Cobro, while a treasury line plus a worker line gives Pago.
        /// Customer plus creditor gives Indetermiando, and neither leaves the field at its default.
        /// </summary>
        private void evaluarTipoAsiento_CobrosPagos()
        {
            bool lbContieneClientes = this.ContieneClientes();
            bool lbContieneAcredores = this.ContieneProveedores() || this.ContieneTrabajadores();

            if (lbContieneClientes && lbContieneAcredores)
            {
                this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.Indetermiando;
                return;
            }
            else
            {
                if (lbContieneClientes)
                {
                    this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.Cobro;
                }
                if (lbContieneAcredores)
                {
                    this.tipoAsientoPrevisto = eTipoAsientoPredefinidoPrevisto.Pago;
                }
                return;
            }
        }
    }
}
