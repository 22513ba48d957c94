/*
 * Supports the profile editor form in two modes selected by _lGestion: design mode, where controls
 * are laid out over a grid shape, and runtime mode, where the form scales its controls to the
 * window size. In design mode it reorders overlapping controls, redraws the grid and hit-tests the
 * resize handles of the selected controls. A search over TreeViewElementos fills loListaBuscados
 * and resets lnIndexElemActual; the previous and next buttons then cycle through that list and are
 * enabled only while it holds results. The resize handler shares _sizeOld, _nResizePixels,
 * _lMinimized and _lEventResize to decide when to rescale, while CalcScalePerfil derives the
 * _flScale* factors from the design size.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.objetos;
using brinoria.db;
using brinoria.@global;
using brinoria.formul;
using brinoria.images;
using brinoria.txtbox.UserControls;
using Microsoft.VisualBasic.PowerPacks;
using brinoria.functions;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        /// <summary>
        /// For each row, the control named in Nombre_Objeto is moved to child index tnNewIndex, and
        /// the index is then lowered so the next match lands just below it. With tnNewIndex 5 and
        /// two matches, they take indexes 5 and 4, and the caller gets 3 back through the ref. A
        /// control is moved when everything is being refreshed or when it overlaps toControl. The
        /// grid test does not involve the row's control, so when toControl overlaps the grid
        /// control every control found is moved.
        /// </summary>
        private void Controlar_Posicion_Z_Enviar_Fondo(String tcTipo, bool tlRefrescar_todo, Control toControl, dynamic toControl_gridArtDocumento, DataRow[] tdrControles, ref int tnNewIndex)
        {
            String lcNombre_Objeto = String.Empty;

            if ((tdrControles != null) && (tdrControles.Count() > 0))
            {
                foreach (DataRow ldrControl in tdrControles)
                {
                    lcNombre_Objeto = Convert.ToString(ldrControl["Nombre_Objeto"]);

                    Control loControl = null;
                    loControl = Devolver_Control_Del_Perfil(lcNombre_Objeto);
                    if ((loControl != null) && ((tlRefrescar_todo == true) || (toControl.Bounds.IntersectsWith(loControl.Bounds) == true) || ((toControl_gridArtDocumento != null) && toControl.Bounds.IntersectsWith(toControl_gridArtDocumento.Bounds))))
                    {
                        //mover el control antes del control seleccionado
                        Controls.SetChildIndex(loControl, tnNewIndex);
                        tnNewIndex--;
                        // In design mode, when the moved control is selected and a PanelSel child
                        // exists, that panel is sent behind all other controls.
                        if ((_lGestion == true) && (Control_Seleccionado(loControl) == true) && (Controls.Find("PanelSel", false).Length > 0))
                        {
                            Controls["PanelSel"].SendToBack();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Outside design mode there is no grid to draw, so this call can only refresh the edit
        /// controls before it returns.
        /// </summary>
        private void Refrescar_Rejilla(String tcTipo, bool tlRefrescar_Controles = true)
        {
            if (_lGestion == false)
            {
                if (tlRefrescar_Controles == true)
                {
                    RefrescarControlesEdicion("Refrescar_Rejilla");
                }
                return;
            }

            // SuspendLayout and ResumeLayout are both guarded by the same _lCargando_Perfil test,
            // so they stay paired as long as that flag does not change during the call.
            if (_lCargando_Perfil == false)
            {
                SuspendLayout();
            }
            if (rsRejilla.Visible == false) { rsRejilla.Visible = true; }
            // The checkbox chooses between a dotted grid and a solid fill for the design surface.
            if (chkRejilla.Checked == true)
            {
                rsRejilla.FillStyle = FillStyle.DottedGrid;
            }
            else
            {
                rsRejilla.FillStyle = FillStyle.Solid;
            }
            // The grid shape is one pixel smaller than the resolution in each direction, so
            // 1024x768 gives 1023x767. It is resized only when its size differs.
            if (rsRejilla.Size != new Size(_nAncho_Resolucion - 1, _nAlto_Resolucion - 1))
            {
                rsRejilla.Size = new Size(_nAncho_Resolucion - 1, _nAlto_Resolucion - 1);
            }

            // The form is repainted before the edit controls are refreshed, so they are refreshed
            // over the updated grid.
            Refresh();
            if (tlRefrescar_Controles == true)
            {
                RefrescarControlesEdicion(tcTipo);
            }
            if (_lCargando_Perfil == false)
            {
                ResumeLayout(false);
            }
        }

        /// <summary>
        /// Comprueba si el objecte seleccionat es troba a la cantonada del cursor mirant els límits de la rectangle que l'envolta
        /// </summary>
        public void _Cursor_En_Esquinas_Control_Seleccionado(int tnPosMouseX, int tnPosMouseY)
        {
            // Each selected control's panel is checked against its eight handle rectangles in the
            // order top-left, top, top-right, right, bottom-right, bottom, bottom-left, left. If
            // no handle contains the point, the cursor, nTipoRedimensionadoControl and
            // loControl_Redimensionado keep their earlier values.
            bool lbCambiar_Cursor = false;
            Control loControl_Seleccionado;
            for (int i = 0; i < _Lista_Controles_Seleccionados.Count; i++)
            {
                loControl_Seleccionado = _Lista_Controles_Seleccionados[i];

                ewPanel loPanSel = _Devolver_Panel_Del_Control(loControl_Seleccionado, false);
                if (loPanSel != null)
                {
                    Point loPuntoMouse = new Point(tnPosMouseX, tnPosMouseY);
                     
                    if (loPanSel._oRect8Selec[0].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeNWSE;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_TOPLEFT;
                        lbCambiar_Cursor = true;
                    }
                    else if (loPanSel._oRect8Selec[1].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeNS;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_TOP;
                        lbCambiar_Cursor = true;
                    }
                    else if (loPanSel._oRect8Selec[2].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeNESW;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_TOPRIGHT;
                        lbCambiar_Cursor = true;
                    }
                    else if (loPanSel._oRect8Selec[3].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeWE;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_RIGHT;
                        lbCambiar_Cursor = true;
                    }
                    else if (loPanSel._oRect8Selec[4].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeNWSE;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_BOTTOMRIGHT;
                        lbCambiar_Cursor = true;
                    }
                    else if (loPanSel._oRect8Selec[5].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeNS;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_BOTTOM;
                        lbCambiar_Cursor = true;
                    }
                    else if (loPanSel._oRect8Selec[6].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeNESW;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_BOTTOMLEFT;
                        lbCambiar_Cursor = true;
                    }
                    else if (loPanSel._oRect8Selec[7].Contains(loPuntoMouse))
                    {
                        Cursor.Current = Cursors.SizeWE;
                        nTipoRedimensionadoControl = Tipos_Redimensionado_Control_En_Disenyo.RD_LEFT;
                        lbCambiar_Cursor = true;
                    }
                    // The first handle hit across the selection wins: that control becomes
                    // loControl_Redimensionado and the remaining selected controls are not
                    // checked.
                    if (lbCambiar_Cursor == true)
                    {
                        loControl_Redimensionado = loControl_Seleccionado;
                        return;
                    }
                }
            }
        }

        #region Eventos_Formulario
        private void ewbtBuscar_Click(object sender, EventArgs e)
        {
            // Empty search text clears the results and disables navigation, which keeps the
            // previous and next handlers from indexing a null list.
            if (string.IsNullOrEmpty(ewtxtBuscar.Text))
            {
                cmdPrev.Enabled = false;
                cmdNext.Enabled = false;
                loListaBuscados = null;
                lnIndexElemActual = 0;
                return;
            }

            // A fresh list is built on each search, so results from an earlier search never mix
            // with new ones.
            loListaBuscados = new List<TreeNode>();
            lnIndexElemActual = 0;

            string lcTextoBuscado = ewtxtBuscar.Text;
            Buscar_Element_Arbre(TreeViewElementos, lcTextoBuscado);

            if (loListaBuscados.Count > 0)
            {
                cmdPrev.Enabled = true;
                cmdNext.Enabled = true;
                // The first match in tree order is selected right away, matching lnIndexElemActual
                // 0.
                TreeViewElementos.SelectedNode = loListaBuscados[0];
            }
            else
            {
                cmdPrev.Enabled = false;
                cmdNext.Enabled = false;
                // With no matches the list is set back to null, the same state as an empty search.
                loListaBuscados = null;
                lnIndexElemActual = 0;
            }
        }

        private void Buscar_Element_Arbre(TreeView oArbre, string tcTexte)
        {
            foreach (TreeNode oNode in oArbre.Nodes)
            {
                Buscar_Element_Node(oNode, tcTexte);
            }
        }

        /// <summary>
        /// The match is a case-insensitive substring test: both texts are lowercased and passed
        /// through FUNCTIONS._Quitar_Acentos before Contains. Nodes are visited depth first with
        /// the parent before its children, so loListaBuscados is in on-screen tree order. Because
        /// the search text is normalised the same way, searching "cli" would match both "Clientes"
        /// and a nested "Cliente nuevo".
        /// </summary>
        private void Buscar_Element_Node(TreeNode tNode, string tcTexte)
        {
            string lcnodeText = FUNCTIONS._Quitar_Acentos(tNode.Text.ToLower());
            string lcItemAbuscar = FUNCTIONS._Quitar_Acentos(tcTexte.ToLower());
            if (lcnodeText.Contains(lcItemAbuscar))
            {
                loListaBuscados.Add(tNode);
            }
            foreach (TreeNode oNode in tNode.Nodes)
            {
                Buscar_Element_Node(oNode, tcTexte);
            }
        }

        /// <summary>
        /// Moves backwards and wraps from the first match to the last: with 3 results, index 0
        /// becomes 2. This depends on loListaBuscados being non-null, which holds while the button
        /// is enabled.
        /// </summary>
        private void cmdPrev_Click(object sender, EventArgs e)
        {
            if (lnIndexElemActual > 0)
            {
                lnIndexElemActual--;
            }
            else
            {
                lnIndexElemActual = loListaBuscados.Count - 1;
            }
            TreeViewElementos.SelectedNode = loListaBuscados[lnIndexElemActual];
            // Focus moves to the tree so the newly selected node is shown as the active selection.
            TreeViewElementos.Select();
        }

        private void cmdNext_Click(object sender, EventArgs e)
        {
            // Moves forwards and wraps from the last match to the first: with 3 results, index 2
            // becomes 0.
            if (lnIndexElemActual < loListaBuscados.Count - 1)
            {
                lnIndexElemActual++;
            }
            else
            {
                lnIndexElemActual = 0;
            }
            TreeViewElementos.SelectedNode = loListaBuscados[lnIndexElemActual];
            TreeViewElementos.Select();
        }

        private void ewtxtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Pressing Enter in the search box runs the same search as the button.
            if (e.KeyChar == (char)Keys.Enter)
            {
                ewbtBuscar.PerformClick();
            }
        }

        private void listBoxEstilos_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cargar_Estilo_Por_Nombre();
        }

        /// <summary>
        /// When no name is passed, the selected list entry is used; if neither is available,
        /// nothing happens. The row heights of the profile's ewtxtcodlabel controls are saved
        /// before restyling and written back afterwards. The form's own toolbar and search controls
        /// have style application turned off once the repaint is done.
        /// </summary>
        private void Cargar_Estilo_Por_Nombre(string tcNombreEstilo = "")
        {
            if (string.IsNullOrWhiteSpace(tcNombreEstilo) && listBoxEstilos.SelectedItem != null)
            {
                tcNombreEstilo = listBoxEstilos.SelectedItem.ToString().Trim();
            }
            if (!string.IsNullOrWhiteSpace(tcNombreEstilo))
            {
                var controlsSize = new Dictionary<Control, int>();
                foreach (DataRow oRow in _dtPerfil.Rows)
                {
                    Control loControl = Devolver_Control_Del_Perfil(oRow["nombre_objeto"].ToString());
                    if (loControl is ewtxtcodlabel)
                    {
                        // The dictionary is keyed by control, so two profile rows that resolve to
                        // the same control make Add throw.
                        controlsSize.Add(loControl, ((ewtxtcodlabel)loControl)._Alto_Filas);
                    }
                }
                // "(Sin estilo)" clears the appearance dictionary before repainting. Any other
                // name repaints only if _Get_EstiloPorNombre returns true, so an unknown style
                // leaves the form as it was.
                if (tcNombreEstilo == "(Sin estilo)")
                {
                    Diccionarios.DiccionarioFactory.GetDiccionarioAppearence().Clear();
                    FUNCIONESESTILOS._RepintarObjectesForm(this, true, false);
                }
                else if (FUNCIONESESTILOS._Get_EstiloPorNombre(tcNombreEstilo)) FUNCIONESESTILOS._RepintarObjectesForm(this, false, false);

                // Each label is first set to 15 and then to its saved height, so the setter runs
                // with a different value before the original height is restored.
                foreach (var controlSize in controlsSize)
                {//Se define el mismo tamaño de antes de cambiar el estilo porque el alto es el mismo para todos los estilos, y guardar el mismo tamaño
                    ((ewtxtcodlabel)controlSize.Key)._Alto_Filas = 15;
                    ((ewtxtcodlabel)controlSize.Key)._Alto_Filas = controlSize.Value;
                }

                // The grid shape takes the form's possibly new back colour so it blends with the
                // restyled form.
                rsRejilla.BackColor = this.BackColor;

                this.cmdNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
                this.cmdBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
                this.cmdGuardar._PropiedadesDeEstilos._AplicarEstilos = false;
                this.cmdOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
                this.cmdSalir._PropiedadesDeEstilos._AplicarEstilos = false;
                this.ewbtBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
                this.ewtxtBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
                this.cmdPrev._PropiedadesDeEstilos._AplicarEstilos = false;
                this.cmdNext._PropiedadesDeEstilos._AplicarEstilos = false;
                this.chkRejilla._PropiedadesDeEstilos._AplicarEstilos = false;
                this.lblBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
                this.chkPresentar_Orden._PropiedadesDeEstilos._AplicarEstilos = false;

                RefrescarControlesEdicion("");
            }
        }

        private void listBoxEstilos_DoubleClick(object sender, EventArgs e)
        {
            if (listBoxEstilos.SelectedItem != null)
            {
                ShowEstilosEditor();
            }
        }

        /// <summary>
        /// The list always starts with "(Sin estilo)", the entry that Cargar_Estilo_Por_Nombre
        /// handles by clearing styles. Stored style names are added after it, trimmed, only when
        /// _GetEstilos reports success.
        /// </summary>
        private void Cargar_Lista_Estilos()
        {
            DataTable loDt = new DataTable();
            listBoxEstilos.Items.Clear();
            listBoxEstilos.Items.Add("(Sin estilo)");
            if (FUNCIONESESTILOS._GetEstilos(ref loDt))
            {
                foreach (DataRow oRow in loDt.Rows)
                {
                    listBoxEstilos.Items.Add(oRow["nombre"].ToString().Trim());
                }
            }
        }

        private void frmGestionPerfil_Resize(object sender, EventArgs e)
        {
            // _lEventResize is cleared while this handler sets Size itself, so the Resize events
            // that causes are ignored.
            if (!_lEventResize)
            {
                return;
            }
            bool stateChanged = _windowStateOld != this.WindowState;
            _windowStateOld = this.WindowState;
            if (this.WindowState == FormWindowState.Minimized)
            {
                _lMinimized = true;
                return;
            }
            // A restore size is recorded only for a normal-state resize that is neither coming
            // back from minimize nor part of a scaling drag. In that case the event counter is
            // reset and the current location is stored.
            _lRestoreSize = !_lMinimized && !_lScaleResizeBegin && this.WindowState == FormWindowState.Normal;
            if (_lRestoreSize)
            {
                _nResizePixels = 0;
                _locationRestoreSize = this.Location;
            }

            // Only the scalable runtime form rescales here. Design mode and non-scalable forms go
            // to the else branch, which pins the size to _Size_Integracion.
            if (!_lGestion && _lEscalable)
            {
                if (_lCargando_Perfil)
                {
                    return;
                }
                // An unchanged size, such as restoring from minimize to the same bounds, only
                // clears the minimized flag.
                if (_sizeOld == this.Size)
                {
                    if (_lMinimized)
                    {
                        _lMinimized = false;
                    }
                    return;
                }
                // During a scaling drag, _nResizePixels counts Resize events rather than measured
                // pixels.
                if (_lScaleResizeBegin)
                {
                    _nResizePixels++;
                }
                // Below 800x600 the form is snapped back to 800x600 and rescaled at once, with
                // events suppressed so the snap does not re-enter this handler.
                if (Size.Width < 800 || Size.Height < 600)
                {
                    _lEventResize = false;
                    Size = new Size(800, 600);
                    _sizeOld = this.Size;
                    ScaleControls();
                    _lEventResize = true;
                }
                else if ((_lScaleResizeBegin && _nResizePixels >= 200 || stateChanged || !_lScaleResizeBegin) && !_lMinimized)
                {
                    if (_nResizePixels > 0)
                    {
                        _nResizePixels = 0;
                    }
                    // This point is reached when 200 drag events have built up, when the window
                    // state changed, or outside a drag, and only if the form is not coming back
                    // from minimize. For example, a drag rescales on its 200th event and the
                    // counter starts again at 0.
                    _sizeOld = this.Size;
                    ScaleControls();
                }
            }
            else if (Size != _Size_Integracion && _Size_Integracion.Height > 0 && _Size_Integracion.Width > 0)
            {
                // The previous flag value is restored rather than forced to true, so a caller that
                // had already turned events off keeps them off.
                bool lOldValue = _lEventResize;
                _lEventResize = false;
                Size = _Size_Integracion;
                _sizeOld = this.Size;
                _lEventResize = lOldValue;
            }
            if (_lMinimized)
            {
                _lMinimized = false;
            }
        }

        /// <summary>
        /// In design mode without an explicit width, all three scales are 1. Otherwise the target
        /// size is the given width and height or the current form size; with _Mantener_Ejecucion it
        /// loses the frame on both sides and 40 in height. The design size loses the caption and
        /// frame widths, except for "Ver_Propiedades_Actualizar_Formulario". As an example, take a
        /// 1024x768 design, a caption of 23, a border of 4 and no _Mantener_Ejecucion: the design
        /// becomes 1016x745. A 1270x931 form then gives a width scale of 1.25 and a height scale of
        /// about 1.2497.
        /// </summary>
        private void CalcScalePerfil(String tcTipo = "", float tnAncho = 0, float tnAlto = 0, bool tlResizeProperties = false)
        {
            if (_lGestion && tnAncho == 0)
            {
                _flScaleWidth = 1;
                _flScaleHeight = 1;
                _flScaleFont = 1;
                return;
            }
            // Width and height fall back to the form size independently, so passing only tnAncho
            // still uses the form's height.
            float ScrnWidthReal = (tnAncho > 0) ? tnAncho : Size.Width;
            float ScrnHeightReal = (tnAlto > 0) ? tnAlto : Size.Height;
            // The caption and border sizes come from WPF SystemParameters and are rounded to whole
            // numbers.
            int captionHeight = Convert.ToInt32(System.Windows.SystemParameters.CaptionHeight);
            int frameWitdh = Convert.ToInt32(System.Windows.SystemParameters.BorderWidth);
            int framePixels = frameWitdh * 2;

            if (_Mantener_Ejecucion)
            {
                ScrnWidthReal -= framePixels;
                ScrnHeightReal -= 40;//40 ajuste necesario para mantener estable el formulario con los controles
            }

            Size loSize = _sizeDesign;

            if (tcTipo != "Ver_Propiedades_Actualizar_Formulario")
            {
                loSize.Height = loSize.Height - captionHeight;
                if (_Mantener_Ejecucion)
                {
                    loSize.Width = loSize.Width - frameWitdh;
                }
                else
                {
                    loSize.Width = loSize.Width - framePixels;
                }
            }

            // With no explicit width, or when tlResizeProperties is set, the scale is target
            // divided by design. With an explicit width alone the ratio is inverted to design
            // divided by target.
            if (tnAncho == 0 | tlResizeProperties == true)
            {
                _flScaleWidth = (ScrnWidthReal / loSize.Width);
                _flScaleHeight = (ScrnHeightReal / loSize.Height);
            }
            else
            {
                _flScaleWidth = (loSize.Width / ScrnWidthReal);
                _flScaleHeight = (loSize.Height / ScrnHeightReal);
            }

            // The font uses the smaller of the two factors so text does not outgrow either
            // dimension.
            _flScaleFont = (_flScaleHeight < _flScaleWidth) ? _flScaleHeight : _flScaleWidth;
        }

        private bool Es_Clase_F2_Change_Location(String tcNombre_Clase)
        {
            // The class name must match one of the four names exactly, including case.
            return new List<string> { "btBrowArticulo", "btManteArticulos", "ewSelloEnUso", "DivisaDocumentos" }.Contains(tcNombre_Clase) ? true : false;
        }

        /// <summary>
        /// Paso a .NET: el fin linea del grid debe detectar la barra de stocks
        /// </summary>
        /// <param name="tdtCargar_Perfil"></param>
        private void Control_Barra_Existencias_Ventas(DataTable tdtCargar_Perfil)
        {
            // The offset is reset on every call, so each early return below leaves it at 0.
            if (_nHightOffsetStocks != 0)
            {
                _nHightOffsetStocks = 0;
            }
            if (_lGestion == true)
                return;
            // When either of these global flags is set, the check stops here for sales documents
            // but continues for purchase documents.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pVerde")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_VerInf")))
            {
                if (_lCompras == true)
                { // en los documentos de compras tambien hay que quitar esto
                }
                else
                {
                    return;
                }
            }
            // The stock bar is looked for only when the WL_EXIS global is false. Only the first
            // stock row and the first grid row are used.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_EXIS")) == false)
            {
                DataRow[] ldrControl = tdtCargar_Perfil.Select("clase = 'ctStocksLinea' OR clase = 'ctStocks'", "");

                if (ldrControl != null && ldrControl.Count() > 0)
                {
                    // The grid's class name is built into the Select filter string from
                    // Devolver_Clase_Documento("grid").
                    DataRow[] ldrControlGrid = tdtCargar_Perfil.Select("clase = '" + Devolver_Clase_Documento("grid") + "'", "");

                    if (ldrControlGrid != null && ldrControlGrid.Count() > 0)
                    {
                        //cálculos comunes
                        int lnGridYInicial = Convert.ToInt32(ldrControlGrid[0]["Y"]);
                        int lnGridYFinal = Convert.ToInt32(ldrControlGrid[0]["Alto"]) + lnGridYInicial;
                        int lnStockYAlto = Convert.ToInt32(ldrControl[0]["Alto"]);
                        // The stock bar's upper edge is taken as its Y minus its height. For
                        // example, a grid with Y 100 and Alto 300 spans 100 to 400. A stock bar
                        // with Y 380 and Alto 30 gives 350, which lies strictly inside that span,
                        // so the offset becomes 30.
                        int lnStocksY = Convert.ToInt32(ldrControl[0]["Y"]) - lnStockYAlto;

                        if (lnStocksY > lnGridYInicial && lnStocksY < lnGridYFinal)
                        {
                            _nHightOffsetStocks = lnStockYAlto;
                        }

                    }
                }
            }
        }

        private bool ExcluirClaseScale(String tcClase)
        {
            // A class is excluded from scaling when its name exactly matches one of these five
            // names.
            return new List<string> { "TarjetaFidelizacion", "ewLineaGridPerfiles",
                "DivisaDocumentos", "btBrowArticulo", "btManteArticulos"
            }.Contains(tcClase) ? true : false;
        }
        #endregion
    }
}
