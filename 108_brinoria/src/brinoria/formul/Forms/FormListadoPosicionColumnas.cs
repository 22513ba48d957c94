using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Clases;
using brinoria.images.Properties;

namespace brinoria.formul.Forms
{
    public partial class FormListadoPosicionColumnas : FormDialog
    {
        #region Eventos
        public FormListadoPosicionColumnas()
        {
            InitializeComponent();

            // Especificamos que el formulario no debe llamar a ninguna función que afecte el control de accesos.
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarDuplicarListado = false;

            // Owner drawing is needed to paint frozen columns with their own background.
            ewListView.OwnerDraw = true;
            ewListView.DrawItem += ewListView_DrawItem;
        }

        private void FormListadoPosicionColumnas_Load(object sender, EventArgs e)
        {
            btSubirOp.Image = Resources.move_up_16;
            btBajarOp.Image = Resources.move_down_16;

            // Only visible columns take part in reordering; the array holds the same objects as
            // the dictionary, so position swaps reach the caller even on Cancel.
            _oColumns = _ColumnsList.Where(loCol => loCol.Value._Visible).Select(loCol => loCol.Value).ToArray();

            // Starts with the first item selected, if any.
            _PrintColumns(0);
        }

        /// <summary>
        /// Imprime las columnas en el listview
        /// </summary>
        /// <param name="lnSelected"></param>
        private void _PrintColumns(int lnSelected = 0)
        {
            //Ordenar por posición
            _oColumns = _oColumns.OrderBy(loCol => loCol._Posicion).ToArray();

            // Re-sorting by _Posicion on every redraw makes the list index match the order, which
            // the up and down buttons rely on when they use the selected index into _oColumns.
            ewListView.SuspendLayout();
            ewListView.Clear();

            foreach (ColumnDefinition loColumn in _oColumns)
            {
                ListViewItem loItem = new ListViewItem(loColumn._Titulo);
                loItem.Tag = loColumn;

                ewListView.Items.Add(loItem);
            }

            ewListView.ResumeLayout();

            _Select(lnSelected);
        }

        /// <summary>
        /// Controlamos que hay que cambiar el color en función de donde se pulsa, o si se ha anyadido o no
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewListView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            bool draw = true;

            // ItemIndex can be negative, in which case only default drawing applies.
            if (e.ItemIndex >= 0)
            {
                ColumnDefinition loCol = (ColumnDefinition)e.Item.Tag;

                if (loCol._ColumnAdded)
                {
                    e.Item.ForeColor = ManagerColumns._Color;
                }

                // Frozen rows fill their bounds and draw the text manually; default drawing is
                // turned off so it does not paint over them.
                if (Convert.ToBoolean(loCol._Inmobilizada))
                {
                    e.Graphics.FillRectangle(new System.Drawing.SolidBrush(ManagerColumns._BackColorInmo), e.Bounds);
                    e.DrawText();
                    draw = false;
                }
            }

            e.DrawDefault = draw;
        }
        #endregion

        #region Funciones auxiliares
        /// <summary>
        /// Seleccionamos el elemento
        /// </summary>
        /// <param name="lnSelected"></param>
        private void _Select(int lnSelected)
        {
            // Out of range indexes are ignored, so an empty list selects nothing.
            if (ewListView.Items.Count > lnSelected)
            {
                ewListView.Focus();
                ewListView.Items[lnSelected].Focused = true;
                ewListView.Items[lnSelected].Selected = true;
                ewListView.Items[lnSelected].EnsureVisible();
            }
        }
        #endregion

        #region Botones Aceptar y Cancelar
        /// <summary>
        /// Cerramos el formulario con el resultado Cancel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cerramos el formulario con el resultado ok.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Botones para subir y bajar columnas
        /// <summary>
        /// Escogemos la siguiente columna como primera en el caso de que haya mas columnas y la llamada de la función a la clase
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btBajarOp_Click(object sender, EventArgs e)
        {
            int lnPos;

            System.Windows.Forms.ListView.SelectedIndexCollection lcIndexes = ewListView.SelectedIndices;

            //Si hay seleccionado le proponemos al usuario el nuevo orden
            if (lcIndexes.Count > 0)
            {
                // Only moves down when there is a next item; otherwise the same item is
                // reselected.
                if (_oColumns.Count() - 1 > lcIndexes[0])
                {
                    // A column cannot be swapped with a frozen one below it, so frozen columns
                    // keep their place.
                    if (!Convert.ToBoolean(_oColumns[lcIndexes[0] + 1]._Inmobilizada))
                    {
                        //lnPos= set default por el que se intercambian los valores de posición en la lista en caso de que
                        //las columnas de la lista tengan situaciones de posiciones inconsistentes
                        lnPos = _oColumns[lcIndexes[0] + 1]._Posicion;
                        // Swapping the two position values, e.g. 3 and 4 become 4 and 3, keeps the
                        // set of positions intact even when it has gaps.
                        _oColumns[lcIndexes[0] + 1]._Posicion = _oColumns[lcIndexes[0]]._Posicion;
                        _oColumns[lcIndexes[0]]._Posicion = lnPos;
                        // Reselects the moved column at its new index after the re-sort.
                        _PrintColumns(lcIndexes[0] + 1);
                    }
                }
                else
                {
                    _Select(lcIndexes[0]);
                }
            }
        }

        /// <summary>
        /// Escogemos la anterior columna como primera en el caso de que haya columnas a bajar y la llamada de la función a la clase
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSubirOp_Click(object sender, EventArgs e)
        {
            int lnPos;

            System.Windows.Forms.ListView.SelectedIndexCollection lcIndexes = ewListView.SelectedIndices;

            //Si hay seleccionado le proponemos al usuario el nuevo orden
            if (lcIndexes.Count > 0)
            {
                //Si hay columnas anteriores para subir
                if ((lcIndexes[0] > 0))
                {
                    // A frozen column above blocks the move; at index 0 the item is just
                    // reselected.
                    if (!_oColumns[lcIndexes[0] - 1]._Inmobilizada)
                    {
                        //lnPos= set default por el que se intercambian los valores de posición en la lista en caso de que
                        //las columnas de la lista tengan situaciones de posiciones inconsistentes
                        lnPos = _oColumns[lcIndexes[0] - 1]._Posicion;
                        _oColumns[lcIndexes[0] - 1]._Posicion = _oColumns[lcIndexes[0]]._Posicion;
                        _oColumns[lcIndexes[0]]._Posicion = lnPos;
                        _PrintColumns(lcIndexes[0] - 1);
                    }
                }
                else
                {
                    _Select(lcIndexes[0]);
                }
            }
        }

        /// <summary>
        /// El tamaño de los botones se hace en Shown, se debe llamar siempre luego de Load y Load debe estar al principio.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormListadoPosicionColumnas_Shown(object sender, EventArgs e)
        {
            // Aligns Cancel's right edge with the move buttons, then places Accept 5 pixels to its
            // left.
            btDocCancelar1.Left = btBajarOp.Location.X + btBajarOp.Width - btDocCancelar1.Width;
            btDocAceptar1.Left = btDocCancelar1.Location.X - (5 + btDocAceptar1.Width);
        }

        #endregion
    }
}
