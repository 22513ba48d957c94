/*
 * Picks the text and background colour of each sales-document grid row just before the row is
 * painted. The row's line object is looked up by the same index in _oDocumento._Lineas, so grid
 * rows and document lines must stay in the same order. Comment lines, meaning lines with a
 * definition but no VAT type, get italic text and the comment palette. Other lines are coloured by
 * serial-number coverage, invitation, gift lot, negative units, served quantity or reservation
 * state, using named entries of _oLineasVenta. A subscriber to _RowPrePaintColors may then
 * override the result, and the row style is written only when a colour actually changes.
 */
using brinoria.articulo;
using brinoria.clientes;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using brinoria.serie;
using System;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Web;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : brinoria.objetos.UserControls.Mantegrid, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoRefresh
    {
        private void gridArtDocVenta__RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
        {
            // The line is dynamic, so every member used below is resolved at run time and a
            // missing member throws while painting.
            dynamic oRow = _oDocumento._Lineas[e.RowIndex];
            bool bEsArticuloConSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
            Color oForeColor = SystemColors.ControlText;
            Color oBackColor = SystemColors.Window;
            // These starting colours are the ones kept when no later branch picks a palette entry,
            // for example a series line with zero units.
            if (_Grid._AplicarEstilos) { oForeColor = _Grid._ColorFuenteCelda; oBackColor = _Grid._ColorFondoCelda; }

            // Vemos si la línea es un comentario para ver si hay que cambiar colores de la fuente
            if (!string.IsNullOrWhiteSpace(oRow._Definicion) && string.IsNullOrWhiteSpace(oRow._TipoIva))
            {
                // The italic font is derived from the grid's default cell font, so only the style
                // differs and the family and size stay the same.
                System.Drawing.Font oFontItalic = new System.Drawing.Font(_Grid.DefaultCellStyle.Font, FontStyle.Italic);
                _Grid.Rows[e.RowIndex].Cells[NomColsArtDocVenta.Definicion.ToString()].Style.Font = oFontItalic;
                oForeColor = _oLineasVenta["Comentario"]._ColorFuente;
                oBackColor = _oLineasVenta["Comentario"]._ColorFondo;
            }
            else
            {
                // Setting regular explicitly clears the italic left on the cell if the same row
                // was previously painted as a comment.
                System.Drawing.Font oFontRegular = new System.Drawing.Font(_Grid.DefaultCellStyle.Font, FontStyle.Regular);
                _Grid.Rows[e.RowIndex].Cells[NomColsArtDocVenta.Definicion.ToString()].Style.Font = oFontRegular;

                bool lEsLineaMontaje = false;
                if (bEsArticuloConSeries)
                {
                    // Assembly-line detection runs only when serials are enabled and only for
                    // these three document classes; otherwise the line is never treated as an
                    // assembly line.
                    if (_Documento is obveVanTPV || _Documento is obveVanDEPOSITO || _Documento is obveVanFRA)
                        lEsLineaMontaje = _Documento._EsLineaMontaje(oRow, false);
                }

                // Vemos si hay que pintar la línea según las series asignadas
                bool lPintarSeries = false;
                // Series colouring needs the global serials flag and a line that uses serials, and
                // it is skipped for assembly lines.
                if (bEsArticuloConSeries && oRow._UsaSeries && !lEsLineaMontaje)
                    lPintarSeries = true;

                // For assembly articles, series colouring survives only in delivery notes,
                // tickets, deposits, quotes and invoices.
                if (lPintarSeries && (oRow._oArticulo._EsMontaje || lEsLineaMontaje))
                {
                    if (_Documento._TipoDocumento != eTipoDocumento.AlbaranVenta && _Documento._TipoDocumento != eTipoDocumento.Ticket && _Documento._TipoDocumento != eTipoDocumento.DepositoVenta && _Documento._TipoDocumento != eTipoDocumento.PresupuestoVenta && _Documento._TipoDocumento != eTipoDocumento.FacturaVenta)
                        lPintarSeries = false;
                }
                else
                {
                    // For ordinary articles, quotes drop series colouring and fall through to the
                    // invitation, negative and served rules below.
                    if (lPintarSeries && !oRow._oArticulo._EsMontaje && _Documento._TipoDocumento == eTipoDocumento.PresupuestoVenta)
                        lPintarSeries = false;
                }

                // Orders never use series colours, even when lPintarSeries is true.
                if (!_lEsUnPedido && lPintarSeries)
                {
                    // A line with zero units keeps the starting colours, since there are no units
                    // to cover with serials.
                    if (oRow._Unidades != 0)
                    {
                        if (_Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || _Documento._TipoDocumento == eTipoDocumento.Ticket || _Documento._TipoDocumento == eTipoDocumento.FacturaVenta)
                        {
                            // In delivery notes, tickets and invoices a billable line is shown as
                            // fully serialised, whatever its serial count.
                            if (oRow._LineaFacturable == true)
                            {
                                oForeColor = _oLineasVenta["ConSerie"]._ColorFuente;
                                oBackColor = _oLineasVenta["ConSerie"]._ColorFondo;
                            }
                            else
                            {
                                // For a non-billable line of 5 units: 0 serials gives SinSerie; 5
                                // or more serials on a TPV line triggers the forced check below; 3
                                // serials gives AlgunaSerie.
                                int nUnidadesConSerie = oRow._UnidadesConSerie;
                                if (nUnidadesConSerie == 0)
                                {
                                    oForeColor = _oLineasVenta["SinSerie"]._ColorFuente;
                                    oBackColor = _oLineasVenta["SinSerie"]._ColorFondo;
                                }
                                else if (oRow is obveVanLinTPV && !(nUnidadesConSerie < oRow._Unidades))
                                {
                                    // _LineaFacturable is read again after this call, so any
                                    // change the call makes to it decides between ConSerie and
                                    // AlgunaSerie.
                                    ExtensionesSerie.__FozarComprobacionSeriesLineaFacturable((obveVanLinTPV)oRow);
                                    if (oRow._LineaFacturable == true)
                                    {
                                        oForeColor = _oLineasVenta["ConSerie"]._ColorFuente;
                                        oBackColor = _oLineasVenta["ConSerie"]._ColorFondo;
                                    }
                                    else
                                    {
                                        oForeColor = _oLineasVenta["AlgunaSerie"]._ColorFuente;
                                        oBackColor = _oLineasVenta["AlgunaSerie"]._ColorFondo;
                                    }
                                }
                                else
                                {
                                    oForeColor = _oLineasVenta["AlgunaSerie"]._ColorFuente;
                                    oBackColor = _oLineasVenta["AlgunaSerie"]._ColorFondo;
                                }
                            }
                        }
                        else
                        {
                            // Deposits and quotes compare counts directly: with 4 units, 0 serials
                            // gives SinSerie, 4 gives ConSerie and 2 gives AlgunaSerie.
                            if (oRow._UnidadesConSerie == 0)
                            {
                                oForeColor = _oLineasVenta["SinSerie"]._ColorFuente;
                                oBackColor = _oLineasVenta["SinSerie"]._ColorFondo;
                            }
                            else if (oRow._UnidadesConSerie == oRow._Unidades)
                            {
                                oForeColor = _oLineasVenta["ConSerie"]._ColorFuente;
                                oBackColor = _oLineasVenta["ConSerie"]._ColorFondo;
                            }
                            else
                            {
                                oForeColor = _oLineasVenta["AlgunaSerie"]._ColorFuente;
                                oBackColor = _oLineasVenta["AlgunaSerie"]._ColorFondo;
                            }
                        }
                    }
                }
                else
                {
                    // Invitation and gift-lot colours apply only to obveVanLin lines in
                    // documents that are not orders, quotes or deposits; other line types only get
                    // the negative check.
                    if (!_lEsUnPedido && !_lEsUnPresupuesto && !_lEsUnDeposito && (oRow is Docsven.obveVanLin))
                    {
                        // Invitation takes priority over the gift-lot and negative colours for the
                        // same line.
                        if (oRow._Invita)
                        {
                            oForeColor = _oLineasVenta["Invitacion"]._ColorFuente;
                            oBackColor = _oLineasVenta["Invitacion"]._ColorFondo;
                        }
                        else if ((!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"))) && (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_navi"))) && oRow._LoteNavidad == true)
                        {
                            // The gift-lot colour needs the wl_navi flag set and the wl_torbetro
                            // flag unset, besides the line's own _LoteNavidad.
                            oForeColor = _oLineasVenta["LoteNavidad"]._ColorFuente;
                            oBackColor = _oLineasVenta["LoteNavidad"]._ColorFondo;
                        }
                        else
                        {
                            // Negative units are highlighted unless the line is an assembly line.
                            if (oRow._Unidades < 0 && !lEsLineaMontaje)
                            {
                                oForeColor = _oLineasVenta["Negativa"]._ColorFuente;
                                oBackColor = _oLineasVenta["Negativa"]._ColorFondo;
                            }
                        }
                    }
                    else
                    {
                        // Lines that are not obveVanLin, and all lines in orders, quotes and
                        // deposits, can only receive the negative colour here.
                        if (oRow._Unidades < 0 && !lEsLineaMontaje)
                        {
                            oForeColor = _oLineasVenta["Negativa"]._ColorFuente;
                            oBackColor = _oLineasVenta["Negativa"]._ColorFondo;
                        }
                    }

                    // Si son pedidos, presupuestos o depósitos en función de lo servido ponemos el color de la línea
                    if (_lEsUnPedido || _lEsUnPresupuesto || _lEsUnDeposito)
                    {
                        // Si se ha servido entero lo ponemos con el color correspondiente
                        if (oRow._Unidades != 0 && oRow._Unidades == oRow._Servidas)
                        {
                            // A fully served line overrides any negative colour chosen above; for
                            // example 4 units with 4 served. Zero-unit lines are excluded because
                            // 0 served would otherwise always match.
                            oForeColor = _oLineasVenta["Servidas"]._ColorFuente;
                            oBackColor = _oLineasVenta["Servidas"]._ColorFondo;
                        }
                    }
                    else if (!_lEsUnPresupuesto && !_lEsUnDeposito)
                    {
                        // Invitation lines keep their invitation colour and are not recoloured for
                        // reservation.
                        if (!(oRow is Docsven.obveVanLin && oRow._Invita))
                        {
                            if (_oDocumento._TipoDocumento == eTipoDocumento.Ticket || _oDocumento._TipoDocumento == eTipoDocumento.AlbaranVenta)
                            {
                                // When the header is marked for reservation, each ticket or
                                // delivery-note line is shown either as delivered or as reserved,
                                // replacing any negative colour.
                                if (_oDocumento._Cabecera._Reservar)
                                {
                                    if (oRow._Entregado)
                                    {
                                        oForeColor = _oLineasVenta["Entregado"]._ColorFuente;
                                        oBackColor = _oLineasVenta["Entregado"]._ColorFondo;
                                    }
                                    else
                                    {
                                        oForeColor = _oLineasVenta["Reservado"]._ColorFuente;
                                        oBackColor = _oLineasVenta["Reservado"]._ColorFondo;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Evento para poder personalizar colores desde el formulario
            if (_RowPrePaintColors != null)
            {
                // The handler receives the original paint arguments plus the colours chosen so
                // far, and whatever it leaves in ForeColor and BackColor is used.
                RowPrePaintEventArgs oParams = new RowPrePaintEventArgs();
                oParams.e = e;
                oParams.BackColor = oBackColor;
                oParams.ForeColor = oForeColor;
                _RowPrePaintColors(sender, oParams);
                oForeColor = oParams.ForeColor;
                oBackColor = oParams.BackColor;
            }

            // Aplicamos los colores de la fuente y fondo de la celda
            if (oForeColor != _Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor) { _Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = oForeColor; }
            // Each colour is assigned only when it differs from the row's current style, so rows
            // whose colours did not change leave their style untouched.
            if (oBackColor != _Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor) { _Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = oBackColor; }
        }
    }
}
