/*
 * Answers stock queries for order lines by forwarding them to a calculation implementation, which
 * is created on first use as a per-line virtual-stock calculator. Snapshot use and the stock date
 * are read from or written to that same implementation. Switching the mode to Grupo forces the
 * global relation type to Manual and remembers whether it was Automatica, so that switching back
 * to Linea can restore it.
 */
using gardenix.gaped;
using gardenix.gaped.Negocio.Enums;
using gardenix.gaped.Negocio.Interficies;
using brinoria.articulo;
using brinoria.ewbase;
using System;

namespace gardenix.gaped.Negocio.Clases
{
    /// <summary>
    /// Permite el cálculo de stock de las líneas de pedido
    /// </summary>
    internal class CalculadorDeStocks : ICalculadorDeStocks

    {
        public enum ModoCalculo { Linea, Grupo }

        public bool UsarSnapshot
        {
            get => CalculadorStock.UsarSnapshot;

            set => CalculadorStock.UsarSnapshot = value;
        }

        public DateTime? FechaParaStock => CalculadorStock.FechaParaStock;

        bool _estadoModoAutomatico;
        private ModoCalculo _currentMode = ModoCalculo.Linea;
        private ICalculadorStockImpl _oCalculadorStock;

        /// <summary>
        /// The setter only acts when the value changes, so assigning the same mode twice cannot
        /// overwrite the remembered relation type. The mode starts at Linea, so the first change is
        /// always to Grupo, which stores the flag before the else branch ever reads it.
        /// </summary>
        public ModoCalculo _Modo
        {
            get => _currentMode;

            set
            {
                if (_currentMode != value)
                {
                    if (value == ModoCalculo.Grupo)
                    {
                        _estadoModoAutomatico = GAPED._GAPedConfig._TipoRelacion == FormaRelacion.Automatica;
                        GAPED._GAPedConfig._TipoRelacion = FormaRelacion.Manual;
                    }
                    else
                    {
                        GAPED._GAPedConfig._TipoRelacion = _estadoModoAutomatico
                            ? FormaRelacion.Automatica
                            : FormaRelacion.Manual;
                    }
                    _currentMode = value;
                }
            }
        }
        /// <summary>
        /// This is lazy: the first read builds the per-line implementation. If the setter assigns
        /// null, the next read builds a fresh one, so callers never see a null calculator.
        /// </summary>
        private ICalculadorStockImpl CalculadorStock
        {
            get
            {
                if (_oCalculadorStock == null)
                {
                    _oCalculadorStock = new CalculadorDeStocksVirtualesPorLineaImpl();
                }
                return _oCalculadorStock;
            }
            set => _oCalculadorStock = value;
        }

        /// <summary>
        /// Unpacks the line extension into its document, document line and article, and lets the
        /// current implementation compute the stock for the given field.
        /// </summary>
        public decimal ObtenerStockLinea(_Extension_Lin_PV toExtensionDeLineaPV, ewCampo toCampo)
            => CalculadorStock.ObtenerStockLinea(
                toExtensionDeLineaPV._Documento, toExtensionDeLineaPV._LineaDocumento,
                toExtensionDeLineaPV._oArticulo, toCampo);
    }
}
