/*
 * Represents one order line inside a per-article group, built from a DataRow whose columns are
 * copied into properties on construction. From the units served, the cancelled and transferred
 * flags and an available stock figure, it derives a proposed new state code and whether the line
 * must be split. Whenever the selection flag really changes, the owning group is asked to
 * recalculate states for this item's warehouse. ConsumirStock reports how much stock is left after
 * this line takes what it still needs.
 */
using System;
using System.Data;

namespace gardenix.gaped.Negocio.Clases
{
    internal sealed class GrupoDeLineasPorArticuloItem
    {
        private const string DEF_ACTUALIZAR = "Actualización de estado";
        private const string DEF_DESDOBLAR = "Desdoblar línea";
        private readonly GrupoDeLineasPorArticulo _parent;
        private readonly DataRow _row;
        private bool _seleccionar = true;
        private bool _lineaTraspasada;
        private bool _lineaCancelada;
        private decimal _unidadesServidas;
        private decimal _cajasServidas;

        public bool Seleccionar
        {
            get => _seleccionar;
            // The recalculation only runs on an actual change, so assigning the current value
            // leaves the group untouched. CambiarSeleccionadoA changes the flag without this
            // notification.
            set
            {
                bool nuevoEstado = value != _seleccionar;
                _seleccionar = value;
                if (nuevoEstado)
                {
                    _parent.CalcularEstados(Almacen, null);
                }
            }
        }

        /// <summary>
        /// Empresa
        /// </summary>
        public string Empresa { get; set; } = string.Empty;

        /// <summary>
        /// Letra de serie del documento
        /// </summary>
        public string Serie { get; set; } = string.Empty;

        /// <summary>
        /// Número de PV
        /// </summary>
        public string Documento { get; set; } = string.Empty;

        /// <summary>
        /// Código de almacen
        /// </summary>
        public string Almacen { get; set; } = string.Empty;

        public DateTime Entrega { get; set; }

        public string Estado { get; set; } = string.Empty;
        public decimal Stock { get; set; }

        public decimal Unidades { get; set; }

        public decimal Cajas { get; set; }

        public decimal Peso { get; set; }

        public string NuevoEstado { get; set; } = string.Empty;
        public string Accion { get; set; } = string.Empty;

        public GrupoDeLineasPorArticuloItem(GrupoDeLineasPorArticulo parent, DataRow row)
        {
            _parent = parent;
            _row = row;
            Inicializar();
        }

        /// <summary>
        /// Cancelled or transferred lines are classified only by how much was served. Otherwise, a
        /// selected line with positive stock becomes DI when the stock covers the unserved units,
        /// or is split into DI and PP when it does not. Example: 10 units with 4 served and Stock 5
        /// leaves 6 unserved, so the result is "DI y PP" with the split action. Inicializar calls
        /// this while Stock is still 0, so a line that is neither cancelled nor transferred first
        /// gets PP.
        /// </summary>
        public void CalcularEstado()
        {
            Accion = DEF_ACTUALIZAR;
            if (LineaCanceladaTraspasada())
            {
                if (UnidaseSinServir() == decimal.Zero)
                {
                    NuevoEstado = "SV";
                    return;
                }
                // Nothing served: the line gets AN alone. Served partly: it falls through to the
                // combined code and the split action.
                if (_unidadesServidas == decimal.Zero)
                {
                    NuevoEstado = "AN";
                    return;
                }
                NuevoEstado = "SV y AN";
                Accion = DEF_DESDOBLAR;
                return;
            }
            if (Seleccionar && Stock > 0)
            {
                if (Stock >= UnidaseSinServir())
                {
                    NuevoEstado = "DI";
                    return;
                }
                NuevoEstado = "DI y PP";
                Accion = DEF_DESDOBLAR;
                return;
            }
            NuevoEstado = "PP";
        }

        private bool LineaCanceladaTraspasada() => _lineaCancelada || _lineaTraspasada;

        private decimal UnidaseSinServir() => Unidades - _unidadesServidas;

        /// <summary>
        /// Cancelled or transferred lines take no stock. Otherwise the unserved units are
        /// subtracted with no floor: 5 in stock and 6 unserved returns -1.
        /// </summary>
        public decimal ConsumirStock(decimal stockInicial) =>
            LineaCanceladaTraspasada() ? stockInicial : stockInicial - UnidaseSinServir();


        internal void CambiarSeleccionadoA(bool nuevoEstado) => _seleccionar = nuevoEstado;


        public DataRow GetRow() => _row;

        private void Inicializar()
        {
            // This sets the field rather than the property, so the parent group is not asked to
            // recalculate while this item is still being built.
            _seleccionar = true;
            // TrimEnd with an empty array removes trailing white-space from the column text.
            Almacen = Convert.ToString(_row["almacen"]).TrimEnd(new char[] { });
            Empresa = Convert.ToString(_row["empresa"]).TrimEnd(new char[] { });
            Serie = Convert.ToString(_row["letra"]).TrimEnd(new char[] { });
            Documento = Convert.ToString(_row["documento"]).TrimEnd(new char[] { });
            Entrega = Convert.ToDateTime(_row["f_entreg"]);
            Estado = Convert.ToString(_row["estado"]).TrimEnd(new char[] { });
            Unidades = Convert.ToDecimal(_row["unidades"]);
            Cajas = Convert.ToDecimal(_row["cajas"]);
            Peso = Convert.ToDecimal(_row["peso"]);
            Accion = DEF_ACTUALIZAR;
            _lineaTraspasada = Convert.ToBoolean(_row["traspasado"]);
            _lineaCancelada = Convert.ToBoolean(_row["cancelado"]);
            _unidadesServidas = Convert.ToDecimal(_row["servidas"]);
            _cajasServidas = Convert.ToDecimal(_row["cajaserv"]);
            CalcularEstado();
        }
    }
}
