// Written from its callers (the other pieces of frmGestionPerfil, ewPanel, frmDocVentaTpv,
// frmDocCompra and the screens that open or navigate a profile form): the members of the profile
// designer that no piece holds. In design mode (_lGestion) a click selects a control (its
// panel_Perfil draws the frame, see Control_Seleccionado), a drag moves the selected controls, a
// drag on a handle of the frame resizes one (ewPanel calls _Redimensionar_Control), a drag on the
// empty form draws the rubber-band Panel_Seleccion that frmGestionPerfil_MouseUp turns into a
// selection, and the keys move, copy, cut, paste and delete. Each profile element is a row of
// _dtPerfil (columns X, Y, Ancho, Alto, Tabulacion, Padre ...) and a control on the form.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil
    {
        /// <summary>Last mouse position of a drag (in the coordinates of the control dragged on).</summary>
        protected internal Point prevLeftClick;
        /// <summary>True while the left button, pressed on a selected control, drags the selection.</summary>
        private bool _lMoviendo_Controles;
        /// <summary>True once the drag that is going on has moved the selection.</summary>
        private bool _lControles_Movidos;
        /// <summary>
        /// Last mouse position a resize step took (in the frame panel PanelSel) and how far that
        /// step moved the frame panel: the next step's position comes from the moved panel.
        /// </summary>
        private Point _oUltimoPuntoRedimension;
        private Size _oDesplazamientoPanelSel;
        /// <summary>Start of the rubber-band selection drawn on the empty form.</summary>
        private Point _pointInicioSeleccion;

        /// <summary>
        /// The form every profile screen starts from (their own InitializeComponent only adjusts
        /// it, e.g. the size of cmbPerfil): the designer's controls, the element being placed, the
        /// profile queries and whether the program runs as Sage 50 (wl_sage50), as the other
        /// profile screens read it.
        /// </summary>
        public frmGestionPerfil()
        {
            InitializeComponent();
            _clsElemento = new clsElementos();
            _dtPerfil = new DataTable();
            _dtPerfil_C = new DataTable();
            _ClsPerfiles = new ewGestion_Perfiles();
            _lSage50 = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50"));
        }

        /// <summary>The profile designer of the screen tcPantalla ("albatpv", "pediven" ...), as the menu opens it.</summary>
        public frmGestionPerfil(string tcPantalla) : this()
        {
            _Pantalla = tcPantalla;
            _lGestion = true;
            frm_Perfil_Load(0);
        }

        /// <summary>True when the form shows the standard (Sage 50) profile of its screen.</summary>
        public bool _PerfilS50
        {
            get { return _lPerfilS50; }
        }

        /// <summary>
        /// Loads the document numero/letra (or supplier) of the company into toDocumento, the
        /// form's document; documents keyed by company and number alone (invoices, purchase
        /// deposits) are loaded without the letter.
        /// </summary>
        public bool _Load(dynamic toDocumento, string tcEmpresa, string tcNumero, string tcLetra = null)
        {
            if (toDocumento == null)
                return false;
            if (tcLetra == null)
                return Convert.ToBoolean(toDocumento._Load(tcEmpresa, tcNumero));
            return Convert.ToBoolean(toDocumento._Load(tcEmpresa, tcNumero, tcLetra));
        }

        #region Eventos del formulario

        private void frmGestionPerfil_Shown(object sender, EventArgs e)
        {
            if (_lGestion)
            {
                ewPanelPerfil.BringToFront();
                Enviar_Rejilla_Al_Fondo("frmGestionPerfil_Shown");
            }
        }

        /// <summary>The window is being dragged or resized: the rescaling waits for ResizeEnd.</summary>
        private void frmGestionPerfil_ResizeBegin(object sender, EventArgs e)
        {
            _lScaleResizeBegin = true;
            _nResizePixels = 0;
        }

        /// <summary>End of a drag or resize of the window: a scalable profile is rescaled to the new size once.</summary>
        private void frmGestionPerfil_ResizeEnd(object sender, EventArgs e)
        {
            _lScaleResizeBegin = false;
            _nResizePixels = 0;
            if (!_lGestion && _lEscalable && !_lCargando_Perfil && _sizeOld != Size && WindowState != FormWindowState.Minimized)
            {
                _sizeOld = Size;
                ScaleControls("frmGestionPerfil_ResizeEnd");
            }
        }

        /// <summary>The place the window is restored to follows the window while it is in its normal state.</summary>
        private void frmGestionPerfil_LocationChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Normal && !_lMinimized)
                _locationRestoreSize = Location;
        }

        /// <summary>A left drag on the empty form starts a rubber-band selection.</summary>
        private void frmGestionPerfil_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_lGestion || _nEstado <= 0 || e.Button != MouseButtons.Left)
                return;
            _lSeleccion_Controles = true;
            _pointInicioSeleccion = e.Location;
            Eliminar_Control_Formulario("Panel_Seleccion");
            Crear_Panel_Seleccion(e.Location, new Size(0, 0));
        }

        /// <summary>Draws the rubber-band selection from where the drag started to the mouse.</summary>
        private void frmGestionPerfil_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_lGestion || !_lSeleccion_Controles || e.Button != MouseButtons.Left)
                return;
            Control loPanel = Devolver_Control_Del_Perfil("Panel_Seleccion");
            if (loPanel == null)
                return;
            loPanel.Bounds = new Rectangle(Math.Min(_pointInicioSeleccion.X, e.X), Math.Min(_pointInicioSeleccion.Y, e.Y),
                Math.Abs(e.X - _pointInicioSeleccion.X), Math.Abs(e.Y - _pointInicioSeleccion.Y));
            loPanel.BringToFront();
        }

        /// <summary>"Mostrar orden de introducción": shows or hides the tab-order marks.</summary>
        private void chkPresentar_Orden_CheckedChanged(object sender, EventArgs e)
        {
            Presentar_Tabulaciones("chkPresentar_Orden_CheckedChanged");
        }

        /// <summary>
        /// Shows the tab-order mark of every tabbable control that has an order, on the form and
        /// on the pages of its tab controls, while "Mostrar orden de introducción" is checked on a
        /// normal (not touch) form; tab controls refresh their pages.
        /// </summary>
        private void Presentar_Tabulaciones(string tcTipo)
        {
            bool llMostrar = chkPresentar_Orden.Checked && _TipoFormulario == brinoria.formul._TiposFormulario.Normal;
            List<Control> loControles = Controls.Cast<Control>().ToList();
            for (int i = 0; i < loControles.Count; i++)
            {
                Control loControl = loControles[i];
                if (Devolver_Nombre_Clase(loControl) == "ewtabcontrol")
                {
                    Refrescar_Controles_ewtabcontrol(loControl);
                    foreach (TabPage loPagina in ((TabControl)loControl).TabPages)
                        loControles.AddRange(loPagina.Controls.Cast<Control>().Where(c => c.Name != "ewImagen_Tabulacion"));
                    continue;
                }
                Control loImagen = loControl.Controls["ewImagen_Tabulacion"];
                if (loImagen != null)
                    loImagen.Visible = llMostrar && Convert.ToInt32(loControl.Tag ?? 0) > 0;
            }
        }

        /// <summary>
        /// A right click on the form in design mode builds the form's menu; it is the form's
        /// ContextMenuStrip, so the same click opens it.
        /// </summary>
        private void Presentar_Menu(string tcTipo, object sender, MouseEventArgs e)
        {
            if (_lGestion && e.Button == MouseButtons.Right)
                Definir_Menu_Formulario();
        }

        #endregion

        #region Teclado

        /// <summary>Escape in design mode empties the selection (the ticket screen handles it first, see frmDocVentaTpv).</summary>
        protected virtual void _FrmGestionPerfil_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_lGestion && e.KeyChar == (char)Keys.Escape)
            {
                Opcion_Menu_Deseleccionar_Todos("_FrmGestionPerfil_KeyPress");
                _oControl_Cortar = null;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Design mode: the arrows move the selected controls one pixel (with Shift they resize
        /// them), Ctrl+C, Ctrl+X and Ctrl+V copy (a label), cut and paste as the menus do. On a
        /// document: Ctrl+Shift+D unlocks a document in use.
        /// </summary>
        private void _FrmGestionPerfil_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_lGestion)
            {
                if (_Documento != null)
                    KeyDown_Desbloquear_Documento(e);
                return;
            }
            if (ActiveControl is TextBoxBase || ActiveControl is ListBox || ActiveControl is TreeView)
                return;
            Control loPrimero = _Lista_Controles_Seleccionados.Count > 0 ? _Lista_Controles_Seleccionados[0] : null;
            // As the control's menu offers them: only labels are copied, a group of pages is not
            // cut, and a cut or a paste works with one control selected at most.
            if (e.Control && loPrimero != null && _Lista_Controles_Seleccionados.Count == 1
                && ((e.KeyCode == Keys.C && Devolver_Nombre_Clase(loPrimero) == "ewlabel")
                    || (e.KeyCode == Keys.X && Devolver_Nombre_Clase(loPrimero) != "ewTabPage")))
            {
                Opcion_Menu(e.KeyCode == Keys.C ? "Copiar" : "Cortar", Control_A_Mover(loPrimero).Name);
                e.Handled = true;
                return;
            }
            if (e.Control && e.KeyCode == Keys.V)
            {
                if (_oControl_Cortar != null && _Lista_Controles_Seleccionados.Count <= 1)
                    Opcion_Menu_Pegar_Control("_FrmGestionPerfil_KeyDown");
                else if (_oControl_Copiar != null)
                    Opcion_Menu_Copiar_Control("_FrmGestionPerfil_KeyDown");
                e.Handled = true;
                return;
            }
            int lnX = e.KeyCode == Keys.Left ? -1 : e.KeyCode == Keys.Right ? 1 : 0;
            int lnY = e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Down ? 1 : 0;
            if ((lnX != 0 || lnY != 0) && loPrimero != null)
            {
                foreach (Control loControl in _Lista_Controles_Seleccionados.ToList())
                {
                    Control loMover = Control_A_Mover(loControl);
                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(loControl);
                    if (e.Shift)
                        loMover.Size = new Size(Math.Max(5, loMover.Width + lnX), Math.Max(5, loMover.Height + lnY));
                    else
                        loMover.Location = new Point(loMover.Left + lnX, loMover.Top + lnY);
                    Control_Limites_Pantalla(loMover);
                    Actualizar_Dimensiones_Panel(loMover);
                    _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(loControl);
                }
                Marcar_Cambios_Pendientes();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Design mode: Delete removes the selected controls. On the standard profile's screens F2
        /// widens or restores the article grid (as the button btAmpliarGridPerfiles does).
        /// </summary>
        private void _FrmGestionPerfil_KeyUp(object sender, KeyEventArgs e)
        {
            if (_lGestion)
            {
                if (e.KeyCode == Keys.Delete && _Lista_Controles_Seleccionados.Count > 0
                    && !(ActiveControl is TextBoxBase || ActiveControl is ListBox || ActiveControl is TreeView))
                {
                    Opcion_Menu("EliminarCtrSelec", Control_A_Mover(_Lista_Controles_Seleccionados[0]).Name);
                    e.Handled = true;
                }
                return;
            }
            if (_lSage50 && e.KeyCode == Keys.F2 && _oGridArt != null && _oLineaGridPerfilesF2 != null)
            {
                _ChangeSizeGridF2("_FrmGestionPerfil_KeyUp");
                e.Handled = true;
            }
        }

        #endregion

        #region Ratón sobre los controles

        /// <summary>
        /// The control a selected entry moves: a tab control is kept in the selection by its first
        /// page (see Opcion_Menu), and it is the tab control that moves.
        /// </summary>
        private Control Control_A_Mover(Control toControl)
        {
            return Devolver_Nombre_Clase(toControl) == "ewTabPage" && toControl.Parent != null ? toControl.Parent : toControl;
        }

        /// <summary>The profile element a click on sender belongs to (its panel_Perfil or a part of it lead to the element).</summary>
        private Control Devolver_Control_Evento(object sender)
        {
            Control loControl = (Control)sender;
            while (loControl.Parent != null && loControl.Parent != this && Devolver_Nombre_Clase(loControl.Parent) != "ewTabPage")
                loControl = loControl.Parent;
            return loControl;
        }

        /// <summary>
        /// Whether the control can be selected on the designer: profile controls can, the
        /// designer's own controls (tools panel, grid, frames) and hidden ones cannot.
        /// </summary>
        private bool CanSeleccion(Control toControl, string tcTipo)
        {
            return _lGestion && toControl != null && toControl != this && toControl.Visible && !Objeto_Propio_Gestion_Perfil(toControl.Name);
        }

        /// <summary>
        /// Left button: selects the control (Ctrl adds it to or takes it out of the selection) and
        /// starts moving the selection.
        /// </summary>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (!_lGestion || _nEstado <= 0)
                return;
            Control loControl = Devolver_Control_Evento(sender);
            if (!CanSeleccion(loControl, "Control_MouseDown"))
                return;
            if (e.Button != MouseButtons.Left)
                return;
            bool llSeleccionado = Control_Seleccionado(Devolver_Nombre_Clase(loControl) == "ewtabcontrol" ? loControl.Controls[0] : loControl);
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                Opcion_Menu(llSeleccionado ? "Quitar" : "Seleccionar", loControl.Name);
                _lMoviendo_Controles = false;
                return;
            }
            if (!llSeleccionado)
            {
                Opcion_Menu_Deseleccionar_Todos("Control_MouseDown");
                Opcion_Menu("Seleccionar", loControl.Name);
            }
            _ctrObjeto_Propiedades = loControl;
            prevLeftClick = e.Location;
            _lMoviendo_Controles = true;
            _lControles_Movidos = false;
        }

        /// <summary>A left drag moves every selected control by the distance the mouse travelled.</summary>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_lGestion)
                return;
            if (sender == pbHerramientas)
            {
                // Dragging the tools panel by its handle.
                if (e.Button == MouseButtons.Left)
                    ewPanelPerfil.Location = new Point(ewPanelPerfil.Left + e.X - prevLeftClick.X, ewPanelPerfil.Top + e.Y - prevLeftClick.Y);
                return;
            }
            if (!_lMoviendo_Controles || e.Button != MouseButtons.Left || _Lista_Controles_Seleccionados.Count == 0
                || llOperacion_Redimensionado_Control_Iniciada)
                return;
            int lnX = e.X - prevLeftClick.X;
            int lnY = e.Y - prevLeftClick.Y;
            if (lnX == 0 && lnY == 0)
                return;
            foreach (Control loControl in _Lista_Controles_Seleccionados.ToList())
            {
                Control loMover = Control_A_Mover(loControl);
                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(loControl);
                loMover.Location = new Point(loMover.Left + lnX, loMover.Top + lnY);
                Control_Limites_Pantalla(loMover);
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(loControl);
            }
            _lControles_Movidos = true;
            Marcar_Cambios_Pendientes();
        }

        /// <summary>End of a move: a control dropped on a tab control or an option button may go inside it.</summary>
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_lGestion)
                return;
            bool llMovido = _lMoviendo_Controles && _lControles_Movidos;
            _lMoviendo_Controles = false;
            _lControles_Movidos = false;
            if (!llMovido || e.Button != MouseButtons.Left)
                return;
            Control loControl = Devolver_Control_Evento(sender);
            if (_Lista_Controles_Seleccionados.Count == 1 && loControl.Parent == this)
                Incluir_Control_En_Otro_Control("Control_MouseUp", loControl.Name);
            Controlar_OrdenZ();
        }

        /// <summary>
        /// A right click opens the control's menu: in design mode Definir_Menu_Control attaches it
        /// to the control the click landed on (its panel_Perfil stands for the element), so the
        /// same click shows it; on an option button outside design mode it shows its options.
        /// </summary>
        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || !(sender is Control))
                return;
            if (_lGestion && _nEstado <= 0)
                return;
            _lMoviendo_Controles = false;
            Definir_Menu_Control(sender, true);
        }

        /// <summary>A double click on a control opens its properties.</summary>
        private void Control_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (!_lGestion || e.Button != MouseButtons.Left)
                return;
            Control loControl = Devolver_Control_Evento(sender);
            if (!CanSeleccion(loControl, "Control_MouseDoubleClick"))
                return;
            _lMoviendo_Controles = false;
            _ctrObjeto_Propiedades = Devolver_Nombre_Clase(loControl) == "ewtabcontrol" ? ((TabControl)loControl).SelectedTab ?? loControl : loControl;
            Ver_Propiedades(sender, e);
        }

        /// <summary>An option button, outside design mode, opens the menu of the options it holds.</summary>
        private void Control_Click_ewBotonOpciones(object sender, EventArgs e)
        {
            Definir_Menu_Control(sender, true);
        }

        /// <summary>Changing the page of a tab control in design mode shows that page's controls.</summary>
        private void tabcontrol_Selected(object sender, TabControlEventArgs e)
        {
            Refrescar_Controles_ewtabcontrol((Control)sender);
        }

        /// <summary>Start of a drag of the tools panel by its handle.</summary>
        private void Control_MouseDown_Panel_Herramientas(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                prevLeftClick = e.Location;
                ewPanelPerfil.BringToFront();
            }
        }

        /// <summary>
        /// Resizes loControl_Redimensionado by the distance the mouse moved over its frame since
        /// prevLeftClick, from the handle nTipoRedimensionadoControl names. A control never gets
        /// smaller than 5 pixels.
        /// </summary>
        protected internal void _Redimensionar_Control(int tnX, int tnY, Panel toPanelSel)
        {
            if (loControl_Redimensionado == null)
                return;
            Control loControl = Control_A_Mover(loControl_Redimensionado);
            int lnX = tnX - prevLeftClick.X;
            int lnY = tnY - prevLeftClick.Y;
            // Still the same drag (ewPanel keeps the last position in prevLeftClick): the frame
            // panel the positions are measured in has moved with the control's left or top edge.
            if (prevLeftClick == _oUltimoPuntoRedimension)
            {
                lnX += _oDesplazamientoPanelSel.Width;
                lnY += _oDesplazamientoPanelSel.Height;
            }
            _oUltimoPuntoRedimension = new Point(tnX, tnY);
            _oDesplazamientoPanelSel = Size.Empty;
            Rectangle loRect = loControl.Bounds;
            switch (nTipoRedimensionadoControl)
            {
                case Tipos_Redimensionado_Control_En_Disenyo.RD_TOPLEFT:
                    loRect = Rectangle.FromLTRB(loRect.Left + lnX, loRect.Top + lnY, loRect.Right, loRect.Bottom);
                    break;
                case Tipos_Redimensionado_Control_En_Disenyo.RD_TOP:
                    loRect = Rectangle.FromLTRB(loRect.Left, loRect.Top + lnY, loRect.Right, loRect.Bottom);
                    break;
                case Tipos_Redimensionado_Control_En_Disenyo.RD_TOPRIGHT:
                    loRect = Rectangle.FromLTRB(loRect.Left, loRect.Top + lnY, loRect.Right + lnX, loRect.Bottom);
                    break;
                case Tipos_Redimensionado_Control_En_Disenyo.RD_RIGHT:
                    loRect = Rectangle.FromLTRB(loRect.Left, loRect.Top, loRect.Right + lnX, loRect.Bottom);
                    break;
                case Tipos_Redimensionado_Control_En_Disenyo.RD_BOTTOMRIGHT:
                    loRect = Rectangle.FromLTRB(loRect.Left, loRect.Top, loRect.Right + lnX, loRect.Bottom + lnY);
                    break;
                case Tipos_Redimensionado_Control_En_Disenyo.RD_BOTTOM:
                    loRect = Rectangle.FromLTRB(loRect.Left, loRect.Top, loRect.Right, loRect.Bottom + lnY);
                    break;
                case Tipos_Redimensionado_Control_En_Disenyo.RD_BOTTOMLEFT:
                    loRect = Rectangle.FromLTRB(loRect.Left + lnX, loRect.Top, loRect.Right, loRect.Bottom + lnY);
                    break;
                case Tipos_Redimensionado_Control_En_Disenyo.RD_LEFT:
                    loRect = Rectangle.FromLTRB(loRect.Left + lnX, loRect.Top, loRect.Right, loRect.Bottom);
                    break;
                default:
                    return;
            }
            if (loRect.Width < 5 || loRect.Height < 5)
                return;
            loControl.Bounds = loRect;
            Actualizar_Dimensiones_Panel(loControl);
            ewPanel loPanel = _Devolver_Panel_Del_Control(loControl_Redimensionado);
            if (loPanel != null)
            {
                loPanel.Actualizar_Posicion_Rectangulos_Seleccion_Control();
                if (loPanel._PanelSelRef != null)
                {
                    _oDesplazamientoPanelSel = new Size(loPanel._oRectPanelSel.X - loPanel._PanelSelRef.Left, loPanel._oRectPanelSel.Y - loPanel._PanelSelRef.Top);
                    loPanel._PanelSelRef.Bounds = loPanel._oRectPanelSel;
                }
            }
            Marcar_Cambios_Pendientes();
        }

        /// <summary>
        /// The profile has changes that are not saved. Its state stays: Modificado is a new profile
        /// not stored, which discarding its changes deletes.
        /// </summary>
        private void Marcar_Cambios_Pendientes()
        {
            _lCambios_Pendientes = true;
        }

        /// <summary>Aligns the bottoms of the controls with the bottom of the first one.</summary>
        private void Align_Bottom(List<Control> toListControls)
        {
            if (toListControls.Count == 0)
                return;
            int lnPos_y = Control_A_Mover(toListControls[0]).Bottom;
            foreach (Control loControl in toListControls)
            {
                Control loMover = Control_A_Mover(loControl);
                if (lnPos_y - loMover.Height < 0)
                {
                    _MessageBox("Alguno de los controles quedaría situado más allá del límite superior del contenedor.\n\nNo es posible realizar la operación de alineación.", "Alineación de controles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            foreach (Control loControl in toListControls)
            {
                Control loMover = Control_A_Mover(loControl);
                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(loControl);
                loMover.Top = lnPos_y - loMover.Height;
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(loControl);
            }
        }

        /// <summary>
        /// Puts the control back where its profile row places it (the F2 grid view moved it), scaled
        /// as the profile is on screen when tlEscalar.
        /// </summary>
        private void RestoreRectangleControl(dynamic toControl, bool tlEscalar)
        {
            Control loControl = (Control)toControl;
            if (loControl == null || _dtPerfil == null)
                return;
            DataRow[] laFilas = _dtPerfil.Select("Nombre_Objeto = '" + loControl.Name.Replace("'", "''") + "'");
            if (laFilas.Length == 0)
                return;
            float lflAncho = tlEscalar && _lEscalable ? _flScaleWidth : 1F;
            float lflAlto = tlEscalar && _lEscalable ? _flScaleHeight : 1F;
            loControl.Bounds = new Rectangle(
                (int)(Convert.ToInt32(laFilas[0]["X"]) * lflAncho), (int)(Convert.ToInt32(laFilas[0]["Y"]) * lflAlto),
                (int)(Convert.ToInt32(laFilas[0]["Ancho"]) * lflAncho), (int)(Convert.ToInt32(laFilas[0]["Alto"]) * lflAlto));
        }

        #endregion

        #region Nuevo y borrar controles

        /// <summary>
        /// Places on the form the element toClsElemento (or _clsElemento, as Preparar_Clase left
        /// it): the control is created, put in its container (its tab page, or the form) and its
        /// row added to _dtPerfil. While a profile loads (tcTipo "Cargar_Perfil", maybe on several
        /// threads) the element keeps its name, the form's controls are gathered in _oListControl
        /// (AddControlsListToForm adds them at the end) and the tab-order list is built afterwards
        /// by Cargar_Perfil. A new element gets the next free name of its class and, when it is
        /// tabbable, the last place in the tab order of its container.
        /// </summary>
        private void Nuevo_Control(string tcTipo, string tcNombre, string tcClase, clsElementos toClsElemento)
        {
            clsElementos loElemento = toClsElemento ?? _clsElemento;
            bool llCargando = tcTipo == "Cargar_Perfil";
            if (!llCargando)
            {
                if (!string.IsNullOrWhiteSpace(tcNombre))
                    loElemento._Nombre_Objeto = tcNombre;
                if (!string.IsNullOrWhiteSpace(tcClase))
                    loElemento._Clase = tcClase;
                Buscar_Nombre_Siguiente_Objeto(tcTipo, loElemento._Nombre_Objeto, loElemento);
                loElemento._Tabulable = Es_Clase_Tabulable(loElemento._Clase);
                loElemento._Tabulacion = loElemento._Tabulable && string.IsNullOrWhiteSpace(loElemento._Menu);
                if (loElemento._Tabulacion)
                    loElemento._TabIndex = 1000;
                if (string.IsNullOrWhiteSpace(loElemento._Defecto))
                    Nuevo_Control_Asignar_Valor_Defecto_Nuevo(loElemento._Clase, loElemento);
            }

            Control loControl = Crear_Objeto_Panelado(loElemento);
            if (loControl == null)
                return;

            Control loContenedor = this;
            if (!string.IsNullOrWhiteSpace(loElemento._Padre) && loElemento._Padre != Name)
            {
                Control loPadre = Devolver_Control_Del_Perfil(loElemento._Padre);
                if (loPadre != null)
                    loContenedor = loPadre;
            }
            if (loControl is TabPage && loContenedor is TabControl)
                lock (loContenedor)
                    ((TabControl)loContenedor).TabPages.Add((TabPage)loControl);
            else if (llCargando && _lParalelismo && loContenedor == this && _oListControl != null)
                lock (_oListControl)
                    _oListControl.Add(loControl);
            else
                lock (loContenedor)
                    loContenedor.Controls.Add(loControl);

            Nuevo_Control_Actualizar_Datatable_Perfil(tcTipo, loControl, loElemento._Tabulable, Es_Control_Boton(loControl), loElemento);
            _oControl_Ultimo = loControl;

            if (!llCargando)
            {
                loControl.BringToFront();
                Control_Limites_Pantalla(loControl);
                if (loElemento._Tabulacion)
                {
                    if (string.IsNullOrWhiteSpace(loElemento._Padre))
                        Incluir_Elemento_Lista_Tabulacion(tcTipo, loControl.Name, loElemento._Clase, loElemento._Nombre, loElemento._Obligatorio);
                    Actualizar_Ordenacion_Tabulacion("Nuevo_Control", loElemento._Padre, false, "Tabulacion");
                }
                Marcar_Cambios_Pendientes();
            }
        }

        /// <summary>Adds to the tab control tcNombre_TabControl the pages tnDesde to tnHasta, titled as Buscar_Nombre_Pagina_TabControl says.</summary>
        private void Nueva_Pagina_TabControl(string tcTipo, string tcNombre_TabControl, int tnDesde, int tnHasta)
        {
            if (!(Devolver_Control_Del_Perfil(tcNombre_TabControl) is TabControl))
                return;
            for (int lnPagina = tnDesde; lnPagina <= tnHasta; lnPagina++)
            {
                clsElementos loPagina = new clsElementos();
                loPagina._Inicializar_Propiedades();
                loPagina._Clase = "ewTabPage";
                loPagina._Padre = tcNombre_TabControl;
                loPagina._Orden_Menu = lnPagina;
                loPagina._Nombre = Buscar_Nombre_Pagina_TabControl(tcTipo, lnPagina, tcTipo == "Ver_Propiedades_Actualizar_TabControl");
                loPagina._Texto = loPagina._Nombre;
                loPagina._Nombre_Objeto = tcNombre_TabControl + "_Pagina";
                Nuevo_Control("Nueva_Pagina_TabControl", "", "", loPagina);
                if (_oControl_Ultimo is TabPage)
                    _oControl_Ultimo.Text = loPagina._Texto;
            }
        }

        /// <summary>Adds to the profile a control of the class tcClase, as the object list describes it.</summary>
        private void Nuevo_Control_A_Partir_De_Una_Clase(string tcTipo, string tcClase)
        {
            DataRow[] laObjetos = Devolver_DataRow_Objetos(tcClase);
            string lcNombre = laObjetos.Length > 0 ? Convert.ToString(laObjetos[0]["Nombre"]).Trim() : Devolver_Descripcion_Clase(tcClase);
            string lcLibreria = laObjetos.Length > 0 ? Convert.ToString(laObjetos[0]["Libreria"]).Trim() : string.Empty;
            string lcCarpeta = laObjetos.Length > 0 ? Convert.ToString(laObjetos[0]["Carpeta"]).Trim() : string.Empty;
            Preparar_Clase(tcTipo, lcNombre, tcClase, lcLibreria, lcCarpeta, "");
            if (string.IsNullOrWhiteSpace(lcLibreria))
                _clsElemento._Actualizar_Libreria();
            int lnX = 0;
            int lnY = 0;
            if (_dtPerfil != null && _dtPerfil.Rows.Count > 0)
            {
                Calcular_Posicion_Nuevo_Control(ref lnX, ref lnY);
                _clsElemento._Left = lnX;
                _clsElemento._Top = lnY;
            }
            Nuevo_Control(tcTipo, "", "", null);
        }

        /// <summary>
        /// Deletes the control tcNombre_Objeto from the profile (row, tab order and the control with
        /// the controls inside it); a control the profile requires stays.
        /// </summary>
        private void Borrar_Control(string tcNombre_Objeto, string tcTipo = "", bool tlMensaje = true)
        {
            if (!Podemos_Borrar_Control(tcNombre_Objeto, tlMensaje))
                return;
            if (tlMensaje && !_lBorrar_Controles && tcTipo == "" && _Lista_Controles_Seleccionados.Count == 0
                && _MessageBox("¿ Está seguro de eliminar el control seleccionado ?", "Perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            Control loControl = Devolver_Control_Del_Perfil(tcNombre_Objeto);
            // The controls inside it (an option button's options, a page's controls) go with it,
            // but those the profile requires are put back on the form first.
            Pasar_Controles_Obligatorios_Al_Formulario("Borrar_Control", tcNombre_Objeto);
            foreach (DataRow loHijo in _dtPerfil.Select("Padre = '" + tcNombre_Objeto.Replace("'", "''") + "' OR Menu = '" + tcNombre_Objeto.Replace("'", "''") + "'"))
                Borrar_Control(Convert.ToString(loHijo["Nombre_Objeto"]), "Borrar_Hijos", false);
            foreach (DataRow loFila in _dtPerfil.Select("Nombre_Objeto = '" + tcNombre_Objeto.Replace("'", "''") + "'"))
            {
                if (Convert.ToBoolean(loFila["Tabulacion"] == DBNull.Value ? false : loFila["Tabulacion"]))
                    Eliminar_Elemento_Lista_Tabulacion("Borrar_Control", tcNombre_Objeto);
                loFila.Delete();
            }
            if (loControl != null)
            {
                _Lista_Controles_Seleccionados.Remove(loControl);
                if (_oControl_Copiar == loControl) _oControl_Copiar = null;
                if (_oControl_Cortar == loControl) _oControl_Cortar = null;
                Eliminar_Control_Formulario(tcNombre_Objeto);
            }
            if (tcTipo != "Borrar_Hijos")
            {
                Reasignar_DataSource_listBoxOrden("listBoxOrden", false);
                Marcar_Cambios_Pendientes();
            }
        }

        /// <summary>
        /// "Eliminar grupo de páginas": a tab control is named by one of its pages (as it is kept in
        /// the selection); the tab control goes, with its pages and the controls on them.
        /// </summary>
        private void Borrar_Control_TabControl(string tcNombre_Pagina)
        {
            Control loPagina = Devolver_Control_Del_Perfil(tcNombre_Pagina);
            if (loPagina == null)
                return;
            Control loTabControl = loPagina is TabPage && loPagina.Parent is TabControl ? loPagina.Parent : loPagina;
            Borrar_Control(loTabControl.Name, "Borrar_TabControl", true);
        }

        /// <summary>
        /// Registers a new control in the lists the form works through: controls with _Refresh are
        /// refreshed with the document, those with _Suscripcion_Eventos follow its events and the
        /// article, size, colour or line panels follow the current line. A document form adds its
        /// own (see frmDocCompra).
        /// </summary>
        protected virtual void _Nuevo_Control_Anadir_Control_Listas_Internas_Enlazar(Control toControl_Panelado, string tcClase, Type toType)
        {
            Type loType = toType ?? toControl_Panelado.GetType();
            if (loType.GetMember("_Refresh").Length > 0)
                lock (_controlesRefresh)
                    _controlesRefresh.Add(toControl_Panelado);
            if (loType.GetMember("_Suscripcion_Eventos").Length > 0)
                lock (_controlesSuscripcionEventos)
                    _controlesSuscripcionEventos.Add(toControl_Panelado);
            if (toControl_Panelado is brinoria.interficies.IObjetoArticulo || toControl_Panelado is brinoria.interficies.IObjetoTalla
                || toControl_Panelado is brinoria.interficies.IObjetoColor || toControl_Panelado is brinoria.interficies.IObjetoLinea
                || new[] { "_Articulo", "_Talla", "_Color", "_Linea" }.Any(m => loType.GetMember(m).Length > 0))
                lock (_Lista_Controles_Cambio_Linea)
                    _Lista_Controles_Cambio_Linea.Add(toControl_Panelado);
        }

        #endregion

        #region Add-ons

        /// <summary>
        /// Gives the document's add-ons the loaded article grid (their _Mantegrid), once the
        /// profile's controls exist. An add-on without it is left out.
        /// </summary>
        private void AddonsMantegrid()
        {
            if (_Documento == null || _Documento._Addons == null || _oGridArt == null)
                return;
            foreach (KeyValuePair<string, object> loAddon in _Documento._Addons)
            {
                dynamic loObjeto = loAddon.Value;
                try
                {
                    loObjeto._Mantegrid = _oGridArt;
                }
                catch (Exception ex)
                {
                    if (MensajesError())
                        _Documento._MessageBox("Se ha producido la siguiente incidencia en la asignación del grid al addon " + loAddon.Key + ": " + Environment.NewLine + Environment.NewLine + ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Places on the form a control an add-on brings (as an "InsertarObjetoAddon" element at the
        /// control's own place); it goes into toPadre. tlLanzarPostEvento is set once a control was
        /// added, so the caller refreshes the add-ons.
        /// </summary>
        private void AddonInsertarObjetoPerfiles(Control toControl, ref Control toPadre, ref bool tlLanzarPostEvento)
        {
            if (toControl == null || toPadre == null)
                return;
            clsElementos loElemento = new clsElementos();
            loElemento._Inicializar_Propiedades();
            loElemento._Clase = Devolver_Nombre_Clase(toControl);
            loElemento._Nombre = string.IsNullOrWhiteSpace(toControl.Text) ? toControl.Name : toControl.Text;
            loElemento._Nombre_Objeto = string.IsNullOrWhiteSpace(toControl.Name) ? loElemento._Clase : toControl.Name;
            Buscar_Nombre_Siguiente_Objeto("InsertarObjetoAddon", loElemento._Nombre_Objeto, loElemento);
            toControl.Name = loElemento._Nombre_Objeto;
            loElemento._Left = toControl.Left;
            loElemento._Top = toControl.Top;
            loElemento._Ancho = toControl.Width;
            loElemento._Alto = toControl.Height;
            toPadre.Controls.Add(toControl);
            toControl.BringToFront();
            Nuevo_Control_Actualizar_Datatable_Perfil("InsertarObjetoAddon", toControl, false, Es_Control_Boton(toControl), loElemento);
            tlLanzarPostEvento = true;
        }

        #endregion

        #region Clases

        /// <summary>Classes shown only on touch forms (the list the form keeps, _lstClasesSoloTactil).</summary>
        private bool Es_Clase_Solo_Tactil(string tcClase)
        {
            return _lstClasesSoloTactil != null && _lstClasesSoloTactil.Contains(tcClase);
        }

        /// <summary>Touch-only classes that are code-label fields (ewtxtcodlabel): they show as a grid of buttons.</summary>
        private bool Es_Clase_txtCodlabel_Solo_Tactil(string tcClase)
        {
            if (!Es_Clase_Solo_Tactil(tcClase))
                return false;
            Type loType;
            return _dictTipos != null && _dictTipos.TryGetValue(tcClase, out loType) && loType != null
                && typeof(brinoria.txtbox.UserControls.ewtxtcodlabel).IsAssignableFrom(loType);
        }

        /// <summary>
        /// Classes with their own font and colours (_Font, _BackColor, _ForeColor): the totals,
        /// discount and carriage fields and the navigation button.
        /// </summary>
        private static bool Es_Clase_Font_Color(string tcClase)
        {
            switch (tcClase)
            {
                case "ewOrdenSoportado":
                case "ewTotalBaseDoc":
                case "ewRetenDoc":
                case "ewTotalDoc":
                case "ctRecFinan":
                case "ewTotalSuplidos":
                case "ewTotalPuntoVerde":
                case "btNavegacionOrden":
                case "ctDtoPP":
                case "ewTxtPortes":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Classes that can take part in the tab order: the input controls; labels, drawings,
        /// separators, pages and the designer's marks cannot.
        /// </summary>
        private bool Es_Clase_Tabulable(string tcClase)
        {
            if (string.IsNullOrWhiteSpace(tcClase) || Es_Clase_Label(tcClase) || Es_Clase_Dibujo(tcClase) || Es_Clase_Separador(tcClase))
                return false;
            switch (tcClase)
            {
                case "ewTabPage":
                case "ewImagen":
                case "imgArticulo":
                case "ewSelloEnUso":
                case "ewTotalArticulos":
                case "ewLineaGridPerfiles":
                    return false;
                default:
                    return !Es_Clase_Font_Color(tcClase) || tcClase == "btNavegacionOrden" || tcClase == "ctDtoPP" || tcClase == "ewTxtPortes";
            }
        }

        /// <summary>The fields whose default value the profile can set (those Incluir_Valores_Defecto_Datatable_Perfil loads).</summary>
        private static bool Es_Clase_Con_Valores_Defecto(string tcClase)
        {
            return !string.IsNullOrEmpty(Ver_Propiedades_Devolver_Tabla(tcClase));
        }

        /// <summary>Table the default value of the field is a code of.</summary>
        private static string Ver_Propiedades_Devolver_Tabla(string tcClase)
        {
            switch (tcClase)
            {
                case "txtCliente":
                case "txtClienteDocVen":
                    return "CLIENTES";
                case "txtOperario":
                    return "OPERARIO";
                case "txtAlmacen":
                    return "ALMACEN";
                case "txtFormaPagoVentas":
                    return "FPAG";
                case "txtTarifa":
                    return "TARIFAS";
                case "txtVendedor":
                    return "VENDEDOR";
                default:
                    return string.Empty;
            }
        }

        /// <summary>Default row height of the document's article grid.</summary>
        private static int Devolver_Alto_Filas_txtGridArtDoc()
        {
            return 20;
        }

        /// <summary>Border of a tab page for the look of its tab control: pages of button tabs get a single line.</summary>
        private static BorderStyle Devolver_Estilo_Borde_TabPage(string tcAppearance)
        {
            return tcAppearance == nameof(TabAppearance.Normal) ? BorderStyle.None : BorderStyle.FixedSingle;
        }

        /// <summary>Whether the tab control takes part in the tab order (its profile row).</summary>
        private bool tabControl_Tabulable(ewtabcontrol toTabControl)
        {
            if (_dtPerfil == null || toTabControl == null)
                return false;
            DataRow[] laFilas = _dtPerfil.Select("Nombre_Objeto = '" + toTabControl.Name.Replace("'", "''") + "'");
            return laFilas.Length > 0 && laFilas[0]["Tabulacion"] != DBNull.Value && Convert.ToBoolean(laFilas[0]["Tabulacion"]);
        }

        #endregion

        #region Perfil escalable y controles añadidos

        /// <summary>Before another profile loads: the resize handling of the previous one is dropped and its scale reset.</summary>
        private void Inicializar_Perfil_Escalable()
        {
            CancelarSubscripcionEventosPerfiEscalable();
            InicializarPropiedades();
        }

        private void DesusbcribirseControlAdded()
        {
            ControlAdded -= frmGestionPerfil_ControlAdded;
        }

        private void GestionControlAddded()
        {
            ControlAdded -= frmGestionPerfil_ControlAdded;
            ControlAdded += frmGestionPerfil_ControlAdded;
        }

        /// <summary>A control added to the form later (by an add-on or a screen): the form's hotkeys are read again with its own.</summary>
        private void frmGestionPerfil_ControlAdded(object sender, ControlEventArgs e)
        {
            if (!_lGestion && e.Control != null)
                Capturar_TeclesRapides(this, true);
        }

        #endregion

        #region Columnas del grid

        /// <summary>Applies again the profile's column order and visibility to the article grid (a rate change can change the price columns).</summary>
        private void _Configurar_Grid()
        {
            dynamic loGrid = Devolver_Control_GridArtDoc();
            if (loGrid == null || _dtPerfil == null)
                return;
            DataRow[] laFilas = _dtPerfil.Select("Nombre_Objeto = '" + Convert.ToString(loGrid.Name).Replace("'", "''") + "'");
            if (laFilas.Length > 0)
                Actualizar_Ordenacion_Visibilidad_Columnas_Grid("_Configurar_Grid", loGrid, Convert.ToString(laFilas[0]["Columnas"]));
        }

        private static readonly string[] _aColumnasAgrupacion = { "Agrupacion", "NumAgrup", "UnidAgrup" };

        /// <summary>The grouping columns (Agrupacion, NumAgrup, UnidAgrup) follow the boxes column (Cajas), in that order.</summary>
        private string[] Ordenacion_Columnas_Cajas_Agrupaciones(string[] taColumnas)
        {
            int lnCajas = Array.FindIndex(taColumnas, c => Nombre_Columna(c) == "Cajas");
            if (lnCajas < 0)
                return taColumnas;
            List<string> laAgrupacion = _aColumnasAgrupacion.Select(a => taColumnas.FirstOrDefault(c => Nombre_Columna(c) == a)).Where(c => c != null).ToList();
            List<string> laResto = taColumnas.Where(c => !laAgrupacion.Contains(c)).ToList();
            laResto.InsertRange(laResto.FindIndex(c => Nombre_Columna(c) == "Cajas") + 1, laAgrupacion);
            return laResto.ToArray();
        }

        /// <summary>
        /// The VAT and currency variants of price and amount (PrecioIVA, ImporteDivisa ...) are
        /// placed with their base column (see Actualizar_Ordenacion_Visibilidad_Columnas_Grid), so
        /// their own entries are dropped.
        /// </summary>
        private string[] Reordenar_Columnas_Precios_Importes(string[] taColumnas)
        {
            return taColumnas.Where(c => Columnas_Disponibles_Ordenacion(Nombre_Columna(c))).ToArray();
        }

        /// <summary>The columns add-ons put in the grid (_dtAddonsColumnas) go after the grid's own columns.</summary>
        private string[] Reordenar_Columnas_Addons(string[] taColumnas)
        {
            if (_dtAddonsColumnas == null || _dtAddonsColumnas.Rows.Count == 0 || _dtAddonsColumnas.Columns.Count == 0)
                return taColumnas;
            HashSet<string> laAddons = new HashSet<string>(_dtAddonsColumnas.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0]).Trim()));
            return taColumnas.Where(c => !laAddons.Contains(Nombre_Columna(c))).Concat(taColumnas.Where(c => laAddons.Contains(Nombre_Columna(c)))).ToArray();
        }

        private static string Nombre_Columna(string tcEntrada)
        {
            return Convert.ToString(tcEntrada).Split(',')[0].Trim();
        }

        /// <summary>
        /// Visibility a column can have: the size-and-colour columns (Talla, Color) only where the
        /// company works with them, the others as asked.
        /// </summary>
        private bool Revisar_Visibilidad_Columna(string tcNombre_Columna, bool tlVisible)
        {
            if (tlVisible && (tcNombre_Columna == "Talla" || tcNombre_Columna == "Color"))
                return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_albatalla") ?? false);
            return tlVisible;
        }

        /// <summary>
        /// Shows or hides the column of the article grid as the profile says: purchase grids
        /// through their own routine, sales grids directly (as Actualizar_Ordenacion_Visibilidad_Columna_Grid).
        /// </summary>
        private void Presentamos_Columnas_Grid(string tcTipo, dynamic toGridArtDoc, string tcNombre_Columna, bool tlVisible)
        {
            if (toGridArtDoc == null || !toGridArtDoc._Grid.Columns.Contains(tcNombre_Columna))
                return;
            if (_lCompras)
                Actualizar_Ordenacion_Visibilidad_Columna_Grid_Compras(tcNombre_Columna, tlVisible, toGridArtDoc);
            else if (toGridArtDoc._Grid.Columns[tcNombre_Columna].Visible != tlVisible)
                toGridArtDoc._Grid.Columns[tcNombre_Columna].Visible = tlVisible;
        }

        #endregion

        #region Ver_Propiedades

        /// <summary>
        /// Fills the property sheet with what every element has: its description, place and size,
        /// whether it is in the tab order and uses the styles, and its font when tlFuente.
        /// </summary>
        private void Ver_Propiedades_Preparar_Base(string tcTipo, dynamic tCtrlBase_Propiedades, string tcDescripcion, bool tlTabulable, DataRow[] tdrObjeto_Actual, bool tlFuente)
        {
            // The same control Ver_Propiedades_Actualizar_Base writes the values back to.
            Control loControl = (Control)_ctrObjeto_Propiedades;
            tCtrlBase_Propiedades._Nombre = tcDescripcion;
            tCtrlBase_Propiedades._X = loControl.Left;
            tCtrlBase_Propiedades._Y = loControl.Top;
            tCtrlBase_Propiedades._Ancho = loControl.Width;
            tCtrlBase_Propiedades._Alto = loControl.Height;
            if (tdrObjeto_Actual != null && tdrObjeto_Actual.Length > 0)
            {
                if (tlTabulable && tdrObjeto_Actual[0]["Tabulacion"] != DBNull.Value)
                    tCtrlBase_Propiedades._Tabulacion = Convert.ToBoolean(tdrObjeto_Actual[0]["Tabulacion"]) ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                if (Control_Tiene_Propiedad(tCtrlBase_Propiedades, "_AplicarEstilos") && Control_Tiene_Propiedad(loControl, "_AplicarEstilos"))
                    tCtrlBase_Propiedades._AplicarEstilos = ((dynamic)loControl)._AplicarEstilos == true ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
                // Buttons and labels keep it in their style properties (as Guardar_Perfil reads it).
                if (Control_Tiene_Propiedad(tCtrlBase_Propiedades, "_AplicarEstilos") && Control_Tiene_Propiedad(loControl, "_PropiedadesDeEstilos"))
                    tCtrlBase_Propiedades._AplicarEstilos = ((dynamic)loControl)._PropiedadesDeEstilos._AplicarEstilos == true ? _Tipos_Si_No.Si : _Tipos_Si_No.No;
            }
            // Code-label fields keep the profile's font in _Font, as Crear_Objeto_Panelado gives it.
            if (tlFuente && Control_Tiene_Propiedad(tCtrlBase_Propiedades, "_Fuente"))
                tCtrlBase_Propiedades._Fuente = Es_Clase_Font_Color(tcTipo) || tcTipo == "ewtxtcodlabel" ? ((dynamic)loControl)._Font : loControl.Font;
        }

        /// <summary>Writes back the colours, title and border a label-like sheet edits (the reverse of Ver_Propiedades_Preparar_Label).</summary>
        private void Ver_Propiedades_Actualizar_Label(string tcTipo, dynamic tCtrlEWLabel_Propiedades, DataRow[] tdrObjeto_Actual, bool tlAplicarEstilos)
        {
            dynamic loControl = _ctrObjeto_Propiedades;
            DataRow loFila = tdrObjeto_Actual != null && tdrObjeto_Actual.Length > 0 ? tdrObjeto_Actual[0] : null;
            switch (tcTipo)
            {
                case "txtClienteDocVen":
                case "txtProveedorDocCompra":
                    loControl._AltoTitulo = tCtrlEWLabel_Propiedades._AltoTitulo;
                    loControl._BackColor = tCtrlEWLabel_Propiedades._BackColor;
                    if (!_lCompras) { loControl._ColorFondoOferta = tCtrlEWLabel_Propiedades._ColorFondoOferta; }
                    loControl._ColorFondoTitulo = tCtrlEWLabel_Propiedades._ColorFondoTitulo;
                    if (!_lCompras) { loControl._ColorFuenteOferta = tCtrlEWLabel_Propiedades._ColorFuenteOferta; }
                    loControl._ColorFuenteEtiquetas = tCtrlEWLabel_Propiedades._ColorFuenteEtiquetas;
                    loControl._ColorFuenteTitulo = tCtrlEWLabel_Propiedades._ColorFuenteTitulo;
                    loControl._FuenteEtiquetas = tCtrlEWLabel_Propiedades._FuenteEtiquetas;
                    loControl._FuenteTitulo = tCtrlEWLabel_Propiedades._FuenteTitulo;
                    loControl._FuenteTextos = tCtrlEWLabel_Propiedades._FuenteTextos;
                    loControl._Separacion = tCtrlEWLabel_Propiedades._Separacion;
                    loControl._Visible_CIF = tCtrlEWLabel_Propiedades._Visible_CIF == _Tipos_Si_No.Si;
                    loControl._Visible_Direccion = tCtrlEWLabel_Propiedades._Visible_Direccion == _Tipos_Si_No.Si;
                    loControl._Visible_CPostal = tCtrlEWLabel_Propiedades._Visible_CPostal == _Tipos_Si_No.Si;
                    loControl._Visible_Poblacion = tCtrlEWLabel_Propiedades._Visible_Poblacion == _Tipos_Si_No.Si;
                    loControl._Visible_Provincia = tCtrlEWLabel_Propiedades._Visible_Provincia == _Tipos_Si_No.Si;
                    loControl._Visible_Telefono = tCtrlEWLabel_Propiedades._Visible_Telefono == _Tipos_Si_No.Si;
                    loControl._Visible_Email = tCtrlEWLabel_Propiedades._Visible_Email == _Tipos_Si_No.Si;
                    // The colours joined as Crear_Objeto_Panelado reads them: back, offer and title
                    // backgrounds; offer, labels and title fore colours.
                    if (loFila != null)
                    {
                        loFila["BackColor"] = Color_To_Html(tCtrlEWLabel_Propiedades._BackColor) + "|" + Color_To_Html(tCtrlEWLabel_Propiedades._ColorFondoOferta) + "|" + Color_To_Html(tCtrlEWLabel_Propiedades._ColorFondoTitulo);
                        loFila["ForeColor"] = Color_To_Html(tCtrlEWLabel_Propiedades._ColorFuenteOferta) + "|" + Color_To_Html(tCtrlEWLabel_Propiedades._ColorFuenteEtiquetas) + "|" + Color_To_Html(tCtrlEWLabel_Propiedades._ColorFuenteTitulo);
                    }
                    break;
                case "ctDocBeneficio":
                    loControl._BackColorPositivo = tCtrlEWLabel_Propiedades._BackColor;
                    loControl._ForeColorPositivo = tCtrlEWLabel_Propiedades._ForeColor;
                    loControl._BackColorNegativo = tCtrlEWLabel_Propiedades._BackColorNegativo;
                    loControl._ForeColorNegativo = tCtrlEWLabel_Propiedades._ForeColorNegativo;
                    if (loFila != null)
                    {
                        loFila["BackColor"] = Color_To_Html(tCtrlEWLabel_Propiedades._BackColor) + "|" + Color_To_Html(tCtrlEWLabel_Propiedades._BackColorNegativo);
                        loFila["ForeColor"] = Color_To_Html(tCtrlEWLabel_Propiedades._ForeColor) + "|" + Color_To_Html(tCtrlEWLabel_Propiedades._ForeColorNegativo);
                    }
                    break;
                case "btEntrega":
                    loControl.BackColor = tCtrlEWLabel_Propiedades._BackColor;
                    loControl.ForeColor = tCtrlEWLabel_Propiedades._ForeColor;
                    loControl._TextoLineaPositivo = tCtrlEWLabel_Propiedades._TituloPositivo;
                    loControl._TextoLineaNegativo = tCtrlEWLabel_Propiedades._TituloNegativo;
                    if (loFila != null)
                        loFila["Texto"] = tCtrlEWLabel_Propiedades._TituloPositivo + "|" + tCtrlEWLabel_Propiedades._TituloNegativo;
                    break;
                case "ewSelloEnUso":
                    loControl._TextoSello = tCtrlEWLabel_Propiedades._Titulo;
                    loControl._SelloColorFondo = tCtrlEWLabel_Propiedades._BackColor;
                    loControl._TextoColor = tCtrlEWLabel_Propiedades._ForeColor;
                    if (loFila != null)
                        loFila["Texto"] = tCtrlEWLabel_Propiedades._Titulo;
                    break;
                case "lblEstadoSII":
                    break;
                default:
                    if (Es_Clase_Font_Color(tcTipo))
                    {
                        if (tcTipo == "btNavegacionOrden")
                            loControl._BackColorBotones = tCtrlEWLabel_Propiedades._BackColorBotones;
                        loControl._BackColor = tCtrlEWLabel_Propiedades._BackColor;
                        loControl._ForeColor = tCtrlEWLabel_Propiedades._ForeColor;
                    }
                    else
                    {
                        loControl.Text = tCtrlEWLabel_Propiedades._Titulo;
                        loControl.BackColor = tCtrlEWLabel_Propiedades._BackColor;
                        loControl.ForeColor = tCtrlEWLabel_Propiedades._ForeColor;
                        if (loFila != null)
                            loFila["Texto"] = tCtrlEWLabel_Propiedades._Titulo;
                    }
                    break;
            }
            if (loFila != null && tcTipo != "txtClienteDocVen" && tcTipo != "txtProveedorDocCompra" && tcTipo != "ctDocBeneficio" && tcTipo != "lblEstadoSII")
            {
                // The navigation buttons keep the control's and the buttons' background joined.
                loFila["BackColor"] = Color_To_Html(tCtrlEWLabel_Propiedades._BackColor) + (tcTipo == "btNavegacionOrden" ? "|" + Color_To_Html(tCtrlEWLabel_Propiedades._BackColorBotones) : "");
                loFila["ForeColor"] = Color_To_Html(tCtrlEWLabel_Propiedades._ForeColor);
            }
            if (Control_Tiene_Propiedad(_ctrObjeto_Propiedades, "BorderStyle") && Control_Tiene_Propiedad(tCtrlEWLabel_Propiedades, "_Borde"))
            {
                string lcBorde = Convert.ToString(tCtrlEWLabel_Propiedades._Borde);
                loControl.BorderStyle = Devolver_Estilo_Del_Borde(lcBorde);
                if (loFila != null)
                    loFila["Borde"] = lcBorde;
            }
            if (tcTipo == "ewTotalArticulos")
            {
                switch ((_Tipos_Calculo)tCtrlEWLabel_Propiedades._Tipo_Calculo)
                {
                    case _Tipos_Calculo.Artículos:
                        loControl._TipoCalculo = Enum.Parse(loControl._TipoCalculo.GetType(), "_DistintosArticulos");
                        break;
                    case _Tipos_Calculo.Líneas:
                        loControl._TipoCalculo = Enum.Parse(loControl._TipoCalculo.GetType(), "_TotalLineas");
                        break;
                    case _Tipos_Calculo.Unidades:
                        loControl._TipoCalculo = Enum.Parse(loControl._TipoCalculo.GetType(), "_TotalUnidades");
                        break;
                }
                if (loFila != null)
                    loFila["Tipo_Calculo"] = Convert.ToString(tCtrlEWLabel_Propiedades._Tipo_Calculo);
            }
            ((Control)_ctrObjeto_Propiedades).Refresh();
        }

        /// <summary>
        /// Writes back what the grid sheet edits: the row height, the scroll bars and the columns
        /// (PROFILES.dtColumnas, as the sheet's editors leave it: in their new order, shown when
        /// selected); the column layout is then stored in the profile row as Guardar_Perfil does.
        /// </summary>
        private void Ver_Propiedades_Actualizar_GridArtDoc(string tcTipo, dynamic toCtrlPropiedades_gridArtDoc, dynamic toGrid, DataTable tdtOrden)
        {
            if (toGrid == null)
                return;
            int lnFilas = toCtrlPropiedades_gridArtDoc._Alto_Filas;
            if (lnFilas > 0 && toGrid._Alto_Filas != lnFilas)
                toGrid._Alto_Filas = lnFilas;
            toGrid._Grid._ewGridScrollBars = toCtrlPropiedades_gridArtDoc._TipoScrollBars;
            DataTable ldtColumnas = PROFILES.dtColumnas;
            if (ldtColumnas != null && ldtColumnas.Columns.Contains("Nombre_Columna"))
            {
                string lcVisible = ldtColumnas.Columns.Contains("Seleccion") ? "Seleccion" : "Visible";
                int lnIndice = 0;
                foreach (DataRow loColumna in ldtColumnas.Rows)
                {
                    string lcColumna = Convert.ToString(loColumna["Nombre_Columna"]);
                    bool llVisible = loColumna[lcVisible] != DBNull.Value && Convert.ToBoolean(loColumna[lcVisible]);
                    string[] laPropiedades = { lcColumna, lnIndice.ToString(), llVisible.ToString(), loColumna.Table.Columns.Contains("Ancho") && loColumna["Ancho"] != DBNull.Value ? Convert.ToString(loColumna["Ancho"]) : "0" };
                    Actualizar_Ordenacion_Visibilidad_Columna_Grid(tcTipo, toGrid, lcColumna, Revisar_Visibilidad_Columna(lcColumna, llVisible), ref lnIndice, laPropiedades);
                }
            }
            DataRow[] laFilas = _dtPerfil.Select("Nombre_Objeto = '" + Convert.ToString(toGrid.Name).Replace("'", "''") + "'");
            if (laFilas.Length > 0)
            {
                laFilas[0]["Alto_Filas"] = lnFilas;
                laFilas[0]["TipoScrollBars"] = Convert.ToString(toCtrlPropiedades_gridArtDoc._TipoScrollBars);
            }
            Buscar_Ordenacion_Visibilidad_Columnas("Ver_Propiedades_Actualizar_GridArtDoc", toGrid, ref tdtOrden);
        }

        /// <summary>
        /// Fills the tab control's sheet: its pages (number, titles into PROFILES.dtTitulos), their
        /// look, the selected page (tnIndice) and the tab order of the selected page's controls.
        /// </summary>
        private void Ver_Propiedades_Preparar_TabControl(string tcTipo, dynamic tCtrlPropiedades, ewtabcontrol toTabControl, DataTable tdtPaginas, ref int tnIndice, DataTable tdtTabulacion, DataRow[] tdrTabulacion)
        {
            tdtPaginas.Columns.Add("Pagina", typeof(int));
            tdtPaginas.Columns.Add("Titulo", typeof(string));
            tdtPaginas.Columns.Add("Borrar", typeof(bool));
            tdtPaginas.Columns.Add("PaginaIni", typeof(int));
            tdtPaginas.Columns.Add("Nombre_Objeto", typeof(string));
            for (int i = 0; i < toTabControl.TabCount; i++)
                tdtPaginas.Rows.Add(i, toTabControl.TabPages[i].Text, false, i, toTabControl.TabPages[i].Name);
            tCtrlPropiedades.Pasar_Datos("Titulos", tdtPaginas);
            tCtrlPropiedades._Paginas = toTabControl.TabCount;
            tCtrlPropiedades._Estilo_Paginas = toTabControl.Appearance == TabAppearance.Buttons ? _Tipos_Estilos_Paginas.Botones
                : toTabControl.Appearance == TabAppearance.FlatButtons ? _Tipos_Estilos_Paginas.Flotante : _Tipos_Estilos_Paginas.Normal;
            tnIndice = toTabControl.SelectedIndex;
            if (tdrTabulacion != null && tdrTabulacion.Length > 0)
                foreach (DataRow loFila in tdrTabulacion.CopyToDataTable().Rows)
                    tdtTabulacion.ImportRow(loFila);
        }

        /// <summary>
        /// Applies what the tab control's sheet edited: the page titles and order, pages marked to
        /// delete, the number of pages asked for, and the look of the tabs; the page that was
        /// selected stays selected.
        /// </summary>
        private void Ver_Propiedades_Actualizar_TabControl(string tcTipo, dynamic tCtrlPropiedades, ewtabcontrol toTabControl, int tnIndice, string tcPagina)
        {
            DataTable ldtTitulos = PROFILES.dtTitulos;
            if (ldtTitulos != null && ldtTitulos.Columns.Contains("Nombre_Objeto"))
            {
                foreach (DataRow loFila in ldtTitulos.Select("", "Pagina ASC"))
                {
                    string lcNombre = Convert.ToString(loFila["Nombre_Objeto"]);
                    TabPage loPagina = string.IsNullOrWhiteSpace(lcNombre) ? null : toTabControl.TabPages[lcNombre];
                    if (loPagina == null)
                        continue;
                    if (ldtTitulos.Columns.Contains("Borrar") && loFila["Borrar"] != DBNull.Value && Convert.ToBoolean(loFila["Borrar"]))
                    {
                        Borrar_Control(lcNombre, "Borrar_Hijos", false);
                        continue;
                    }
                    loPagina.Text = Convert.ToString(loFila["Titulo"]);
                    int lnPagina = Math.Min(Convert.ToInt32(loFila["Pagina"]), toTabControl.TabCount - 1);
                    if (toTabControl.TabPages.IndexOf(loPagina) != lnPagina && lnPagina >= 0)
                    {
                        toTabControl.TabPages.Remove(loPagina);
                        toTabControl.TabPages.Insert(lnPagina, loPagina);
                    }
                    foreach (DataRow loPerfil in _dtPerfil.Select("Nombre_Objeto = '" + lcNombre.Replace("'", "''") + "'"))
                    {
                        loPerfil["Texto"] = loPagina.Text;
                        loPerfil["Orden_Menu"] = lnPagina + 1;
                    }
                }
            }
            int lnPaginas = Convert.ToInt32(tCtrlPropiedades._Paginas);
            // Fewer pages asked for: the last ones go (the sheet took their titles out already).
            for (int lnUltima = toTabControl.TabCount - 1; lnPaginas >= 1 && lnUltima >= lnPaginas; lnUltima--)
                Borrar_Control(toTabControl.TabPages[lnUltima].Name, "Borrar_Hijos", false);
            if (lnPaginas > toTabControl.TabCount)
                Nueva_Pagina_TabControl("Ver_Propiedades_Actualizar_TabControl", toTabControl.Name, toTabControl.TabCount + 1, lnPaginas);
            Asignar_Estilo_Paginas_TabControl(toTabControl, Convert.ToString(tCtrlPropiedades._Estilo_Paginas), toTabControl.Width, toTabControl.TabCount);
            TabPage loSeleccionada = toTabControl.TabPages[tcPagina];
            if (loSeleccionada != null)
                toTabControl.SelectedTab = loSeleccionada;
            else if (tnIndice >= 0 && tnIndice < toTabControl.TabCount)
                toTabControl.SelectedIndex = tnIndice;
            Refrescar_Controles_ewtabcontrol(toTabControl);
            Marcar_Cambios_Pendientes();
        }

        #endregion
    }
}
