/*
 * Handles the main form's desktop edit mode: selecting widget containers, hit-testing their eight
 * resize handles, resizing them through a surrounding selection panel, and duplicating, moving or
 * pasting them, possibly onto another desktop. Buttons and a text box change the shared
 * selection-frame style, and each change redraws the first selected control. When edit mode is
 * off, every widget container is rescaled from the ratio between the current form size and a
 * reference size, then clamped inside the design margins. The rest builds the support menu's items
 * on first hover, keeps the news pop-up alive across controller actions, and removes the loading
 * panel.
 */
using CallaBex.Controls;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.Menu50;
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using static CallaBex.Onboarding.Clases.OnBoardingControllerSage50;

namespace sage._50.Forms
{
    public partial class frmPrincipal : FormBase
    {
        /// <summary>
        /// A left click on the form's own surface in edit mode drops the whole selection; other
        /// buttons, and clicks outside edit mode, leave it unchanged.
        /// </summary>
        private void frmPrincipal_MouseDown(Object sender, MouseEventArgs e)
        {

            //Deseleccionar todos los controles seleccionables si hay alguno
            if (_lEdicion)
            {
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        if (_Lista_Controles_Seleccionados.Count > 0)
                        {
                            Deseleccionar_Controles_Seleccionados();
                        }
                        break;
                }
            }

        }

        /// <summary>
        /// Tests the point against the eight handle rectangles of each selected control, indexed
        /// clockwise from the top-left corner: 0 top-left, 1 top, 2 top-right, 3 right, 4
        /// bottom-right, 5 bottom, 6 bottom-left, 7 left. A hit sets the cursor and the resize
        /// type. The point is compared as given, so it must be in the same coordinate space as
        /// _oRect8Selec. If nothing is hit, _nTipoRedimensionadoControl and
        /// _oControl_Redimensionado keep whatever values they already had.
        /// </summary>
        public void _Cursor_En_Esquinas_Control_Seleccionado(Int32 tnPosMouseX, Int32 tnPosMouseY)
        {
            Boolean lEstaEnEsquinaControl = false;
            UserElementoDesktop oUserControlAux = null;

            foreach (Control oControl in _Lista_Controles_Seleccionados)
            {
                // Every selected control must be a UserElementoDesktop, or this cast throws
                // InvalidCastException.
                oUserControlAux = (UserElementoDesktop)oControl;

                Point oPunto = new Point(tnPosMouseX, tnPosMouseY);

                //Esquina superior-izquierda del control   
                if (oUserControlAux._oRect8Selec[0].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeNWSE;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.TopLeft;
                    lEstaEnEsquinaControl = true;
                }
                //Arriba del control
                else if (oUserControlAux._oRect8Selec[1].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeNS;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.Top;
                    lEstaEnEsquinaControl = true;
                }
                //Esquina superior-derecha del control
                else if (oUserControlAux._oRect8Selec[2].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeNESW;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.TopRight;
                    lEstaEnEsquinaControl = true;
                }
                //Derecha del control
                else if (oUserControlAux._oRect8Selec[3].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeWE;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.Right;
                    lEstaEnEsquinaControl = true;
                }
                //Esquina inferior-derecha del control
                else if (oUserControlAux._oRect8Selec[4].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeNWSE;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.BottomRight;
                    lEstaEnEsquinaControl = true;
                }
                //Abajo del control
                else if (oUserControlAux._oRect8Selec[5].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeNS;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.Bottom;
                    lEstaEnEsquinaControl = true;
                }
                //Esquina inferior-izquierda del control   
                else if (oUserControlAux._oRect8Selec[6].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeNESW;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.BottomLeft;
                    lEstaEnEsquinaControl = true;
                }
                //Izquierda del control
                else if (oUserControlAux._oRect8Selec[7].Contains(oPunto))
                {
                    Cursor.Current = Cursors.SizeWE;
                    _nTipoRedimensionadoControl = Tipo_Redimensionado_Control.Left;
                    lEstaEnEsquinaControl = true;
                }

                // The method returns on the first hit, so where handles of several selected
                // controls overlap, the one earlier in the list wins.
                if (lEstaEnEsquinaControl)
                {
                    //Guardar el control a redimensionar
                    _oControl_Redimensionado = oControl;
                    return;
                }
            }

        }

        /// <summary>
        /// Resizes the selection panel using the control and handle stored by
        /// _Cursor_En_Esquinas_Control_Seleccionado, so that hit test must run first. For top and
        /// left edges the mouse coordinate is used as an offset from the panel's edge. For right
        /// and bottom edges the size grows by the change since _oUltima_Posicion_Mouse, which is
        /// read here but never updated. Right example: Width 120, mouse X 130, last X 125 gives
        /// width 125.
        /// </summary>
        public void _Redimensionar_Control(Int32 tnPosMouseX, Int32 tnPosMouseY, Panel toPanelSelControl)
        {
            Control oControl_Redimensionado = _oControl_Redimensionado;
            Boolean lRedimensionado = false;
            //Ancho y Alto en el caso de necesitarlos
            Int32 lnAncho = 0;
            Int32 lnAltoRedim = 0;
            Int32 lnAnchoRedim = 0;

            // The control's MinimumSize is the lower bound for the inner control. A zero or
            // negative component falls back to 15 px.
            Int32 lnAnchoMinimo = oControl_Redimensionado.MinimumSize.Width;
            Int32 lnAltoMinimo = oControl_Redimensionado.MinimumSize.Height;
            Int32 lnAnchoPredeterminado = 15; //por valor de MinimumSize
            Int32 lnAltoPredeterminado = 15;
            lnAnchoMinimo = lnAnchoMinimo > 0 ? lnAnchoMinimo : lnAnchoPredeterminado;
            lnAltoMinimo = lnAltoMinimo > 0 ? lnAltoMinimo : lnAltoPredeterminado;

            UserElementoDesktop oUserControlAux = (UserElementoDesktop)oControl_Redimensionado;

            // The thickness the frame adds around the control, two handle widths plus 4. With a
            // handle width of 6 this is 16, so a 15 px minimum needs a panel of at least 31 px.
            lnAnchoRedim = 4 + 2 * (Estilo_Seleccion_Control._AnchoCuadrosEsquinas); //Ocupado para los 4 cuadrados de las esquinas del panel          
           
            // A resize type with no case here leaves the panel and the control untouched.
            switch (_nTipoRedimensionadoControl)
            {
                case Tipo_Redimensionado_Control.Top:                    
                    //calcular nueva altura si hacemos un top más pequeño, aumentando la altura y disminuyendo hacia arriba

                    lnAltoRedim = toPanelSelControl.Height - tnPosMouseY;
                    // Top example: Height 100 and mouse Y 20 give 80. The inner 80 - 16 = 64 is at
                    // least 15, so the panel shrinks to 80 and its Top moves down by 20, keeping
                    // the bottom edge in place.
                    if (lnAltoMinimo <= (lnAltoRedim - lnAnchoRedim))
                    {
                        toPanelSelControl.Height = lnAltoRedim;
                        toPanelSelControl.Top = toPanelSelControl.Top + tnPosMouseY;
                        lRedimensionado = true;
                    }

                    break;
                case Tipo_Redimensionado_Control.TopRight:
                    
                    //podemos querer más ancho y más alto arriba, si estuviera el control pegado a los márgenes del formulario,
                    //el control no se redimensionaría y se movería, por lo que habría que hacerlo más pequeño
                    lnAncho = toPanelSelControl.Width + tnPosMouseX - _oUltima_Posicion_Mouse.X;

                    //calcular nueva altura si hacemos un top más pequeño, aumentando la altura y disminuyendo hacia arriba                    
                    lnAltoRedim = toPanelSelControl.Height - tnPosMouseY;

                    // Both axes must pass. If either would fall below its minimum, neither width
                    // nor height changes, so a diagonal drag stops on both axes together.
                    if ((lnAltoMinimo <= (lnAltoRedim - lnAnchoRedim)) && (lnAnchoMinimo <= (lnAncho - lnAnchoRedim)))
                    {
                        toPanelSelControl.Height = lnAltoRedim;
                        toPanelSelControl.Top = toPanelSelControl.Top + tnPosMouseY;
                        toPanelSelControl.Width = lnAncho;
                        lRedimensionado = true;
                    }
                    break;
                case Tipo_Redimensionado_Control.Right:
                    //más ancho
                    //calcular anchura desde el control
                    lnAncho = toPanelSelControl.Width + tnPosMouseX - _oUltima_Posicion_Mouse.X;

                    
                    // Right edge only: width follows the horizontal mouse delta, and Left is
                    // untouched.
                    if (lnAnchoMinimo <= (lnAncho - lnAnchoRedim))
                    {
                        toPanelSelControl.Width = lnAncho;
                        lRedimensionado = true;
                    }
                    break;
                case Tipo_Redimensionado_Control.BottomRight:
                    //podemos querer más ancho y más alto abajo
                    lnAncho  = toPanelSelControl.Width + tnPosMouseX - _oUltima_Posicion_Mouse.X;

                    // Bottom edges use the vertical delta from the last mouse position rather than
                    // an offset, and Top stays fixed.
                    lnAltoRedim = toPanelSelControl.Height + tnPosMouseY - _oUltima_Posicion_Mouse.Y;


                     if ((lnAltoMinimo <= (lnAltoRedim - lnAnchoRedim)) && (lnAnchoMinimo <= (lnAncho - lnAnchoRedim)))
                    {
                        toPanelSelControl.Height = lnAltoRedim;
                        toPanelSelControl.Width = lnAncho;
                        lRedimensionado = true;
                    }                  
                    break;
                case Tipo_Redimensionado_Control.Bottom:
                    //más alto, abajo
                    lnAltoRedim = toPanelSelControl.Height + tnPosMouseY - _oUltima_Posicion_Mouse.Y;
                    if (lnAltoMinimo <= (lnAltoRedim - lnAnchoRedim))
                    {
                        toPanelSelControl.Height = lnAltoRedim;
                        lRedimensionado = true;
                    }
                    break;
                case Tipo_Redimensionado_Control.BottomLeft:
                    //caso izquierda
                    //podemos querer más ancho y más alto
                    lnAncho = toPanelSelControl.Width - tnPosMouseX;
                   
                    lnAltoRedim = toPanelSelControl.Height + tnPosMouseY - _oUltima_Posicion_Mouse.Y;

                    if ((lnAltoMinimo <= (lnAltoRedim - lnAnchoRedim)) && (lnAnchoMinimo <= (lnAncho - lnAnchoRedim)))
                    {
                        toPanelSelControl.Height = lnAltoRedim;
                        toPanelSelControl.Width = lnAncho;
                        toPanelSelControl.Left = toPanelSelControl.Left + tnPosMouseX;
                        lRedimensionado = true;
                    }
                    break;
                case Tipo_Redimensionado_Control.Left:
                    //más ancho, a la izquierda
                    lnAncho = toPanelSelControl.Width - tnPosMouseX;

                    if (lnAnchoMinimo <= (lnAncho - lnAnchoRedim))
                    {
                        toPanelSelControl.Width = lnAncho;
                        toPanelSelControl.Left = toPanelSelControl.Left + tnPosMouseX;
                        lRedimensionado = true;
                    }
                    break;
                case Tipo_Redimensionado_Control.TopLeft:
                    //podemos querer más ancho y más alto arriba y a la dch                
                    lnAncho = toPanelSelControl.Width - tnPosMouseX;

                    //calcular nueva altura si hacemos un top más pequeño, aumentando la altura y disminuyendo hacia arriba                    
                    lnAltoRedim = toPanelSelControl.Height - tnPosMouseY;

                    if ((lnAltoMinimo <= (lnAltoRedim - lnAnchoRedim)) && (lnAnchoMinimo <= (lnAncho - lnAnchoRedim)))
                    {
                        toPanelSelControl.Height = lnAltoRedim;
                        toPanelSelControl.Top = toPanelSelControl.Top + tnPosMouseY;
                        toPanelSelControl.Width = lnAncho;
                        toPanelSelControl.Left = toPanelSelControl.Left + tnPosMouseX;
                        lRedimensionado = true;
                    }
                    break;
            }
         
            
            // The control is fitted inside the resized panel. Example: handle width 6, panel at
            // Left 100 and 200x150 gives the control Left 107 and _Size 184x134 (each side minus
            // 16).
            if (lRedimensionado)
            {
                oUserControlAux.Left = toPanelSelControl.Left + Estilo_Seleccion_Control._AnchoCuadrosEsquinas + 1;
                oUserControlAux.Top = toPanelSelControl.Top + Estilo_Seleccion_Control._AnchoCuadrosEsquinas + 1;

                lnAnchoRedim = toPanelSelControl.Width - (4 + 2 * (Estilo_Seleccion_Control._AnchoCuadrosEsquinas)); //Ocupado para los 4 cuadrados de las esquinas del panel
                lnAltoRedim = toPanelSelControl.Height - (4 + 2 * (Estilo_Seleccion_Control._AnchoCuadrosEsquinas));
                oUserControlAux._Size = new Size(lnAnchoRedim,lnAltoRedim);
            }

        }
        /// <summary>
        /// Clears the control's selected flag and repaints it, which removes its frame.
        /// </summary>
        public void _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(Control loControl)
        {
            Control_Seleccionado(loControl, "NO");
            loControl.Refresh();
        }
        /// <summary>
        /// Handle rectangles are recomputed before the selected flag is set, so later hit tests use
        /// the control's current bounds. If the control is not resizable, Control_Seleccionado
        /// leaves the flag unchanged, but the control is still repainted.
        /// </summary>
        public void _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(Control loControl)
        {
            UserElementoDesktop oUserElementoDesktop = (UserElementoDesktop)loControl;
            oUserElementoDesktop.Actualizar_Posicion_Rectangulos_Seleccion_Control();

            Control_Seleccionado(loControl, "SI");
            loControl.Refresh();

            // Only when _lEjecucionProyectoNET is false and a selection panel is attached: the
            // panel is refreshed first, then the control.
            if (!_lEjecucionProyectoNET)
            {
                if (oUserElementoDesktop._PanelSelRef != null)
                {
                    oUserElementoDesktop._PanelSelRef.Refresh();
                    oUserElementoDesktop.Refresh();
                }
            }
        }

        /// <summary>
        /// tcSeleccionar works as a mode: blank only queries, "SI" selects, and any other non-blank
        /// value deselects. Only "NO" triggers an immediate repaint, so "X" clears the flag without
        /// refreshing. The return value is the state before the change. _Redimensionar is set to
        /// true on every call, including queries.
        /// </summary>
        public Boolean Control_Seleccionado(Control toControl, String tcSeleccionar = "")
        {
            UserElementoDesktop oUserElementoDesktop = (UserElementoDesktop)toControl;
            oUserElementoDesktop._Redimensionar = true;
            
            // Selecting a control that is not resizable returns false without touching
            // _Seleccionado.
            if (tcSeleccionar == "SI" && !IsUserElementoDesktopResizable(oUserElementoDesktop))
            {
                return false;
            }

            var lbRtn = oUserElementoDesktop._Seleccionado;
            if (!String.IsNullOrWhiteSpace(tcSeleccionar))
            {
                oUserElementoDesktop._Seleccionado = tcSeleccionar == "SI";
            }

            if (tcSeleccionar == "NO")
            {
                oUserElementoDesktop.Refresh();
            }

            return lbRtn;
        }

        /// <summary>
        /// Each listed control is queried first, and only those still flagged as selected are
        /// redrawn without a frame. The list is cleared after the loop, because changing a
        /// List&lt;T&gt; during foreach would throw.
        /// </summary>
        private void Deseleccionar_Controles_Seleccionados()
        {
            //Obtenemos todos los controles y eliminamos la selección actual
           
            foreach (Control oControl in _Lista_Controles_Seleccionados)
            {
                if (Control_Seleccionado(oControl))
                {                
                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);
                }
            }
            _Lista_Controles_Seleccionados.Clear();

        }

        /// <summary>
        /// Turns the widget into a pending definition. Only one of the duplicate or move slots is
        /// set at a time. A null widget does nothing. When tnId is above 0, the current desktop is
        /// saved and edit mode is left. Desktop tnId is then loaded and edited, so the paste lands
        /// there instead of on the current desktop.
        /// </summary>
        private void DuplicarMoverWidget(UserElementoDesktop toUserElementoDesktop, Boolean tlDuplicar, Int32 tnId)
        {
            if (toUserElementoDesktop != null)
            {
                DefElementoDesktop oDef = SerializeElemento(toUserElementoDesktop, false);
               
                if (tlDuplicar)
                {
                    _oDefElementoDesktop_Duplicar = oDef;
                    // The name is blanked so that PegarWidget always assigns a fresh name to the
                    // copy.
                    _oDefElementoDesktop_Duplicar._NombreID = "";
                    _oDefElementoDesktop_Mover = null;
                }
                else
                {
                    _oDefElementoDesktop_Mover = oDef;
                    _oDefElementoDesktop_Duplicar = null;
                    // Moving removes the source widget, and this happens before any SaveDesktop
                    // call below.
                    DeleteWidget(toUserElementoDesktop);
                }

                if (_Lista_Controles_Seleccionados.Count > 0)
                {
                    Deseleccionar_Controles_Seleccionados();
                }

                if (tnId > 0)
                {
                    SaveDesktop(false, true);
                    ChangeStateEdition(false);
                    ClearDesktop(false);
                    LoadDesktop(tnId, "", "", eReuseDesktop.None);
                    EditDesktop();
                }
                
                // The paste runs after the optional desktop switch, so it targets whichever
                // desktop is loaded at that point.
                PegarWidget(); //Cuando se pega en otra pestaña necesito hacerlo a partir de aquí
            }
        }

        private void DuplicarWidget(UserElementoDesktop toUserElementoDesktop, Int32 tnId)
        {
            DuplicarMoverWidget(toUserElementoDesktop, true, tnId);
        }

        private void MoverWidget(UserElementoDesktop toUserElementoDesktop, Int32 tnId)
        {
            DuplicarMoverWidget(toUserElementoDesktop, false, tnId);
        }

        /// <summary>
        /// Materialises the pending definition. A pending move takes priority over a duplicate. The
        /// widget is placed at 50,50, added, found again by name, selected with a frame, brought to
        /// front, and both pending slots are cleared. With no pending definition, nothing happens.
        /// </summary>
        private void PegarWidget()
        {
            Control oControlPegado = null;

            if (_oDefElementoDesktop_Mover != null || _oDefElementoDesktop_Duplicar != null)
            {
                DefElementoDesktop oDef = _oDefElementoDesktop_Mover != null ? _oDefElementoDesktop_Mover : _oDefElementoDesktop_Duplicar;
                
                oDef._X = 50;
                oDef._Y = 50;

                // A duplicate always gets a new name. A move keeps its name unless a control with
                // that name already exists.
                if (_oDefElementoDesktop_Duplicar != null || ExistControlName(oDef._NombreID))
                {
                    oDef._NombreID = GetNextNameObject(oDef._Clase);
                }

                AddElemento(oDef);
                
                // The search covers only the container's direct children. Unless exactly one match
                // is found, the method returns with the pending definitions still set.
                Control[] oControl = ewpanelContenedorWidgets.Controls.Find(oDef._NombreID, false);
                if (oControl.Length == 1)
                {
                    oControlPegado = oControl[0];
                }
                else
                {
                    return;
                }

                // If the control is already flagged as selected, its frame is cleared first.
                // Otherwise it is added to the selection list. Exactly one of these two branches
                // runs.
                Boolean lbSeleccionado = Control_Seleccionado(oControlPegado);
                if (lbSeleccionado)
                {                
                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControlPegado);
                }

                if (!lbSeleccionado)
                {
                    _Lista_Controles_Seleccionados.Add(oControlPegado);
                }
                
                if (!oControlPegado.Visible)
                {//En el caso q haya sido eliminado no se ponía visible
                    oControlPegado.Visible = true;
                }

                // Widget containers are refreshed through OnRefreshWidget on their inner widget.
                // Any other control is simply repainted.
                if (IsUserElementoDesktop(oControlPegado))
                {
                    Control widgetItem = GetWidgetUserControl(oControlPegado);
                    OnRefreshWidget((IElemento)widgetItem);
                }
                else
                {
                    oControlPegado.Refresh();
                }

                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControlPegado);
                UserElementoDesktopBringToFront(oControlPegado);

                _oDefElementoDesktop_Duplicar = null;
                _oDefElementoDesktop_Mover = null;
            }
        }

        /// <summary>
        /// Grows the corner handles by 2 px. Only the first selected control is redrawn, and
        /// drawing it off then on recomputes its handle rectangles at the new size.
        /// </summary>
        private void btTamano_Mas_Click(Object sender, EventArgs e)
        {
            if (!_lEdicion)
            {
                return;
            }

            Estilo_Seleccion_Control._AnchoCuadrosEsquinas += 2;
            
            if (_Lista_Controles_Seleccionados.Count > 0)
            {
                Control oControl = _Lista_Controles_Seleccionados[0];

                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControl);
            }
        }

        /// <summary>
        /// Shrinks the corner handles by 2 px and redraws the first selected control in the same
        /// way.
        /// </summary>
        private void btTamano_Menos_Click(Object sender, EventArgs e)
        {
            if (!_lEdicion)
            {
                return;
            }

            Estilo_Seleccion_Control._AnchoCuadrosEsquinas -= 2;

            if (_Lista_Controles_Seleccionados.Count > 0)
            {
                Control oControl = _Lista_Controles_Seleccionados[0];

                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControl);
            }
        }

        /// <summary>
        /// Does nothing outside edit mode or with an empty selection. The frame is removed before
        /// the fill colour of the handles changes and drawn again afterwards, so the visible frame
        /// uses the colour chosen in the dialog.
        /// </summary>
        private void btColorFondoCuad_Click(Object sender, EventArgs e)
        {
            if (!_lEdicion)
            {
                return;
            }

            if (_Lista_Controles_Seleccionados.Count == 0)
            {
                return;
            }

            ColorDialog colorDialog1 = new ColorDialog();
            colorDialog1.ShowDialog();

            Control oControl = _Lista_Controles_Seleccionados[0];

            _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);

            Estilo_Seleccion_Control._ColorFondoCuadrosEsquinas = colorDialog1.Color;

            _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControl);

        }


        /// <summary>
        /// Same sequence as the handle colour, applied to the colour of the border line.
        /// </summary>
        private void btColorLinBorde_Click(Object sender, EventArgs e)
        {
            if (!_lEdicion)
            {
                return;
            }

            if (_Lista_Controles_Seleccionados.Count == 0)
            {
                return;
            }

            ColorDialog colorDialog1 = new ColorDialog();
            colorDialog1.ShowDialog();

            Control oControl = _Lista_Controles_Seleccionados[0];

            _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);

            Estilo_Seleccion_Control._ColorLineaBordeControl = colorDialog1.Color;

            _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControl);

        }

        /// <summary>
        /// Parses the box as a DashStyle number. Blank text is ignored. Text that does not parse,
        /// such as "abc", "3.5" or an out-of-range number, falls back to 2 (Dot). Only 1 to 5 are
        /// applied, which covers Dash, Dot, DashDot, DashDotDot and Custom and excludes Solid (0).
        /// Example: "3" applies DashDot, while "7" changes nothing.
        /// </summary>
        private void textBox1_TextChanged(Object sender, EventArgs e)
        {
            System.Windows.Forms.TextBox oTextBox = (System.Windows.Forms.TextBox)sender;

            if (!_lEdicion)
            {
                return;
            }

            if (_Lista_Controles_Seleccionados.Count == 0)
            {
                return;
            }

            if (!String.IsNullOrWhiteSpace(oTextBox.Text))
            {
                Int32 lnTipoEstiloL치piz = 2; //Predeterminado

                try
                {
                    lnTipoEstiloL치piz = Convert.ToInt32(oTextBox.Text);
                }
                catch
                {
                    lnTipoEstiloL치piz = 2;
                }

                // Casting an out-of-range int to an enum does not throw, so this cast is harmless
                // before the range check.
                DashStyle nuevoEstiloLineaTipoL치piz = (DashStyle)lnTipoEstiloL치piz;

                if (lnTipoEstiloL치piz >= 1 && lnTipoEstiloL치piz <= 5)
                {
                    Control oControl = _Lista_Controles_Seleccionados[0];

                    _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);

                    Estilo_Seleccion_Control._EstiloLineaBordeControl = nuevoEstiloLineaTipoL치piz;

                    _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControl);
                }
            }

        }

        /// <summary>
        /// Thickens the border line by 1 px and redraws the first selected control.
        /// </summary>
        private void btGrosorLin_Mas_Click(Object sender, EventArgs e)
        {

            if (!_lEdicion)
            {
                return;
            }

            Estilo_Seleccion_Control._GrosorLineaBordeControl += 1;

            if (_Lista_Controles_Seleccionados.Count > 0)
            {
                Control oControl = _Lista_Controles_Seleccionados[0];

                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControl);
            }

        }

        /// <summary>
        /// Thins the border line by 1 px, with a floor of 1, and redraws the first selected
        /// control.
        /// </summary>
        private void btGrosorLin_Menos_Click(Object sender, EventArgs e)
        {

            if (!_lEdicion)
            {
                return;
            }

            Estilo_Seleccion_Control._GrosorLineaBordeControl -= 1;
          
            //Grosor mínimo 1
            if (Estilo_Seleccion_Control._GrosorLineaBordeControl < 1)
            {
                Estilo_Seleccion_Control._GrosorLineaBordeControl = 1;
            }

            if (_Lista_Controles_Seleccionados.Count > 0)
            {
                Control oControl = _Lista_Controles_Seleccionados[0];
                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(oControl);
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(oControl);
            }
            
        }

        private bool IsFormMaximixed()
        {
            return WindowState == FormWindowState.Maximized;
        }

        /// <summary>
        /// When not collapsed, the width is 350 scaled by the form's width against 1552. Example: a
        /// form 1940 wide gives 350 × 1.25 = 437.5, truncated to 437.
        /// </summary>
        private int PanelBienvenidaGetPreferredWidth()
        {
            if (_lPanelBienvenidaCollapsed)
                return PANELBIENVENIDAANCHOCOLLAPSED;

            return (int)(350f * (Size.Width / 1552f));
        }

        /// <summary>
        /// Sets _flScaleWidth and _flScaleHeight. The reference size is _sizeScaleDesign when
        /// tlScaleDesign is true, else _sizeBeforeEdit. While minimized, _sizeBeforeEdit is reset
        /// to the design size and both scales become 1. A recorded resolution of (0,0) also forces
        /// 1.
        /// </summary>
        private void CalcScale(bool tlScaleDesign = false)
        {
            Size loScreen;
            Boolean lbUseResolutionForm = false;
            Boolean lbMinimized = WindowState == FormWindowState.Minimized;

            if (lbMinimized)
                _sizeBeforeEdit = _sizeScaleDesign;

            Size loSize = tlScaleDesign ? _sizeScaleDesign : _sizeBeforeEdit;

            // Sizes within 20 px of the reference on both axes count as unchanged and give a scale
            // of 1. Example: 1610 against 1600 gives 1.
            if (!lbMinimized && (Math.Abs(Size.Height - loSize.Height) > 20 || Math.Abs(Size.Width - loSize.Width) > 20))
            {
                loScreen = Size;

                // Design margins, and the height of the first row of ewtlPrincipal, are removed
                // from both sizes, so only the widget area is compared. Example: form 1920x1080,
                // reference 1600x900, margins 100 wide and 80 high give 1820/1500 ≈ 1.213 and
                // 1000/820 ≈ 1.220.
                int nAnchuraDesign =  _FormularioDesktop._LeftDesign + _FormularioDesktop._RightDesign;
                int nAlturaDesign = _FormularioDesktop._TopDesign + _FormularioDesktop._BottomDesign + Convert.ToInt32(ewtlPrincipal.RowStyles[0].Height);

                loScreen = new Size(loScreen.Width - nAnchuraDesign, loScreen.Height - nAlturaDesign);
                loSize = new Size(loSize.Width - nAnchuraDesign, loSize.Height - nAlturaDesign);

               
            }
            else
            {
                loScreen = _sizeBeforeEdit;
                lbUseResolutionForm = true;
            }

            if (_FormularioDesktop._Resolucion == new Size(0, 0) || lbUseResolutionForm)
            {
                _flScaleHeight = 1;
                _flScaleWidth = 1;
            }
            else
            {
                _flScaleHeight = loScreen.Height / (float)loSize.Height;
                _flScaleWidth = loScreen.Width / (float)loSize.Width;
            }

            // The resolution is written after the check. Once _sizeBeforeEdit is non-zero, a (0,0)
            // resolution forces scale 1 only on the first call.
            _FormularioDesktop._Resolucion = _sizeBeforeEdit;
        }

        /// <summary>
        /// Scale factors are always recomputed. Outside edit mode, _dictElementos is rebuilt from
        /// every widget container directly inside ewpanelContenedorWidgets. In edit mode no control
        /// is moved.
        /// </summary>
        private void ScaleDesktop()
        {
            CalcScale();

            if (!_lEdicion)
            {
                _dictElementos.Clear();
                var controls = ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>();
                foreach (UserElementoDesktop loUserElementoDesktop in controls)
                    ScaleControl(loUserElementoDesktop);
            }
        }

        /// <summary>
        /// Scales one container. Its inner widget must implement IElemento, because of the casts.
        /// Only widgets flagged _Escalable get a scaled and clamped definition. That definition is
        /// pushed into both the widget and the container. Every container then has its definition
        /// stored in _dictElementos under its Name.
        /// </summary>
        private void ScaleControl(UserElementoDesktop loUserElementoDesktop)
        {
            Control loWidgetUserControl = loUserElementoDesktop._GetWidget();

            // A movable onboarding panel refreshes its width even when nothing is scaled.
            if (_lPanelBienvenidaMovable && loWidgetUserControl is WidgetOnBoarding && _flScaleHeight == 1 && _flScaleWidth == 1)
                loUserElementoDesktop._RefreshWidth();

            DefElementoDesktop loDefElementoDesktop = SerializeElemento(loUserElementoDesktop, true);

            bool lbIElemento = ((IElemento)loWidgetUserControl)._Escalable;
            bool lbOnboardingControl = loWidgetUserControl is WidgetOnBoarding && _lPanelBienvenidaDockDessign;
            bool lbOnboardingControlMovable = loWidgetUserControl is WidgetOnBoarding && _lPanelBienvenidaMovable;

            if (lbIElemento)
            {
                ScaleDefElementoDesktopLimits(loDefElementoDesktop);
                SetIElementoSizeLocation(loDefElementoDesktop, loWidgetUserControl);

                loUserElementoDesktop.Location = new Point(loDefElementoDesktop._X, loDefElementoDesktop._Y);
                loUserElementoDesktop.Size = new Size(loDefElementoDesktop._Ancho, loDefElementoDesktop._Alto);

                if (lbOnboardingControl || lbOnboardingControlMovable)
                    loUserElementoDesktop._RefreshWidth();
            }

            if (loDefElementoDesktop != null)
            {
                // Dictionary.Add throws on a duplicate key, so any existing entry for this element
                // is deleted first.
                DeleteElementDictionary(loUserElementoDesktop);
                _dictElementos.Add(loUserElementoDesktop.Name, loDefElementoDesktop);
            }
        }

        /// <summary>
        /// Copies the container's bounds into the definition and records the unscaled position.
        /// Example: X 241 at scale 1.2 gives 200.83, which rounds to 201. Convert.ToInt32 rounds
        /// halves to even.
        /// </summary>
        private void SetDefElementoSizeLocation(DefElementoDesktop toDefElementoDesktop, UserElementoDesktop toUserElementoDesktop)
        {
            toDefElementoDesktop._X = toUserElementoDesktop.Location.X;
            toDefElementoDesktop._Y = toUserElementoDesktop.Location.Y;
            toUserElementoDesktop._PointScaleX = Convert.ToInt32(toUserElementoDesktop.Location.X / _flScaleWidth);
            toUserElementoDesktop._PointScaleY = Convert.ToInt32(toUserElementoDesktop.Location.Y / _flScaleHeight);
            toDefElementoDesktop._Ancho = toUserElementoDesktop.Size.Width;
            toDefElementoDesktop._Alto = toUserElementoDesktop.Size.Height;
        }

        /// <summary>
        /// Pushes the definition's position and size into the widget through IElemento.
        /// </summary>
        private void SetIElementoSizeLocation(DefElementoDesktop toDefElementoDesktop, Control toWidget)
        {
            IElemento loWidget = (IElemento)toWidget;
            loWidget._X = toDefElementoDesktop._X;
            loWidget._Y = toDefElementoDesktop._Y;
            loWidget._Ancho = toDefElementoDesktop._Ancho;
            loWidget._Alto = toDefElementoDesktop._Alto;
        }

        /// <summary>
        /// Skipped in edit mode or at scale 1 on both axes. Scaling runs first, then the clamps run
        /// in the order top, bottom, left, right. The top and left clamps shift the origin and
        /// shrink the size, and the bottom and right clamps then measure from the shifted edges.
        /// </summary>
        private void ScaleDefElementoDesktopLimits(DefElementoDesktop toDefElementoDesktop)
        {
            if ((_flScaleWidth == 1f && _flScaleHeight == 1f) || _lEdicion)
                return;

            ScaleDefElementoDesktopLimit(toDefElementoDesktop);
            ScaleDefElementoDesktopLimitTopDesign(toDefElementoDesktop);
            ScaleDefElementoDesktopLimitBottomDesign(toDefElementoDesktop);
            ScaleDefElementoDesktopLimitLeftDesign(toDefElementoDesktop);
            ScaleDefElementoDesktopLimitRightDesign(toDefElementoDesktop);
        }

        /// <summary>
        /// The offsets keep the left and top margins fixed while the rest stretches: X' = L + (X −
        /// L)·s. Example: L 50, s 1.2, X 150 gives offset −10 and X' = −10 + 180 = 170.
        /// </summary>
        private void ScaleDefElementoDesktopLimit(DefElementoDesktop toDefElementoDesktop)
        {
            int desp_x = 0;
            int desp_y = 0;

            if (_flScaleWidth != 1f || _flScaleHeight != 1f)
            {
                desp_x = Convert.ToInt32(_FormularioDesktop._LeftDesign - _FormularioDesktop._LeftDesign * _flScaleWidth);
                desp_y = Convert.ToInt32(_FormularioDesktop._TopDesign - _FormularioDesktop._TopDesign * _flScaleHeight);
            }

            // A movable onboarding panel takes its preferred width instead of a scaled one. Its
            // height and position are still scaled.
            if (EsWidgetOnBoarding(toDefElementoDesktop._Clase) && _lPanelBienvenidaMovable)
                toDefElementoDesktop._Ancho = PanelBienvenidaGetPreferredWidth();
            else
                toDefElementoDesktop._Ancho = Convert.ToInt32(toDefElementoDesktop._Ancho * _flScaleWidth);

            toDefElementoDesktop._Alto = Convert.ToInt32(toDefElementoDesktop._Alto * _flScaleHeight);
            toDefElementoDesktop._X = desp_x + Convert.ToInt32(toDefElementoDesktop._X * _flScaleWidth);
            toDefElementoDesktop._Y = desp_y + Convert.ToInt32(toDefElementoDesktop._Y * _flScaleHeight);
        }
        /// <summary>
        /// Pulls an element that starts above the top margin down to the margin, shrinking its
        /// height by the same amount. Example: margin 40 and Y 30 give Y 40 and a height 10
        /// smaller.
        /// </summary>
        private void ScaleDefElementoDesktopLimitTopDesign(DefElementoDesktop toDefElementoDesktop)
        {
            if (_FormularioDesktop._TopDesign > 0)
            {
                int descentrar = toDefElementoDesktop._Y - _FormularioDesktop._TopDesign;

                if (descentrar < 0)
                {
                    toDefElementoDesktop._Y = toDefElementoDesktop._Y - descentrar;
                    toDefElementoDesktop._Alto = toDefElementoDesktop._Alto + descentrar;
                }
            }
        }

        /// <summary>
        /// The bottom limit is the table height minus the bottom margin and the first row height,
        /// less the system border width when _lEjecucionProyectoNET is true. Example: 800 − 20 − 40
        /// = 740. An element at Y 600 with height 180 overshoots by 40 and is cut to 140. Y never
        /// moves here.
        /// </summary>
        private void ScaleDefElementoDesktopLimitBottomDesign(DefElementoDesktop toDefElementoDesktop)
        {
            if (_FormularioDesktop._BottomDesign > 0)
            {
                int descentrar = ewtlPrincipal.Height - _FormularioDesktop._BottomDesign - Convert.ToInt32(ewtlPrincipal.RowStyles[0].Height);

                if (_lEjecucionProyectoNET)
                {
                    descentrar -= (int)System.Windows.SystemParameters.BorderWidth;
                }

                int deslimite = (toDefElementoDesktop._Y + toDefElementoDesktop._Alto) - descentrar;

                if (deslimite > 0)
                {
                    toDefElementoDesktop._Alto = toDefElementoDesktop._Alto - deslimite;
                }
            }
        }

        /// <summary>
        /// Same rule as the top clamp, applied to X and the width against the left margin.
        /// </summary>
        private void ScaleDefElementoDesktopLimitLeftDesign(DefElementoDesktop toDefElementoDesktop)
        {
            if (_FormularioDesktop._LeftDesign > 0)
            {
                int descentrar = toDefElementoDesktop._X - _FormularioDesktop._LeftDesign;

                if (descentrar < 0)
                {
                    toDefElementoDesktop._X = toDefElementoDesktop._X - descentrar;
                    toDefElementoDesktop._Ancho = toDefElementoDesktop._Ancho + descentrar;
                }
            }
        }

        /// <summary>
        /// The right limit is the table width minus the right margin, with no row height involved.
        /// Only the width shrinks.
        /// </summary>
        private void ScaleDefElementoDesktopLimitRightDesign(DefElementoDesktop toDefElementoDesktop)
        {
            if (_FormularioDesktop._RightDesign > 0)
            {
                int descentrar = ewtlPrincipal.Width - _FormularioDesktop._RightDesign;
                int deslimite = toDefElementoDesktop._X + toDefElementoDesktop._Ancho - descentrar;

                if (deslimite > 0)
                {
                    toDefElementoDesktop._Ancho = toDefElementoDesktop._Ancho - deslimite;
                }
            }
        }

        /// <summary>
        /// Resets the support menu to empty and defers loading its items to the first hover.
        /// Removing the handler before adding it keeps a single subscription, however many times
        /// this runs.
        /// </summary>
        public void MontarMenuSoporte()
        {
            if(menuSoporte.Image == null)
            {
                menuSoporte.Image = brinoria.images.Properties.Resources.icon_accesoa24x24;
            }
            //Borra los elementos del menú soporte
            menuSoporte.DropDownItems.Clear();
            //Copia las propiedades del menú usuario
            CopiarPropiedadesMenuUsuario(menuSoporte);
            menuSoporte.MouseEnter -= MenuSoporte_MouseEnter;
            menuSoporte.MouseEnter += MenuSoporte_MouseEnter;
        }

        /// <summary>
        /// The handler removes itself first, so items load once for each MontarMenuSoporte call.
        /// The separator flag is reset so the new batch can get one separator.
        /// </summary>
        private void MenuSoporte_MouseEnter(object sender, EventArgs e)
        {
            menuSoporte.MouseEnter -= MenuSoporte_MouseEnter;
            List<ToolStripMenuItem> elementosMenu = Social365UrlManager._GetManager().GetAllMenuItems().ToList();
            separadorInsertado = false;
            if (elementosMenu.Any())
            {
                elementosMenu.ForEach(menuItem => menuSoporte.DropDownItems.Add(configurarElementoDeMenu(menuItem)));
            }
        }

        /// <summary>
        /// Styles each item like the first entry of the user menu, so usuarioMenuItem must have at
        /// least one drop-down item. Each item's Tag must cast to ISocial365Url. A single separator
        /// goes before the first item, in list order, whose _Tipo is 200 or more. Example: types
        /// 100, 150, 200, 210 place it between 150 and 200.
        /// </summary>
        private ToolStripMenuItem configurarElementoDeMenu(ToolStripMenuItem toToolStripMenuItem)
        {
            //El separador se inserta a partir del tipo 200 que es add in.
            if (!separadorInsertado && ((ISocial365Url)toToolStripMenuItem.Tag)._Tipo > 199)
            {
                //Solo es visible para los custom del usuario (add-in)
                ExtendedToolStripSeparator separador = new ExtendedToolStripSeparator(this.colorBackSeparadorMenu, this.colorSeparadorMenu);
                //para q en diseño no salga tan grande.
                separador.Text = "-";

                menuSoporte.DropDownItems.Add(separador);
                separadorInsertado = true;
            }
            toToolStripMenuItem.BackColor = usuarioMenuItem.DropDownItems[0].BackColor;
            toToolStripMenuItem.Font = new Font("Segoe UI", 9.5f);
            toToolStripMenuItem.ForeColor = usuarioMenuItem.DropDownItems[0].ForeColor;
            return toToolStripMenuItem;
        }

        /// <summary>
        /// Runs before a controller action and pairs with AccionControladorAfter. Edition-state
        /// changes leave the pop-up alone. Company or user changes remove it without remembering
        /// it, so it is not shown again. Any other action records whether it was visible and then
        /// removes it.
        /// </summary>
        private void AccionControladorBefore(AccionesControlador toAccion)
        {
            Boolean lbVisible = false;
            _UserControlNewsPopUpLoad = false;

            if (toAccion == AccionesControlador.StateEditionDesktop)
                return;

            if (toAccion == AccionesControlador.ChangeMultiempresa || toAccion == AccionesControlador.ChangeUser)
            {
                _EliminarControlPopUp();
                return;
            }

            //recordar si estaba visible el _UserControlNewsPopUp
            _UserControlNewsPopUpLoad = ExisteControlNewsPopUp(ref lbVisible) && lbVisible;

            _EliminarControlPopUp();
        }

        /// <summary>
        /// Shows the news pop-up again only if AccionControladorBefore found it visible.
        /// Edition-state changes are ignored.
        /// </summary>
        private void AccionControladorAfter(AccionesControlador toAccion)
        {
            if (toAccion == AccionesControlador.StateEditionDesktop)
                return;

            if (_UserControlNewsPopUpLoad)
                MostrarUserControlNewsPopUp();
        }

        /// <summary>
        /// Rebuilds the pop-up only when it currently exists and is visible, so a hidden or absent
        /// pop-up stays as it is.
        /// </summary>
        private void ActualizarNewsPopUp()
        {
            bool lbVisible = false;

            if (ExisteControlNewsPopUp(ref lbVisible) && lbVisible)
            {
                _EliminarControlPopUp();
                MostrarUserControlNewsPopUp();
            }
        }

        /// <summary>
        /// tlVisible is reset to false first, so it is false whenever no control is found. Only the
        /// form's direct children are searched.
        /// </summary>
        private Boolean ExisteControlNewsPopUp(ref bool tlVisible)
        {
            tlVisible = false;
            Control control = FindControl(_UserControlNewsPopUp);
            if (control != null)
            {
                tlVisible = control.Visible;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reports true in every case, whether or not a pop-up was removed.
        /// </summary>
        public Boolean _EliminarControlPopUp(Boolean tlSearchChildren = false)
        {
            EliminarControl(_UserControlNewsPopUp, tlSearchChildren);
            return true;
        }

        /// <summary>
        /// Returns the first direct child with this name, or null when none matches.
        /// </summary>
        private Control FindControl(String tcNombreControl)
        {
            Control[] oControles = this.Controls.Find(tcNombreControl, false);

            if (oControles != null && oControles.Any())
            {
                return oControles[0];
            }

            return null;
        }

        /// <summary>
        /// Every direct child with the name is removed, hidden and disposed. The loop runs over the
        /// array returned by Find, so removing controls from the collection does not disturb it.
        /// </summary>
        private Boolean EliminarControl(String tcNombreControl, Boolean tlSearchChildren = false)
        {
            Control[] loControles = Controls.Find(tcNombreControl, false);

            foreach (Control oControl in loControles)
            {
                Controls.Remove(oControl);
                oControl.Visible = false;
                oControl.Dispose();
            }
            return true;
        }

        /// <summary>
        /// Loads the news through the global onboarding controller. The cast requires that
        /// controller to be an OnBoardingControllerSage50.
        /// </summary>
        private void MostrarUserControlNewsPopUp(bool tlRecargar = true)
        {
            OnBoardingControllerSage50 oOnBoardingController = (OnBoardingControllerSage50)brinoria.functions.FUNCTIONS._OnBoardingController();
            oOnBoardingController._NewsRemember._LoadNews(false, tlRecargar);
        }

        private void ShowLightbox(String tcTitulo = "")
        {
        }

        /// <summary>
        /// Detaches the loading panel from the widget container and clears the field, so further
        /// calls do nothing until a new panel is assigned.
        /// </summary>
        private void HideLightbox(String tcTexto = "")
        {
            if (LoadingPanel != null)
            {
                LoadingPanel.SendToBack();
                LoadingPanel.BackgroundImage = null;
                ewpanelContenedorWidgets.Controls.Remove(LoadingPanel);
                LoadingPanel = null;
            }

        }

    }
}
