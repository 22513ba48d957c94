/*
 * Edits an article's sizes and colours on one tab page, with one grid for each list. The grids are
 * attached to the article's size and colour collections. A group picker above each grid adds every
 * member of the chosen group that the article does not already have. The delete handlers ask for
 * confirmation, check for existing movements and remove the matching barcodes before a row goes.
 * After any group addition, row deletion or cell edit, the page calls _RecalculaPreciosTyC and
 * pushes a RefrescoPreciosTalCol to each subscribed observer. The constructor that takes an
 * article must run first, because every handler reads the article through _ewMante.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo.Forms;
using static brinoria.articulo.UserControls.ArticulosPaginaModulosTyC;
using static brinoria.articulo.Articulo;

namespace brinoria.articulo.UserControls
{
    public partial class ArticulosPaginaModulosTyC : PaginaManteBase, ITabMante, IObservable<RefrescoPreciosTalCol>
    {
        /// <summary>
        /// Adds the observer to the list that every recalculation in this page notifies, in
        /// subscription order; observers are notified only after subscribing.
        /// </summary>
        public IDisposable Subscribe(IObserver<RefrescoPreciosTalCol> toObservador)
        {
            if (!_lisObservadoresRefrescoPreciosTalCol.Contains(toObservador))
            {
                _lisObservadoresRefrescoPreciosTalCol.Add(toObservador);
            }
            else
            {
                // An observer that is already present (by Equals) is written back into its own
                // slot, so the list never holds it twice.
                _lisObservadoresRefrescoPreciosTalCol[_lisObservadoresRefrescoPreciosTalCol.IndexOf(toObservador)] = toObservador;
            }
            return _lisObservadoresRefrescoPreciosTalCol as IDisposable;
        }

        /// <summary>
        /// Callers stop receiving notifications through this method; an observer that was never
        /// subscribed is ignored.
        /// </summary>
        public void UnSubscribe(IObserver<RefrescoPreciosTalCol> toObservador)
        {
            if (_lisObservadoresRefrescoPreciosTalCol.Contains(toObservador))
            {
                _lisObservadoresRefrescoPreciosTalCol.Remove(toObservador);
            }
        }

        /// <summary>
        /// Iterated with List.ForEach in every notifying handler, so an observer should not
        /// subscribe or unsubscribe from inside OnNext: List.ForEach throws when the list changes
        /// during iteration.
        /// </summary>
        protected List<IObserver<RefrescoPreciosTalCol>> _lisObservadoresRefrescoPreciosTalCol = new List<IObserver<RefrescoPreciosTalCol>>();

        /// <summary>
        /// Casts the base page's _ewMante to Articulo on every read, so it throws
        /// InvalidCastException if the page was given some other ewMante.
        /// </summary>
        public Articulo _oArticulo
        {
            get { return (Articulo)_ewMante; }
        }

        public string _Articulo
        {
            get { return _ewMante._Codigo; }
        }

        /// <summary>
        /// Builds the controls only: it neither assigns _ewMante nor wires the handlers, so none of
        /// the article logic below runs on an instance made this way.
        /// </summary>
        public ArticulosPaginaModulosTyC()
        {
            InitializeComponent();
        }

        public ArticulosPaginaModulosTyC(ewMante toArticulo, FormBase loForm = null)
        {
            InitializeComponent();

            // In the designer only the controls are built; handler wiring and the
            // article-dependent setup are skipped.
            if (!DesignMode)
            {
                // eventosControles may run before _ewMante is set because it only attaches
                // handlers; constructorVarios must come after the assignment because it reads
                // _oArticulo.
                eventosControles(); _ewMante = toArticulo; _oForm = loForm;
                constructorVarios();
            }
        }

        /// <summary>
        /// Hands each grid to the article's collection only when that collection has no grid yet,
        /// so a grid attached earlier is kept; the grids on this page still get Fill column sizing
        /// either way.
        /// </summary>
        private void constructorVarios()
        {
            if (_oArticulo._ArticuloTallas._Grid == null)
            {
                _oArticulo._ArticuloTallas._Grid = mtgModulosTallas;
                
            }
            mtgModulosTallas._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            if (_oArticulo._ArticuloColores._Grid == null)
            {
                _oArticulo._ArticuloColores._Grid = mtgModulosColores;
                
            }
            mtgModulosColores._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // With _lTorbetro the group pickers are hidden, leaving only manual entry in the grids.
            ewpanelGrupoTallas.Visible = !_lTorbetro;
            ewpanelGrupoColores.Visible = !_lTorbetro;

            if (!_lTorbetro)
            {
                mtgModulosTallas.BackColor = mtgModulosTallas.BackColor;
                mtgModulosColores.BackColor = mtgModulosTallas.BackColor;
            }
        }


        /// <summary>
        /// Handlers are attached only when _lTalCol is true; otherwise edits and group choices on
        /// this page neither recalculate prices nor notify observers.
        /// </summary>
        protected override void eventosControles()
        {
            if (_lTalCol)
            {
                txtGrupoTallas._Codigo_Cambiado += txtGrupoTallas__Codigo_Cambiado;
                mtgModulosTallas._Row_Delete_Before += mtgModulosTallas__Row_Delete_Before;
                mtgModulosTallas._Row_Delete_After += mtgModulosTallas__Row_Delete_After;

                txtGrupoColores._Codigo_Cambiado += txtGrupoColores__Codigo_Cambiado;
                mtgModulosColores._Row_Delete_Before += mtgModulosColores__Row_Delete_Before;
                mtgModulosColores._Row_Delete_After += mtgModulosColores__Row_Delete_After;
                // Both grids share one CellValueChanged handler, so any cell edit in either grid
                // triggers the same recalculation.
                mtgModulosTallas._Grid.CellValueChanged += mtgModulos_CellValueChanged;
                mtgModulosColores._Grid.CellValueChanged += mtgModulos_CellValueChanged;
            }
        }

        /// <summary>
        /// Adds every size of the chosen group to the article, skipping sizes already present. For
        /// example, if the article has "M" and the group holds S, M and L, then S and L are added,
        /// prices are recalculated once, and a warning names M.
        /// </summary>
        private void txtGrupoTallas__Codigo_Cambiado()
        {
            if (!string.IsNullOrEmpty(txtGrupoTallas._Codigo))
            {
                List<string> leMensajeExistentes = new List<string>();
                GrupoTalla loCodigoGrupoTallas = new GrupoTalla(txtGrupoTallas._Codigo);
                ArticuloTallas loArticuloTallas = _oArticulo._ArticuloTallas;
                // The merge question is asked only when the article already has sizes; answering
                // No clears the picker and leaves the article untouched, with no recalculation.
                if(loArticuloTallas._Items.Count>0 && functions.FUNCTIONS._MessageBox("¿ Desea añadir las tallas del grupo a las ya existentes ?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    txtGrupoTallas._Codigo = "";
                    return;
                }
                // Works over a ToList snapshot of the group's sizes.
                foreach (var loGrupoTalla in loCodigoGrupoTallas._Tallas._Items.ToList())
                {
                    // Matching uses trimmed text, so "M " and "M" count as the same size and only
                    // the first match is used.
                    ArticuloTallas.ArticuloTalla ficheroRow = loArticuloTallas._Items.ToList().Where(loRow => loRow._Talla.Trim() == loGrupoTalla._Talla.Trim()).FirstOrDefault();

                    if (ficheroRow == null)
                    {
                        // Only _Talla is set on the item returned by _NewItem; no other field of
                        // the new row is filled here.
                        ficheroRow = loArticuloTallas._NewItem();
                        ficheroRow._Talla = loGrupoTalla._Talla;
                    }
                    else
                    {
                        leMensajeExistentes.Add(ficheroRow._Talla);
                        
                    }
                }
                // Recalculation and notification run once after the whole group is processed, not
                // once per added size.
                _oArticulo._RecalculaPreciosTyC();
                _lisObservadoresRefrescoPreciosTalCol.ForEach(loEle => loEle.OnNext(new RefrescoPreciosTalCol(this, _oArticulo._Con_TallasyColores)));

                if(leMensajeExistentes.Count > 0)
                {
                    // Joins the skipped codes with " , ": ["M", "L"] gives "M , L". The count then
                    // picks the singular or the plural wording.
                    string lcInformacionMenajeFinal = leMensajeExistentes.Aggregate((a, b) => a + " , " + b);
                    functions.FUNCTIONS._MessageBox(leMensajeExistentes.Count == 1 ? $"La talla {lcInformacionMenajeFinal} no se ha añadido, porque ya esta asignada" : $"Las tallas {lcInformacionMenajeFinal} no se han añadido, porque ya estan asignadas", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            // The picker is cleared on every path, so it acts as a one-shot trigger and the same
            // group can be chosen again. If clearing raises _Codigo_Cambiado again, the empty-code
            // check makes that call do nothing but clear.
            txtGrupoTallas._Codigo = "";
        }

        /// <summary>
        /// Mirror of the size handler for colours: same merge question, trimmed matching, skip
        /// list, single recalculation and warning.
        /// </summary>
        private void txtGrupoColores__Codigo_Cambiado()
        {
            if (!string.IsNullOrEmpty(txtGrupoColores._Codigo))
            {
                List<string> leMensajeExistentes = new List<string>();
                GrupoColor loCodigoGrupoColor = new GrupoColor(txtGrupoColores._Codigo);
                ArticuloColores loArticuloColor = _oArticulo._ArticuloColores;

                if (loArticuloColor._Items.Count > 0 && functions.FUNCTIONS._MessageBox("¿ Desea añadir los colores del grupo a los ya existentes ?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                {
                    txtGrupoColores._Codigo = "";
                    return;
                }

                foreach (var loGrupoColor in loCodigoGrupoColor._Colores._Items.ToList())
                {
                    ArticuloColores.ArticuloColor ficheroRow = loArticuloColor._Items.ToList().Where(loRow => loRow._Color.Trim() == loGrupoColor._Color.Trim()).FirstOrDefault();

                    if (ficheroRow == null)
                    {
                        ficheroRow = loArticuloColor._NewItem();
                        ficheroRow._Color = loGrupoColor._Color;
                    }
                    else
                    {
                        leMensajeExistentes.Add(ficheroRow._Color);
                    }
                }

                _oArticulo._RecalculaPreciosTyC();
                _lisObservadoresRefrescoPreciosTalCol.ForEach(loEle => loEle.OnNext(new RefrescoPreciosTalCol(this, _oArticulo._Con_TallasyColores)));


                if (leMensajeExistentes.Count > 0)
                {
                    string lcInformacionMenajeFinal = leMensajeExistentes.Aggregate((a, b) => a + " , " + b);
                    functions.FUNCTIONS._MessageBox(leMensajeExistentes.Count == 1 ? $"El color {lcInformacionMenajeFinal} no se ha añadido, porque ya esta asignado" : $"Los colores {lcInformacionMenajeFinal} no se han añadido, porque ya estan asignados", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            txtGrupoColores._Codigo = "";
        }

        /// <summary>
        /// Sets tlOk to decide whether the grid deletes the row. The first question is stronger
        /// when supplier references use this size. When the size is not blank, a movement check can
        /// ask a second question. Only a final yes removes the size's barcodes. A blank size is
        /// deleted after the first confirmation alone.
        /// </summary>
        private void mtgModulosTallas__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete != null)
            {
                var loItem = (ArticuloTallas.ArticuloTalla)tdgvRowDelete.DataBoundItem;


                // A blank size always gets the plain question, because the second condition must
                // also hold.
                if (_oArticulo._Referencias._Items.Where(loRefencia => loRefencia._Talla.Trim() == loItem._Talla.Trim()).Count() > 0 && !string.IsNullOrWhiteSpace(loItem._Talla))
                {
                    tlOk = DialogResult.Yes == functions.FUNCTIONS._MessageBox("La talla tiene referencias de proveedor ¿Está seguro de borrar el registro actual?", "Eliminar talla", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    tlOk = DialogResult.Yes == functions.FUNCTIONS._MessageBox("¿Quiere borrar el registro actual?", "Eliminar talla", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }

                if (tlOk)
                {
                    string lcCodart = _oArticulo._Codigo;

                    if (!string.IsNullOrWhiteSpace(loItem._Talla))
                    {
                        // A false result means movements were found. The colour argument is empty,
                        // so the check covers the size alone, and the three out flags say where
                        // the movements are.
                        tlOk = _oArticulo._ComprobarMovimientosTallaYColor(lcCodart, loItem._Talla, string.Empty, out bool lbMovimientosCompras, out bool lbMovimientosVentas, out bool lbMovimientosPlantillas);

                        if (!tlOk)
                        {
                            // Builds the place list from the three flags; for example, purchases
                            // and templates give "Esta talla tiene movimientos en compras y
                            // plantillas."
                            string lcTexto = "Esta talla tiene movimientos en ";

                            if (lbMovimientosCompras)
                            {
                                if (lbMovimientosVentas)
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "compras, ventas y plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += "compras y ventas.";
                                    }
                                }
                                else
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "compras y plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += "compras.";
                                    }
                                }
                            }
                            else
                            {
                                if (lbMovimientosVentas)
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "ventas y plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += "ventas.";
                                    }
                                }
                                else
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += ".";
                                    }
                                }
                            }


                            // This second answer replaces tlOk, so the user can still delete a
                            // size that has movements.
                            tlOk = DialogResult.Yes == functions.FUNCTIONS._MessageBox($"{lcTexto}{Environment.NewLine}¿Desea realmente eliminar la talla?", "Eliminar talla", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                        }

                        if (tlOk)
                        {
                            // The barcodes for this size are removed and the barcode list
                            // refreshed before the grid deletes the row, and only on a final yes.
                            loItem = (ArticuloTallas.ArticuloTalla)tdgvRowDelete.DataBoundItem;
                            _oArticulo._RemoveBarrasTallaYColor(loItem._Talla, string.Empty);
                            _oArticulo._Barras._Refresh("");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of the size delete check for colours, with an empty size passed to the movement
        /// check and to barcode removal.
        /// </summary>
        private void mtgModulosColores__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete != null)
            {
                var loItem = (ArticuloColores.ArticuloColor)tdgvRowDelete.DataBoundItem;

                if (_oArticulo._Referencias._Items.Where(loRefencia => loRefencia._Color.Trim() == loItem._Color.Trim()).Count() > 0 && !string.IsNullOrWhiteSpace(loItem._Color))
                {
                    tlOk = DialogResult.Yes == functions.FUNCTIONS._MessageBox("El color tiene referencias de proveedor ¿Está seguro de borrar el registro actual?", "Eliminar color", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    tlOk = DialogResult.Yes == functions.FUNCTIONS._MessageBox("¿Quiere borrar el registro actual?", "Eliminar color", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                }

                if (tlOk)
                {
                    string lcCodart = _oArticulo._Codigo;

                    if (!string.IsNullOrWhiteSpace(loItem._Color))
                    {
                        tlOk = _oArticulo._ComprobarMovimientosTallaYColor(lcCodart, string.Empty, loItem._Color, out bool lbMovimientosCompras, out bool lbMovimientosVentas, out bool lbMovimientosPlantillas);

                        if (!tlOk)
                        {
                            string lcTexto = "Este color tiene movimientos en ";

                            if (lbMovimientosCompras)
                            {
                                if (lbMovimientosVentas)
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "compras, ventas y plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += "compras y ventas.";
                                    }
                                }
                                else
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "compras y plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += "compras.";
                                    }
                                }
                            }
                            else
                            {
                                if (lbMovimientosVentas)
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "ventas y plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += "ventas.";
                                    }
                                }
                                else
                                {
                                    if (lbMovimientosPlantillas)
                                    {
                                        lcTexto += "plantillas.";
                                    }
                                    else
                                    {
                                        lcTexto += ".";
                                    }
                                }
                            }


                            tlOk = DialogResult.Yes == functions.FUNCTIONS._MessageBox($"{lcTexto}{Environment.NewLine}¿Desea realmente eliminar el color?", "Eliminar color", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        }



                        if (tlOk)
                        {
                            loItem = (ArticuloColores.ArticuloColor)tdgvRowDelete.DataBoundItem;
                            _oArticulo._RemoveBarrasTallaYColor(string.Empty, loItem._Color);
                            _oArticulo._Barras._Refresh("");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row, so the recalculation and the observers see the
        /// article without the deleted size.
        /// </summary>
        private void mtgModulosTallas__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            _oArticulo._RecalculaPreciosTyC();
            _lisObservadoresRefrescoPreciosTalCol.ForEach(loEle => loEle.OnNext(new RefrescoPreciosTalCol(this, _oArticulo._Con_TallasyColores)));
        }

        /// <summary>
        /// Colour counterpart: recalculates and notifies once the colour row is gone.
        /// </summary>
        private void mtgModulosColores__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            _oArticulo._RecalculaPreciosTyC();
            _lisObservadoresRefrescoPreciosTalCol.ForEach(loEle => loEle.OnNext(new RefrescoPreciosTalCol(this, _oArticulo._Con_TallasyColores)));
        }

        /// <summary>
        /// Fires for every column of either grid; each change recalculates prices and notifies
        /// every observer with the current _Con_TallasyColores.
        /// </summary>
        private void mtgModulos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _oArticulo._RecalculaPreciosTyC();
            _lisObservadoresRefrescoPreciosTalCol.ForEach(loEle => loEle.OnNext(new RefrescoPreciosTalCol(this, _oArticulo._Con_TallasyColores)));
        }

        /// <summary>
        /// Locks or unlocks both grids and both group pickers together, so group additions are
        /// blocked whenever the grids are read-only.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            mtgModulosColores._ReadOnly = llReadOnlyPaginas;
            mtgModulosTallas._ReadOnly = llReadOnlyPaginas;
            txtGrupoTallas._ReadOnly = llReadOnlyPaginas;
            txtGrupoColores._ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            ArticuloTallas loArticuloTallas = _oArticulo._ArticuloTallas;
            ArticuloColores loArticuloColor = _oArticulo._ArticuloColores;
        }
    }
}
