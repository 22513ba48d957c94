/*
 * Marks its parent control as selected by placing a separate overlay panel around it, with a
 * dotted frame and eight square handles, framing the enclosing tab control instead when there is
 * one. Actualizar_Posicion_Rectangulos_Seleccion_Control derives the frame and handle rectangles
 * from the container's bounds and copies the handles to the panels of other tab pages; OnPaint
 * builds, positions and draws on the overlay, or removes it once deselected. Mouse moves over the
 * overlay drive resizing through state kept on the hosting frmGestionPerfil: the first left-button
 * move starts it, later ones resize, and a move without the button ends it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.perfiles
{
    public class ewPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Read by OnPaint: while true the overlay is built and drawn, while false an existing
        /// overlay is removed and disposed.
        /// </summary>
        public bool _Seleccionado;
        public bool _Limpiar;
        public System.Drawing.Rectangle _oRectSelecLineaDis;
        public System.Drawing.Rectangle _oRectPanelSel;
        /// <summary>
        /// The overlay panel; null whenever no selection is shown.
        /// </summary>
        public System.Windows.Forms.Panel _PanelSelRef;
        public bool _Pintar_BackGround = true;
        public System.Drawing.Color _Color_Seleccionado = System.Drawing.Color.Blue;
        /// <summary>
        /// Handle side in pixels; the layout below also uses it for the gap between the framed
        /// control and the overlay edge.
        /// </summary>
        public int nAnchoCuadSelec = 7;
        /// <summary>
        /// When false, handle positions are not recomputed, handles are not drawn and mouse moves
        /// over the overlay do nothing.
        /// </summary>
        public bool _Redimensionar = true;
        /// <summary>
        /// Handles run clockwise from the top-left corner: corners at indexes 0, 2, 4 and 6, edge
        /// midpoints at 1, 3, 5 and 7.
        /// </summary>
        public System.Drawing.Rectangle[] _oRect8Selec = new System.Drawing.Rectangle[8];
        public System.Windows.Forms.ButtonBorderStyle _ButtonBorderStyle = System.Windows.Forms.ButtonBorderStyle.Solid;

        public ewPanel()
        {

        }

        /// <summary>
        /// Recomputes the overlay bounds, the dotted frame and the handles from the current bounds
        /// of the parent or of the tab control above it. OnPaint draws these stored rectangles but
        /// never derives them, so this must run after the container moves or resizes; it does not
        /// move an overlay that already exists.
        /// </summary>
        public void Actualizar_Posicion_Rectangulos_Seleccion_Control()
        {
            int loLeft;
            int loTop;
            int loRight;
            int loBottom;
            int lnMitadCuadSelec;
            int lnPosCentroHorizontal;
            int lnPosCentroVertical;
            bool lTabControl;

            if (!this._Redimensionar)
            {
                return;
            }

            // Right and bottom are inclusive last pixels, so right minus left is width minus 1;
            // Parent must be set.
            loLeft = this.Parent.Left;
            loTop = this.Parent.Top;
            loRight = this.Parent.Left + this.Parent.Width - 1;
            loBottom = this.Parent.Top + this.Parent.Height - 1;
            lTabControl = false;

            // Type names are compared exactly; under an ewtabcontrol the whole tab control is
            // framed rather than the parent.
            if (this.Parent.Parent != null && this.Parent.Parent.GetType().Name == "ewtabcontrol")
            {
                loLeft = this.Parent.Parent.Left;
                loTop = this.Parent.Parent.Top;
                loRight = this.Parent.Parent.Left + this.Parent.Parent.Width - 1;
                loBottom = this.Parent.Parent.Top + this.Parent.Parent.Height - 1;
                lTabControl = true;
            }

            // Example with size 7 and a 100 by 40 container at (50, 20): right minus left is 99
            // and bottom minus top 39, so the overlay starts at (42, 12), 8 pixels out from the
            // container, and measures 117 by 57.
            this._oRectPanelSel.Location = new System.Drawing.Point(loLeft - this.nAnchoCuadSelec - 1, loTop - this.nAnchoCuadSelec - 1);
            this._oRectPanelSel.Width = (loRight - loLeft) + 4 + this.nAnchoCuadSelec + this.nAnchoCuadSelec;
            this._oRectPanelSel.Height = (loBottom - loTop) + 4 + this.nAnchoCuadSelec + this.nAnchoCuadSelec;


            // Integer division: 7 / 2 + 1 gives 4, and for the 117 by 57 overlay
            // lnPosCentroVertical is 58, half the width, while lnPosCentroHorizontal is 28, half
            // the height.
            lnMitadCuadSelec = System.Convert.ToInt32(this.nAnchoCuadSelec / 2) + 1;
            lnPosCentroVertical = System.Convert.ToInt32(this._oRectPanelSel.Width / 2);
            lnPosCentroHorizontal = System.Convert.ToInt32(this._oRectPanelSel.Height / 2);

            //Encuadre rectangulo selección
            this._oRectSelecLineaDis.Location = new System.Drawing.Point(lnMitadCuadSelec, lnMitadCuadSelec);
            // In the example the frame starts at (4, 4) and measures 109 by 49, passing near the
            // centres of the handles.
            this._oRectSelecLineaDis.Width = (loRight - loLeft) + 3 + this.nAnchoCuadSelec;
            // The handles then sit at x 0, 54 or 109 and y 0, 24 or 49, each 7 pixels square;
            // right and bottom ones stop one pixel short of the overlay edge.
            this._oRectSelecLineaDis.Height = (loBottom - loTop) + 3 + this.nAnchoCuadSelec;

            //Esquina superior izquierda
            this._oRect8Selec[0] = new System.Drawing.Rectangle(0, 0, this.nAnchoCuadSelec, this.nAnchoCuadSelec);
            //Punto central horizondal superior
            this._oRect8Selec[1] = new System.Drawing.Rectangle(lnPosCentroVertical - lnMitadCuadSelec, 0, this.nAnchoCuadSelec, this.nAnchoCuadSelec);
            //Esquina superior derecha  
            this._oRect8Selec[2] = new System.Drawing.Rectangle(this._oRectPanelSel.Width - this.nAnchoCuadSelec - 1, 0, this.nAnchoCuadSelec, this.nAnchoCuadSelec);
            //Punto central vertical lateral derecho
            this._oRect8Selec[3] = new System.Drawing.Rectangle(this._oRectPanelSel.Width - this.nAnchoCuadSelec - 1, lnPosCentroHorizontal - lnMitadCuadSelec, this.nAnchoCuadSelec, this.nAnchoCuadSelec);
            //Esquina inferior derecha
            this._oRect8Selec[4] = new System.Drawing.Rectangle(this._oRectPanelSel.Width - this.nAnchoCuadSelec - 1, this._oRectPanelSel.Height - this.nAnchoCuadSelec - 1, this.nAnchoCuadSelec, this.nAnchoCuadSelec);
            //Punto central horizontal inferior            
            this._oRect8Selec[5] = new System.Drawing.Rectangle(lnPosCentroVertical - lnMitadCuadSelec, this._oRectPanelSel.Height - this.nAnchoCuadSelec - 1, this.nAnchoCuadSelec, this.nAnchoCuadSelec);
            //Esquina inferior izquierda
            this._oRect8Selec[6] = new System.Drawing.Rectangle(0, this._oRectPanelSel.Height - this.nAnchoCuadSelec - 1, this.nAnchoCuadSelec, this.nAnchoCuadSelec);
            //Punto central vertical lateral izquierdo
            this._oRect8Selec[7] = new System.Drawing.Rectangle(0, lnPosCentroHorizontal - lnMitadCuadSelec, this.nAnchoCuadSelec, this.nAnchoCuadSelec);

            // Every ewTabPage of the same tab control except the one holding this panel has its
            // child named panel_Perfil cast to ewPanel, which throws for any other type, and given
            // copies of the eight handles; its frame and overlay bounds stay unchanged.
            if (lTabControl)
            {
                //Recorre colección de controles en el pageTab
                foreach (System.Windows.Forms.Control loControl in this.Parent.Parent.Controls)
                {
                    //Para cada pagina del TabPage
                    if (loControl.GetType().Name == "ewTabPage" && loControl != this.Parent)
                    {
                        //Obtenemos panel_Perfil
                        foreach (System.Windows.Forms.Control loControlTabPage in loControl.Controls)
                        {
                            if (loControlTabPage.Name == "panel_Perfil")
                            {
                                ewPanel loControlPanel = (ewPanel)loControlTabPage;
                                loControlPanel._oRect8Selec[0] = this._oRect8Selec[0];
                                loControlPanel._oRect8Selec[1] = this._oRect8Selec[1];
                                loControlPanel._oRect8Selec[2] = this._oRect8Selec[2];
                                loControlPanel._oRect8Selec[3] = this._oRect8Selec[3];
                                loControlPanel._oRect8Selec[4] = this._oRect8Selec[4];
                                loControlPanel._oRect8Selec[5] = this._oRect8Selec[5];
                                loControlPanel._oRect8Selec[6] = this._oRect8Selec[6];
                                loControlPanel._oRect8Selec[7] = this._oRect8Selec[7];
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles mouse moves on the overlay panel, the sender, so e.X and e.Y are overlay
        /// coordinates. Resize state lives on the hosting frmGestionPerfil; the direct cast throws
        /// for any other form type, while a panel outside any form gets null and is ignored.
        /// </summary>
        private void loPanelSelControlInd_MouseMove(object sender, MouseEventArgs e)
        {
            System.Windows.Forms.Panel loPanelSelControlInd;
            brinoria.perfiles.Forms.frmGestionPerfil loGestionPerfil;

            loPanelSelControlInd = (System.Windows.Forms.Panel)sender;

            //Sólo en el modo de diseño de pantalla podemos redimensionar los controles
            loGestionPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)this.FindForm();
            // Nothing happens while resizing is off here or the form's _lSeleccion_Controles flag
            // is set.
            if (this._Redimensionar && loGestionPerfil != null && !loGestionPerfil._lSeleccion_Controles)
            {
                // The else branches below clear the resized control, the started flag and the
                // resize type, leaving no half-finished resize.
                if (loGestionPerfil._Lista_Controles_Seleccionados.Count > 0)
                {
                    // Receives overlay coordinates; the test below then reads the form's
                    // nTipoRedimensionadoControl.
                    loGestionPerfil._Cursor_En_Esquinas_Control_Seleccionado(e.X, e.Y);

                    if (!(loGestionPerfil.nTipoRedimensionadoControl == brinoria.perfiles.Forms.frmGestionPerfil.Tipos_Redimensionado_Control_En_Disenyo.RD_NONE))
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            // The first left-button move only marks the resize as started and
                            // invalidates the overlay; actual resizing begins on the next move.
                            if (!loGestionPerfil.llOperacion_Redimensionado_Control_Iniciada)
                            {
                                loGestionPerfil.llOperacion_Redimensionado_Control_Iniciada = true;
                                loPanelSelControlInd.Invalidate();
                            }
                            else
                            {
                                //Redimensionamos el control seleccionado
                                loGestionPerfil._Redimensionar_Control(e.X, e.Y, loPanelSelControlInd);
                            }
                            // Recorded on every left-button move, whether it started the resize or
                            // continued it.
                            loGestionPerfil.prevLeftClick = e.Location;
                        }
                        else
                        {
                            //Si se está realizando la redimensión de controles, y estamos en fase de redimensión y se suelta el botón izquierdo del ratón
                            if (loGestionPerfil.llOperacion_Redimensionado_Control_Iniciada)
                            {
                                // The resize ends on the first move without the left button, since
                                // this class wires only MouseMove on the overlay;
                                // loControl_Redimensionado is dereferenced here, so it must be set
                                // while a resize is under way.
                                loGestionPerfil.llOperacion_Redimensionado_Control_Iniciada = false;
                                loGestionPerfil.nTipoRedimensionadoControl = brinoria.perfiles.Forms.frmGestionPerfil.Tipos_Redimensionado_Control_En_Disenyo.RD_NONE;
                                loGestionPerfil.loControl_Redimensionado.Invalidate();
                                // Recomputes this panel's handles from the container's new bounds
                                // and, inside a tab control, copies them to the other pages.
                                Actualizar_Posicion_Rectangulos_Seleccion_Control();
                            }
                            else
                            {
                                loGestionPerfil.loControl_Redimensionado = null;
                                loGestionPerfil.nTipoRedimensionadoControl = brinoria.perfiles.Forms.frmGestionPerfil.Tipos_Redimensionado_Control_En_Disenyo.RD_NONE;
                            }
                        }   //END IF 
                    }
                    else
                    {
                        loGestionPerfil.loControl_Redimensionado = null;
                        loGestionPerfil.llOperacion_Redimensionado_Control_Iniciada = false;
                        loGestionPerfil.nTipoRedimensionadoControl = brinoria.perfiles.Forms.frmGestionPerfil.Tipos_Redimensionado_Control_En_Disenyo.RD_NONE;
                    }
                }
                else
                {
                    loGestionPerfil.loControl_Redimensionado = null;
                    loGestionPerfil.llOperacion_Redimensionado_Control_Iniciada = false;
                    loGestionPerfil.nTipoRedimensionadoControl = brinoria.perfiles.Forms.frmGestionPerfil.Tipos_Redimensionado_Control_En_Disenyo.RD_NONE;
                }   //END IF
            }   //END IF            
        }   //loPanelSelControlInd_MouseMove

        /// <summary>
        /// Draws or removes the selection overlay. The panel must sit on a frmGestionPerfil and
        /// have a grandparent, since both are used directly.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            bool lTabControl;
            Form parentForm = this.FindForm();
            brinoria.perfiles.Forms.frmGestionPerfil oGestionPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)parentForm;
            // While a resize is under way the overlay is neither redrawn nor removed; only the
            // base paint runs.
            if (oGestionPerfil.llOperacion_Redimensionado_Control_Iniciada)
            {
                base.OnPaint(pe);
                return;
            }
            // Picks the container the overlay is added to or removed from by an ewTabPage
            // grandparent, a different test from the ewtabcontrol one that picks which bounds to
            // frame.
            lTabControl = this.Parent.Parent.GetType().Name == "ewTabPage";


            if (this._Seleccionado)
            {
                // The overlay takes the form's background colour, so only the frame and handles
                // drawn on it show.
                System.Drawing.Color lColor_Fondo_Formulario = oGestionPerfil._Devolver_Color_Fondo_Formulario();
                // The overlay is built and positioned only on the first paint after selection;
                // later paints reuse it and just redraw, so it stays where it was placed until
                // deselection disposes it.
                if (this._PanelSelRef == null)
                {
                    System.Windows.Forms.Panel loPanelSelControlInd = new System.Windows.Forms.Panel();
                    loPanelSelControlInd.Size = new System.Drawing.Size(0, 0);
                    loPanelSelControlInd.Visible = true;
                    loPanelSelControlInd.Name = "PanelSel";
                    loPanelSelControlInd.BackColor = lColor_Fondo_Formulario;
                    loPanelSelControlInd.AutoSize = false;
                    // The only event wired on the overlay here; it carries all resize interaction.
                    loPanelSelControlInd.MouseMove += new MouseEventHandler(this.loPanelSelControlInd_MouseMove);
                    this._PanelSelRef = loPanelSelControlInd;
                    if (lTabControl)
                    {
                        this.Parent.Parent.Controls.Add(loPanelSelControlInd);
                    }
                    else if (parentForm != null)
                    {
                        parentForm.Controls.Add(loPanelSelControlInd);
                    }
                    loPanelSelControlInd.BringToFront();


                    //Primero la ponemos al frente del tabControl si es el caso, después la del padre del panel seleccionado
                    //Al final con la instrucción siguiente estará debajo del ewcontrol seleccionable sobre el que estamos
                    if (this.Parent.Parent != null && this.Parent.Parent.GetType().Name == "ewtabcontrol")
                    {
                        (this.Parent.Parent).BringToFront();
                    }
                    else
                    {
                        this.Parent.BringToFront();
                    }

                    this._PanelSelRef.BorderStyle = System.Windows.Forms.BorderStyle.None;

                    // Same bounds rule as Actualizar_Posicion_Rectangulos_Seleccion_Control; the
                    // values are in the framed control's container coordinates, so the overlay
                    // lines up when it was added to that same container.
                    int loLeft = this.Parent.Left;
                    int loTop = this.Parent.Top;
                    int loRight = this.Parent.Left + this.Parent.Width - 1;
                    int loBottom = this.Parent.Top + this.Parent.Height - 1;

                    if (this.Parent.Parent != null && this.Parent.Parent.GetType().Name == "ewtabcontrol")
                    {
                        loLeft = this.Parent.Parent.Left;
                        loTop = this.Parent.Parent.Top;
                        loRight = this.Parent.Parent.Left + this.Parent.Parent.Width - 1;
                        loBottom = this.Parent.Parent.Top + this.Parent.Parent.Height - 1;
                    }

                    // Only the overlay bounds are computed here; the frame and handles drawn below
                    // come from Actualizar_Posicion_Rectangulos_Seleccion_Control and remain empty
                    // rectangles until it has run.
                    this._oRectPanelSel.Location = new System.Drawing.Point(loLeft - this.nAnchoCuadSelec - 1, loTop - this.nAnchoCuadSelec - 1);
                    this._oRectPanelSel.Width = (loRight - loLeft) + 4 + this.nAnchoCuadSelec + this.nAnchoCuadSelec;
                    this._oRectPanelSel.Height = (loBottom - loTop) + 4 + this.nAnchoCuadSelec + this.nAnchoCuadSelec;

                    this._PanelSelRef.Location = this._oRectPanelSel.Location;
                    this._PanelSelRef.Width = this._oRectPanelSel.Width;
                    this._PanelSelRef.Height = this._oRectPanelSel.Height;
                }

                System.Drawing.Pen loBorderLineaDiscontinua = new System.Drawing.Pen(System.Drawing.Brushes.Gray, 2);
                System.Drawing.Pen loBorderLineaContinua = new System.Drawing.Pen(System.Drawing.Brushes.Black, 1);
                System.Drawing.SolidBrush loBackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
                loBorderLineaDiscontinua.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                // Drawing through CreateGraphics happens outside the overlay's own Paint event, so
                // the overlay wipes it whenever it repaints itself; it is renewed each time this
                // panel paints.
                System.Drawing.Graphics loDibujo = this._PanelSelRef.CreateGraphics();
                //Dibujamos el rectángulo de selección con línea discontinua
                loDibujo.DrawRectangle(loBorderLineaDiscontinua, this._oRectSelecLineaDis);
                //Dibujamos los cuadrados de selección
                if (this._Redimensionar)
                {
                    loDibujo.FillRectangles(loBackBrush, this._oRect8Selec);
                    loDibujo.DrawRectangles(loBorderLineaContinua, this._oRect8Selec);
                }
                loBorderLineaDiscontinua.Dispose();
                loBorderLineaDiscontinua = null;
                loBorderLineaContinua.Dispose();
                loBorderLineaContinua = null;
                loBackBrush.Dispose();
                loBackBrush = null;
                loDibujo.Dispose();
            }
            else
            {
                //Si ya se muestra el rectángulo de selećción lo eliminamos                
                if (_PanelSelRef != null)
                {
                    // Removed from the container picked by the current ewTabPage test, then
                    // disposed and cleared so a later selection builds a fresh overlay.
                    if (lTabControl)
                    {
                        this.Parent.Parent.Controls.Remove(_PanelSelRef);
                    }
                    else if (parentForm != null)
                    {
                        parentForm.Controls.Remove(_PanelSelRef);
                    }
                    this._PanelSelRef.Dispose();
                    this._PanelSelRef = null;
                }
            }
            //Permite continuar el evento externamente
            base.OnPaint(pe);
        }

    }
}
