using System;
using System.Collections.Generic;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.functions;

namespace brinoria.contabilidad
{ 
    /// <summary>
    /// Plain data holder for one deductible VAT line taken from a purchase entry.
    /// </summary>
    public class PartidasDesdeAsientos : IPartidasDesdeAsientos
    {
        public string _Empresa { get; set; }
        public string _Cuenta { get; set; }
        public decimal _BaseImponible { get; set; }
        public string _Tipo_IVA { get; set; }
        public decimal _CuotaSoportada { get; set; }
        public decimal _CuotaDeducible { get; set; }
        public DateTime _FechaAdquision { get; set; }
        public DateTime _FechaOperacion { get; set; }
        public string _Factura { get; set; }
        public string _Proveedor { get; set; }
        public string _AsiCompra { get; set; }
        public decimal _Porcentaje_Prorrata { get; set; }
    }

    public class _ExtensionAsientosFacturas : IExtensionAsientosFacturas
    {
        #region "Atributos"

        private IAsientosFacturasGenerador _oDocumento;

        #endregion

        #region "Propiedades"

        public bool _ContinuarGeneracionAsiento { get; set; }

        public IAsientosFacturasGenerador _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public TipoExecute _eBeforeAfter { get; set; }

        public bool _ResultGenerarAsiento { get; set; }
        
        public bool _ResultContabilizarCobroPago { get; set; }

        #endregion

        public _ExtensionAsientosFacturas()
        {
            // Generation proceeds by default; an add-on sets this to false to stop it.
            this._ContinuarGeneracionAsiento = true;
        }

        public Asientos _Asiento_Generado
        {
            get
            {
                // Null until the generator has produced an entry, so BEFORE hooks on generation
                // will see null here.
                if (this._Documento == null || this._Documento._AsientoGenerado == null) return null;

                return (Asientos)this._Documento._AsientoGenerado;
            }
        }

        public virtual void _Inicio_Factura()
        {
            /**
             * Se llama al inicio de la factura, para tratar el contenido del generador de asiento que se ha pasado a la extensión
             * De esta forma, se podrá cambiar información o cargar información adicional en ellos
             */
        }

        public virtual void _Factualb_CargarAlbaranes_ObjGenerador()
        {
            // Each step hook is called twice, once with BEFORE and once with AFTER, so work must
            // be placed inside the matching branch to avoid running twice.
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                /**
                 * Antes de Cargar los obveVanALBARANES en el generador se llama a este método para poder añadir los que veais convenientes.
                 * 
                 */
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                /**
                 * Se llama cuando se han cargado los obveVanALBARANES en el Generador.
                 */
            }
        }

        /// <summary>
        /// Returning false stops generation with an error, and the warnings check is then skipped.
        /// </summary>
        public virtual bool _Generar_AsientoFactura_Before_Errors()
        {
            /**
             * Devolver False para mostrar un mensaje de error, y cancelar el proceso realizado por la llamada.
             * En caso de que devolvierais False, ContabilidadBL, retornaría False en su llamada a Generar_AsientoFactura_B
             * Caso de que no quisierais mostrar mensajes, y por tanto no llamaria a la función _Generar_AsientoFactura_Before_Warnings tampoco
             */
            return true;
        }

        /// <summary>
        /// Only asked after the error check passes; false prompts the user whether to continue.
        /// </summary>
        public virtual bool _Generar_AsientoFactura_Before_Warnings()
        {
            /**
             * Devolver False para mostrar un mensaje de Información preguntándole al usuario si desearía Continuar,
             * en caso de retornar True, se continuaria realizando la generación del Asiento de la Factura
             */
            return true;
        }

        public virtual void _Generar_AsientoFactura()
        {
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                /**
                 * Llamada Antes de Generar el Asiento.
                 * Poder añadir nuevas Partidas al generador del Asiento.
                 */
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                /**
                 * Llamada Cuando se ha Generado el Asiento.
                 */
            }
        }

        public virtual void _Actualizar_Factura_Albaranes()
        {
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                /**
                 * Llamada Antes de Actualizar la Factura y los Albaranes.
                 */
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                /**
                 * Llamada Cuando se ha Actualizado la Factura y los Albaranes.
                 */
            }
        }

        public virtual void _Generar_Previsiones()
        {
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                /**
                 * Llamada Antes de Generar las Previsiones
                 */
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                /**
                 * Llamada Cuando se han Generado las Previsiones
                 */
            }
        }

        public virtual void _Actualizar_InfoRecc_RegIva()
        {
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                /**
                 * Llamada Antes de Actualizar la Info Recc de Iva
                 */
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                /**
                 * Llamada Cuando se ha Actualizado la Info Recc de Iva
                 */
            }
        }

        /// <summary>
        /// Returning false stops posting of the collection or payment, and the warnings check is
        /// then skipped.
        /// </summary>
        public virtual bool _Contabilizar_CobroPago_Before_Errors()
        {
            /**
             * Devolver False para mostrar un mensaje de error, y cancelar el proceso realizado por la llamada.
             * En caso de que devolvierais False, ContabilidadBL, retornaría False en su llamada a Contabilizar_CobroPago
             * En caso de que no quisierais mostrar mensajes, y por tanto no llamaria a la función _Contabilizar_CobroPago_Before_Warnings tampoco
             */
            return true;
        }

        public virtual bool _Contabilizar_CobroPago_Before_Warnings()
        {
            /**
             * Devolver False para mostrar un mensaje de Información preguntándole al usuario si desearía Continuar,
             * en caso de retornar True, se continuaria realizando la contabilizacion del Cobro/Pago
             */
            return true;
        }

        public virtual void _Contabilizar_CobroPago()
        {
            if (this._eBeforeAfter == TipoExecute.Before)
            {
                /**
                 * Llamada Antes de Contabilizar el CobroPago
                 */
            }

            if (this._eBeforeAfter == TipoExecute.After)
            {
                /**
                 * Llamada Cuando se ha Contabilizado el Cobro/Pago
                 */
            }
        }

        public virtual void _Final_Factura()
        {
            /**
             * Se llama al final de la factura, cuando ya ha terminado su proceso.
             * Se pueden llenar ahora propiedades con información
            */
        }

        /// <summary>
        /// Runs when invoicing was cancelled, so it must not assume any earlier AFTER hook has run.
        /// </summary>
        public virtual void _Facturacion_Salida_Anormal()
        {
            /**
             * Se llama siempre, cuando llegamos a este punto se ha cancelado la facturación por lo que sea.
             * Aquí se puede escribir código para poder cerrar conexiones o datos, que se hayan abierto y que no se quiera
             * realizar un commit de forma normal.
             */
        }
    }

    public class _ExtensionAsientosFacturasVenta : _ExtensionAsientosFacturas, IExtensionAsientosFacturasVenta
    {
        #region "Atributos"
        private obveVanFRA _oFactura_Generada;
        private List<PrevisionCobro> _oPrevisiones_Generadas;
        #endregion

        #region "Propiedades"
        public List<obveVanTPV> _Albaranes_Facturar
        {
            get
            {
                // Without a generator an empty list is returned, so callers can iterate without a
                // null check; the cast assumes the generator is the sales one.
                if (this._Documento == null) return new List<obveVanTPV>();
                return ((AsientosFacturasVentaGenerador)this._Documento)._ListaAlbaranesFacturarGenerador;
            }
        }

        public obveVanFRA _Factura_Generada
        {
            get
            {
                // Returns null while there is no document, invoice key or customer/supplier,
                // before the entry exists, or in preview mode, so hooks that run before generation
                // or while previewing get no invoice.
                if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura) || string.IsNullOrWhiteSpace(this._Documento._CliPro) || 
                    this._Documento._AsientoGenerado == null || this._Documento._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.PrevisualizarAsiento) return null;
                
                // The invoice is loaded from the database only once and cached; later changes to
                // the document are not reflected until a new extension instance is used.
                if (this._oFactura_Generada == null)
                {
                    string sEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    bool bSerie = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
                    this._oFactura_Generada = new obveVanFRA();
                    this._oFactura_Generada._DescargarDatos();
                    if (!bSerie)
                        this._oFactura_Generada._Load(sEmpresa, this._Documento._Factura, "", "GESTION");
                    else
                        this._oFactura_Generada._Load(sEmpresa, this._Documento._Factura.Substring(2, 8), this._Documento._Factura.Substring(0, 2), "GESTION");
                }
                return this._oFactura_Generada;
            }
        }

        public List<PrevisionCobro> _Previsiones_Generadas
        {
            get
            {
                // Unlike the invoice getter, this does not check for preview mode, so forecasts
                // can be read while previewing as long as an entry has been generated.
                if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura) || string.IsNullOrWhiteSpace(this._Documento._CliPro) || 
                    this._Documento._AsientoGenerado == null) return null;

                if (this._oPrevisiones_Generadas == null)
                {
                    // Collection forecasts are looked up by company, the forecast period derived
                    // from the invoice date and the invoice key; the customer is not part of the
                    // lookup.
                    PrevisionCobro oPrevision = new PrevisionCobro(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(this._Documento._Fecha_Factura)), this._Documento._Factura,
                        1, 0, 0);

                    // If the forecast built from the invoice key has no invoice of its own, no
                    // forecasts exist for it and null is returned instead of an empty list.
                    if (!string.IsNullOrWhiteSpace(this._Documento._Factura) && string.IsNullOrWhiteSpace(oPrevision._Factura)) this._oPrevisiones_Generadas = null;
                    else this._oPrevisiones_Generadas = oPrevision._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);
                }

                return this._oPrevisiones_Generadas;
            }
        }
        #endregion
    }

    public class _ExtensionAsientosFacturasCompra : _ExtensionAsientosFacturas, IExtensionAsientosFacturasCompra
    {
        #region "Atributos"
        private ewDocCompraFACTURA _oFactura_Generada;
        private List<PrevisionPago> _oPrevisiones_Generadas;
        #endregion

        #region "Propiedades"
        public List<ewDocCompraALBARAN> _Albaranes_Facturar
        {
            get
            {
                // Same as the sales case, but the cast assumes the purchase generator.
                if (this._Documento == null) return new List<ewDocCompraALBARAN>();
                return ((AsientosFacturasCompraGenerador)this._Documento)._ListaAlbaranesFacturarGenerador;
            }
        }

        public ewDocCompraFACTURA _Factura_Generada
        {
            get
            {
                if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura) || string.IsNullOrWhiteSpace(this._Documento._CliPro) ||
                    this._Documento._AsientoGenerado == null || this._Documento._ModoGenerador == AsientosFacturasGenerador.ModoGenerador.PrevisualizarAsiento) return null;

                if (this._oFactura_Generada == null)
                {
                    string sEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    this._oFactura_Generada = new ewDocCompraFACTURA();
                    this._oFactura_Generada._DescargarDatos();
                    // Purchase invoices are loaded by number and supplier, with no series split,
                    // unlike the sales invoice.
                    this._oFactura_Generada._Load(sEmpresa, this._Documento._Factura, this._Documento._CliPro, "GESTION");
                }
                return this._oFactura_Generada;
            }
        }

        public List<PrevisionPago> _Previsiones_Generadas
        {
            get
            {
                if (this._Documento == null || string.IsNullOrWhiteSpace(this._Documento._Factura) || string.IsNullOrWhiteSpace(this._Documento._CliPro) ||
                    this._Documento._AsientoGenerado == null) return null;

                if (this._oPrevisiones_Generadas == null)
                {
                    // Payment forecasts, unlike collection forecasts, include the supplier in the
                    // lookup because purchase invoice numbers are only unique per supplier.
                    PrevisionPago oPrevision = new PrevisionPago(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), this._Documento._CliPro, this._Documento._Factura, 1, 0,
                        FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(this._Documento._Fecha_Factura)), "");

                    // A forecast that did not resolve to an invoice means none are stored; null is
                    // returned rather than an empty list.
                    if (!string.IsNullOrWhiteSpace(this._Documento._Factura) && string.IsNullOrWhiteSpace(oPrevision._Factura)) this._oPrevisiones_Generadas = null;
                    else this._oPrevisiones_Generadas = oPrevision._Lista_Previsiones(PrevisionPago.EstadoPrevisiones.Todas);
                }

                return this._oPrevisiones_Generadas;
            }
        }
        #endregion
    }
}
