/*
 * Lets the user reorder the rows of an ewgrid owned by a Mantegrid in three ways: by dragging a
 * row header, by Alt+arrow keys, or from a context menu that opens on a non-left click on a row
 * header. Assigning _Grid subscribes the mouse, drag, key and header-paint handlers and starts a
 * timer that throttles auto-scrolling during a drag. Each move is handed to the ILineaOrdenable
 * bound to the row; when that call reports success, SelectMovedRow finds the item again and
 * selects its row. MouseDown sets the drag state that the drag handlers read, and the cursor clip
 * and position saved when the drag starts are restored on drop or Escape.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    public class LineaOrdenable : IDisposable
    {
        /// <summary>
        /// Rectangle of SystemInformation.DragSize centred on the left-click point. A drag starts
        /// only once the mouse leaves it; Rectangle.Empty means the press was outside a row header,
        /// so no drag can start.
        /// </summary>
        private Rectangle dragBoxFromMouseDown;
        /// <summary>
        /// Cursor state saved at mouse-down or drag-enter so that DragDrop and QueryContinueDrag
        /// can put the pointer back after DragOver has clipped and pinned it.
        /// </summary>
        private Rectangle CursorClip;
        private Point CursorPosition;
        private Cursor CursorCurrent;
        /// <summary>
        /// Last MouseMove arguments, read by header painting to find the row header under the
        /// pointer; MouseLeave clears them so that no icon is drawn after the pointer leaves.
        /// </summary>
        private MouseEventArgs meArgs;
        private Mantegrid mantegrid;
        private ewgrid grid;
        /// <summary>
        /// Row whose header was pressed, or -1 when the press hit no row; every drag handler
        /// returns at once on -1.
        /// </summary>
        private int rowIndexFromMouseDown = -1;
        private int rowIndexOfItemUnderMouseToDrop = -1;
        /// <summary>
        /// Set true by DragEnter and DragOver and reset by DragDrop, so DragEnter captures the row
        /// image and saves the cursor only once per drag.
        /// </summary>
        private bool dropping;
        /// <summary>
        /// Set when Escape is pressed during a drag; DragOver then does nothing and DragDrop only
        /// restores the cursor.
        /// </summary>
        private bool canceldragdrop;
        /// <summary>
        /// Ticks reset FerTimer and shorten the interval by 30 ms while it is above 90, so from 300
        /// it goes 270, 240 … 90 and stays at 90. Auto-scroll therefore speeds up the longer a drag
        /// lasts, and MouseDown sets it back to 300.
        /// </summary>
        private Timer TimerRetard = new Timer();
        /// <summary>
        /// Consumed by DragOver so that it scrolls at most one row per timer tick.
        /// </summary>
        private bool FerTimer = true;
        private int timerInterval = 300;
        /// <summary>
        /// Menú para la modificación de posición de línea
        /// </summary>
        private ContextMenuStrip menuStripLinea = new ContextMenuStrip();
        private ToolStripMenuItem toolStripItemSubirLinea = new ToolStripMenuItem();
        private ToolStripMenuItem toolStripItemBajarLinea = new ToolStripMenuItem();
        private ToolStripMenuItem toolStripItemMoverPrincipio = new ToolStripMenuItem();
        private ToolStripMenuItem toolStripItemMoverFinal = new ToolStripMenuItem();
        public Mantegrid _Mantegrid { get { return mantegrid; } set { mantegrid = value; } }
        public ewgrid _Grid
        {
            get
            {
                return grid;
            }
            set
            {
                // Handlers are attached only for a non-null grid; assigning null just clears the
                // field. Unsubscribing must therefore happen before that assignment, as Dispose
                // does.
                grid = value;
                if (value != null)
                {
                    _Grid.MouseMove += _Grid_MouseMove;
                    _Grid.MouseDown += _Grid_MouseDown;
                    _Grid.MouseLeave += _Grid_MouseLeave;
                    _Grid.DragOver += _Grid_DragOver;
                    _Grid.DragDrop += _Grid_DragDrop;
                    _Grid.GiveFeedback += _Grid_GiveFeedback;
                    _Grid.QueryContinueDrag += _Grid_QueryContinueDrag;
                    _Grid.DragEnter += _Grid_DragEnter;
                    _Grid.KeyDown += _Grid_KeyDown;

                    _Grid._PaintHeaders += _Grid__PaintHeaders;

                    // AllowDrop is required for DragEnter, DragOver and DragDrop to fire. The
                    // narrow 10 px row header acts as the drag handle, and resizing is turned off
                    // so that header presses are not taken as resize gestures.
                    _Grid.AllowDrop = true;
                    _Grid.RowHeadersVisible = true;
                    _Grid.RowHeadersWidth = 10;
                    _Grid.AllowUserToResizeRows = false;
                    _Grid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
                    _Grid.AllowUserToOrderColumns = false;
                    _Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

                    // The timer runs from the moment a grid is assigned until Dispose stops it,
                    // not only during drags.
                    TimerRetard.Tick += TimerRetard_Tick;
                    TimerRetard.Interval = timerInterval;
                    TimerRetard.Enabled = true;
                    TimerRetard.Start();
                }
            }
        }
        /// <summary>
        /// Detaches the handlers attached in the _Grid setter. It needs the grid still set, so it
        /// returns silently once _Grid is null; the timer Tick is detached separately in Dispose.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            if (_Grid == null) { return; }
            _Grid.MouseMove -= _Grid_MouseMove;
            _Grid.MouseDown -= _Grid_MouseDown;
            _Grid.MouseLeave -= _Grid_MouseLeave;
            _Grid.DragOver -= _Grid_DragOver;
            _Grid.DragDrop -= _Grid_DragDrop;
            _Grid.GiveFeedback -= _Grid_GiveFeedback;
            _Grid.QueryContinueDrag -= _Grid_QueryContinueDrag;
            _Grid.DragEnter -= _Grid_DragEnter;
            _Grid.KeyDown -= _Grid_KeyDown;

            _Grid._PaintHeaders -= _Grid__PaintHeaders;
        }

        /// <summary>
        /// Constructor para LineaOrdenable.
        /// Inicializa y configura las opciones del menú.
        /// </summary>
        public LineaOrdenable()
        {
            this.toolStripItemSubirLinea.Name = "SubirLinea";
            this.toolStripItemSubirLinea.Text = "Subir línea";
            this.toolStripItemSubirLinea.ShortcutKeyDisplayString = "Alt+Flecha arriba";
            this.toolStripItemSubirLinea.Click += (sender, args) => { MenuStripLinea_Accion("SubirLinea"); };
            menuStripLinea.Items.Add(this.toolStripItemSubirLinea);

            this.toolStripItemBajarLinea.Name = "BajarLinea";
            this.toolStripItemBajarLinea.Text = "Bajar línea";
            this.toolStripItemBajarLinea.ShortcutKeyDisplayString = "Alt+Flecha abajo";
            this.toolStripItemBajarLinea.Click += (sender, args) => { MenuStripLinea_Accion("BajarLinea"); };
            menuStripLinea.Items.Add(this.toolStripItemBajarLinea);

            System.Windows.Forms.ToolStripSeparator toolStripSeparatorMoverLinea = new ToolStripSeparator();
            menuStripLinea.Items.Add(toolStripSeparatorMoverLinea);

            this.toolStripItemMoverPrincipio.Name = "MoverPrincipio";
            this.toolStripItemMoverPrincipio.Text = "Mover al principio";
            this.toolStripItemMoverPrincipio.ShortcutKeyDisplayString = "Shift+Alt+Flecha arriba";
            this.toolStripItemMoverPrincipio.Click += (sender, args) => { MenuStripLinea_Accion("MoverPrincipio"); };
            menuStripLinea.Items.Add(this.toolStripItemMoverPrincipio);

            this.toolStripItemMoverFinal.Name = "MoverFinal";
            this.toolStripItemMoverFinal.Text = "Mover al final";
            this.toolStripItemMoverFinal.ShortcutKeyDisplayString = "Shift+Alt+Flecha abajo";
            this.toolStripItemMoverFinal.Click += (sender, args) => { MenuStripLinea_Accion("MoverFinal"); };
            menuStripLinea.Items.Add(this.toolStripItemMoverFinal);
        }

        /// <summary>
        /// Constructor de LineaOrdenable.
        /// Llama al constructor que inicializa el menú.
        /// </summary>
        public LineaOrdenable(Mantegrid mantegrid)
            : this()
        {
            // The handlers read mantegrid._ReadOnly without a null check, so when the
            // parameterless constructor is used, _Mantegrid must be assigned before grid events
            // arrive.
            _Mantegrid = mantegrid;
            _Grid = mantegrid._Grid;
        }

        private void _Grid_MouseLeave(object sender, EventArgs e)
        {
            meArgs = null;
        }

        private void _Grid__PaintHeaders(DataGridViewCellPaintingEventArgs e, float tnAngle)
        {
            Color colorFondoClaro = _Grid._ColorFondoClaro;
            Color colorFondoClaroBorde = _Grid._ColorFondoOscuro;

            if (!_Grid.Enabled)
            {
                colorFondoClaro = _Grid._ColorDisabled;
                colorFondoClaroBorde = _Grid._ColorDisabled;
            }
            else if (meArgs != null)
            {
                if (_Grid.TenimMouse(e.CellBounds, meArgs.Location.X, meArgs.Y))
                {
                    colorFondoClaro = _Grid._ColorFondoClaroMouseMove;
                    colorFondoClaroBorde = _Grid._ColorFondoOscuroMouseMove;

                    if (_Grid.buttonState == ButtonState.Pushed)
                    {
                        colorFondoClaro = _Grid._ColorFondoClaroMouseDown;
                        colorFondoClaroBorde = _Grid._ColorFondoOscuroMouseDown;
                    }
                }
            }
            // Only row-header cells (column -1) are handled here. Every such cell, including the
            // top-left corner (row -1), is marked Handled, so the grid's default header painting
            // is skipped for them.
            if (e.ColumnIndex == -1)
            {
                if (e.RowIndex > -1 && meArgs != null)
                {
                    // The up/down icon appears only in the row header under the pointer. It is
                    // centred in the cell: with a 10 px header and a 16 px icon the X offset is
                    // (10-16)/2 = -3, so the icon overhangs the header slightly on both sides.
                    if (_Grid.TenimMouse(e.CellBounds, meArgs.Location.X, meArgs.Y))
                    {
                        Image databaseButton = brinoria.images.Properties.Resources.icon_updown_16;
                        Bitmap newbb = new Bitmap(databaseButton);
                        newbb.MakeTransparent(_Grid._ColorTransparenteImagen);

                        Point pos = e.CellBounds.Location;
                        pos.X += (e.CellBounds.Width - databaseButton.Size.Width) / 2;
                        pos.Y += (e.CellBounds.Height - databaseButton.Size.Height) / 2;
                        e.Graphics.DrawImage(newbb, pos);
                    }
                }
                e.Handled = true;
            }
        }

        private void TimerRetard_Tick(object sender, EventArgs e)
        {
            FerTimer = true;
            if (TimerRetard.Interval > 90)
            {
                TimerRetard.Interval -= 30;
            }
        }

        /// <summary>
        /// Alt+Down moves the current line down one row and Alt+Shift+Down moves it to the end; Up
        /// does the reverse. The index checks stop a move past the first or last row. Setting
        /// Handled keeps the grid from also moving the selection.
        /// </summary>
        private void _Grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (mantegrid._ReadOnly) { return; }
            if (_Grid.CurrentRow != null)
            {
                // The bound item must implement ILineaOrdenable, because this direct cast throws
                // otherwise.
                brinoria.interficies.ILineaOrdenable linea = (brinoria.interficies.ILineaOrdenable)_Grid.CurrentRow.DataBoundItem;
                if (e.Alt && EsLineaMovible())
                {
                    if (e.KeyCode == Keys.Down && _Grid.CurrentRow.Index < _Grid.Rows.Count - 1)
                    {
                        e.Handled = true;
                        LineaBajar(linea, e.Shift);
                    }
                    if (e.KeyCode == Keys.Up && _Grid.CurrentRow.Index > 0)
                    {
                        e.Handled = true;
                        LineaSubir(linea, e.Shift);
                    }
                }
            }
        }

        private void _Grid_MouseDown(object sender, MouseEventArgs e)
        {
            if (mantegrid._ReadOnly) { return; }
            dropping = false;
            canceldragdrop = false;
            rowIndexFromMouseDown = _Grid.HitTest(e.X, e.Y).RowIndex;
            // Only a press on the row header (column -1) of an actual row starts a drag or opens
            // the menu; a press in the cells clears the drag box instead.
            if (rowIndexFromMouseDown != -1 && (_Grid.HitTest(e.X, e.Y).ColumnIndex == -1))
            {
                if (e.Button == MouseButtons.Left)
                {
                    CursorClip = Cursor.Clip;
                    CursorPosition = Cursor.Position;

                    TimerRetard.Interval = timerInterval;
                    // Guarda el posible inicio del rectángulo de arrastrar
                    Size dragSize = SystemInformation.DragSize;
                    // For example, with a 4x4 DragSize a click at (5,40) gives the box (3,38) to
                    // (7,42); a drag begins as soon as the mouse leaves it.
                    dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
                }
                else
                {
                    //Prepara el ContextMenu
                    toolStripItemSubirLinea.Enabled = (rowIndexFromMouseDown > 0);
                    // Menu items are enabled by position: the first row cannot go up and the last
                    // row cannot go down.
                    toolStripItemMoverPrincipio.Enabled = (rowIndexFromMouseDown > 0);
                    toolStripItemBajarLinea.Enabled = (rowIndexFromMouseDown < _Grid.Rows.Count - 1);
                    toolStripItemMoverFinal.Enabled = (rowIndexFromMouseDown < _Grid.Rows.Count - 1);

                    // Selecciona la fila que ha pulsado el botón derecho
                    _Grid.CurrentCell = _Grid.Rows[rowIndexFromMouseDown].Cells[_Grid.CurrentCell.ColumnIndex];
                    _Grid.Rows[rowIndexFromMouseDown].Selected = true;

                    // The current row was just set to the clicked row, so this checks whether the
                    // clicked line itself can move; if it cannot, the row stays selected but no
                    // menu appears.
                    if (!EsLineaMovible()) { return; }
                    menuStripLinea.Show(System.Windows.Forms.Cursor.Position);
                }
            }
            else
            {
                // Si se ha pulsado fuera de la cabecera de fila no hay rectángulo de arrastrar.
                dragBoxFromMouseDown = Rectangle.Empty;
            }
        }

        private void _Grid_MouseMove(object sender, MouseEventArgs e)
        {
            // Stored even in read-only mode, because header painting uses it too.
            meArgs = e;
            if ((rowIndexFromMouseDown != -1) && ((e.Button & MouseButtons.Left) == MouseButtons.Left))
            {
                if (mantegrid._ReadOnly) { return; }
                // Comprueba si se ha salido de la zona en la que se había pulsado el botón izquierdo
                // Si se ha movido realiza el drag & drop
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    if (!EsLineaMovible()) { return; }
                    // The DataGridViewRow itself is the drag data; DragDrop retrieves it by its
                    // type.
                    _Grid.DoDragDrop(_Grid.Rows[rowIndexFromMouseDown], DragDropEffects.Move);
                }
            }
        }

        private void _Grid_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Turning off the default cursors keeps the row-image cursor that DragEnter created.
            e.UseDefaultCursors = false;
        }

        private void _Grid_DragEnter(object sender, DragEventArgs e)
        {
            if (rowIndexFromMouseDown == -1) { return; }
            if (dropping) { return; }

            CursorClip = Cursor.Clip;
            CursorPosition = Cursor.Position;
            CursorCurrent = Cursor.Current;
            dropping = true;
            Bitmap bmp = null;
            // The captured image of the current row becomes the drag cursor. If the visible row is
            // too small to capture, the cursor is not replaced and the effect is set to None here.
            bmp = CaptureCurrentRow();
            if (bmp != null)
            {
                // Hotspot at the middle of the row header and half the image height; with a 10 px
                // header that is x = 1 + 5 = 6.
                Cursor.Current = _Grid.CreateCursor(bmp, 1 + (_Grid.RowHeadersWidth / 2), bmp.Height / 2);
            }
            if (bmp == null)
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void _Grid_DragOver(object sender, DragEventArgs e)
        {
            if (rowIndexFromMouseDown == -1) { return; }
            if (canceldragdrop) { return; }

            e.Effect = DragDropEffects.Move;

            // Clips the pointer to the grid area below the column headers and pins it to the
            // middle of the row header, so during a drag it can move only vertically and always
            // stays over a row header.
            Point locationOnFormGrid = _Grid.PointToScreen(Point.Empty);
            locationOnFormGrid.Y += _Grid.ColumnHeadersHeight;
            locationOnFormGrid.X += 2;
            Size sizeOnFormGrid = _Grid.Size;
            sizeOnFormGrid.Height -= _Grid.ColumnHeadersHeight;
            sizeOnFormGrid.Width -= 2;
            Cursor.Position = new Point(locationOnFormGrid.X + (_Grid.RowHeadersWidth / 2), Cursor.Position.Y);
            Cursor.Clip = new Rectangle(locationOnFormGrid, sizeOnFormGrid);
            dropping = true;
            // Scrolls at most once per timer tick. e.Y is in screen coordinates. For a grid at
            // screen Y 100, 300 px high, with 20 px headers, it scrolls down when e.Y > 390 (the
            // clip ends at 400) and up when e.Y < 122 (the clip starts at 120).
            if (FerTimer)
            {
                FerTimer = false;
                locationOnFormGrid = _Grid.PointToScreen(Point.Empty);
                if (e.Y - (_Grid.ColumnHeadersHeight / 2) > locationOnFormGrid.Y + sizeOnFormGrid.Height)
                {
                    _Grid.FirstDisplayedScrollingRowIndex += 1;
                }
                if (e.Y < _Grid.ColumnHeadersHeight + locationOnFormGrid.Y + 2)
                {
                    if (_Grid.FirstDisplayedScrollingRowIndex > 0)
                    {
                        _Grid.FirstDisplayedScrollingRowIndex -= 1;
                    }
                }
            }
        }

        private void _Grid_DragDrop(object sender, DragEventArgs e)
        {
            if (rowIndexFromMouseDown == -1) { return; }
            if (canceldragdrop)
            {
                Cursor.Clip = CursorClip;
                Cursor.Position = new Point(CursorPosition.X, Cursor.Position.Y);
                return;
            }

            // The drop point arrives in screen coordinates, so it is converted to client
            // coordinates before hit-testing; a drop that hits no row gives -1, which LineaMover
            // ignores.
            Point clientPoint = _Grid.PointToClient(new Point(e.X, e.Y));
            rowIndexOfItemUnderMouseToDrop = _Grid.HitTest(clientPoint.X, clientPoint.Y).RowIndex;
            Cursor.Clip = CursorClip;
            // Releases the clip and puts the pointer back at the X it had before the drag while
            // keeping its current Y; the saved cursor is restored as well.
            Cursor.Position = new Point(CursorPosition.X, Cursor.Position.Y);
            Cursor.Current = CursorCurrent;
            dropping = false;
            if (e.Effect == DragDropEffects.Move)
            {
                DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                if (rowToMove != null)
                    LineaMover(rowToMove, rowIndexOfItemUnderMouseToDrop);
            }
        }

        private void _Grid_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Escape cancels the drag and sets canceldragdrop so that later DragOver and DragDrop
            // calls do nothing. The cursor is restored at once, because DragDrop may not run after
            // a cancel.
            if (e.EscapePressed == true)
            {
                canceldragdrop = true;
                e.Action = DragAction.Cancel;
                if (rowIndexFromMouseDown > -1)
                {
                    Cursor.Clip = CursorClip;
                    Cursor.Position = new Point(CursorPosition.X, Cursor.Position.Y);
                    Cursor.Current = CursorCurrent;
                }
            }
        }

        /// <summary>
        /// Realiza la acción determinada por el menú
        /// </summary>
        /// <param name="accion">Acción a realizar</param>
        private void MenuStripLinea_Accion(string accion)
        {
            // Acts on the row recorded at the right-click, which MouseDown has also made the
            // current row; each menu name maps to a one-step move or, with the flag set, a move to
            // the start or end.
            if (rowIndexFromMouseDown > -1)
            {
                brinoria.interficies.ILineaOrdenable linea = (brinoria.interficies.ILineaOrdenable)_Grid.Rows[rowIndexFromMouseDown].DataBoundItem;
                switch (accion)
                {
                    case "SubirLinea":
                        LineaSubir(linea);
                        break;
                    case "BajarLinea":
                        LineaBajar(linea);
                        break;
                    case "MoverPrincipio":
                        LineaSubir(linea, true);
                        break;
                    case "MoverFinal":
                        LineaBajar(linea, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Comprueba si la línea actual se puede mover
        /// </summary>
        private bool EsLineaMovible()
        {
            // False when there is no current row or the row has no bound item; otherwise the line
            // itself decides through _EsLineaMovible.
            bool esLineaMovible = false;
            if (_Grid.CurrentRow != null)
            {
                brinoria.interficies.ILineaOrdenable linea = (brinoria.interficies.ILineaOrdenable)_Grid.CurrentRow.DataBoundItem;
                if (linea != null)
                {
                    esLineaMovible = linea._EsLineaMovible();
                }
            }
            return esLineaMovible;
        }

        /// <summary>
        /// Baja la línea pasada por parámetro
        /// </summary>
        /// <param name="lineaToMove">Línea a bajar</param>
        /// <param name="final">True si mueve al final</param>
        private void LineaBajar(brinoria.interficies.ILineaOrdenable lineaToMove, bool final = false)
        {
            // Callers have already checked that the row is not the last one. The row is reselected
            // only when the line reports it actually moved, so a refused move leaves the selection
            // unchanged.
            bool lineaMovida = false;
            if (lineaToMove != null)
            {
                if (final)
                {
                    lineaMovida = lineaToMove._LineaFinal();
                }
                else
                {
                    lineaMovida = lineaToMove._LineaBajar();
                }
            }
            if (lineaMovida) { SelectMovedRow(lineaToMove); }
        }

        /// <summary>
        /// Sube la línea pasada por parámetro
        /// </summary>
        /// <param name="lineaToMove">Línea a subir</param>
        /// <param name="principio">True si mueve al principio</param>
        private void LineaSubir(brinoria.interficies.ILineaOrdenable lineaToMove, bool principio = false)
        {
            // Mirror of LineaBajar: the flag selects a move to the first position instead of one
            // step up, and the row is reselected only on success.
            bool lineaMovida = false;
            if (lineaToMove != null)
            {
                if (principio)
                {
                    lineaMovida = lineaToMove._LineaPrincipio();
                }
                else
                {
                    lineaMovida = lineaToMove._LineaSubir();
                }
            }
            if (lineaMovida) { SelectMovedRow(lineaToMove); }
        }

        /// <summary>
        /// Mueve la línea pasada por parámetro hasta la posición deseada.
        /// </summary>
        /// <param name="rowToMove">Row a mover</param>
        /// <param name="rowIndexDestino">Índice del Row de destino</param>
        private void LineaMover(DataGridViewRow rowToMove, int rowIndexDestino)
        {
            brinoria.interficies.ILineaOrdenable lineaToMove = (brinoria.interficies.ILineaOrdenable)rowToMove.DataBoundItem;
            // A drop outside any row (-1) or back onto the dragged row changes nothing.
            if (rowIndexDestino == -1 || rowIndexDestino == rowToMove.Index) { return; }

            if (lineaToMove._LineaMover(rowIndexDestino))
                SelectMovedRow(lineaToMove);
        }

        /// <summary>
        /// Selecciona un Row por el valor del DataBoundItem
        /// </summary>
        /// <param name="linea">Valor de DataBoundItem a buscar</param>
        private void SelectMovedRow(brinoria.interficies.ILineaOrdenable linea)
        {
            // Busca el Row con el valor del DataBoundItem
            foreach (DataGridViewRow item in _Grid.Rows)
            {
                // Rows are located by their bound item because a move changes the item's row
                // index. The current column is kept, so the caret stays in the same column on the
                // new row.
                if (object.Equals(linea, item.DataBoundItem))
                {
                    // Cuando lo encuentra lo selecciona
                    _Grid.CurrentCell = _Grid.Rows[item.Index].Cells[_Grid.CurrentCell.ColumnIndex];
                    _Grid.Rows[item.Index].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Renders the whole client area into a temporary bitmap and copies only the current row's
        /// rectangle, drawn at 0.8 alpha through the ColorMatrix (Matrix33 scales alpha). It
        /// returns null when the row is less than 6 px in either dimension; the caller owns the
        /// returned bitmap.
        /// </summary>
        private Bitmap CaptureCurrentRow()
        {
            Bitmap bmp;
            Size clientSize = _Grid.ClientSize;
            int indexcurrentRow = _Grid.CurrentRow.Index;
            Rectangle rowBounds = _Grid.GetRowDisplayRectangle(indexcurrentRow, false);
            if (rowBounds.Height < 6 || rowBounds.Width < 6) { return null; }
            using (Bitmap gridImage = new Bitmap(clientSize.Width, clientSize.Height))
            {
                bmp = new Bitmap(rowBounds.Width, rowBounds.Height);
                _Grid.DrawToBitmap(gridImage, new Rectangle(Point.Empty, clientSize));
                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix { Matrix33 = 0.8f };
                    System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
                    ia.SetColorMatrix(cm, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                    gr.DrawImage(gridImage, new Rectangle(Point.Empty, rowBounds.Size), rowBounds.X, rowBounds.Y, rowBounds.Width, rowBounds.Height, GraphicsUnit.Pixel, ia);
                }
            }
            return bmp;
        }

        public void Dispose()
        {
            // Must run before _Grid is set to null, because CancelarSuscripcionEventos does
            // nothing without a grid.
            CancelarSuscripcionEventos();

            if (this.TimerRetard != null)
            {
                // The timer is stopped and its Tick handler detached before it is disposed;
                // setting it to null makes a second Dispose skip this block.
                this.TimerRetard.Stop();
                this.TimerRetard.Tick -= TimerRetard_Tick;
                this.TimerRetard.Dispose();
                this.TimerRetard = null;
            }

            _Mantegrid = null;

            _Grid = null;
        }
    }
}
