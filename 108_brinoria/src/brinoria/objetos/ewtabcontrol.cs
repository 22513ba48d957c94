/*
 * Tab controls built on ewtabcontrolbase. The base type filters Ctrl+Tab, Ctrl+PageDown and
 * Ctrl+PageUp by _NavegacionTeclasEspeciales. One subclass turns on multiline and intercepts
 * TCM_ADJUSTRECT. Another lets tabs be reordered by dragging: mouse-down records the pressed tab,
 * a left-button move starts dragging it, drag-over swaps it with the tab under the cursor, and
 * mouse-up clears it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class ewtabcontrol : ewtabcontrolbase
    {
        private bool _lTabStop;
        private bool _lNavegacionTeclasEspeciales = true;

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("_TabStop")]
        [DefaultValue(false)]
        [Description("Obtiene o establece si hay que tomar en consideración los controles contenidos para pasar el foco al salir del control de número de documento.")]
        [Localizable(false)]
        [Browsable(false)]
        public bool _TabStop
        {
            get
            {
                return _lTabStop;
            }
            set
            {
                _lTabStop = value;
            }
        }

        [Bindable(false)]
        [Category("Varios EW")]
        [DisplayName("_NavegacionTeclasEspeciales")]
        [DefaultValue(true)]
        [Description("Obtiene o establece si se permite la navegación con teclas especiales  Ctrl + teclas dirección y Ctrl + AvPAg ")]
        [Localizable(false)]
        [Browsable(false)]
        public bool _NavegacionTeclasEspeciales
        {
            get
            {
                return false;
            }
            set
            {
                _lNavegacionTeclasEspeciales = value;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Keys.Next and Keys.Prior are Page Down and Page Up.
            bool llTeclaEspecial = e.Control && (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior);
            // These special keys reach base handling only when _NavegacionTeclasEspeciales reads
            // true; every other key passes through.
            if (!llTeclaEspecial || _NavegacionTeclasEspeciales & llTeclaEspecial)
            {
                base.OnKeyDown(e);
            }
        }
    }

    public class ewtabcontrolNoBorder : ewtabcontrol
    {
        /// <summary>
        /// Win32 tab-control message that converts between the window rectangle and the page
        /// display rectangle.
        /// </summary>
        private const int TCM_ADJUSTRECT = 0x1328;

        public ewtabcontrolNoBorder()
        {
            if (!this.DesignMode)
            {
                this.Multiline = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Answering it here without calling base leaves the rectangle unadjusted, so pages are
            // not inset for the tab strip and border. The designer keeps the normal layout.
            if (m.Msg == TCM_ADJUSTRECT && !this.DesignMode)
            {
                m.Result = new IntPtr(1);
                return;
            }
            base.WndProc(ref m);
        }
    }

    public class DraggableEwTabControl : ewtabcontrol
    {
        private TabPage predraggedTab;
        /// <summary>
        /// One-shot flag. When set, the next mouse-down keeps the current tab instead of picking
        /// the clicked one, and that mouse-down resets the flag.
        /// </summary>
        public bool _PreventChangeTab;

        public DraggableEwTabControl()
        {
            this.AllowDrop = true;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!_PreventChangeTab)
            {
                predraggedTab = getPointedTab();
            }
            else
            {
                predraggedTab = SelectedTab;
            }

            if (predraggedTab != null && SelectedTab != predraggedTab)
            {
                SelectedTab = predraggedTab;
            }
            _PreventChangeTab = false;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            predraggedTab = null;
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && predraggedTab != null)
            {
                // DoDragDrop runs the drag loop until drop or cancel, and OnDragOver does the
                // reordering during that loop.
                this.DoDragDrop(predraggedTab, DragDropEffects.Move);
            }
            base.OnMouseMove(e);
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            TabPage loDraggedTab = (TabPage)drgevent.Data.GetData(typeof(TabPage));
            TabPage loPointedTab = getPointedTab();

            // Only a drag of this control's own pressed tab over a tab header is accepted. Other
            // drag data leaves Effect unchanged.
            if (loDraggedTab != null && loDraggedTab == predraggedTab && loPointedTab != null)
            {
                drgevent.Effect = DragDropEffects.Move;
                if (loPointedTab != loDraggedTab)
                {
                    swapTabPages(loDraggedTab, loPointedTab);
                }
            }
            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// Reads the live cursor position so it works from both mouse and drag handlers. Returns
        /// null when the cursor is over no tab header.
        /// </summary>
        private TabPage getPointedTab()
        {
            for (int i = 0; i < TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(this.PointToClient(Cursor.Position)))
                {
                    return TabPages[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Swaps the two pages and moves the selection with them. With pages A, B, C and A
        /// selected, swapping A with C gives C, B, A, and SelectedIndex goes from 0 to 2, so A
        /// stays selected.
        /// </summary>
        private void swapTabPages(TabPage src, TabPage dst)
        {
            int lnSrcIndex = TabPages.IndexOf(src);
            int lnDstIndex = TabPages.IndexOf(dst);
            TabPages[lnDstIndex] = src;
            TabPages[lnSrcIndex] = dst;

            if (SelectedIndex == lnSrcIndex)
            {
                SelectedIndex = lnDstIndex;
            }
            else if (SelectedIndex == lnDstIndex)
            {
                SelectedIndex = lnSrcIndex;
            }
            this.Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                predraggedTab = null;
            }
            base.Dispose(disposing);
        }
    }
}
