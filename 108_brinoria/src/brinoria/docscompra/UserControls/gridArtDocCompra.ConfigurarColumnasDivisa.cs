/*
 * Relabels the grid's price or amount columns to show which currency they hold, depending on
 * whether the grid is in multi-currency mode. In that mode, the local columns take the global
 * currency's symbol or abbreviation, and the currency columns take the document header's currency.
 * Otherwise only the local columns are relabeled, with no currency suffix. Columns absent from the
 * grid are skipped.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Drawing.Design;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.docscompra.UserControls
{
    public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
    {

        /// <summary>
        /// tcTipo must exactly equal "Precio" or "Importe"; any other value leaves every header
        /// unchanged.
        /// </summary>
        private void ConfigurarColumnasDivisa(string tcTipo)
        {
            if (_GridMultidivisa)
            {
                // The symbol is used unless it is null or whitespace, then the abbreviation; with
                // no document loaded or no global currency, the label is empty.
                string Abrev = (_oDocumento != null && EW_GLOBAL._Moneda != null ? (!string.IsNullOrWhiteSpace(EW_GLOBAL._Moneda._Simbolo) ? EW_GLOBAL._Moneda._Simbolo : EW_GLOBAL._Moneda._Abrev) : "");
                // Parentheses are added only around non-empty text, so an abbreviation "EUR" gives
                // "Precio (EUR)" while an empty label gives "Precio ".
                Abrev = Abrev != "" ? "(" + Abrev + ")" : Abrev;

                //columna precio
                if (tcTipo == "Precio")
                {
                    if (_Grid.Columns.Contains(NomColsArtDocCompra.Precio.ToString()))
                    {
                        _Grid.Columns[NomColsArtDocCompra.Precio.ToString()].HeaderText = "Precio " + Abrev;

                    }

                }
                //columna importe
                if (tcTipo == "Importe")
                {
                    if (_Grid.Columns.Contains(NomColsArtDocCompra.Importe.ToString()))
                    {
                        _Grid.Columns[NomColsArtDocCompra.Importe.ToString()].HeaderText = "Importe " + Abrev;
                    }
                }

                // Unlike the local label, this falls back to the literal "divisa", so the currency
                // headers always carry a parenthesized suffix.
                Abrev = (_oDocumento != null && _oDocumento._Cabecera._oDivisa != null ? (!string.IsNullOrWhiteSpace(_oDocumento._Cabecera._oDivisa._Simbolo) ? _oDocumento._Cabecera._oDivisa._Simbolo : _oDocumento._Cabecera._oDivisa._Abrev) : "divisa");
                Abrev = "(" + Abrev + ")";

                //columna precio divisa
                if (tcTipo == "Precio")
                {
                    if (_Grid.Columns.Contains(NomColsArtDocCompra.PrecioDivisa.ToString()))
                    {
                        _Grid.Columns[NomColsArtDocCompra.PrecioDivisa.ToString()].HeaderText = "Precio " + Abrev;

                    }

                }

                //columna importe divisa
                if (tcTipo == "Importe")
                {
                    if (_Grid.Columns.Contains(NomColsArtDocCompra.ImporteDivisa.ToString()))
                    {
                        _Grid.Columns[NomColsArtDocCompra.ImporteDivisa.ToString()].HeaderText = "Importe " + Abrev;
                    }
                }
            }
            else
            {

                //columna precio
                if (tcTipo == "Precio")
                {
                    if (_Grid.Columns.Contains(NomColsArtDocCompra.Precio.ToString()))
                    {
                        // Outside multi-currency mode the header keeps a trailing space and no
                        // currency suffix.
                        _Grid.Columns[NomColsArtDocCompra.Precio.ToString()].HeaderText = "Precio ";

                    }

                }
                //columna importe
                if (tcTipo == "Importe")
                {
                    if (_Grid.Columns.Contains(NomColsArtDocCompra.Importe.ToString()))
                    {
                        _Grid.Columns[NomColsArtDocCompra.Importe.ToString()].HeaderText = "Importe ";
                    }
                }
            }
        }
    }
}
