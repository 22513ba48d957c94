/*
 * Adds drag-and-drop column reordering to an ewgrid, and paints a swap icon on the header under
 * the mouse. A left press on the inner part of a movable header records the column, and once the
 * pointer leaves the system drag box, DoDragDrop starts with that column index as the data. While
 * the drag runs, the cursor is built from an image of the column and pinned to the header row. A
 * timer paces auto-scrolling, and the target column is outlined in green. On drop, the source
 * column takes the target's display index. The handlers share columnIndexFromMouseDown, meArgs,
 * canceldragdrop, FerTimer and the saved cursor state, so _Grid must be assigned before any of
 * this runs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.images;
using System.Drawing.Drawing2D;

namespace brinoria.objetos
{  public struct ScrollMove
   {
       /// <summary>
       /// Pairs the sender and the ScrollEventArgs of a scroll event into one value.
       /// </summary>
       public object sender { get; set; }
       public System.Windows.Forms.ScrollEventArgs e { get; set; }
       /// <summary>
       /// Copies both arguments as given; null values are stored without checks.
       /// </summary>
       public ScrollMove(object toSender, ScrollEventArgs toArgumentos)
       {
           this.sender = toSender;
           this.e = toArgumentos;
       }

   }
   public class ScrollMoveUnknownException: Exception
   {
       /// <summary>
       /// The internal constructor means only code in this assembly can create and throw this
       /// exception.
       /// </summary>
       internal ScrollMoveUnknownException()
       {}

   }
   /// <summary>
   /// Holds all drag state for one grid; the grid's events are wired in the _Grid setter and
   /// unwired in Dispose(bool).
   /// </summary>
   public class ColumnasOrdenables
   {
        #region Variables
           /// <summary>
           /// Drag threshold box centred on the press point; Rectangle.Empty means no drag may
           /// start from the current press.
           /// </summary>
           private Rectangle dragBoxFromMouseDown;
            /// <summary>
            /// Source column of the drag, or -1 when the press was not on a movable header; most
            /// handlers return early on -1.
            /// </summary>
            private int columnIndexFromMouseDown;
            private int columnIndexOfItemUnderMouseToDrop;
           /// <summary>
           /// Clip and position saved before the drag confines the cursor, so RestoreCursor can put
           /// them back.
           /// </summary>
           System.Drawing.Rectangle CursorClip;
           System.Drawing.Point CursorPosition;
           private System.Windows.Forms.Cursor CursorCurrent;
           private System.Windows.Forms.Cursor CursorDragDrop;
           private System.Windows.Forms.Cursor CursorNoDrop = Cursors.No;
           /// <summary>
           /// Last mouse-move arguments over the grid, read by the header painter for hover
           /// effects; null after the mouse leaves.
           /// </summary>
           MouseEventArgs meArgs;
           private ewgrid grid;
           Timer TimerRetard = new Timer();
           /// <summary>
           /// Gate for auto-scrolling in DragOver: the timer sets it, and DragOver clears it after
           /// one scroll step, so scrolling happens at most once per tick.
           /// </summary>
           private bool FerTimer = true;
           /// <summary>
           /// Set when Escape cancels the drag; DragOver and DragDrop then do nothing until the
           /// next MouseDown clears it.
           /// </summary>
           private bool canceldragdrop = false;
           private bool _disposedValue;
           /// <summary>
           /// Starting timer interval in milliseconds; MouseDown resets to it, and each tick
           /// shortens the interval down to 90.
           /// </summary>
           private int timerInterval = 300;
            public ewgrid _Grid
            {
                set
                {
                    
                    grid = value;
                    // AllowDrop must be true, or the grid raises none of the DragEnter, DragOver
                    // and DragDrop events handled here.
                    _Grid.AllowDrop = true;
                    SubscripcionEventosGrid();
                    TimerRetard.Tick += new System.EventHandler(TimerRetard_Tick);
                    TimerRetard.Interval = timerInterval;
                    TimerRetard.Enabled = true;

                    // The timer runs for the life of this object, not only during drags; FerTimer
                    // simply goes unused between drags.
                    TimerRetard.Start();        
                }
                get { return grid; }
            }
            /// <summary>
            /// Hooks every handler of this class to the grid, including the custom _PaintHeaders
            /// event that draws the move icon.
            /// </summary>
            private void SubscripcionEventosGrid() 
            {
                _Grid.MouseMove += new MouseEventHandler(_Grid_MouseMove);
                _Grid.MouseDown += new MouseEventHandler(_Grid_MouseDown);
                _Grid.MouseLeave += new EventHandler(_Grid_MouseLeave);
                _Grid.MouseUp += new MouseEventHandler(_Grid_MouseUp);
                _Grid.DragOver += new DragEventHandler(_Grid_DragOver);
                _Grid.DragDrop += new DragEventHandler(_Grid_DragDrop);
                _Grid.GiveFeedback += new GiveFeedbackEventHandler(_Grid_GiveFeedback);
                _Grid.QueryContinueDrag += new QueryContinueDragEventHandler(_Grid_QueryContinueDrag);
                _Grid.DragEnter += new DragEventHandler(_Grid_DragEnter);
                _Grid._PaintHeaders += new brinoria.objetos.ewgridBase._PaintHeaders_Handler(_Grid__PaintHeaders);

            }
            /// <summary>
            /// Mirror of SubscripcionEventosGrid; a new delegate over the same instance method
            /// compares equal, so -= removes the handler added earlier.
            /// </summary>
            private void CancelarSubscripcionEventosGrid()
            {
                _Grid.MouseMove -= new MouseEventHandler(_Grid_MouseMove);
                _Grid.MouseDown -= new MouseEventHandler(_Grid_MouseDown);
                _Grid.MouseLeave -= new EventHandler(_Grid_MouseLeave);
                _Grid.MouseUp -= new MouseEventHandler(_Grid_MouseUp);
                _Grid.DragOver -= new DragEventHandler(_Grid_DragOver);
                _Grid.DragDrop -= new DragEventHandler(_Grid_DragDrop);
                _Grid.GiveFeedback -= new GiveFeedbackEventHandler(_Grid_GiveFeedback);
                _Grid.QueryContinueDrag -= new QueryContinueDragEventHandler(_Grid_QueryContinueDrag);
                _Grid.DragEnter -= new DragEventHandler(_Grid_DragEnter);
                _Grid._PaintHeaders -= new brinoria.objetos.ewgridBase._PaintHeaders_Handler(_Grid__PaintHeaders);

            }
        #endregion
        #region Constructors
            public ColumnasOrdenables()
            {
            }

            /// <summary>
            /// Assigning through the property, not the field, triggers the event wiring and starts
            /// the timer.
            /// </summary>
            public ColumnasOrdenables(ewgrid oewgrid) : this()
            {
                _Grid = oewgrid;
            }

            /// <summary>
            /// Runs once: _disposedValue stops a second call. Unsubscribing happens before grid is
            /// nulled, because CancelarSubscripcionEventosGrid reads _Grid.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (_disposedValue)
                    return;

                if (disposing)
                {
                    CancelarSubscripcionEventosGrid();
                    grid = null;
                    if (TimerRetard != null)
                    {
                        // The Tick handler is detached and the timer stopped before disposal, so
                        // no tick can reach TimerRetard_Tick after the field is nulled.
                        TimerRetard.Tick -= new System.EventHandler(TimerRetard_Tick);
                        TimerRetard.Stop();
                        TimerRetard.Dispose();
                        TimerRetard = null;
                    }
                }
                _disposedValue = true;
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        #endregion
        #region Subscripció a Events
            
            /// <summary>
            /// Clearing meArgs removes the hover highlight and icon on the next header repaint.
            /// </summary>
            private void _Grid_MouseLeave(object sender, EventArgs e)
            {
                meArgs = null;
            }
            private void _Grid_MouseUp(object sender, MouseEventArgs e)
            {
           

            }
        #endregion
        #region Procediments Propis
           /// <summary>
           /// Icon drawn at the right edge of a header to show the column can be moved.
           /// </summary>
           private System.Drawing.Image ImageMove = brinoria.images.Properties.Resources.icon_leftright_16;

            /// <summary>
            /// Paints the header background as a vertical gradient, then overlays the move icon
            /// when the mouse is inside the header's grip area. Frozen columns and
            /// IDataGridViewColumn columns with _NoMover get nothing drawn here.
            /// </summary>
            private void _Grid__PaintHeaders(DataGridViewCellPaintingEventArgs e, float tnAngle) 
            {
                
                if (e.ColumnIndex > -1)
                {
                    if (_Grid.Columns[e.ColumnIndex].Frozen || _Grid.Columns[e.ColumnIndex] is IDataGridViewColumn)
                    {
                        if (_Grid.Columns[e.ColumnIndex].Frozen || ((IDataGridViewColumn)_Grid.Columns[e.ColumnIndex])._NoMover)
                            return;
                    }
                }
                // Colour choice: disabled colours win; otherwise hover colours apply when meArgs
                // lies in the cell. A pushed button uses the mouse-down pair with light and dark
                // swapped.
                Color ColorClaro= _Grid._ColorFondoClaro;
                Color ColorOscuro =_Grid._ColorFondoOscuro;
                if (!_Grid.Enabled)
                {
                    ColorClaro= _Grid._ColorDisabled;
                    ColorOscuro = _Grid._ColorDisabled;
                }
                else if (meArgs != null)
                {
                    if (_Grid.TenimMouse(e.CellBounds, meArgs.Location.X, meArgs.Y))
                    {
                        ColorClaro = _Grid._ColorFondoClaroMouseMove;
                        ColorOscuro = _Grid._ColorFondoOscuroMouseMove;
                        if (_Grid.buttonState == System.Windows.Forms.ButtonState.Pushed)
                        {
                            ColorOscuro = _Grid._ColorFondoClaroMouseDown;
                            ColorClaro= _Grid._ColorFondoOscuroMouseDown;
                        }
                    }
                }
                // An angle of 90 degrees makes the gradient run from top to bottom of the cell.
                Brush backBrush = new LinearGradientBrush(e.CellBounds,ColorClaro,ColorOscuro ,90.0F, true);
                Rectangle rectangle = e.CellBounds;
                // The grip area is the header cell inset 5 px on each side, used only for columns
                // wider than 20 px. For example, a cell at X=50 with width 80 gives X=55 and width
                // 70. MouseDown uses the same inset.
                if (rectangle.Width > 20 && e.RowIndex == -1 && e.ColumnIndex>-1)
                {
                    rectangle.X += 5;
                    rectangle.Width -= 10;
                    if(meArgs!=null)                   
                        if (_Grid.TenimMouse(rectangle, meArgs.Location.X, meArgs.Y)) 
                        {
                            //Mostrar la imatge Del cursor de moure columnes (intercanvi)
                            System.Drawing.Bitmap bitmap = new Bitmap(ImageMove);
                            // Pixels of _ColorTransparenteImagen in the icon copy become
                            // transparent, so the filled background shows through.
                            bitmap.MakeTransparent(_Grid._ColorTransparenteImagen);
                             var d = e.CellBounds.Location; 
                              // Right-aligns the icon 2 px from the cell edge and centres it
                              // vertically. A 100x24 cell at the origin with a 16x16 icon gives d
                              // = (82, 4).
                              d.X = d.X+ (e.CellBounds.Width - ImageMove.Size.Width-2);
                              d.Y = d.Y+ (e.CellBounds.Height - ImageMove.Size.Height)/2;


                              //omplir primer el Fons del color opportú
                              var ra = new System.Drawing.Point(d.X-2, e.CellBounds.Top+1);
                              // Repaints a strip 2 px wider than the icon and 1 px inside the top
                              // and bottom edges, here X=80, Y=1, size 18x22, so the icon sits on
                              // fresh gradient.
                              Rectangle rectangle2 = new System.Drawing.Rectangle(ra, new Size(ImageMove.Size.Width +2,e.CellBounds.Height-2 ));
                              e.Graphics.FillRectangle(backBrush, rectangle2);
                              //dibuixar la imatge
                             e.Graphics.DrawImage(bitmap, d);
                        }
                }
            }
            /// <summary>
            /// Column last outlined in green during DragOver, or -1; it is invalidated when the
            /// pointer moves to another column, which erases the old outline.
            /// </summary>
            private int indexcolInvalidate = -1;
        #endregion
        #region Events propis
           /// <summary>
           /// Re-arms the auto-scroll gate and speeds it up by 30 ms per tick while above 90. From
           /// 300 the interval goes 270, 240 and so on down to 90, where it stays.
           /// </summary>
           private void TimerRetard_Tick(object sender, EventArgs e)
            {
                FerTimer = true;
                if (TimerRetard.Interval > 90) TimerRetard.Interval -= 30;
                
            }

            /// <summary>
            /// Decides whether this press may start a column drag. Only a left press inside the
            /// header's grip area, on a column that is not frozen or _NoMover and is wider than 20
            /// px, gets a drag box; every other case leaves Rectangle.Empty.
            /// </summary>
            private void _Grid_MouseDown(object sender, MouseEventArgs e)
            {
                
                
                bool fok = false;
                // Resets the dropping flag and a previous Escape cancel, so each press starts a
                // fresh drag.
                _Grid._Dropping = false;
                canceldragdrop = false;
                this.columnIndexFromMouseDown = this._Grid.HitTest(e.X, e.Y).ColumnIndex;
                if ((this.columnIndexFromMouseDown != -1) && (_Grid.HitTest(e.X, e.Y).RowIndex == -1))
                {
                    if (_Grid.Columns[columnIndexFromMouseDown].Frozen || _Grid.Columns[columnIndexFromMouseDown] is IDataGridViewColumn)
                    {
                        if (_Grid.Columns[columnIndexFromMouseDown].Frozen || ((IDataGridViewColumn)_Grid.Columns[columnIndexFromMouseDown])._NoMover) {
                            // -1 here makes MouseMove, DragEnter, DragOver and DragDrop ignore the
                            // rest of this gesture.
                            columnIndexFromMouseDown = -1;
                            return;

                        }
                    }
                    if (_Grid.Columns[columnIndexFromMouseDown].Width > 20)
                    {
                        DataGridView.HitTestInfo info = this._Grid.HitTest(e.X, e.Y);
                        Rectangle rectangle = default(Rectangle);
                        rectangle.X = info.ColumnX + 5;
                        rectangle.Y = info.RowY;
                        rectangle.Width = _Grid.Columns[columnIndexFromMouseDown].Width - 10;
                        rectangle.Height = _Grid.ColumnHeadersHeight;
                        if (_Grid.TenimMouse(rectangle, e.X, e.Y) && e.Button == MouseButtons.Left)
                        {
                            this.CursorClip = System.Windows.Forms.Cursor.Clip;
                            this.CursorPosition = System.Windows.Forms.Cursor.Position;
                            // Auto-scroll starts slow again for each new drag.
                            TimerRetard.Interval = timerInterval;
                            Size size = SystemInformation.DragSize;
                            // Box of SystemInformation.DragSize centred on the press. With a 4x4
                            // size and a press at (100,10) it is (98,8,4,4), and the drag begins
                            // once the pointer leaves it.
                            this.dragBoxFromMouseDown = new Rectangle(new Point(e.X - (size.Width / 2), e.Y - (size.Height / 2)), size);
                            fok = true;
                        }
                    }

                }
                if (!fok)
                    this.dragBoxFromMouseDown = Rectangle.Empty;
            }
            private void _Grid_MouseMove(object sender, MouseEventArgs e)
            {
                
                // meArgs is only refreshed while a source column is set, so hover painting follows
                // the last accepted press.
                if (columnIndexFromMouseDown == -1) return;

                meArgs = e;
                if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (dragBoxFromMouseDown != Rectangle.Empty))
                {
                    if (!this.dragBoxFromMouseDown.Contains(e.X, e.Y))
                    {
                        // The payload is the boxed int column index; DragDrop reads it back with
                        // GetData(typeof(int)). DoDragDrop blocks until the drag ends.
                        this._Grid.DoDragDrop(this.columnIndexFromMouseDown, DragDropEffects.Move);
                    }
                }
            }
            private void _Grid_GiveFeedback(object sender, GiveFeedbackEventArgs e)
            {
                // Turning off the default cursors lets DragEnter and DragOver set Cursor.Current
                // to the column image or the No cursor.
                e.UseDefaultCursors = false;
            }

            /// <summary>
            /// Runs once per drag, because _Dropping is set here and checked first. It saves the
            /// cursor state for RestoreCursor and replaces the cursor with an image of the dragged
            /// column.
            /// </summary>
            private void _Grid_DragEnter(object sender, DragEventArgs e)
            {   
                if (columnIndexFromMouseDown == -1) return;

                                
                if (_Grid._Dropping) return;
                this.CursorClip = System.Windows.Forms.Cursor.Clip;
                this.CursorPosition = System.Windows.Forms.Cursor.Position;
                this.CursorCurrent = Cursor.Current;
                _Grid._Dropping = true;
                Bitmap capturedImage = null;
                capturedImage = CaptureCurrentColumn(columnIndexFromMouseDown);
                if (capturedImage != null)
                {
                    
                    // DragEventArgs coordinates are in screen space and are converted to client
                    // space before hit testing.
                    Point DraggedObjectImageEntryPoint = _Grid.PointToClient(new Point(e.X, e.Y));
                    DataGridView.HitTestInfo DraggedObjectImagePoint_HitTestInfo = _Grid.HitTest(DraggedObjectImageEntryPoint.X, DraggedObjectImageEntryPoint.Y);
                    // Hotspot X is the pointer's offset inside the column it is over, so the image
                    // keeps its grip point; hotspot Y is the middle of the header row.
                    int X_CantearPosicion = DraggedObjectImageEntryPoint.X - DraggedObjectImagePoint_HitTestInfo.ColumnX;
                    int Y_CantearPosicion = 1 + _Grid.ColumnHeadersHeight / 2;
                    
                    this.CursorDragDrop = _Grid.CreateCursor(capturedImage, X_CantearPosicion, Y_CantearPosicion);
                    
                    Cursor.Current = this.CursorDragDrop;
                }

                // A null capture means the column is too small or not displayed, and the drag is
                // refused.
                if (capturedImage == null)
                    e.Effect = DragDropEffects.None;
            }
            /// <summary>
            /// Each call keeps the cursor in the header row. When the timer allows it, the call
            /// scrolls one column toward the edge being pushed, then outlines the column under the
            /// pointer as the drop target.
            /// </summary>
            private void _Grid_DragOver(object sender, DragEventArgs e)
            {                
                if (columnIndexFromMouseDown == -1)  return;                    

                if (canceldragdrop) return;
                
                e.Effect = DragDropEffects.Move;

                // Limitar superferfice del cursos para que no se mueva fuera
                 Point PantaActual;
                 // The clip rectangle starts 2 px below the grid's top and to the right of the row
                 // headers, and its size is reduced by the same amounts.
                 PantaActual = _Grid.PointToScreen(Point.Empty);
                 PantaActual.Y +=2;
                 PantaActual.X +=_Grid.RowHeadersWidth;
                 Size TamanyoGrid = _Grid.Size;
                 //descontar control del resta del grrid  
                 TamanyoGrid.Height -= 2;
                 TamanyoGrid.Width -= _Grid.RowHeadersWidth;
                // Pins the cursor's Y to the middle of the header row; X stays as it is.
                Cursor.Position = new Point(System.Windows.Forms.Cursor.Position.X, PantaActual.Y + _Grid.ColumnHeadersHeight / 2);
                Cursor.Clip = new Rectangle(PantaActual, TamanyoGrid);
                    
                    _Grid._Dropping = true;
                
                if (this.FerTimer == true)
                {
                    this.FerTimer = false;
                    PantaActual = _Grid.PointToScreen(Point.Empty);
                    int xPos = e.X;
                    if (this._Grid.RowHeadersVisible)
                    {
                        xPos -= this._Grid.RowHeadersWidth / 2;
                    }
                    int iWidthFrozen = 0;
                    // Total width of frozen columns; frozen columns never scroll, so pushing
                    // against the left edge means entering this band.
                    foreach (DataGridViewColumn Col in _Grid.Columns)
                        if (Col.Frozen) iWidthFrozen += Col.Width;

                    // Past the right edge, scrolling continues only while the last visible column
                    // is not yet displayed. The first visible column after the current first
                    // scrolling one becomes the new first scrolling column.
                    if (xPos > (PantaActual.X + TamanyoGrid.Width))
                    {
                        DataGridViewColumn lastColumn = _Grid.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                        DataGridViewColumn lastDisplayColumn = _Grid.Columns.GetLastColumn(DataGridViewElementStates.Displayed, DataGridViewElementStates.None);
                        // DisplayIndexDe passes -1 through, so with no scrolling column the
                        // comparison still works.
                        if (lastColumn != lastDisplayColumn && lastColumn.DisplayIndex > DisplayIndexDe(_Grid.FirstDisplayedScrollingColumnIndex))
                        {
                            int column = DisplayIndexDe(_Grid.FirstDisplayedScrollingColumnIndex);
                         while (column < lastColumn.DisplayIndex)
                            {
                                column++;
                                 if (ColumnaPorDisplayIndex(column).Visible)
                                {
                                    _Grid.FirstDisplayedScrollingColumnIndex = ColumnaPorDisplayIndex(column).Index;
                                    break;
                                }
                            }
                        }
                    }
                    // Pointer within the row headers plus frozen width means scroll left. This
                    // loop walks display indexes downward, skips hidden columns, and stops at the
                    // first visible one or below the first non-frozen column.
                    if (e.X < (_Grid.RowHeadersWidth + PantaActual.X + iWidthFrozen+2))
                    {
                        // Passing Frozen as the excluded state limits both lookups to scrollable
                        // columns.
                        DataGridViewColumn firstColumn = _Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.Frozen);
                        DataGridViewColumn firstDisplayColumn = _Grid.Columns.GetFirstColumn(DataGridViewElementStates.Displayed, DataGridViewElementStates.Frozen);
                        if (firstColumn != firstDisplayColumn)
                        {
                            bool flag = false;
                            int num = DisplayIndexDe(_Grid.FirstDisplayedScrollingColumnIndex);
                            do
                            {
                                num--;
                                if (num < firstColumn.DisplayIndex)
                                {
                                    flag = true;
                                    break;
                                }
                                 if (ColumnaPorDisplayIndex(num).Visible)
                                {
                                    _Grid.FirstDisplayedScrollingColumnIndex = ColumnaPorDisplayIndex(num).Index;
                                    flag = true;
                                }
                            }
                            while (!flag);
                        }
                    }
                }
                Point PunteroMouseGrid = _Grid.PointToClient(new Point(e.X, e.Y));
                var hitTestInfo=_Grid.HitTest(PunteroMouseGrid.X, PunteroMouseGrid.Y);
                if (this.columnIndexFromMouseDown != -1)
                {
                    // Only a change of target column triggers invalidation, so the outline is not
                    // erased and redrawn on every DragOver.
                    if (indexcolInvalidate != hitTestInfo.ColumnIndex)
                    {
                        if (indexcolInvalidate !=-1)
                            _Grid.InvalidateColumn(indexcolInvalidate);
                        indexcolInvalidate = hitTestInfo.ColumnIndex ;
                    }
                    
                    if (hitTestInfo.ColumnIndex != -1)
                    {

                        if (_Grid.Columns[hitTestInfo.ColumnIndex].Frozen || _Grid.Columns[hitTestInfo.ColumnIndex] is IDataGridViewColumn)
                        {
                            // Frozen or _NoMover targets show the No cursor and get no outline;
                            // DragDrop checks the same rule again before moving anything.
                            if (_Grid.Columns[hitTestInfo.ColumnIndex].Frozen || ((IDataGridViewColumn)_Grid.Columns[hitTestInfo.ColumnIndex])._NoMover)
                            {
                                Cursor.Current = CursorNoDrop;
                                return;
                            }
                        }
                        Cursor.Current = CursorDragDrop;
                        e.Effect = DragDropEffects.Move;
                        if (hitTestInfo.ColumnIndex != columnIndexFromMouseDown)
                        {
                             // The outline covers the target column from the header down the full
                             // client height, inset by a few pixels. It is drawn straight onto the
                             // grid's Graphics, so it lasts only until that column repaints.
                             Rectangle rectangle = new Rectangle(hitTestInfo.ColumnX + 1, hitTestInfo.RowY + 2, _Grid.Columns[hitTestInfo.ColumnIndex].Width - 4, _Grid.ClientSize.Height - 4);
                        using (System.Drawing.Graphics g = _Grid.CreateGraphics())
                        using (System.Drawing.SolidBrush myBrush = new SolidBrush(ColorTranslator.FromHtml("#008200")))
                        using (System.Drawing.Pen myPen = new Pen(myBrush))
                        {
                        g.CompositingQuality = CompositingQuality.GammaCorrected;
                        myPen.Width = 3;
                        g.DrawRectangle(myPen, rectangle);
                        }
                        }
                    }
                }
             }
            /// <summary>
            /// The cursor is restored before the cancel check, so an Escape-cancelled drag also
            /// gets its clip and cursor back.
            /// </summary>
            private void _Grid_DragDrop(object sender, DragEventArgs e)
            {
                if (columnIndexFromMouseDown == -1) return;


                RestoreCursor();

                if (canceldragdrop) return;

                _Grid._Dropping = false;
                 Point point = this._Grid.PointToClient(new Point(e.X, e.Y));
                // The drop target is found by hit testing the drop point, not from
                // indexcolInvalidate.
                this.columnIndexOfItemUnderMouseToDrop = _Grid.HitTest(point.X, point.Y).ColumnIndex;
                if (columnIndexOfItemUnderMouseToDrop > -1)
                {
                    if (_Grid.Columns[columnIndexOfItemUnderMouseToDrop].Frozen || _Grid.Columns[columnIndexOfItemUnderMouseToDrop] is IDataGridViewColumn)
                    {
                        if (_Grid.Columns[columnIndexOfItemUnderMouseToDrop].Frozen || ((IDataGridViewColumn)_Grid.Columns[columnIndexOfItemUnderMouseToDrop])._NoMover)
                            return;
                    }
                }
                   if (e.Effect == DragDropEffects.Move)
                   {
                       // A payload that is not an int, such as data dragged in from elsewhere,
                       // becomes -1 and moves nothing.
                       int retval = e.Data.GetData(typeof(int)) is int ? ((int)e.Data.GetData(typeof(int))) : -1;
                       if (retval != -1 && this.columnIndexOfItemUnderMouseToDrop != -1)
                            ColumnaMover(retval, this.columnIndexOfItemUnderMouseToDrop);
                   }

                
            }
            /// <summary>
            /// Escape cancels the drag, and the flag makes any later drag events of this gesture do
            /// nothing.
            /// </summary>
            private void _Grid_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
            {
                if (e.EscapePressed)
                {
                    canceldragdrop = true;
                    e.Action = DragAction.Cancel;
                    RestoreCursor();
                }
            }
            /// <summary>
            /// Gives the moved column the target's display index; DataGridView then shifts the
            /// columns in between. With A,B,C,D at 0 to 3, dropping A on C gives B,C,A,D.
            /// </summary>
            private void ColumnaMover(int movecolumn, int toindex)
            {

                int dpindex = _Grid.Columns[toindex].DisplayIndex; ;
                _Grid.Columns[movecolumn].DisplayIndex = dpindex;
            }

            /// <summary>
            /// Negative indexes such as -1 come back unchanged instead of indexing the collection.
            /// </summary>
            private int DisplayIndexDe(int columnIndex)
            {
                return columnIndex < 0 ? columnIndex : _Grid.Columns[columnIndex].DisplayIndex;
            }

            /// <summary>
            /// First throws InvalidOperationException if no column has the requested display index.
            /// </summary>
            private DataGridViewColumn ColumnaPorDisplayIndex(int displayIndex)
            {
                return _Grid.Columns.Cast<DataGridViewColumn>().First(c => c.DisplayIndex == displayIndex);
            }


            /// <summary>
            /// Restores the saved clip and cursor, and the saved vertical position; the current X
            /// is kept.
            /// </summary>
            private void RestoreCursor()
            {
                if (columnIndexFromMouseDown >-1)
                {
                    System.Windows.Forms.Cursor.Clip = CursorClip;
                    System.Windows.Forms.Cursor.Position = new Point(System.Windows.Forms.Cursor.Position.X, CursorPosition.Y);
                    System.Windows.Forms.Cursor.Current = this.CursorCurrent;
                }
            }

            /// <summary>
            /// Returns a new bitmap of column col, which the caller owns, drawn at 80% opacity, or
            /// null when its displayed rectangle is under 6 px high or wide, as for a column
            /// scrolled out of view.
            /// </summary>
            public Bitmap CaptureCurrentColumn(int col)
            {
                Bitmap bmp;
                Size sz = _Grid.ClientSize;
                Rectangle headerRect = _Grid.GetColumnDisplayRectangle(col, false); ;

                if (headerRect.Height < 6 || headerRect.Width < 6)
                    return null;
                using (Bitmap allGridImage = new Bitmap(sz.Width, sz.Height))
                {
                    bmp = new Bitmap(headerRect.Width, headerRect.Height);
                    // The whole client area is rendered first, because DrawToBitmap cannot render
                    // one column alone; the column's rectangle is then cut out.
                    _Grid.DrawToBitmap(allGridImage, new Rectangle(Point.Empty, sz));

                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        var cm = new ColorMatrix();
                        // Matrix33 scales alpha, so every copied pixel keeps 0.8 of its opacity.
                        cm.Matrix33 = 0.8F;
                        var ia = new ImageAttributes();
                        ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        g.DrawImage(allGridImage, new Rectangle(Point.Empty, headerRect.Size),
                                     headerRect.X, headerRect.Y, headerRect.Width, headerRect.Height,
                                     GraphicsUnit.Pixel, ia);
                    }
                }
                return bmp;
            }
        #endregion
    }

}
