/*
 * Loads one article's serial numbers in one warehouse for a multiple-selection grid, combining
 * candidate serials with those already entered on the document line. The constructor resolves the
 * data-access object and derives the return flag from the line's units. ObtenerDatos builds one
 * WHERE fragment for candidates and one for the entered codes and passes both to the data-access
 * query.
 */
using brinoria.db;
using brinoria.docventatpv;
using brinoria.ewbase.DataAccess;
using brinoria.global;
using brinoria.global.DependencyInjection;
using brinoria.interficies;
using brinoria.serie.DataAccess.Clases;
using brinoria.serie.DataAccess.Interfaces;
using System;
using System.Data;
using System.Linq;

namespace brinoria.serie.Clases
{
    /// <summary>
    /// Clase que gestiona la carga de números de serie disponibles en almacén.
    /// </summary>
    internal class DatosSeleccionMultiple
    {
        /// <summary>
        /// When this global variable is true, the client condition is not added to the BAJA 'S'
        /// filter.
        /// </summary>
        private const string VARIABLE_SERIES_CLIENTE = "wl_serasigcli";

        private readonly bool EsUnAbonoDeCompra;
        private readonly bool EsUnAbono;

        private readonly LinVenDet<LinVenDetSeries> _LinVenDetSeries;
        private readonly IDatosSeleccionMultipleDA _datosSeleccionMultipleDA;

        private readonly string Articulo = "";
        private readonly string Almacen = "";

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        private DatosSeleccionMultiple()
        {
            // The public constructor chains here, so _datosSeleccionMultipleDA is set before any
            // filter is built.
            _datosSeleccionMultipleDA = DependencyInjector.Instance.Retrieve<IDatosSeleccionMultipleDA>();
        }

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public DatosSeleccionMultiple(LinVenDet<LinVenDetSeries> negocioSeries, string articulo,
            string almacen, bool abonoDeCompra) : this()
        {
            _LinVenDetSeries = negocioSeries;
            Articulo = articulo;
            Almacen = almacen;
            EsUnAbonoDeCompra = abonoDeCompra;

            // Negative units mark a return: for example -2 units gives true, while 0 or 3 gives
            // false.
            EsUnAbono = _LinVenDetSeries._Lineas._Unidades < 0;
        }

        public DataTable ObtenerDatos()
        {
            var filtradoAlta = string.Empty;
            var filtradoPreseleccion = string.Empty;

            // Codes already on the line, with blank entries dropped and trailing spaces trimmed so
            // they match the IN lists exactly.
            var codigos = _LinVenDetSeries._lisCodigos
                .Where(s => !string.IsNullOrWhiteSpace(s._Codigo))
                .Select(s => s._Codigo.TrimEnd()).ToList();
            if (codigos.Any())
            {
                // Example: codes A1 and B'2 give 'A1', 'B''2', so filtradoAlta becomes AND SERIE
                // IN ('A1', 'B''2') and filtradoPreseleccion the same with NOT IN.
                string loSerialNumber = string.Join(", ", codigos.Select(s => "'" + EscaparSQL(s.TrimEnd()) + "'"));
                filtradoAlta = " AND SERIE IN (" + loSerialNumber + ")";
                filtradoPreseleccion = " AND SERIE NOT IN (" + loSerialNumber + ")";
            }

            // Candidates exclude the entered codes so none appears twice, while the entered codes
            // are matched on article and warehouse only, whatever their BAJA value.
            var filtroDatos = ObtenerCondicionesFiltrado(Articulo, Almacen) + filtradoPreseleccion + Environment.NewLine;
            var filtroDatosPreseleccionados = ObtenerCondicionesFiltradoBase(Articulo, Almacen) + filtradoAlta + Environment.NewLine;
            
            // With no codes both suffixes stay empty, and the flag lets the data access skip the
            // preselected part.
            return _datosSeleccionMultipleDA.ObtenerDatos(codigos.Any(), filtroDatos, filtroDatosPreseleccionados);
        }

        private static string EscaparSQL(object valor)
        {
            // Doubles single quotes so the value fits inside a quoted SQL literal.
            return Convert.ToString(valor).Replace("'", "''");
        }

        private string ObtenerCondicionesFiltradoBase(string lcArticulo, string lcAlmacen)
        {
            return "ARTICULO = '" + EscaparSQL(lcArticulo) + "' AND ALMACEN = '" + EscaparSQL(lcAlmacen) + "'";
        }

        private string ObtenerCondicionesFiltrado(string articulo, string almacen)
        {
            string lcFiltrado;
            // Ordinary lines and purchase returns pick from serials with an empty BAJA. Only a
            // sale return (negative units, not a purchase return) picks from serials with BAJA
            // 'S'.
            if (!EsUnAbono || EsUnAbonoDeCompra)
            {
                lcFiltrado = ObtenerCondicionesFiltradoAlta(articulo, almacen);
            }
            else
            {
                lcFiltrado = ObtenerCondicionesFiltradoBaja(articulo, almacen);
            }

            return lcFiltrado;
        }

        private string ObtenerCondicionesFiltradoAlta(string lcArticulo, string lcAlmacen)
        {
            string lcFiltrado = "BAJA = '' AND ARTICULO = '" + EscaparSQL(lcArticulo) + "' AND ALMACEN = '" + EscaparSQL(lcAlmacen) + "'";

            // A purchase return also restricts candidates to the line's supplier.
            if (EsUnAbonoDeCompra)
            {
                var proveedor = _LinVenDetSeries._Lineas._Proveedor;
                lcFiltrado += " AND PROVEEDOR = '" + EscaparSQL((object)proveedor) + "'";
            }

            return lcFiltrado;
        }

        private string ObtenerCondicionesFiltradoBaja(string lcArticulo, string lcAlmacen)
        {
            string lcFiltrado = "BAJA = 'S' AND ARTICULO = '" + EscaparSQL(lcArticulo) + "' AND ALMACEN = '" + EscaparSQL(lcAlmacen) + "'";

            // Se usa este filtro siempre que !wl_serasigcli y !_LinVenDetSeries._Lineas instanceof IDocStockLinea
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable(VARIABLE_SERIES_CLIENTE, false))
                && !(_LinVenDetSeries._Lineas is IDocStockLinea))
            {
                // If reading the client throws, the error is logged and the filter is returned
                // without the client condition.
                try
                {
                    var cliente = _LinVenDetSeries._Lineas._Cliente;
                    lcFiltrado += " AND CLIENTE = '" + EscaparSQL((object)cliente) + "'";
                }
                catch (Exception e)
                {
                    _datosSeleccionMultipleDA.Registrar_Error(e);
                }
            }

           return lcFiltrado;
        }
    }
}
