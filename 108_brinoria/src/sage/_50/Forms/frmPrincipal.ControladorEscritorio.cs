/*
 * Implements the main form's desktop controller: public entry points take an AccionesControlador
 * value and route it to loading, saving, editing, copying, importing or deleting desktops, to
 * per-addon desktop assignments, and to widget-level actions. Most entry points wrap their work in
 * AccionControladorBefore and AccionControladorAfter. Edit mode is held in _lEdicion, and
 * ChangeStateEdition applies it to the window size lock, drag-and-drop, the plaid design grid,
 * event wiring and scale factors. The file also lays out the top bar by window width, and runs a
 * timer heartbeat that refreshes the connection table and closes open tabs and forms while a
 * shared master is updated. Small helper classes expose delegates that find the open frmPrincipal
 * and call back into it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.PowerPacks;
using Newtonsoft.Json.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.images;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.objetos;
using brinoria.objetos.Widgets;

namespace sage._50.Forms
{
    public partial class frmPrincipal : brinoria.formul.FormBase
    {
        #region ControleDesktop

        /// <summary>
        /// Only the GetIdDesktopAddon action does anything here. Any other action returns false and
        /// leaves both ref arguments untouched. "ADDON" must be present, and "MENU50" is optional
        /// and defaults to false. The id, the base flag and the result all come from
        /// _oDesktop._GetDesktopAddon for the user held in the global wc_usuario.
        /// </summary>
        public bool _AccionControladorAddon(AccionesControlador toAccion, Dictionary<string, object> toDictValues, ref int tnIdDesktop, ref bool tlDesktopBase)
        {
            bool llRetorna = false;

            if (toAccion == AccionesControlador.GetIdDesktopAddon)
            {
                if (toDictValues.ContainsKey("ADDON"))
                {
                    string lcAddon = Convert.ToString(toDictValues["ADDON"]);
                    string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                    bool lDefecto = toDictValues.ContainsKey("MENU50") ? Convert.ToBoolean(toDictValues["MENU50"]) : false;
                    llRetorna = _oDesktop._GetDesktopAddon(lcAddon, lcUsuario, ref tnIdDesktop, ref tlDesktopBase, lDefecto);
                }
            }

            return llRetorna;
        }

        /// <summary>
        /// Both "ADDON" and "IDDESKTOP" must be present. If either is missing, neither the Before
        /// nor the After hook runs and the method returns true, and it also returns true for any
        /// action outside the three handled ones. "IDDESKTOP" goes through Convert.ToInt32, so a
        /// value that cannot convert throws before any action runs.
        /// </summary>
        public bool _AccionControladorAddon(AccionesControlador toAccion, Dictionary<string, object> toDictValues)
        {
            bool llRetonar = true;

            if (toDictValues.ContainsKey("ADDON") && toDictValues.ContainsKey("IDDESKTOP"))
            {
                AccionControladorBefore(toAccion);
                string lcAddon = Convert.ToString(toDictValues["ADDON"]);
                int lnIdDesktop = Convert.ToInt32(toDictValues["IDDESKTOP"]);
                string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                switch (toAccion)
                {
                    case AccionesControlador.SaveUsrDesktopAddon:
                        llRetonar = _oDesktop._SaveDesktopAddon(lcUsuario, lnIdDesktop, lcAddon);
                        break;
                    case AccionesControlador.DeleteUsrDesktopAddon:
                        llRetonar = _oDesktop._DeleteDesktopAddon(lcUsuario, lnIdDesktop, lcAddon);
                        break;
                    case AccionesControlador.LoadDesktopAddon:
                        // The addon name and the flag are set only around this one LoadDesktop
                        // call and are reset right after it, so loads made from elsewhere see no
                        // addon.
                        _cLoadDesktopAddon = lcAddon;
                        _lLoadDesktopAddon = true;
                        LoadDesktop(lnIdDesktop, ref llRetonar);
                        _lLoadDesktopAddon = false;
                        _cLoadDesktopAddon = string.Empty;
                        break;
                    default:
                        break;
                }
                AccionControladorAfter(toAccion);
            }

            return llRetonar;
        }

        /// <summary>
        /// Every action here runs between the Before and After hooks. The id means different things
        /// per action: a desktop id for CopyDesktop and LoadDesktop, or the argument for
        /// ShowProgressBar for ProgressDesktop. Any action not listed falls through and returns
        /// true.
        /// </summary>
        public bool _AccionControlador(AccionesControlador toAccion, int tnId)
        {
            bool llRetorna = true;
            AccionControladorBefore(toAccion);
            // An id of 0 for CopyDesktop means the desktop shown now (_nId), so CopyDesktop never
            // receives 0 from this path.
            if (toAccion == AccionesControlador.CopyDesktop && tnId == 0)
            {
                tnId = _nId;
            }

            switch (toAccion)
            {
                case AccionesControlador.CopyDesktop:
                    llRetorna = CopyDesktop(tnId);
                    break;
                case AccionesControlador.LoadDesktop:
                    {
                        bool llRetornaPB = false;
                        // The progress bar appears only for a real id and outside edit mode, and
                        // it is hidden only when this call showed it, so a bar raised elsewhere is
                        // left alone.
                        if (tnId != 0 && !_lEdicion)
                        {
                            llRetornaPB = ShowProgressBar(5000);
                        }
                        LoadDesktop(tnId, ref llRetorna);
                        if (llRetornaPB)
                        {
                            HideProgressBar();
                        }
                        break;
                    }
                case AccionesControlador.ProgressDesktop:
                    // For example, ProgressDesktop with 3000 calls ShowProgressBar(3000), while 0
                    // or any negative value calls HideProgressBar.
                    if (tnId > 0)
                    {
                        llRetorna = ShowProgressBar(tnId);
                    }
                    else
                    {
                        llRetorna = HideProgressBar();
                    }
                    break;
            }
            AccionControladorAfter(toAccion);
            return llRetorna;
        }

        /// <summary>
        /// This method does not call the Before or After hooks. Any action other than
        /// ShowGridDesignDesktop returns false.
        /// </summary>
        public bool _AccionControladorBool(AccionesControlador toAccion, bool tlShow)
        {
            bool llRetorna = false;
            if (toAccion == AccionesControlador.ShowGridDesignDesktop)
            {
                if (tlShow)
                {
                    // The flag is set before AddGridDesign runs because that method refuses to
                    // draw unless _lGridDesign is true. The grid then appears only while edit mode
                    // is on as well, since ChangeStateEdition calls AddGridDesign when editing
                    // starts.
                    _lGridDesign = true;
                    llRetorna = AddGridDesign();
                }
                else
                {
                    _lGridDesign = false;
                    llRetorna = RemoveGridDesign();
                }
            }

            return llRetorna;
        }

        /// <summary>
        /// Actions that need no argument. ChangeUser, RefreshDesktop, ReloadDesktop,
        /// ChangeMultiempresa and unknown actions always return true.
        /// </summary>
        public bool _AccionControlador(AccionesControlador toAccion)
        {
            bool llRetorna = true;
            AccionControladorBefore(toAccion);
            switch (toAccion)
            {
                case AccionesControlador.ChangeUser:
                    LoadDesktop(0, "", "", eReuseDesktop.ReuseAndRefresh);
                    break;
                case AccionesControlador.EditDesktop:
                    llRetorna = EditDesktop();
                    break;
                case AccionesControlador.SaveDesktop:
                    {
                        // Edit mode is left whatever SaveDesktop returns, so a failed save still
                        // ends editing.
                        llRetorna = SaveDesktop(false, true);
                        ChangeStateEdition(false);
                        break;
                    }
                case AccionesControlador.CancelDesktop:
                    llRetorna = CancelDesktop();
                    break;
                case AccionesControlador.NewDesktop:
                    llRetorna = NewDesktop("", "");
                    break;
                case AccionesControlador.DeleteDesktop:
                    llRetorna = DeleteDesktop();
                    break;
                case AccionesControlador.ExportDesktop:
                    llRetorna = ExportDesktop();
                    break;
                case AccionesControlador.ImportDesktop:
                    llRetorna = ImportDesktop();
                    break;
                case AccionesControlador.RefreshDesktop:
                    RefreshDesktop(false);
                    break;
                case AccionesControlador.ReloadDesktop:
                    ReloadDesktop();
                    break;
                case AccionesControlador.StateEditionDesktop:
                    // This action is a query: it returns the current edit flag rather than a
                    // success result.
                    llRetorna = _lEdicion;
                    break;
                case AccionesControlador.ChangeMultiempresa:
                    // ShowingAviso is cleared before the reload. The licence check for SXP runs
                    // only after the desktop has been reloaded with the ReuseAndOnShown option.
                    ShowingAviso = false;
                    LoadDesktop(0, "", "", eReuseDesktop.ReuseAndOnShown);
                    ComprobarYReconectarSXPPorCambioLicencia();
                    break;
                default:
                    break;
            }
            AccionControladorAfter(toAccion);

            return llRetorna;
        }

        /// <summary>
        /// A null, empty or blank class name returns false and adds nothing. Otherwise the new
        /// element is placed at the fixed point (100, 200), and the method returns true whatever
        /// AddElemento does.
        /// </summary>
        public bool _AccionControladorAddWidget(string tcClase)
        {
            bool llRetorna = true;

            if (string.IsNullOrWhiteSpace(tcClase))
            {
                return false;
            }

            DefElementoDesktop loDef = new DefElementoDesktop();
            loDef._Clase = tcClase;
            loDef._X = 100;
            loDef._Y = 200;
            AddElemento(loDef, true);

            return llRetorna;
        }

        /// <summary>
        /// Only RefreshWidgets does any work, and every call returns true.
        /// </summary>
        public bool _AccionControladorWidgets(AccionesControlador toAccion, Control toTipoControl)
        {
            bool llRetorna = true;

            if (toAccion == AccionesControlador.RefreshWidgets)
            {
                RefreshWidgets(toTipoControl);
                llRetorna = true;
            }

            return llRetorna;
        }

        /// <summary>
        /// Runs its checks in a fixed order, and the first failing check ends it with false. If the
        /// desktop is already being edited, an information box is shown. If the form is not
        /// maximized, the user is asked and may decline. If the desktop is neither editable by this
        /// user nor a base desktop, an error naming the owning user is shown. If it is a base
        /// desktop, the user is asked to duplicate it. A true result for a base desktop means the
        /// caller must copy it rather than edit it.
        /// </summary>
        bool ControlEditDesktop()
        {
            string lcTitulo = "Control de edición del diseño de " + _cNameProd;
            if (_lEdicion)
            {
                FUNCTIONS._MessageBox("Ya se está editando el diseño actual.", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            if (!IsFormMaximixed())
            {
                if (FUNCTIONS._MessageBox("Para editar un diseño es recomendable tener la pantalla maximizada." + Environment.NewLine + "¿Desea editar el diseño de todos modos?", lcTitulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            if (!_oDesktop._EditDesktop && !_oDesktop._Base)
            {
                FUNCTIONS._MessageBox(_oDesktop._Base ? "No se permite editar un diseño base. Duplique o cree un nuevo diseño si desea modificarlo." : "Únicamente puede modificar el diseño el usuario " + _oDesktop._Usuario.Trim() + ".", lcTitulo, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (_oDesktop._Base)
            {
                if (FUNCTIONS._MessageBox("No se permite editar un diseño base. Si desea realizar cualquier cambio en el diseño se debe duplicar con otro nombre. " + Environment.NewLine + "¿Desea duplicar el diseño base?", lcTitulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses ControlEditDesktop as its gate. A base desktop is duplicated through
        /// CopyDesktop(_nId) instead of entering edit mode in this method. Any other desktop
        /// records the current window size and switches edit mode on. Only on success does it
        /// expand the onboarding panel, align the desktop resolution with _sizeBeforeEdit, and
        /// reload the user's desktop list and menu.
        /// </summary>
        private bool EditDesktop()
        {
            bool llRetorna = true;

            if (!ControlEditDesktop())
            {
                return false;
            }

            if (_oDesktop._Base)
            {
                llRetorna = CopyDesktop(_nId);
            }
            else
            {
                _sizeBeforeEdit = this.Size;
                ChangeStateEdition(true);
            }

            if (llRetorna)
            {
                EditDesktopWidgets();

                // The stored resolution is overwritten only when it differs from _sizeBeforeEdit.
                if (_FormularioDesktop._Resolucion != _sizeBeforeEdit)
                {
                    _FormularioDesktop._Resolucion = _sizeBeforeEdit;
                }
                _oDesktop._LoadUsrDesktops(0);
                ConsultarUsrMenu();
            }
            return llRetorna;
        }

        private void EditDesktopWidgets()
        {
            // Acts only when the welcome panel is both movable and collapsed. Only the first
            // WidgetOnBoarding found is expanded.
            if (_lPanelBienvenidaMovable && _lPanelBienvenidaCollapsed)
            {
                List<Control> loOnBoard = new List<Control>();
                ControladorDesktop oControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                if (oControlador != null)
                {
                    // The type test is an exact GetType match, so subclasses of WidgetOnBoarding
                    // are not picked up. If the global controller is missing, the list stays empty
                    // and nothing happens.
                    loOnBoard = oControlador._GetWidgets().AsEnumerable().Where(c => c.GetType() == typeof(WidgetOnBoarding)).ToList();
                }

                if (loOnBoard != null && loOnBoard.Count > 0)
                {
                    WidgetOnBoarding loWidget = (WidgetOnBoarding)loOnBoard.First<Control>();
                    Dictionary<string, string> loDictionary = new Dictionary<string, string>
                    {
                        { "UnCollapse", "true" }
                    };
                    loWidget._Loading(loDictionary);
                }
            }
        }


        /// <summary>
        /// Finds the overlay by the name that AddGridDesign gives it, searching child controls
        /// recursively. It always clears the field and returns true, even when nothing was found or
        /// the grid was never drawn.
        /// </summary>
        private bool RemoveGridDesign()
        {
            if (_oShapeContainerGridDesign != null)
            {
                Control[] loShape = ewpanelContenedorWidgets.Controls.Find("shapeContainerGridDesign", true);
                if (loShape.Length > 0)
                {
                    ewpanelContenedorWidgets.Controls.Remove(loShape[0]);
                }
                _oShapeContainerGridDesign = null;
            }
            return true;
        }
        private bool AddGridDesign()
        {
            // Returns false when grid mode is off or an overlay already exists, so repeated calls
            // never stack a second grid.
            if (!_lGridDesign || _oShapeContainerGridDesign != null)
            {
                return false;
            }

            ShapeContainer oShapeContainer = new ShapeContainer();
            RectangleShape oRectangle = new RectangleShape();
            oRectangle.BackStyle = BackStyle.Opaque;
            // The rectangle is disabled, so it does not take clicks meant for the panel. It is
            // sized to the panel and anchored on all four sides, so it stretches when the panel is
            // resized.
            oRectangle.Enabled = false;
            oRectangle.FillColor = Color.FromArgb(179, 204, 219);
            oRectangle.FillStyle = FillStyle.Plaid;
            oRectangle.Location = new Point(1, 1);
            oRectangle.Name = "rsRejilla";
            oRectangle.Size = ewpanelContenedorWidgets.Size;
            oRectangle.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;

            oShapeContainer.Location = new Point(0, 0);
            oShapeContainer.Margin = new Padding(0);
            oShapeContainer.Name = "shapeContainerGridDesign";
            oShapeContainer.Shapes.AddRange(new Shape[] { oRectangle });
            oShapeContainer.Size = ewpanelContenedorWidgets.Size;
            oShapeContainer.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
            oShapeContainer.TabStop = false;
            oShapeContainer.SendToBack();

            // The field is set so that RemoveGridDesign and the guard above can find this overlay
            // later.
            _oShapeContainerGridDesign = oShapeContainer;
            ewpanelContenedorWidgets.Controls.Add(oShapeContainer);

            return true;
        }

        private DataTable ConsultarUsrMenu()
        {
            // When no Menu50 widget exists, SearchMenu50 returns a newly created instance, so this
            // call still has an object to run on.
            return SearchMenu50()._ConsultarUsrMenu();
        }

        /// <summary>
        /// Returns false only when the user declines. Once the user confirms, it returns true even
        /// if the Menu50 cancel fails, and in that case the desktop is neither cleared nor
        /// reloaded.
        /// </summary>
        private bool CancelDesktop()
        {
            if (FUNCTIONS._MessageBox("¿Desea descartar las modificaciones realizadas en el diseño del escritorio actual?", "Control de actualización del diseño del escritorio de " + _cNameProd, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            // The id is read before clearing and is then used to reload the same desktop with
            // eReuseDesktop.None, followed by the FOX refresh timer.
            int lnIdDesktop = this._Id;
            if (SearchMenu50()._CancelarUsrMenu(_dtUsrMenu))
            {
                ClearDesktop(true);
                ChangeStateEdition(false);
                LoadDesktop(lnIdDesktop, "", "", eReuseDesktop.None);
                TimerRefreshDesktopFOX();

            }
            return true;
        }

        private Menu50 SearchMenu50()
        {
            Menu50 oMenu50 = null;
            // GetWidgets is given a Menu50 instance, and its first match is used when there is
            // one.
            List<Control> loControles = GetWidgets(new Menu50());
            if (loControles.Count > 0)
            {
                oMenu50 = (Menu50)loControles[0];
            }
            else
            {
                oMenu50 = new Menu50();
            }
            return oMenu50;
        }
        /// <summary>
        /// Handles actions aimed at one widget. A null widget returns false. A click on the main
        /// PanelWidgets layer opens the form properties whatever the action is. Any other control
        /// is first resolved to the UserElementoDesktop that wraps it, and nothing happens when
        /// none is found.
        /// </summary>
        public bool _AccionControlador(AccionesControlador toAccion, Control toWidget, bool tlReordenarWidgets = true)
        {
            bool llRetorna = true;
            UserElementoDesktop loUcWidget = null;
            if (toWidget == null)
            {
                return false;
            }

            if (toWidget is PanelWidgets)//Evento Clic en la capa principal del escritorio
            {
                PropiedadesFrmPrincipal();
            }
            else
            {
                loUcWidget = GetUserControlWidget(toWidget);
                if (loUcWidget != null && loUcWidget != null)
                {
                    switch (toAccion)
                    {
                        case AccionesControlador.Delete:
                            // Menu50 and the onboarding panel can be deleted only while another
                            // widget of the same type remains.
                            if (CanDeleteWidget(toWidget))
                            {
                                btClick_Delete(loUcWidget, ref llRetorna);
                            }
                            break;
                        case AccionesControlador.Propiedades:
                            btClick_Menu(loUcWidget);
                            break;
                        case AccionesControlador.Save:
                            // The widget's own _Saving dictionary becomes the wrapper's
                            // _Personalizado. In edit mode nothing else happens here, and the
                            // change waits for the desktop save.
                            DeleteElementDictionary(loUcWidget);
                            Dictionary<string, string> loDictionary = ((IElemento)toWidget)._Saving();
                            loUcWidget._Personalizado = loDictionary;
                            if (!_lEdicion)
                            {
                                DefElementoDesktop loDef = SerializeElemento(loUcWidget, false);
                                if (loDef != null)
                                {
                                    // The entry is removed again right before Add because
                                    // Dictionary.Add throws on a duplicate key. Entries are keyed
                                    // by the wrapper's Name.
                                    DeleteElementDictionary(loUcWidget);
                                    _dictElementos.Add(loUcWidget.Name, loDef);
                                }
                                // Outside edit mode each widget save writes the whole desktop at
                                // once. The tlReordenarWidgets flag is passed on to SaveDesktop
                                // unchanged.
                                SaveDesktop(true, tlReordenarWidgets);
                            }
                            break;
                        case AccionesControlador.RefreshWidgets:
                            RefreshWidgets(toWidget);
                            llRetorna = true;
                            break;
                    }
                }
            }

            return llRetorna;
        }

        #endregion
        /// <summary>
        /// Only Menu50 and WidgetOnBoarding are limited, and every other widget type may always be
        /// deleted. For example, with one Menu50 on the desktop GetWidgets counts 1, so 1 &gt; 1 is
        /// false and an error box refuses the delete. With two, the delete is allowed.
        /// </summary>
        private bool CanDeleteWidget(object toObject)
        {
            string lcTituloControl = "";
            bool llPuedeBorrarControl = true;

            bool llMenu50 = toObject is Menu50;
            bool llOnBoarding = toObject is WidgetOnBoarding;

            if (llMenu50 || llOnBoarding)
            {
                llPuedeBorrarControl = GetWidgets(toObject).Count() > 1;
                lcTituloControl = llMenu50 ? "menú" : "Panel de Sage 50";
            }

            if (!llPuedeBorrarControl)
            {
                FUNCTIONS._MessageBox("Es obligatorio que el diseño tenga al menos el control de " + lcTituloControl + ", no se puede eliminar el control de " + lcTituloControl + ".", "Control de borrado de elementos del diseño", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return llPuedeBorrarControl;
        }

        private string GetModuloConfig()
        {
            // Returns, as a string, what FUNCTIONS.LeerConfigIni gives for the bracketed
            // MODULO_S50 section, passing empty strings for the other two arguments.
            return Convert.ToString(FUNCTIONS.LeerConfigIni("[" + "MODULO_S50" + "]", "", ""));
        }

        /// <summary>
        /// While editing, the minimum and maximum sizes are both set to the current size and the
        /// border is fixed, so the window cannot be resized. Outside edit mode the floor is
        /// 1024x768, and a maximum of (0, 0) means there is no upper limit in WinForms.
        /// </summary>
        private void ControlMinimumSize()
        {
            if (_lEdicion)
            {
                this.MinimumSize = this.Size;
                this.MaximumSize = this.Size;
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
            }
            else
            {
                this.MinimumSize = new Size(1024, 768);
                this.MaximumSize = new Size(0, 0);
                this.FormBorderStyle = FormBorderStyle.Sizable;
            }
        }

        private void ChangeStateEdition(bool tlEdicion)
        {
            // The flag is set first because ControlMinimumSize, AddGridDesign and LinkEvents all
            // read _lEdicion.
            _lEdicion = tlEdicion;
            // When the .NET project is running, the window is handled here. Otherwise the state
            // goes to the VFP function "frmprincipal" as the string "true" or "false".
            if (_lEjecucionProyectoNET)
            {
                this.MinimizeBox = !_lEdicion;
                this.MaximizeBox = !_lEdicion;
                ControlMinimumSize();
            }
            else
            {
                NETVFP._Ejecutar_Funcion_VFP("frmprincipal", new object[] { _lEdicion ? "true" : "false" });
            }
            if (!_lEdicion)
            {
                Deseleccionar_Controles_Seleccionados();
            }
            // Dropping onto the form is enabled only while editing.
            this.AllowDrop = _lEdicion;
            AddPanelWidgets();
            if (_lEdicion)
            {
                // AddGridDesign draws only when grid mode was also chosen, so entering edit mode
                // alone does not show the grid.
                AddGridDesign();
            }
            else
            {
                RemoveGridDesign();
            }

            LinkEvents();
            if (_lEdicion)
            {
                // Entering edit mode resets both scale factors to 1, so widgets are edited at
                // unscaled positions.
                if (_flScaleWidth != 1 || _flScaleHeight != 1)
                {
                    _flScaleWidth = 1;
                    _flScaleHeight = 1;
                }
            }

            if (!tlEdicion)
            {
                RefreshControls();
            }
        }

        /// <summary>
        /// Wires the image, resize, key and module-selector handlers. MouseHover reuses the
        /// MouseEnter handler, so both set the hand cursor. CancelarSubscripcionEventos removes the
        /// same handlers, except the Application.ThreadException one.
        /// </summary>
        private void SubscripcionEventos()
        {
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            this.ewImagenSage50.Click += new System.EventHandler(this.EwImagenSage50_Click);
            this.ewImagenSage50.MouseEnter += new System.EventHandler(this.EwImagenSage50_MouseEnter);
            this.ewImagenSage50.MouseLeave += new System.EventHandler(this.EwImagenSage50_MouseLeave);
            this.ewImagenSage50.MouseHover += new System.EventHandler(this.EwImagenSage50_MouseEnter);
            this.Resize += new System.EventHandler(this.FrmPrincipal_Resize);
            this.ResizeBegin += new System.EventHandler(this.FrmPrincipal_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.FrmPrincipal_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPrincipal_KeyDown);
            this.ewSelectorModuloMenu50ModuloMenu50.OnAfterChangeModulo += new brinoria.objetos.SelectorModuloMenu50.AfterChangeModulo(this.EwSelectorModuloMenu50ModuloMenu50_OnAfterChangeModulo);
            
        }

        private void CancelarSubscripcionEventos()
        {
            this.ewImagenSage50.Click -= new System.EventHandler(this.EwImagenSage50_Click);
            this.ewImagenSage50.MouseEnter -= new System.EventHandler(this.EwImagenSage50_MouseEnter);
            this.ewImagenSage50.MouseLeave -= new System.EventHandler(this.EwImagenSage50_MouseLeave);
            this.ewImagenSage50.MouseHover -= new System.EventHandler(this.EwImagenSage50_MouseEnter);
            this.Resize -= new System.EventHandler(this.FrmPrincipal_Resize);
            this.ResizeBegin -= new System.EventHandler(this.FrmPrincipal_ResizeBegin);
            this.ResizeEnd -= new System.EventHandler(this.FrmPrincipal_ResizeEnd);
            this.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.FrmPrincipal_KeyDown);
            this.ewSelectorModuloMenu50ModuloMenu50.OnAfterChangeModulo -= new brinoria.objetos.SelectorModuloMenu50.AfterChangeModulo(this.EwSelectorModuloMenu50ModuloMenu50_OnAfterChangeModulo);
        }

        private void FrmPrincipal_Resize(object sender, System.EventArgs e)
        {
            // Each resize lays out the top bar again for the new width.
            DimensionesBarraSuperior();
        }

        /// <summary>
        /// While the desktop is edited (KeyPreview is on then) the Delete key removes the selected
        /// widgets, as the "Eliminar" option of their menu does; Escape is handled in
        /// frmPrincipal_Keypress. Keys typed in a text box are left to it.
        /// </summary>
        private void FrmPrincipal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Walks down through nested ContainerControls to reach the control that really has
            // focus, so a text box inside a user control is still recognised.
            Control loFoco = this.ActiveControl;
            while (loFoco is ContainerControl && ((ContainerControl)loFoco).ActiveControl != null)
                loFoco = ((ContainerControl)loFoco).ActiveControl;
            if (!_lEdicion || e.KeyCode != Keys.Delete || loFoco is TextBoxBase)
                return;

            // The selection is copied with ToList first, so the loop does not enumerate the live
            // selection while each widget is deleted through the Delete action.
            foreach (UserElementoDesktop loElemento in _Lista_Controles_Seleccionados.OfType<UserElementoDesktop>().ToList())
                _AccionControlador(AccionesControlador.Delete, GetWidgetUserControl(loElemento));
            e.Handled = true;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The same _oFiltroMessage instance is added in OnLoad and removed here, so the filter
            // lasts only as long as the form.
            System.Windows.Forms.Application.RemoveMessageFilter(_oFiltroMessage);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A trace entry is written before the message filter is installed.
            brinoria.db.DB.Registrar_Traza("main_s50,ew_MessageFilters");
            System.Windows.Forms.Application.AddMessageFilter(_oFiltroMessage);

        }
        /// <summary>
        /// The notifications label is hidden for the length of a drag-resize.
        /// </summary>
        private void FrmPrincipal_ResizeBegin(object sender, System.EventArgs e)
        {
            bool llNotificador = this.ewlabelNotificaciones.Visible;
            if (this.ewlabelNotificaciones.Visible)
            {
                this.ewlabelNotificaciones.Visible = false;
            }
        }

        private void FrmPrincipal_ResizeEnd(object sender, System.EventArgs e)
        {
            // After resizing, the label is shown again only when the notifier holds at least one
            // notification.
            if (_oNotificador._Notificaciones > 0 && !this.ewlabelNotificaciones.Visible)
            {
                this.ewlabelNotificaciones.Visible = true;
            }
        }

        /// <summary>
        /// Picks the logo/menu panel width, the selector font size and the selector position from
        /// the form width. In trial mode every threshold and width is shifted by
        /// _nWidthColumnTrial. For example, in trial mode with a column of 100 and a width of 1100,
        /// 1100 &lt;= 1075 is false and 1100 &lt;= 1110 is true, so the panel gets 575, a 16 px
        /// font, padding (0,4,0,2) and position (25,9). Outside trial mode, 1042 or less gives 520
        /// and 18 px, and anything wider keeps 540, 20 px and (25,5).
        /// </summary>
        private void DimensionesBarraSuperior()
        {
            int lnAnchura = this.ewtablelayoutpanelLogoMenu.Width;
            Point loLocation = new Point(25, 5);
            System.Drawing.Font loMenuFont = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);

            System.Drawing.Size loSize;
            // The label's visibility is remembered and the label hidden during the changes, then
            // restored at the end only if it was visible before.
            bool llNotificador = this.ewlabelNotificaciones.Visible;
            if (this.ewlabelNotificaciones.Visible)
            {
                this.ewlabelNotificaciones.Visible = false;
            }
            bool llVisible = llamarMenuItem.Visible;
            if (_lTrial)
            {
                Padding toPadding = new Padding(0, 2, 0, 2);
                bool llSoporteVisible = true;
                if (Size.Width <= (975 + _nWidthColumnTrial))
                {
                    lnAnchura = 423 + _nWidthColumnTrial;
                    loMenuFont = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                    toPadding = new Padding(0, 6, 0, 2);
                    // The support menu is hidden only in the narrowest trial band. Every other
                    // trial band shows it.
                    llSoporteVisible = false;
                    loLocation = new Point(25, 9);
                }
                else if (Size.Width <= (1010 + _nWidthColumnTrial))
                {
                    lnAnchura = 475 + _nWidthColumnTrial;
                    loMenuFont = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                    toPadding = new Padding(0, 4, 0, 2);
                    loLocation = new Point(25, 9);
                }
                else if (Size.Width <= (1046 + _nWidthColumnTrial))
                {
                    lnAnchura = 520 + _nWidthColumnTrial;
                    loMenuFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                    loLocation = new Point(25, 9);
                }
                else
                {
                    lnAnchura = 540 + _nWidthColumnTrial;
                }
                if (this.ewSelectorModuloMenu50ModuloMenu50.Padding != toPadding)
                {
                    this.ewSelectorModuloMenu50ModuloMenu50.Padding = toPadding;
                }
                if (this.menuSoporte.Visible != llSoporteVisible)
                {
                    this.menuSoporte.Visible = llSoporteVisible;
                }
            }
            else
            {
                if (Size.Width <= 1042)
                {
                    lnAnchura = 520;
                    loMenuFont = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
                    loLocation = new Point(25, 9);
                }
                else
                {
                    lnAnchura = 540;
                }

            }

            // Each property is assigned only when it differs, so repeated resize events do not
            // force needless relayout.
            if (this.ewtablelayoutpanelLogoMenu.Width != lnAnchura)
            {
                this.ewtablelayoutpanelLogoMenu.Width = lnAnchura;
            }
            if (this.ewSelectorModuloMenu50ModuloMenu50.Items.Count > 0)
            {
                // Fonts are compared by SizeInPoints, and only the first selector item has its
                // font changed.
                if (ewSelectorModuloMenu50ModuloMenu50.Items[0].Font.SizeInPoints != loMenuFont.SizeInPoints)
                {
                    ewSelectorModuloMenu50ModuloMenu50.Items[0].Font = loMenuFont;
                }
            }
            if (this.ewSelectorModuloMenu50ModuloMenu50.Location != loLocation)
            {
                this.ewSelectorModuloMenu50ModuloMenu50.Location = loLocation;
            }
            if (llNotificador)
            {
                this.ewlabelNotificaciones.Visible = true;
            }
        }

        /// <summary>
        /// Adds or removes the trial column, which is column 2. Starting trial mode widens the
        /// panel by _nWidthColumnTrial, and leaving it narrows the panel by the same amount. When
        /// the column already matches, loSize stays at width 0 and the size check skips the resize.
        /// DimensionesBarraSuperior then sets the final width.
        /// </summary>
        private void SizeBarraSuperiorTrial()
        {
            System.Drawing.Size loSize = new System.Drawing.Size();
            if (_lTrial)
            {
                if (this.ewtablelayoutpanelLogoMenu.ColumnStyles[2].Width != _nWidthColumnTrial)
                {
                    loSize = new System.Drawing.Size(this.ewtablelayoutpanelLogoMenu.Width + _nWidthColumnTrial, this.ewtablelayoutpanelLogoMenu.Height);
                    this.ewtablelayoutpanelLogoMenu.ColumnStyles[2].Width = _nWidthColumnTrial;
                }
            }
            else
            {
                if (this.ewtablelayoutpanelLogoMenu.ColumnStyles[2].Width != 0)
                {
                    loSize = new System.Drawing.Size(this.ewtablelayoutpanelLogoMenu.Width - _nWidthColumnTrial, this.ewtablelayoutpanelLogoMenu.Height);
                    this.ewtablelayoutpanelLogoMenu.ColumnStyles[2].Width = 0;
                }
            }

            if (this.ewtablelayoutpanelLogoMenu.Size != loSize)
            {
                if (loSize.Width != 0)
                {
                    this.ewtablelayoutpanelLogoMenu.Size = loSize;
                }
            }

            DimensionesBarraSuperior();
        }

        private void EwImagenSage50_Click(object sender, System.EventArgs e)
        {
            // Opens the vendor address with the system's default handler.
            Process.Start("http://www.fabricante.example");
        }

        private void EwImagenSage50_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void EwImagenSage50_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        /// <summary>
        /// A handler on Application.ThreadException lets the UI thread carry on after an unhandled
        /// exception. Here it also turns off the NPS onboarding flag and logs the exception in
        /// console mode.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            _lShowNPSOnboarding = false;
            DB.Escribir_En_Log_Error(DB.Modo_Registro.Consola, e.Exception, "ThreadException: " + e.Exception.Message);
        }

        private void timerConnect_Tick(object sender, EventArgs e)
        {
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            string lcTerminal = Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal_server"));
            string lcLinea = Convert.ToString(EW_GLOBAL._GetVariable("wn_connect"));
            // A heartbeat batch. It stamps this user's row for the current terminal and line. It
            // then deletes rows on other lines that have been idle more than 6 minutes with a
            // blank RAZON, or more than 2 hours whatever the RAZON. For example, another line idle
            // for 7 minutes with a non-blank RAZON is kept until it reaches 2 hours. This line's
            // own row is never deleted by the batch.
            string lcSqlEjecutar = "UPDATE " + _cTablaConnect + "  SET hora = GETDATE(), modified = " + DB.SQLString(DateTime.Now) + " WHERE nombre = " + DB.SQLString(lcUsuario) + " AND terminal = " + DB.SQLString(lcTerminal) + " AND linea = " + DB.SQLString(lcLinea) + ";";
            lcSqlEjecutar += "DELETE FROM " + _cTablaConnect + " WHERE  linea <> " + DB.SQLString(lcLinea) + " AND ((hora < DATEADD(minute,- 6 ,GETDATE()) AND RTRIM(RAZON) = '') OR HORA < DATEADD(hour,- 2,GETDATE())) ";
            DB.SQLExec(lcSqlEjecutar);

            //Comprobaciones de actualización de un master compartido.
            ComprobarActualizacion();

            // A null sender skips the news popup, so a direct call performs only the heartbeat and
            // the update check. On a real tick the popup is shown unless entry was external, or
            // when a debugger is attached.
            if (sender != null)
            {
                if (!main_s50._External_Entry || Debugger.IsAttached)
                {
                    MostrarUserControlNewsPopUp(false);
                }
            }
        }

        private void ComprobarActualizacion()
        {
            // Proceeds only when ActualizandoMaster(false) reports an update. _lActualizandoMaster
            // keeps a later tick from starting the same work again while one is already running.
            if (!ActualizandoMaster(false))
            {
                return;
            }

            if (_lActualizandoMaster)
            {
                return;
            }

            bool llCerrarFormulario = false;
            bool llDeshabilitarComprobacionOperativa = false;
            _lActualizandoMaster = true;
            // The listas previas options run with both ref flags starting false.
            OpcflagsListasPrevias(false, ref llCerrarFormulario, ref llDeshabilitarComprobacionOperativa);
            if (EW_GLOBAL._OpenForms.Count > 1)
            {
                // Closes forms whose trimmed, lower-case name is frmlistasprevias, formtabs or
                // frmbrowser, and only when more than one form is open. The matches are copied
                // into a list first, so the close calls do not run while the form collection is
                // being enumerated.
                EW_GLOBAL._OpenForms.Where(f => f.Name.ToLower().Trim() == "frmlistasprevias" || f.Name.ToLower().Trim() == "formtabs" || f.Name.ToLower().Trim() == "frmbrowser").ToList().ForEach(f => CerrarForm(f));
            }

            ControladorDesktop oControlador = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            if (oControlador != null)
            {
                foreach (Control lcControl in oControlador._GetWidgets(new WidgetFormTabs()))
                {
                    if (lcControl is WidgetFormTabs)
                    {
                        // Auto-save is switched off only while the tab pages close, so closing
                        // them does not save, and the previous setting is then put back.
                        bool llgGuardarAutomaticamente = ((WidgetFormTabs)lcControl).SaveAutomaticamente;
                        ((WidgetFormTabs)lcControl).SaveAutomaticamente = false;
                        ((WidgetFormTabs)lcControl)._ClosePagesWidget();
                        ((WidgetFormTabs)lcControl).SaveAutomaticamente = llgGuardarAutomaticamente;
                    }
                }
            }

            // ActualizandoMaster(true) is called before the guard is cleared, so the next tick
            // starts from the finished state.
            ActualizandoMaster(true);
            _lActualizandoMaster = false;
        }

        private void CerrarForm(Form toForm)
        {
            // Exceptions thrown while closing are caught and discarded, so the remaining forms in
            // the ForEach still get closed.
            try
            {
                toForm.Close();
            }
            catch (Exception e)
            {
                string lcMessage = e.Message;
            }
        }

    }

    /// <summary>
    /// Both delegates look up "frmPrincipal" in Application.OpenForms and call into it, so that
    /// form must be open when they are invoked.
    /// </summary>
    public class AccionesSubFrmSeleccionDesktop : Object
    {
        /// <summary>
        /// Recupera el Id del desktop de un addon concreto
        /// </summary>
        public Func<string, Dictionary<string, object>, bool> GetIdDesktopAddon;

        /// <summary>
        /// Asigna un diseño de desktop (base o usuario) a un addon determinado
        /// </summary>
        public Func<string, int, int, bool, bool> SelectDesktopAddon;

        public AccionesSubFrmSeleccionDesktop()
        {
            GetIdDesktopAddon = (lcAddon, toDictValues) =>
                {
                    bool llRetorna = false;

                    // Without "ADDON", the dictionary is left unchanged and the delegate returns
                    // false.
                    if (toDictValues.ContainsKey("ADDON"))
                    {
                        int lnIdDesktop = 0;
                        bool llDesktopBase = false;
                        //Sustituir el IdDesktop con el primero del addon
                        llRetorna = ((frmPrincipal)Application.OpenForms["frmPrincipal"])._AccionControladorAddon(AccionesControlador.GetIdDesktopAddon, toDictValues, ref lnIdDesktop, ref llDesktopBase);
                        // The id and base flag found are written back into the caller's
                        // dictionary.
                        toDictValues["IDDESKTOP"] = lnIdDesktop;
                        toDictValues["DESKTOPBASE"] = llDesktopBase;
                        int lnNumero = 0;
                        // "NUMERO" is raised by one when present and set to 0 otherwise. For
                        // example, 2 becomes 3, and a missing key gives 0.
                        if (toDictValues.ContainsKey("NUMERO"))
                        {
                            lnNumero = Convert.ToInt32(toDictValues["NUMERO"]);
                            lnNumero++;
                        }
                        toDictValues["NUMERO"] = lnNumero;
                    }

                    return llRetorna;
                };

            // The && stops after the save when it returns false, so the addon desktop is loaded
            // only after the assignment has been saved. Both calls use the same addon and desktop
            // id.
            SelectDesktopAddon = (lcAddon, lnIdDesktop, lnDefecto, llDesktopBase) =>
                 ((frmPrincipal)Application.OpenForms["frmPrincipal"])._AccionControladorAddon(AccionesControlador.SaveUsrDesktopAddon, new Dictionary<string, object>
                            {
                                {"ADDON", lcAddon},
                                {"IDDESKTOP", lnIdDesktop}
                            })
                && ((frmPrincipal)Application.OpenForms["frmPrincipal"])._AccionControladorAddon(AccionesControlador.LoadDesktopAddon, new Dictionary<string, object>
                            {
                                {"ADDON", lcAddon},
                                {"IDDESKTOP", lnIdDesktop}
                            });
        }
    }
    /// <summary>
    /// Holds an AddElemento delegate that is not assigned in this class, so it stays null until a
    /// caller sets it.
    /// </summary>
    public class AccionesSubFrmSeleccionNuevoElementoDesktop : Object
    {
        /// <summary>
        /// Añade al escritorio un elemento del tipo indicado
        /// </summary>
        public Func<Object, bool> AddElemento;
    }

    /// <summary>
    /// Holds select and delete delegates that take the Menu50 control. Neither is assigned in this
    /// class, so both stay null until a caller sets them.
    /// </summary>
    public class AccionesSubFmSeleccionMenu50 : Object
    {
        /// <summary>
        /// Seleccionar un menu50 concreto
        /// </summary>
        public Func<Control, bool> SelectMenu50;

        /// <summary>
        /// Eliminar un menu50 concreto
        /// </summary>
        public Func<Control, bool> DeleteMenu50;
    }
}
