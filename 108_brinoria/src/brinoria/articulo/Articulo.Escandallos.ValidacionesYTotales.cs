/*
 * Adds the grid events, cell checks and totals to the escandallo collection. When F4 is pressed on
 * a size or colour cell, the search list is limited to the sizes or colours of the current row's
 * component. _ValidaTalla and _ValidaColor, which the line setters call, check against those same
 * lists. The totals add up units times price or cost over all lines, and _TotalCoste is also the
 * base that each line uses for its cost percentage.
 */
namespace brinoria.articulo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.botones;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.interficies;
    using brinoria.objetos.UserControls;
    using brinoria.formul;


    public partial class Articulo : ewMante, IArticulo
    {
        public partial class Escandallos : ewManteTRel<Escandallos.Escandallo, Escandallos.Clave>
        {
            #region Gridme

            #region Eventos

            /// <summary>
            /// Se desencadena al pulsar el boton F4: buscar.
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="toBrowser"></param>
            private void Escandallos__F4_BeforeClick(object sender, ref btBrowser toBrowser)
            {
                // Works on the row selected in the grid, not on any line passed in.
                Escandallo loEscandallo = (Escandallo)((Mantegrid)_Grid)._Grid.CurrentRow.DataBoundItem;
                //Demarco si se ha introducido un código. En caso contrario se muestra la búsqueda de siempre.
                if (!string.IsNullOrWhiteSpace(loEscandallo._Componente))
                {
                    Articulo loArticulo = new Articulo(loEscandallo._Componente, "", "");

                    // With no component, or a component without sizes and colours, toBrowser is
                    // left unchanged and the usual search runs.
                    if (loArticulo._Con_TallasyColores)
                    {
                        DataTable dtbuscar = new DataTable();

                        string colName = ((Mantegrid)this._Grid)._Grid.CurrentCell.OwningColumn.Name;
                        // Only the _Color and _Talla columns get a custom list; any other column
                        // keeps the default search.
                        switch (colName)
                        {
                            case "_Color":

                                dtbuscar = loArticulo._Colores();
                                // The rgb column is removed before the colour table is handed to
                                // the browser.
                                dtbuscar.Columns.Remove("rgb");
                                toBrowser._DatatablePersonalizado = dtbuscar;

                                break;
                            case "_Talla":

                                dtbuscar = loArticulo._Tallas();
                                toBrowser._DatatablePersonalizado = dtbuscar;

                                break;
                        }
                    }

                }
            }

            /// <summary>
            /// Mostrar un errormessage en el grid. Para utilizar en las validaciones de las celdas
            /// </summary>
            /// <param name="tcMessage">Mensaje a mostrar</param>
            private void _ShowError(string tcMessage)
            {
                Mantegrid loGrid = (Mantegrid)_Grid;

                if (loGrid != null)
                {
                    try
                    {
                        loGrid._Show_Error_Message(tcMessage);
                    }
                    catch (Exception exc)
                    {
                        // If showing the message throws, the exception's own message is shown
                        // instead.
                        loGrid._Show_Error_Message(exc.Message);
                    }
                }
            }
            #endregion

            #region Validaciones

            private bool _ValidaColor(string tcColor)
            {
                // Reads the component from the selected grid row, so the line being edited must be
                // that row.
                Escandallo loEscandallo = (Escandallo)((Mantegrid)_Grid)._Grid.CurrentRow.DataBoundItem;
                bool lvValor = true;

                if (!string.IsNullOrWhiteSpace(loEscandallo._Componente))
                {
                    Articulo loArticulo = new Articulo(loEscandallo._Componente, "", "");

                    // True is returned when the row has no component or the component has no sizes
                    // and colours. Otherwise the colour, trimmed, must match one of the article's
                    // colours exactly.
                    if (loArticulo._Con_TallasyColores)
                    {

                        return loArticulo._ArticuloColores._Items.Where(loArticuloColores => loArticuloColores._Color == tcColor.Trim()).Count() > 0;
                    }
                }
                return lvValor;
            }

            private bool _ValidaTalla(string tcTalla)
            {
                Escandallo loEscandallo = (Escandallo)((Mantegrid)_Grid)._Grid.CurrentRow.DataBoundItem;
                bool lvValor = true;

                if (!string.IsNullOrWhiteSpace(loEscandallo._Componente))
                {
                    Articulo loArticulo = new Articulo(loEscandallo._Componente, "", "");

                    if (loArticulo._Con_TallasyColores)
                    {

                        // Same rule as _ValidaColor, applied to the component's list of sizes.
                        return loArticulo._ArticuloTallas._Items.Where(loArticuloTallas => loArticuloTallas._Talla == tcTalla.Trim()).Count() > 0;
                    }
                }
                return lvValor;
            }

            #endregion
            #endregion

            #region Funciones

            public bool _ContieneArticulosEspeciales()
            {
                bool lvValor = false;

                // True when at least one line has a component that uses serial numbers or lots.
                if (_Items.Where(loItem => loItem._UsaSeries || loItem._UsaLotes)
                            .Any())
                {
                    lvValor = true;
                }

                return lvValor;
            }
            #endregion

            public string _TotalVenta
            {
                get
                {
                    decimal nTotalVenta = default(decimal);

                    // ToList takes a copy of the items before summing. The sum of price times
                    // units is formatted with the net mask, followed by a space.
                    nTotalVenta = _Items.ToList()
                        .Select(ldRow => ldRow._Pvp * ldRow._Unidades)
                        .Sum();

                    return string.Format("{0:" + _oMascara._Mascara_Net + "} ", nTotalVenta);
                }
            }

            public string _TotalCoste
            {
                get
                {
                    // _PercentCoste parses this formatted text back to a number, so the mask must
                    // produce text that decimal.TryParse can read.
                    return string.Format("{0:" + _oMascara._Mascara_Net + "} ", _TotalCosteImporte);
                }
            }

            public decimal _TotalCosteImporte
            {
                get
                {
                    // Each line's _Coste is computed from its component article, so this total can
                    // read from the database for every line.
                    return _Items.ToList()
                       .Select(ldRow => ldRow._Coste * ldRow._Unidades)
                       .Sum();
                }
            }
        }
    }
}
