/*
 * Fills the label-printing grid's barcode combo columns for each row and keeps each chosen value
 * in step with the row's bound EtiquetaImprimir item. For every row, each kind of barcode gets a
 * candidate list headed by a blank entry. The kinds are article barcodes, size-and-colour
 * barcodes, supplier references, the article code, a size/colour-composed code and a lot code.
 * When the item's matching _NumCodBarras* counter is 0, a default is picked and written to both
 * the cell and the item; otherwise the cell and the item are reconciled. The counter is then set
 * to the number of candidates, so later calls keep the user's choice instead of recomputing it.
 * Barcode and reference collections are cached across consecutive rows with the same article code,
 * and the size/colour columns depend on _lColor while the lot column depends on _lLotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using brinoria.formul.Forms;

namespace brinoria.articulo.Forms
{
    public partial class frmEtiquetasArticulos : FormSalir
    {
        /// <summary>
        /// Passing true marks every row selected and shows progress in the status strip; false
        /// restores each row's selection from its bound item. Either way, every row's combo lists
        /// are rebuilt from the article data of the bound item.
        /// </summary>
        private void _RecalcularGrid(bool tbInicial = false)
        {
            int lnContador = 0;
            // The progress bar counts one step per grid row, and DoEvents lets the status text and
            // bar repaint before the long loop starts.
            if (tbInicial)
            {
                this._oStatusLabel.Text = "Inicializando registros ...";
                this._oProgressBar.Visible = true;
                this._oProgressBar.Minimum = 0;
                this._oProgressBar.Maximum = this.grdArticulos._Grid.Rows.Count;
                this._oProgressBar.Value = 0;
                Application.DoEvents();
            }
            // These locals persist across rows: lcArticuloAnt holds the previous row's article
            // code for the cache check, and lctalla/lcColor carry whatever size and colour the
            // last section set.
            string lcArticulo = "";
            string lcArticuloAnt = "";
            string lctalla = "";
            string lcColor = "";
            string lcBarras = "";
            string lcBarrasAnt = "";

            // Cached per article and reloaded only when the row's article code differs from the
            // previous row's.
            Articulo.Barras _Barras = null;
            Articulo.Referencias _Referencias = null;
            foreach (DataGridViewRow row in this.grdArticulos._Grid.Rows)
            {
                // In initial mode every row starts selected; otherwise the grid shows the _Sel
                // flag stored on the bound item.
                if (tbInicial)
                {
                    row.Cells["Sel"].Value = true;
                }
                else
                {
                    row.Cells["Sel"].Value = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._Sel;
                }
                #region Barras

                // Rows without an article code or bound item skip the article-barcode column
                // entirely.
                if (row.Cells["articulo"].Value != null && row.DataBoundItem != null)
                {
                    // Consecutive rows of the same article reuse the collection, e.g. three rows
                    // in a row for article A100 load its barcodes once.
                    if (_Barras == null || lcArticuloAnt != Convert.ToString(row.Cells["articulo"].Value))
                    {
                        _Barras = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._Articulo._Barras;
                    }
                    DataGridViewComboBoxCell combocell = (DataGridViewComboBoxCell)row.Cells["Barras"];
                    // The leading blank entry lets the user clear the choice, and is why the
                    // candidate counts below are Count - 1.
                    List<string> lstCombo = new List<string> { string.Empty };
                    foreach (Articulo.Barras.Barra loBarra in _Barras._Items)
                    {
                        lstCombo.Add(loBarra._Barras);
                    }
                    // Assigned before the cell value so that the value chosen below is among the
                    // combo's items.
                    combocell.DataSource = lstCombo;
                    // A zero counter means no default has been chosen for this item yet.
                    if (((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarras == 0)
                    {
                        lcBarrasAnt = string.Empty;
                        // The match found with the size and colour currently held is kept in
                        // lcBarrasAnt as the fallback for the size/colour lookup below.
                        lcBarras = _Barras._Items.Where(loEle => loEle._TallaErp.TrimEnd() == lctalla && loEle._ColorErp.TrimEnd() == lcColor).Count() > 0 ? _Barras._Items.Where(loEle => loEle._TallaErp.TrimEnd() == lctalla && loEle._ColorErp.TrimEnd() == lcColor).First()._Barras : string.Empty; ;
                        lcBarrasAnt = lcBarras;                        
                        if (_lColor)
                        {
                            // With colour handling on, the barcode registered for this row's exact
                            // size and colour is preferred.
                            lctalla = Convert.ToString(row.Cells["talla"].Value).TrimEnd();
                            lcColor = Convert.ToString(row.Cells["color"].Value).TrimEnd();
                            lcBarras = _Barras._Items.Where(loEle => loEle._TallaErp.TrimEnd() == lctalla && loEle._ColorErp.TrimEnd() == lcColor).Count() > 0 ? _Barras._Items.Where(loEle => loEle._TallaErp.TrimEnd() == lctalla && loEle._ColorErp.TrimEnd() == lcColor).First()._Barras : string.Empty;
                            if (string.IsNullOrWhiteSpace(lcBarras))
                            {
                                lcBarras = lcBarrasAnt;
                            }
                        }

                        // Any remaining blank falls back to the article's first barcode, e.g.
                        // barcodes ["B1","B2"] with no match give "B1"; with no barcodes the value
                        // stays empty.
                        lcBarras = !string.IsNullOrWhiteSpace(lcBarras) ? lcBarras : lstCombo.Count > 1 ? lstCombo[1] : string.Empty;
                        row.Cells["Barras"].Value = lcBarras;
                        ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._Barras = lcBarras;
                    }
                    else
                    {
                        // Once a default exists, a null cell is refilled from the item, while any
                        // other cell value is taken as the user's choice and copied back to the
                        // item.
                        if (row.Cells["Barras"].Value == null)
                        {
                            row.Cells["Barras"].Value = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._Barras;
                        }
                        else
                        {
                            ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._Barras = row.Cells["Barras"].Value.ToString();
                        }
                    }

                    // Records how many barcodes the article has; for an article with none this
                    // stays 0, so the default is recomputed on the next call.
                    row.Cells["NumCodBarras"].Value = lstCombo.Count - 1;
                    ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarras = lstCombo.Count - 1;
                }
                #endregion
                #region Barras tyc
                // Size-and-colour barcode column, filled only in colour mode.
                if (_lColor)
                {
                    if (_Barras == null || lcArticuloAnt != Convert.ToString(row.Cells["articulo"].Value))
                    {
                        _Barras = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._Articulo._Barras;
                    }
                    DataGridViewComboBoxCell combocell = (DataGridViewComboBoxCell)row.Cells["BarrasTyC"];
                    List<string> lstCombo = new List<string> { string.Empty };
                    string lcBarcode = "";
                    // Taken from this row before the lookup, so the match always uses the current
                    // row's size and colour.
                    lctalla = Convert.ToString(row.Cells["talla"].Value).TrimEnd();
                    lcColor = Convert.ToString(row.Cells["color"].Value).TrimEnd();
                    foreach (Articulo.Barras.Barra loBarra in _Barras._Items)
                    {
                        lstCombo.Add(loBarra._Barras);
                    }
                    combocell.DataSource = lstCombo;
                    if (((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasTyC == 0)
                    {
                        lcBarcode = _Barras._Items.Where(loEle => loEle._TallaErp.TrimEnd() == lctalla && loEle._ColorErp.TrimEnd() == lcColor).Count() > 0 ? _Barras._Items.Where(loEle => loEle._TallaErp.TrimEnd() == lctalla && loEle._ColorErp.TrimEnd() == lcColor).First()._Barras : string.Empty;
                        // Without an exact size/colour match, the first barcode is used only when
                        // the row has neither size nor colour; a sized or coloured row with no
                        // match gets a blank.
                        lcBarcode = !string.IsNullOrWhiteSpace(lcBarcode) ? lcBarcode : lstCombo.Count > 1 && string.IsNullOrEmpty(lctalla) && string.IsNullOrWhiteSpace(lcColor) ? lstCombo[1] : string.Empty;
                        row.Cells["BarrasTyC"].Value = lcBarcode;
                        ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasTyC = lcBarcode;
                    }
                    else
                    {
                        if (row.Cells["BarrasTyC"].Value == null)
                        {
                            row.Cells["BarrasTyC"].Value = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasTyC;
                        }
                        else
                        {
                            ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasTyC = row.Cells["BarrasTyC"].Value.ToString();
                        }
                    }

                    row.Cells["NumCodBarrasTyC"].Value = lstCombo.Count - 1;
                    ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasTyC = lstCombo.Count - 1;
                }
                #endregion
                #region Barras Proveedor

                // Supplier reference column, built from the article's reference collection rather
                // than its barcodes.
                DataGridViewComboBoxCell combocellProv = (DataGridViewComboBoxCell)row.Cells["BarrasProv"];
                lcArticulo = Convert.ToString(row.Cells["articulo"].Value).TrimEnd();
                List<string> lstComboProv = new List<string> { string.Empty };
                string lcBarcodeProv = "";
                lcBarrasAnt = "";
                // Size and colour are matched only in colour mode; otherwise they stay blank, so
                // only references without size and colour can match.
                lcColor = lctalla = "";
                if (_lColor)
                {
                    lctalla = Convert.ToString(row.Cells["talla"].Value).TrimEnd();
                    lcColor = Convert.ToString(row.Cells["color"].Value).TrimEnd();
                }
                // Same per-article caching as the barcode collection, keyed on the previous row's
                // article code.
                if (_Referencias == null || lcArticuloAnt != Convert.ToString(row.Cells["articulo"].Value))
                {
                    _Referencias = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._Articulo._Referencias;
                }
                #region BarrasMal
                // Walks from the end so that, if _DeleteItem removes entries from _Items, the
                // indices still to be visited stay valid. References with blank codes are dropped
                // before listing, so they never appear as choices or in the count.
                for (int i = _Referencias._Items.Count - 1; i >= 0; i--)
                {
                    if (string.IsNullOrWhiteSpace(_Referencias._Items[i]._Referencia))
                    {
                        _Referencias._DeleteItem(_Referencias._Items[i]);
                    }
                }
                #endregion

                foreach (Articulo.Referencias.Referencia loEle in _Referencias._Items)
                {
                    lstComboProv.Add(loEle._Referencia);
                }
                combocellProv.DataSource = lstComboProv;
                if (((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasProv == 0)
                {
                    // With a source document the reference is chosen by the document's supplier;
                    // without one it is chosen by the reference flagged _Predet.
                    if (_Documento != null)
                    {
                        string lcDocumento = string.Empty;
                        // For these document types, and for headers that are not ewDocCompraCab,
                        // lcDocumento stays empty, so only references whose _Proveedor is empty
                        // can match.
                        if (!(_Documento is velnetor.StockAlbTraspaso) &&
                            !(_Documento is velnetor.StockAlbRegulari) &&
                            !(_Documento is velnetor.StockINI) &&
                            !(_Documento is velnetor.StockInventario) &&
                            !(_Documento is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranProduccion) &&
                            !(_Documento is CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion))
                        {
                            if (_Documento._Cabecera is brinoria.docscompra.DocsCompra.ewDocCompraCab)
                            {
                                lcDocumento = _Documento._Cabecera._Proveedor.ToString();
                            }
                        }
                        lcBarcodeProv = _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Proveedor == lcDocumento).Count() > 0 ? _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Proveedor == lcDocumento).First()._Referencia : string.Empty;
                        // If no reference matches this size and colour, a second pass looks for
                        // one registered with blank size and colour, i.e. a reference for the
                        // whole article from that supplier.
                        if (string.IsNullOrWhiteSpace(lcBarcodeProv))
                        {
                            lctalla = lcColor = "";
                            lcBarcodeProv = _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Proveedor == lcDocumento).Count() > 0 ? _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Proveedor == lcDocumento).First()._Referencia : string.Empty;
                        }
                    }
                    else
                    {

                        lcBarcodeProv = _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Predet).Count() > 0 ? _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Predet).First()._Referencia : string.Empty;
                        // Same two-pass search over the default-flagged references: exact size and
                        // colour first, then blank size and colour.
                        if (string.IsNullOrWhiteSpace(lcBarcodeProv))
                        {
                            lctalla = lcColor = "";
                            lcBarcodeProv = _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Predet).Count() > 0 ? _Referencias._Items.Where(loEle => loEle._Talla.TrimEnd() == lctalla && loEle._Color.TrimEnd() == lcColor && loEle._Predet).First()._Referencia : string.Empty;
                        }
                    }

                    row.Cells["BarrasProv"].Value = lstComboProv.Count > 0 ? lcBarcodeProv : string.Empty;
                    ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasProv = lstComboProv.Count > 0 ? lcBarcodeProv : string.Empty;
                }
                else
                {
                    if (row.Cells["BarrasProv"].Value == null)
                    {
                        row.Cells["BarrasProv"].Value = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasProv;
                    }
                    else
                    {
                        ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasProv = row.Cells["BarrasProv"].Value.ToString();
                    }
                }
                // The counter is the number of non-blank references, so an article without
                // references keeps 0 and is given a default again on the next call.
                row.Cells["NumCodBarrasProv"].Value = lstComboProv.Count - 1;
                ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasProv = lstComboProv.Count - 1;

                #endregion
                #region Barras Articulo

                // Article-code column: the only candidate is the trimmed article code itself, so
                // rows without a code leave this column untouched.
                DataGridViewComboBoxCell combocellArt = (DataGridViewComboBoxCell)row.Cells["BarrasArt"];
                List<string> lstComboArt = new List<string> { string.Empty };

                lcArticulo = Convert.ToString(row.Cells["articulo"].Value).TrimEnd();
                if (!string.IsNullOrWhiteSpace(lcArticulo))
                {
                    lstComboArt.Add(lcArticulo);
                    combocellArt.DataSource = lstComboArt;
                    if (((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasArt == 0)
                    {
                        row.Cells["BarrasArt"].Value = lcArticulo;
                        ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArt = lcArticulo;
                    }
                    else
                    {
                        if (row.Cells["BarrasArt"].Value == null)
                        {
                            row.Cells["BarrasArt"].Value = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArt;
                        }
                        else
                        {
                            ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArt = row.Cells["BarrasArt"].Value.ToString();
                        }
                    }
                    // Fixed at 1 because exactly one candidate is ever offered.
                    row.Cells["NumCodBarrasArt"].Value = 1;
                    ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasArt = 1;
                }

                #endregion
                // Colour mode adds a composed code built from article, size and colour; an empty
                // result, e.g. when UsaTyC is false, leaves the column untouched.
                if (_lColor)
                {
                    DataGridViewComboBoxCell _colArticuloTyC = (DataGridViewComboBoxCell)row.Cells["BarrasArticuloTyC"];
                    List<string> _lstArticuloTyC = new List<string> { string.Empty };

                    string lcArticuloTyC = Obtener_CodigoBarras_TyC(row);
                    if (!string.IsNullOrWhiteSpace(lcArticuloTyC))
                    {
                        _lstArticuloTyC.Add(lcArticuloTyC);
                        _colArticuloTyC.DataSource = _lstArticuloTyC;
                        if (((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasArticuloTyC == 0)
                        {
                            row.Cells["BarrasArticuloTyC"].Value = lcArticuloTyC;
                            ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArticuloTyC = lcArticuloTyC;
                        }
                        else
                        {
                            if (row.Cells["BarrasArticuloTyC"].Value == null)
                            {
                                row.Cells["BarrasArticuloTyC"].Value = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArticuloTyC;
                            }
                            else
                            {
                                ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArticuloTyC = row.Cells["BarrasArticuloTyC"].Value.ToString();
                            }
                        }
                        row.Cells["NumCodBarrasArticuloTyC"].Value = 1;
                        ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasArticuloTyC = 1;
                    }
                }
                // Lot mode adds the code returned by Obtener_CodigoBarras_Lote, handled the same
                // way as the composed size/colour code.
                if (_lLotes)
                {
                    DataGridViewComboBoxCell _colArticuloLote = (DataGridViewComboBoxCell)row.Cells["BarrasArticuloLote"];
                    List<string> _lstArticuloLote = new List<string> { string.Empty };

                    string lcArticuloLote = Obtener_CodigoBarras_Lote(row);
                    if (!string.IsNullOrWhiteSpace(lcArticuloLote))
                    {
                        _lstArticuloLote.Add(lcArticuloLote);
                        _colArticuloLote.DataSource = _lstArticuloLote;
                        if (((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasArticuloLote == 0)
                        {
                            row.Cells["BarrasArticuloLote"].Value = lcArticuloLote;
                            ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArticuloLote = lcArticuloLote;
                        }
                        else
                        {
                            if (row.Cells["BarrasArticuloLote"].Value == null)
                            {
                                row.Cells["BarrasArticuloLote"].Value = ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArticuloLote;
                            }
                            else
                            {
                                ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._BarrasArticuloLote = row.Cells["BarrasArticuloLote"].Value.ToString();
                            }
                        }
                        row.Cells["NumCodBarrasArticuloLote"].Value = 1;
                        ((brinoria.articulo.Clases.Etiquetas.EtiquetaImprimir)row.DataBoundItem)._NumCodBarrasArticuloLote = 1;
                    }
                }
                lnContador++;
                // Advances one step per row, matching the Maximum set to the row count.
                if (tbInicial)
                {
                    this._oProgressBar.Value++;
                    Application.DoEvents();
                }
                // Updated only from rows with an article code, so the next row's cache check
                // compares against the last known article.
                if (row.Cells["articulo"].Value != null)
                {
                    lcArticuloAnt = Convert.ToString(row.Cells["articulo"].Value);
                }
            }
            // Hides the progress bar and clears the status text after the initial pass.
            if (tbInicial)
            {
                this._oProgressBar.Visible = false;
                this._oStatusLabel.Text = "";
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Builds the size/colour code as two length digits, then the article code, then size and
        /// colour. For example, article "A100", size "M" and colour "ROJO" give the prefix "14" and
        /// the code "14A100MROJO". Returns empty when UsaTyC is false or null, since
        /// Convert.ToBoolean of null is false.
        /// </summary>
        private static string Obtener_CodigoBarras_TyC(DataGridViewRow row)
        {
            string lcArticuloTyC = "";
            string lnPrefix = "";
            string lcTallaColor = "";

            bool lbUsaTyC = Convert.ToBoolean(row.Cells["UsaTyC"].Value);
            string lcArticulo = Convert.ToString(row.Cells["articulo"].Value).TrimEnd();
            if (lbUsaTyC)
            {
                // Lengths are of the trimmed values written in decimal, and a null size counts as
                // 0 because Convert.ToString of null gives an empty string.
                lnPrefix += Convert.ToString(row.Cells["talla"].Value).TrimEnd().Length.ToString();
                lnPrefix += Convert.ToString(row.Cells["color"].Value).TrimEnd().Length.ToString();

                lcTallaColor += Convert.ToString(row.Cells["talla"].Value).TrimEnd();
                lcTallaColor += Convert.ToString(row.Cells["color"].Value).TrimEnd();
                // lcArticuloTyC is still empty here, so the result is just prefix, article, size
                // and colour.
                lcArticuloTyC += lcArticuloTyC + lnPrefix + lcArticulo + lcTallaColor;
            }

            return lcArticuloTyC;
        }
    }
}
