/*
 * Purchase-document lines get optional series, lot or assembly handling from a handler resolved
 * through DependencyInjector.Instance.Retrieve, keyed by the name of a FuncionalidadExtendida
 * value. ComprasExtendidas picks its handler from the line or header type and the series/lot
 * flags, then forwards edits, deletes and detail lookups to it. TraspasoComprasExtendido does the
 * same for transfers between documents, and also keeps flags that decide whether the handler's
 * quantity replaces the requested one. When no handler was chosen, each method returns a fixed
 * neutral default instead of calling through.
 */
using Microsoft.VisualBasic.CompilerServices;
using brinoria.ewbase;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.docscompra
{
    public partial class clsRetencionCompras : IDisposable
    {
    }

    /// <summary>
    /// Holds at most one handler per instance, chosen once in a constructor; every public method
    /// checks it for null before delegating.
    /// </summary>
    public class ComprasExtendidas
    {
        /// <summary>
        /// Left null when no constructor case matches; null makes permission and update methods
        /// answer true, and insert and detail methods answer false.
        /// </summary>
        private brinoria.interficies.IComprasExtendidas _oInstancia;

        private brinoria.interficies.IComprasExtendidas _Extension
        {
            get
            {
                return this._oInstancia;
            }
            set
            {
                this._oInstancia = value;
            }
        }
        /// <summary>
        /// Leaves the handler null, so every method returns its default.
        /// </summary>
        public ComprasExtendidas()
        {
        }

        /// <summary>
        /// Chooses by line type and flags, series first and then lots. Because the lot block runs
        /// after the series block, a line with both flags ends with the lot handler; for example,
        /// an ALBARAN line using series and lots ends with AlbaranCompraLotes. Line types other
        /// than ALBARAN and DEPOSITO get no handler.
        /// </summary>
        public ComprasExtendidas(brinoria.interficies.IDocCompraLin toLinea)
        {
            if (toLinea._UsaSeries)
            {
                if (toLinea is ewDocCompraLinALBARAN)
                {
                    // A null article falls through to the plain series handler rather than the
                    // assembly one.
                    if (toLinea._oArticulo != null && toLinea._oArticulo._EsMontaje)
                    {
                        this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.AlbaranCompraMontajes.ToString());
                    }
                    else
                    {
                        this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.AlbaranCompraSeries.ToString());
                    }
                }

                if (toLinea is ewDocCompraLinDEPOSITO)
                {
                    if (toLinea._oArticulo != null && toLinea._oArticulo._EsMontaje)
                    {
                        this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.DepositoCompraMontajes.ToString());
                    }
                    else
                    {
                        this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.DepositoCompraSeries.ToString());
                    }
                }
            }

            // This assignment overwrites any series handler chosen above.
            if (toLinea._UsaLotes)
            {
                if (toLinea is ewDocCompraLinALBARAN)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.AlbaranCompraLotes.ToString());
                }

                if (toLinea is ewDocCompraLinDEPOSITO)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.DepositoCompraLotes.ToString());
                }
            }
        }

        /// <summary>
        /// Chooses by the requested extension kind and the header type only; no assembly variant
        /// exists here, and enum values other than series and lotes leave the handler null.
        /// </summary>
        public ComprasExtendidas(eTipoExtension teTipoExtension, brinoria.interficies.IDocCompraCab toCabecera, IEnumerable<brinoria.interficies.IDocCompraLin> toLineas)
        {
            switch (teTipoExtension)
            {
                case eTipoExtension.series:
                    {
                        if (toCabecera is ewDocCompraCabALBARAN)
                        {
                            this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.AlbaranCompraSeries.ToString());
                        }

                        if (toCabecera is ewDocCompraCabDEPOSITO)
                        {
                            this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.DepositoCompraSeries.ToString());
                        }
                        break;
                    }

                case eTipoExtension.lotes:
                    {
                        if (toCabecera is ewDocCompraCabALBARAN)
                        {
                            this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.AlbaranCompraLotes.ToString());
                        }

                        if (toCabecera is ewDocCompraCabDEPOSITO)
                        {
                            this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.IComprasExtendidas>(enumerations.FuncionalidadExtendida.DepositoCompraLotes.ToString());
                        }
                        break;
                    }
            }
        }
        public string _Error_Message
        {
            get
            {
                // Returns an empty string, not null, when there is no handler.
                return this._oInstancia is null ? "" : this._oInstancia._Error_Message;
            }
        }

        /// <summary>
        /// Forwards to the handler's _Show; without a handler it returns false and leaves
        /// tcMensajeError as it was.
        /// </summary>
        public bool _Insertar(brinoria.interficies.IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, object toRestricciones, ref string tcMensajeError)
        {
            return this._oInstancia is object ? this._oInstancia._Show(toLinea, teCampo, toValue, toRestricciones, ref tcMensajeError) : false;
        }

        public bool _Update(brinoria.interficies.IDocCompraLin toLinea)
        {
            return this._oInstancia is null ? true : this._oInstancia._Update(toLinea);
        }

        public bool _Delete(brinoria.interficies.IDocCompraLin toLinea, bool tlAbono)
        {
            return this._oInstancia is null ? true : this._oInstancia._Delete(toLinea, tlAbono);
        }

        /// <summary>
        /// Without a handler it returns false and leaves tdtResultados unchanged.
        /// </summary>
        public bool _Obtener_Detalle(brinoria.interficies.IDocCompraLin toLinea, ref DataTable tdtResultados)
        {
            return this._oInstancia is object ? this._oInstancia._Obtener_Detalle(toLinea, ref tdtResultados) : false;
        }

        public bool _Se_Puede_Borrar(brinoria.interficies.IDocCompraLin toLinea)
        {
            // Deletion is allowed by default when no handler exists.
            return this._oInstancia is null ? true : this._oInstancia._Se_Puede_Borrar(toLinea);
        }

        /// <summary>
        /// Permissive default: without a handler any field change is allowed and no message is set.
        /// </summary>
        public bool _Operacion_Permitida(brinoria.interficies.IDocCompraLin toLinea, CampsDocCompraLin teCampo, object toValue, ref string tcMensajeError)
        {
            return this._oInstancia is null ? true : this._oInstancia._Operacion_Permitida(toLinea, teCampo, toValue, ref tcMensajeError);
        }

        /// <summary>
        /// Header-level overload; with no handler the header change is reported as successful.
        /// </summary>
        public bool _Update(brinoria.interficies.IDocCompraCab toCabecera, IEnumerable<brinoria.interficies.IDocCompraLin> toLineas, CampsDocCompraCab teCampo, object toValue)
        {
            return this._oInstancia is null ? true : this._oInstancia._Update(toCabecera, toLineas, teCampo, toValue);
        }
    }

    /// <summary>
    /// Wraps a transfer handler for a source purchase line, plus three flags fixed in the
    /// constructor that control how _Show merges the handler's quantity with the requested one.
    /// </summary>
    public class TraspasoComprasExtendido
    {
        private brinoria.interficies.ITraspasosExtendidos _oInstancia;
        /// <summary>
        /// When set, the handler's result is used only if its magnitude exceeds the requested
        /// value.
        /// </summary>
        private bool _lCorreccionPorExceso;
        /// <summary>
        /// When set, the handler's result is always used.
        /// </summary>
        private bool _lCorreccionIncondicional;
        /// <summary>
        /// Set only for PROPUESTA and PEDIDO lines, true when the "GAPED" module is not active; it
        /// lets _Show temporarily widen the line so the handler can serve more than is pending.
        /// </summary>
        private bool _lPermitirExcederUnidadesOrigen;
        /// <summary>
        /// All flags stay false and no handler is set, so _Show returns the requested value
        /// unchanged.
        /// </summary>
        public TraspasoComprasExtendido()
        {
        }

        public TraspasoComprasExtendido(brinoria.interficies.IDocCompraLin toLinea)
        {
            _lCorreccionPorExceso = false;
            _lCorreccionIncondicional = false;
            // For other line types this flag keeps its default of false.
            if (toLinea is ewDocCompraLinPROPUESTA || toLinea is ewDocCompraLinPEDIDO)
                _lPermitirExcederUnidadesOrigen = !global.EW_GLOBAL._ModuloActivo("GAPED");
            // DEPOSITO series lines always take the handler's quantity, while ALBARAN series lines
            // keep both correction flags false.
            if (toLinea._UsaSeries)
            {
                if (toLinea is ewDocCompraLinDEPOSITO)
                {
                    _lCorreccionIncondicional = true;
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoDepositoCompraSeries.ToString());
                }

                if (toLinea is ewDocCompraLinALBARAN)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoAlbaranCompraSeries.ToString());
                }

                // PEDIDO and PROPUESTA lines get the excess correction whether or not the line
                // uses series, and get a handler only when the article uses series and is not an
                // assembly.
                if (toLinea is ewDocCompraLinPEDIDO | toLinea is ewDocCompraLinPROPUESTA)
                {
                    _lCorreccionPorExceso = true;
                    if (toLinea._oArticulo._UsaSeries && !toLinea._oArticulo._EsMontaje)
                    {
                        this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoCompraSeriesParaNoSeriados.ToString());
                    }
                }
            }
            else if (toLinea is ewDocCompraLinPEDIDO | toLinea is ewDocCompraLinPROPUESTA)
            {
                _lCorreccionPorExceso = true;
                if (toLinea._oArticulo._UsaSeries && !toLinea._oArticulo._EsMontaje)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoCompraSeriesParaNoSeriados.ToString());
                }
            }

            // Lot lines set both correction flags and replace any handler chosen above with the
            // lot handler for their line type.
            if (toLinea._UsaLotes)
            {
                _lCorreccionIncondicional = _lCorreccionPorExceso = true;
                if (toLinea is ewDocCompraLinDEPOSITO)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoDepositoCompraLotes.ToString());
                }

                if (toLinea is ewDocCompraLinALBARAN)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoAlbaranCompraLotes.ToString());
                }

                if (toLinea is ewDocCompraLinPEDIDO)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoPedidoCompraLotes.ToString());
                }

                if (toLinea is ewDocCompraLinPROPUESTA)
                {
                    this._oInstancia = global.DependencyInjection.DependencyInjector.Instance.Retrieve<brinoria.interficies.ITraspasosExtendidos>(enumerations.FuncionalidadExtendida.TraspasoPresupuestoCompraLotes.ToString());
                }
            }
        }

        public bool _Traspasar(brinoria.interficies.IDocCompraLin toLineaOrigen, brinoria.interficies.IDocumentLinea toLineaDestino, object toValores)
        {
            return this._oInstancia is null ? true : this._oInstancia._Traspasar(toLineaOrigen, toLineaDestino, toValores);
        }

        /// <summary>
        /// Decides whether the request exceeds what is still pending and, if allowed, runs the
        /// handler against a temporarily widened line. It then picks between the handler's result
        /// and toValor according to the correction flags.
        /// </summary>
        public decimal _Show(brinoria.interficies.IDocumentLinea toLinea, object toValores, decimal toValor, string tcAlmacen = "", bool tlAuto = true)
        {
            if (this._oInstancia is object)
            {
                brinoria.interficies.ILineaTraspasable loLinea = toLinea as brinoria.interficies.ILineaTraspasable;
                bool llExcedeUnidades = false;
                decimal lnServidas = Conversions.ToDecimal(0);
                decimal lnCantidadSolicitada = Conversions.ToDecimal(0);
                decimal lnUnidadesOriginal = toLinea._Unidades;
                // Boxes are compared only when both the line's box count and the article's units
                // per box are nonzero. Otherwise units are compared: for example, 10 units with 7
                // served and a request of 5 gives 10 - 7 = 3 < 5, so the request exceeds.
                if (loLinea._Cajas != (decimal)Conversions.ToDouble(0) & loLinea._oArticulo._Unicaja != (decimal)Conversions.ToDouble(0))
                {
                    llExcedeUnidades = Math.Abs(loLinea._Cajas) - Math.Abs(loLinea._CajaServ) < Math.Abs(toValor);
                    // Served units are saved in both branches, because the restore after the
                    // handler call always writes back units.
                    lnServidas = loLinea._Servidas;
                    lnCantidadSolicitada = toValor;
                }
                else
                {
                    llExcedeUnidades = Math.Abs(toLinea._Unidades) - Math.Abs(loLinea._Servidas) < Math.Abs(toValor);
                    lnServidas = loLinea._Servidas;
                    lnCantidadSolicitada = toValor;
                }

                // Sets units to the requested quantity and served to zero, so the handler sees the
                // whole request as pending.
                if (_lPermitirExcederUnidadesOrigen & llExcedeUnidades)
                {
                    var withBlock = new ewCampo();
                    withBlock._OldVal = lnCantidadSolicitada;
                    withBlock._NewVal = lnCantidadSolicitada;
                    toLinea._UpdateSilent(new Dictionary<string, object> { { "_nUnidades", withBlock } });
                    var withBlock1 = new ewCampo();
                    withBlock1._OldVal = 0m;
                    withBlock1._NewVal = 0m;
                    toLinea._UpdateSilent(new Dictionary<string, object> { { "_nServidas", withBlock1 } });
                }

                decimal lnTempResult = this._oInstancia._Show(toLinea, toValores, tcAlmacen, tlAuto);
                // Restores the original units and served values, so the widening lasts only for
                // the handler call.
                if (_lPermitirExcederUnidadesOrigen & llExcedeUnidades)
                {
                    var withBlock2 = new ewCampo();
                    withBlock2._OldVal = lnUnidadesOriginal;
                    withBlock2._NewVal = lnUnidadesOriginal;
                    toLinea._UpdateSilent(new Dictionary<string, object> { { "_nUnidades", withBlock2 } });
                    var withBlock3 = new ewCampo();
                    withBlock3._OldVal = lnServidas;
                    withBlock3._NewVal = lnServidas;
                    toLinea._UpdateSilent(new Dictionary<string, object> { { "_nServidas", withBlock3 } });
                }

                // Since && binds tighter than ||, the unconditional flag alone is enough.
                // Otherwise, for a request of 5, a handler result of 8 is returned and a result of
                // 3 falls back to 5.
                if (_lCorreccionIncondicional || _lCorreccionPorExceso && Math.Abs(lnTempResult) > Math.Abs(toValor))
                {
                    return lnTempResult;
                }
            }

            // Reached when there is no handler or no correction applies.
            return toValor;
        }

        /// <summary>
        /// tnCantidadPropuesta is used only as the fallback when there is no handler; tdFecha
        /// defaults to null.
        /// </summary>
        public decimal _ObtenerTodos(brinoria.interficies.IDocumentLinea toLinea, decimal tnCantidadPropuesta, ref object toResultados, string tcAlmacen = "", DateTime? tdFecha = default)
        {
            if (this._oInstancia is object)
            {
                return this._oInstancia._ObtenerTodos(toLinea, ref toResultados, tcAlmacen, tdFecha);
            }
            else
            {
                return tnCantidadPropuesta;
            }
        }

        /// <summary>
        /// Asks the handler for all available items with the default warehouse and date, discards
        /// the collected results and returns the quantity; with no handler it returns 0.
        /// </summary>
        public decimal _MaximoDisponible(brinoria.interficies.IDocumentLinea toLinea)
        {
            if (this._oInstancia is object)
            {
                object loResultados = new object();
                return this._oInstancia._ObtenerTodos(toLinea, ref loResultados);
            }

            return 0;
        }

        public bool _CancelarTraspaso(brinoria.interficies.IDocumentLinea toLinea)
        {
            // Returns false when there is no handler, so callers see nothing cancelled.
            return this._oInstancia is null ? false : this._oInstancia._CancelarTraspaso(toLinea);
        }

        /// <summary>
        /// Without a handler no barcode assignment happens and the result is false.
        /// </summary>
        public bool _AsignacionEAN128(brinoria.interficies.IDocumentLinea toLinea, brinoria.articulo.BuscarPorBarras toBarras)
        {
            // SOLO APLICACION DE SERIES. EL MANUAL DE MONTAJES LO ASIGNARA
            // EAN128
            return this._oInstancia is null ? false : this._oInstancia._AsignacionEAN128(toLinea, toBarras);
        }
    }
}
