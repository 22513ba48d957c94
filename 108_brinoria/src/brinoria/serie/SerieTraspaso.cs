/*
 * Base for carrying serials from a source document line to a target line. Each subclass supplies,
 * for its document type, the candidate query, the storage of the chosen serials and the per-serial
 * move. _ObtenerTodos and _Show get candidates through _ConsultarDatosTraspaso, which drops rows
 * already marked as transferred. _Show lets the user pick serials and reserves them in the shared
 * ReservaDeSeries. _Traspasar later releases each reservation and moves the serial, and
 * _CancelarTraspaso releases the reserved list and clears the line's stored selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

using brinoria.interficies;
using brinoria.serie.Clases;
using brinoria.serie.Forms;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.formul;
using brinoria.@global;
using brinoria.articulo;
using brinoria.functions;

namespace brinoria.serie
{
    public abstract partial class SerieTraspaso : Serie, ITraspasosExtendidos
    {
        #region Pasos del traspaso de cada tipo de documento
        // Written from the subclasses, which each give the steps of their document type.

        /// <summary>
        /// Carries one serial from the source line to the target line.
        /// </summary>
        protected abstract void TraspasoSeries_Ejecutar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, string lcSerie);

        /// <summary>
        /// Keeps the serials chosen for the line until the transfer runs.
        /// </summary>
        protected abstract void TraspasoSeries_Guardar_Seleccionados(IDocumentLinea toLinea, List<string> tlisSeleccionadas);

        /// <summary>
        /// The serials of the line that may be transferred.
        /// </summary>
        protected abstract bool TraspasoSeries_ObtenerCandidatos(IDocumentLinea toLinea, ref DataTable tdtDatos);

        /// <summary>
        /// The units a number of serials stands for; by default one unit each.
        /// </summary>
        protected virtual decimal TraspasoSeries_Valor_Traspaso(IDocumentLinea toLinea, decimal lnValor)
        {
            // One unit per serial, so three serials give 3.
            return lnValor;
        }
        #endregion

        #region MÉTODOS DE ITraspasosExtendidos

        /// <summary>
        /// Public entry that defers to the virtual ShowImpl so that a subclass can replace the
        /// dialog step.
        /// </summary>
        public decimal _Show(IDocumentLinea toLinea, object toValues, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null) 
        { 
            return this.ShowImpl(toLinea, toValues, tcAlmacen, tlAuto, tdFecha); 
        }
        
        protected virtual decimal ShowImpl(IDocumentLinea toLinea, object toValues, string tcAlmacen = "", bool tlAuto = true, DateTime? tdFecha = null)
        {
            BindingList<LinVenDetSeries> oDetSerie = new BindingList<LinVenDetSeries>();
            // This replaces the list created on the line above with the filtered candidates.
            oDetSerie = _GetTraspasables(toLinea);
            if (oDetSerie.Count != 0)
            {
                // Each serial counts as -1 on a negative line. With -3 units and 2 serials chosen,
                // the method returns -2.
                decimal lnValorTraspaso = ((toLinea._Unidades < 0.0m ? -1.0m : 1.0m));
                // Releases the line's earlier selection first so that the dialog can offer those
                // serials again. The final selection is reserved again after the dialog.
                ReservaDeSeries.Remove(toLinea, toValues as List<string>);
                brinoria.serie.Forms.frmTraSerie loForm = new brinoria.serie.Forms.frmTraSerie(toLinea);
                loForm._ListaSeries = oDetSerie;
                loForm._SeriesSeleccionadas = toValues as List<string>;
                loForm._ShowDialog();
                if (loForm.DialogResult == DialogResult.OK)
                {
                    // The subclass stores the selection only when the dialog is confirmed, but the
                    // reservation below is made in every case.
                    TraspasoSeries_Guardar_Seleccionados(toLinea, loForm._SeriesSeleccionadas);
                }
                ReservaDeSeries.Add(toLinea, loForm._SeriesSeleccionadas);
                // A null selection counts as zero units.
                return loForm._SeriesSeleccionadas != null ? lnValorTraspaso * loForm._SeriesSeleccionadas.Count : 0.0m;
            }
            else
            {
                // With no candidate serials the user is told to specify units and nothing is
                // reserved.
                functions.FUNCTIONS._MessageBox("Debe especificar unidades.", "Consultar asignación", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }
            return 0.0m;
        }

        /// <summary>
        /// Accepts a TraspasoSeriesInfo or a plain List&lt;string&gt;. A plain list is wrapped with
        /// no guarantee and _FuturaSerie false. Any other value, including null, moves no serials,
        /// and a TPV target is then marked as not invoiceable. The result is always true.
        /// </summary>
        public bool _Traspasar(IDocumentLinea toLineaOrigen, IDocumentLinea toLineaDestino, object toValores)
        {
            if (toValores != null)
            {
                if (toValores is TraspasoSeriesInfo || toValores is List<string>)
                {
                    TraspasoSeriesInfo loInfoTraspaso = null;
                    if (toValores is List<string>)
                    {
                        loInfoTraspaso = new TraspasoSeriesInfo()
                        {
                            _Garantia = null,
                            _FuturaSerie = false,
                            _Series = toValores as List<string>,
                        };
                    }
                    else
                    {
                        loInfoTraspaso = toValores as TraspasoSeriesInfo;
                    }

                    loInfoTraspaso._Series.ForEach(lcSerie =>
                    {
                        // The reservation is dropped before the serial is moved, so the serial no
                        // longer shows as held by the source line.
                        ReservaDeSeries.Remove(toLineaOrigen, lcSerie);
                        TraspasoSeries_Ejecutar(toLineaOrigen, toLineaDestino, lcSerie);
                    });

                    // A guarantee is applied only when both _FuturaSerie is set and a guarantee
                    // value is present.
                    if (loInfoTraspaso._FuturaSerie)
                    {
                        if (loInfoTraspaso._Garantia != null)
                        {
                            loInfoTraspaso._Series.ForEach(lcSerie =>
                            {
                                Serie._EstablecerGarantia(lcSerie, loInfoTraspaso._Garantia.Value);
                            });
                        }
                    }
                    if (toLineaDestino is obveVanLinTPV)
                    {
                        bool llFacturaSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser"));

                        // The line stays invoiceable unless its unit count differs from the serial
                        // count while wl_facturaser is off. Example: -3 units with 3 serials gives
                        // Abs 3 == 3, so it is invoiceable; 4 units with 3 serials and the
                        // variable off gives not invoiceable.
                        if ((Math.Abs(toLineaDestino._Unidades) != loInfoTraspaso._Series.Count) && !llFacturaSeries)
                        {
                            ((obveVanLinTPV)toLineaDestino)._LineaFacturable = false;
                        }
                        else
                        {
                            ((obveVanLinTPV)toLineaDestino)._LineaFacturable = true;
                        }

                        ((obveVanLinTPV)toLineaDestino)._UsaSeries = true;
                        //Gestión de precios
                        ((obveVanLinTPV)toLineaDestino)._Recalcular_Coste();
                        ((obveVanLinTPV)toLineaDestino)._Recalcular_Lineas(false);

                        // Price and discounts are taken from the source sales line after the
                        // recalculation, and the document's invoiceable state is evaluated last.
                        if (toLineaOrigen is IDocVentaLin)
                        {
                            ((obveVanLinTPV)toLineaDestino)._Precio = ((IDocVentaLin)toLineaOrigen)._Precio;
                            ((obveVanLinTPV)toLineaDestino)._Dto1 = ((IDocVentaLin)toLineaOrigen)._Dto1;
                            ((obveVanLinTPV)toLineaDestino)._Dto2 = ((IDocVentaLin)toLineaOrigen)._Dto2;
                        }

                        ((obveVanLinTPV)toLineaDestino)._Evaluar_Documento_Facturable();
                    }
                    return true;
                }
            }
            // Reached only when no serials were passed.
            if (toLineaDestino is obveVanLinTPV)
            {
                ((obveVanLinTPV)toLineaDestino)._LineaFacturable = false;
            }
            return true;
        }

        /// <summary>
        /// Returns every candidate serial, with trailing spaces trimmed, in toResultado, or null
        /// when there is none. These serials are not reserved. The return value is the unit
        /// equivalent of the count, which is 0 serials when the list is empty.
        /// </summary>
        public decimal _ObtenerTodos(IDocumentLinea toLinea, ref object toResultado, string tcAlmacen = "", DateTime? tdFecha = null)
        {
            DataTable loDatos = new DataTable();
            List<string> loSeries = new List<string>();

            if (this._ConsultarDatosTraspaso(toLinea, ref loDatos) && loDatos.Rows.Count > 0)
            {
                //Obtenemos todas las series visibles para el traspaso...
                loSeries = (from DataRow ldrRow in loDatos.Rows
                            select ldrRow.Field<string>("SERIE").TrimEnd()).ToList();
                toResultado = loSeries;
            }
            else
            {
                toResultado = null;
            }
            return this.TraspasoSeries_Valor_Traspaso(toLinea, loSeries.Count);
        }

        public bool _CancelarTraspaso(IDocumentLinea toLinea) { return this.CancelarTraspasoImpl(toLinea); }

        /// <summary>
        /// A line may match both interfaces, and each match is handled on its own. The stored
        /// selection is released from ReservaDeSeries only if it is a List&lt;string&gt;, but
        /// _Traspasar_Extensiones is set to null in every matching case.
        /// </summary>
        protected virtual bool CancelarTraspasoImpl(IDocumentLinea toLinea)
        {
            if (toLinea is IDocCompraLin)
            {
                if (((IDocCompraLin)toLinea)._Traspasar_Extensiones is List<string>)
                {
                    var loSeries = ((IDocCompraLin)toLinea)._Traspasar_Extensiones as List<string>;
                    ReservaDeSeries.Remove(toLinea, loSeries);
                }
                ((IDocCompraLin)toLinea)._Traspasar_Extensiones = null;
            }
            if (toLinea is IDocVentaLin)
            {
                if (((IDocVentaLin)toLinea)._Traspasar_Extensiones is List<string>)
                {
                    var loSeries = ((IDocVentaLin)toLinea)._Traspasar_Extensiones as List<string>;
                    ReservaDeSeries.Remove(toLinea, loSeries);
                }
                ((IDocVentaLin)toLinea)._Traspasar_Extensiones = null;
            }
            return true;
        }

        /// <summary>
        /// EAN128 assignment needs no step here and always succeeds.
        /// </summary>
        public bool _AsignacionEAN128(IDocumentLinea toLinea, BuscarPorBarras toBarras)
        {
            return true;
        }

        /// <summary>
        /// Se encarga de obtener series aptas para el traspaso de acuerdo con el artículo, almacén, unidades, etc de la línea de documento.
        /// </summary>
        /// <param name="toLinea">Linea de Documento </param>
        /// <returns>Lista de tipo LinVenDetSeries correspondiente a las series aptas para el traspaso</returns>
        private BindingList<LinVenDetSeries> _GetTraspasables(IDocumentLinea toLinea)
        {
            // Each row needs a NUMERO value that parses as an int and a SERIE value. The serial is
            // trimmed before it goes into the LinVenDetSeries.
            DataTable loTabla = new DataTable();
            BindingList<LinVenDetSeries> loRetorno = new BindingList<LinVenDetSeries>();
            loRetorno.Clear();

            if (this._ConsultarDatosTraspaso(toLinea, ref loTabla))
            {
                if (loTabla.Rows.Count > 0)
                {
                    int lnPosicion = 0;
                    string lcSerie = string.Empty;
                    foreach (DataRow loDatos in loTabla.Rows)
                    {
                        lnPosicion = Convert.ToInt32(loDatos["NUMERO"].ToString().Trim());
                        lcSerie = Convert.ToString(loDatos["SERIE"]).Trim();

                        loRetorno.Add(new LinVenDetSeries(toLinea, lcSerie, lnPosicion));
                    }
                }
            }
            return loRetorno;
        }

        /// <summary>
        /// Consulta las series disponibles para traspaso y filtra por aquellas que se pueden traspasar. Devuelve en el parametro tdtDatos.
        /// </summary>
        /// <param name="toLinea">Línea de documento</param>
        /// <param name="tdtDatos">DataTable donde devuelve las series disponibles del documento. </param>
        /// <returns></returns>
        private bool _ConsultarDatosTraspaso(IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            // Keeps only rows with TRASPASO = 0 and swaps the caller's table for that filtered
            // copy through the ref parameter. If there is no TRASPASO column, every row is kept.
            // The result is the subclass's flag, whatever the filter leaves.
            bool llOk = this.TraspasoSeries_ObtenerCandidatos(toLinea, ref tdtDatos);

            if (tdtDatos.Columns.Contains("TRASPASO"))
            {
                tdtDatos.DefaultView.RowFilter = "TRASPASO = 0";
                tdtDatos = tdtDatos.DefaultView.ToTable();
            }
            return llOk;
        }

        #endregion
    }

}
