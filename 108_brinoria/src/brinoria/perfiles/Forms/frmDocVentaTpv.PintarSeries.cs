/*
 * Colours the rows of the sales document's article grid by how many of each line's units have
 * serial numbers assigned, either every row or one chosen line. It does nothing when series are
 * off or the document is a ticket. When no grid is passed, it finds the grid by control name. For
 * each line it decides whether series apply, with assembled articles counting only on some
 * document types, and picks one of three colours or the grid's default. The grid is repainted at
 * the end.
 */
using brinoria.docsven;
using brinoria.docsven.UserControls;
using brinoria.interficies;
using brinoria.perfiles;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Sage.DriveManagement.Interfaces;
using Sage.FileDialog;

namespace brinoria.perfiles.Forms
{
    public partial class frmDocVentaTpv : frmGestionPerfil, IFormReadOnlyFactura
    {

        /// <summary>
        /// toPintarLinia of -1 repaints every row. Any other value is passed to
        /// _Documento._FindLinea to locate one line, whose position in _Lineas then selects the
        /// grid row.
        /// </summary>
        public void _Pintar_Series(gridArtDocVenta toGridArt = null, int toPintarLinia = -1)
        {
            if (!_lSeries)
                return;

            // Si el documento es un Ticket no se pinta el estado de las series
            if (_Documento._TipoDocumento == eTipoDocumento.Ticket)
                return;

            // This is set from the grid's default cell back colour on both paths below, so rows
            // that don't qualify are reset rather than keeping a colour from an earlier pass.
            Color lColorPorDefecto;
            Color lColorHayStock = Color.LightGreen;
            Color lColorNoCumpleStock = Color.FromArgb(255, 234, 234);
            Color lColorCantSerieIncompleta = Color.FromArgb(255, 150, 100);

            if (toGridArt == null)
            {
                // The search includes nested child controls. If no control of that name exists,
                // the method returns without painting anything.
                Control[] llstControl = this.Controls.Find("gridArtDocVenta", true);
                if (llstControl.Length > 0)
                {
                    toGridArt = (gridArtDocVenta)llstControl[0];
                    lColorPorDefecto = toGridArt._Grid.DefaultCellStyle.BackColor;
                }
                else
                {
                    return;
                }
            }
            else
                lColorPorDefecto = toGridArt._Grid.DefaultCellStyle.BackColor;

            bool lTieneSeries = false;
            if (toPintarLinia == -1)
            {
                // Row i is painted from _Lineas[i], so the grid rows must follow the order of the
                // document's lines and there must be at least as many lines as rows.
                for (int i = 0; i < toGridArt._Grid.Rows.Count; i++)
                {
                    dynamic lLinea = _Documento._Lineas[i];
                    lTieneSeries = false;

                    if (lLinea._UsaSeries)
                        lTieneSeries = true;

                    // For an assembled article, serials only count here in delivery notes and
                    // deposits.
                    if (lTieneSeries && lLinea._oArticulo._EsMontaje)
                    {
                        if (_Documento._TipoDocumento != eTipoDocumento.AlbaranVenta && _Documento._TipoDocumento != eTipoDocumento.DepositoVenta)
                            lTieneSeries = false;
                    }

                    if (lTieneSeries)
                    {
                        int lUnidadesConSerie = (int)lLinea._UnidadesConSerie;

                        // Example: 5 units with 5 serials gives light green, 5 with 0 gives pale
                        // red, and 5 with 3 gives orange. A line with 0 units and 0 serials falls
                        // to the default colour.
                        if (lLinea._Unidades != 0 || lUnidadesConSerie != 0)
                        {
                            if (lLinea._Unidades == lUnidadesConSerie)
                            {
                                toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = lColorHayStock;
                            }
                            else if (lLinea._UnidadesConSerie == 0)
                            {
                                toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = lColorNoCumpleStock;
                            }
                            else
                            {
                                toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = lColorCantSerieIncompleta;
                            }
                        }
                        else
                        {
                            toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = lColorPorDefecto;
                        }
                    }
                    else
                    {
                        toGridArt._Grid.Rows[i].DefaultCellStyle.BackColor = lColorPorDefecto;
                    }
                }
            }
            else
            {
                dynamic lLinea = _Documento._FindLinea(toPintarLinia);
                // Turns the found line into its index in _Lineas, which is then used as the grid
                // row index.
                toPintarLinia = _Documento._Lineas.IndexOf(lLinea);
                lTieneSeries = false;
                if (lLinea._oArticulo._UsaSeries)
                    lTieneSeries = true;

                // On this single-line path, assembled articles also keep series colouring in sales
                // invoices.
                if (lTieneSeries && lLinea._oArticulo._EsMontaje)
                {
                    if (_Documento._TipoDocumento != eTipoDocumento.AlbaranVenta && _Documento._TipoDocumento != eTipoDocumento.DepositoVenta && _Documento._TipoDocumento != eTipoDocumento.FacturaVenta)
                        lTieneSeries = false;
                }

                if (lTieneSeries)
                {
                    int lUnidadesConSerie = (int)lLinea._UnidadesConSerie;

                    if (lLinea._Unidades != 0 || lUnidadesConSerie != 0)
                    {
                        if (lLinea._Unidades == lUnidadesConSerie)
                        {
                            toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = lColorHayStock;
                        }
                        else if (lLinea._UnidadesConSerie == 0)
                        {
                            toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = lColorNoCumpleStock;
                        }
                        else
                        {
                            toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = lColorCantSerieIncompleta;
                        }
                    }
                    else
                    {
                        toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = lColorPorDefecto;
                    }
                }
                else
                {
                    toGridArt._Grid.Rows[toPintarLinia].DefaultCellStyle.BackColor = lColorPorDefecto;
                }
            }

            // Forces the grid to repaint with the new row colours.
            toGridArt.Refresh();
        }

    }
}
