/*
 * Updates a stock document form when its data or current line changes, and shows a progress panel
 * while a process reports progress. A row change first sets which columns and buttons of the lines
 * grid are editable for the current line's article, then refreshes stock, and a full control
 * refresh also ends by refreshing stock. The four progress handlers let the form observe
 * ProgresoProceso: OnStart shows the panel, OnNext moves the bar and OnCompleted hides it.
 */
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using velnetor;
using brinoria.botones;
using brinoria.lote.UserControls;
using brinoria.serie.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using brinoria.@global;
using brinoria.db;

namespace velnetor.Forms
{
    // Clase formulario FormDocumentStock
    public partial class FormDocumentStock : FormBaseDocumento, IProgresoObserver<brinoria.ewbase.ProgresoProceso>
    {
        #region Métodos/Funciones

        protected override void _Refrescar_Observaciones()
        {
            if (_oDocumento != null)
            {
                bool tlConObservaciones = false;
                // Text containing "\rtf" is treated as RTF and loaded into a throwaway
                // RichTextBox, so only visible text counts and RTF markup with no text still shows
                // the empty-observations icon.
                if (_oDocumento._Observaciones.Contains("\\rtf"))
                {
                    using (RichTextBox lctbRich = new RichTextBox())
                    {
                        lctbRich.Rtf = _oDocumento._Observaciones;

                        if (lctbRich.TextLength > 0)
                        {
                            tlConObservaciones = true;
                        }
                    }
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(_oDocumento._Observaciones))
                    {
                        tlConObservaciones = true;
                    }
                }

                // doc_observa_2 marks a document with observations and doc_observa_1 one without.
                btObserva.Image = tlConObservaciones ? Resources.doc_observa_2 : Resources.doc_observa_1;

            }
        }

        protected override void _MantegridLinies__RowChange(DataGridViewRow tdgvCurrentRow)
        {
            // With no current row there is no article to read, so neither the columns nor the
            // stock are refreshed.
            if (tdgvCurrentRow == null) return;

            _Configurar_Columnas();

            _Refrescar_Stock();
        }

        protected override void _Refrescar_Controles(Dictionary<string, object> toClaves = null)
        {
            base._Refrescar_Controles(toClaves);

            _Refrescar_Stock();

        }

        protected override void _Configurar_Columnas()
        {
            if (mantegridLinies == null || mantegridLinies._Grid.CurrentRow == null) return;

            // The grid row index is used directly as the index into _DocumentLineas, so grid rows
            // and document lines must stay in the same order.
            int tiFila = mantegridLinies._Grid.CurrentRow.Index;
            Articulo lcArticulo = _oDocumento._DocumentLineas[tiFila]._oArticulo;

            if (lcArticulo == null) return;

            if (_Color)
            {
                // The article's lcolor field drives both the size and colour columns and all four
                // of their browse and maintenance buttons together.
                bool tlColor = Convert.ToBoolean(lcArticulo._Campo("lcolor"));


                mantegridLinies._Grid.Columns[NombreColumnas.Talla.ToString()].ReadOnly = !tlColor;
                mantegridLinies._Grid.Columns[NombreColumnas.Color.ToString()].ReadOnly = !tlColor;
                _btBrowColor.Enabled = tlColor;
                _btBrowTalla.Enabled = tlColor;
                _btManteColor.Enabled = tlColor;
                _btManteTalla.Enabled = tlColor;
            }
            if (_Peso)
            {
                // The weight column can only be edited for articles marked as carrying weight.
                mantegridLinies._Grid.Columns[NombreColumnas.Peso.ToString()].ReadOnly = !lcArticulo._Con_Peso;

            }

            // The boxes column is only configured when _Torbetro is off; otherwise its ReadOnly state
            // is left as it was.
            if (_Cajas && !_Torbetro)
            {
                mantegridLinies._Grid.Columns[NombreColumnas.Cajas.ToString()].ReadOnly = !lcArticulo._Con_Cajas;
            }

        }

        protected override void _BtNavegacion__Click_Before(EW_GLOBAL._AccionsBotonera teAccion, ref bool tlOk)
        {
            base._BtNavegacion__Click_Before(teAccion, ref tlOk);
            if (tlOk)
            {
                // This is set only when the base handler lets the action go ahead: true for first
                // or last, false for any other navigation.
                _oDocumento._Navegacion._DirectFirstLast = teAccion == EW_GLOBAL._AccionsBotonera.Primero || teAccion == EW_GLOBAL._AccionsBotonera.Ultimo;
            }
        }

        #region Interface

        #region Barra progreso
        public void OnStart()
        {
            // The bar is reset before the panel is shown, brought above the other controls and
            // repainted at once rather than at the next repaint.
            barraProgreso.Value = 0;
            panelProgreso.Visible = true;
            panelProgreso.BringToFront();
            panelProgreso.Refresh();
        }

        public void OnCompleted()
        {
            panelProgreso.Visible = false;
        }

        public void OnError(Exception error)
        {
            // Errors are only logged; the panel is not hidden here.
            DB.Registrar_Error(error);
        }

        public void OnNext(ProgresoProceso toProgreso)
        {
            if (toProgreso == null) return;

            int _ValorProgreso = toProgreso._Porcentage;
            // Values above 100 are capped, so a reported 130 shows as 100; values below zero pass
            // through unchanged.
            if (toProgreso._Porcentage > 100) _ValorProgreso = 100;

            barraProgreso.Value = _ValorProgreso;
        }
        #endregion

        #endregion

        private void btDocStockLotesSeries_Click(object sender, EventArgs e)
        {
            if (mantegridLinies == null || mantegridLinies._Grid.CurrentRow == null) return;
            int tiFila = mantegridLinies._Grid.CurrentRow.Index;
            Articulo lcArticulo = _oDocumento._DocumentLineas[tiFila]._oArticulo;

            if (lcArticulo == null) return;

            // Lots take priority: an article using both lots and series opens the lots screen, and
            // the notice appears only when it uses neither.
            if (lcArticulo._Con_Lotes())
            {
                // Each button is given the lines grid before it runs; the lots button is triggered
                // with PerformClick and the series button with _DoClick.
                _btDocStockLotes._Mantegrid = mantegridLinies;
                _btDocStockLotes.PerformClick();
            }
            else
            {
                if (lcArticulo._UsaSeries)
                {
                    _btDocStockSeries._Mantegrid = mantegridLinies;
                    _btDocStockSeries._DoClick();
                }
                else
                {
                    _oDocumento._MostrarTextoAvisoSeriesLotes();

                }
            }
        }

        private void btStockInicial_Click(object sender, EventArgs e)
        {
            // The initial stock is generated entirely by the document object.
            _oDocumento._GenerarStockInicial();
        }
        #endregion

    }
}
