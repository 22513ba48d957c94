/*
 * Manages the widget desktop of the main form: creating, copying, deleting and clearing desktop
 * designs, setting the background, editing one widget's properties, refreshing widgets and the
 * notification badge, setting up the evaluation menu items and logo browser, and releasing
 * resources on dispose. Most methods share form state: the element dictionary _dictElementos, the
 * current design id _nId, the edit flag _lEdicion, the design objects _oDesktop and
 * _FormularioDesktop, and the widget containers inside ewpanelContenedorWidgets. Changing designs
 * follows one order: a check and a name dialog, then ClearDesktop, then loading or adding widgets,
 * then ChangeStateEdition and RefreshControls. DefinirBotonesAfter relies on UrlDesktop and
 * UrlDesktopImage, which are set only in DefinirBotonesComprarLlamar, so DefinirBotones has to run
 * first.
 */
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using CallaBex.ERP.SEPA;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.Widgets;
using System;
using System.Data;
using System.Management;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Linq;
using System.Drawing.Drawing2D;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
namespace sage._50.Forms
{
    public partial class frmPrincipal 
    {
        //#####################################################DESPLEGABLE
            #region DESPLEGABLE
      
        //XML toDataTable
            private bool XmlToDatatable(ref DataTable tdtDatatable, string lcFile)
            {
                // ReadXml loads schema and rows from the file into the table the caller passed in,
                // and any exception it raises is thrown on to the caller.
                bool retorna = true;
                try
                {
                    tdtDatatable.ReadXml(lcFile);
                }
                catch (Exception)
                {
                    retorna = false;
                    throw;
                }
                
                return retorna;
            }

        
            private string ReadFile(string tcFile)
            {
                // Reads the whole text file into one string, then closes the reader explicitly
                // once ReadToEnd returns.
                StreamReader sr = new StreamReader(tcFile);
                string txt = sr.ReadToEnd();
                sr.Close();
                return txt;
            }
            #endregion
        //#####################################################DESPLEGABLE
        //####################################################################


        #region DISEÑO DESKTOP
        #region Clear métodos para eliminar widgets
            private void ClearDesktop(bool tlBackGround = false)
            {
                // When _lLoadDesktopAddon is set, the element dictionaries and widget controls are
                // kept, and only the background, resolution, id and banner reset below runs.
                if (!_lLoadDesktopAddon)
                {
                    _dictElementos.Clear();
                    _dictElementosNuevos.Clear();
                    if(_Lista_Controles_Seleccionados.Count > 0)
                    {
                        // Deselection runs before ClearControles disposes the widget containers,
                        // so the selected list is emptied while its controls still exist.
                        Deseleccionar_Controles_Seleccionados();
                    }
                    ClearControles();
                }
                if (tlBackGround)
                {
                    // With tlBackGround, both design objects go back to their default properties
                    // and the background is reapplied from those defaults.
                    _oDesktop._ResetProperties();
                    _FormularioDesktop._ResetProperties();
                    ConfigureBackGroundDesktop();
                }
                // The design resolution is taken from the current form size, and _nId goes back to
                // 0. DeleteDesktop and CopyDesktop use _nId as the id of the design on screen.
                _FormularioDesktop._Resolucion = this.Size;
                _nId = 0;
                ClearBannerWarning();
            }

            private void ClearControles()
            {
                List<Control> controlesAEliminar = new List<Control>();
                // The containers are copied into a list first, because disposing a control takes
                // it out of the parent's Controls collection while that collection is being
                // walked.
                foreach (UserElementoDesktop oWidget_Loop_ in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().ToArray())
                {
                    controlesAEliminar.Add(oWidget_Loop_);
                }

                for (int i = controlesAEliminar.Count - 1; i >= 0; i--)
                {
                    // Each container's event handlers are unhooked through
                    // CancelEventsUserElementoDesktop before it is disposed, so nothing still
                    // points at the disposed control.
                    CancelEventsUserElementoDesktop(controlesAEliminar[i]);
                    controlesAEliminar[i].Dispose();
                    controlesAEliminar[i] = null;
                }

                foreach (UserElementoDesktop oWidget_Loop_ in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().ToArray())
                {                    
                    controlesAEliminar.Add(oWidget_Loop_);
                }
                // Plain Panel controls left in the widget area are disposed as well. ToArray takes
                // a snapshot first, for the same reason as above.
                foreach (System.Windows.Forms.Panel oWidget_Loop_ in ewpanelContenedorWidgets.Controls.OfType<System.Windows.Forms.Panel>().ToArray())
                {
                    oWidget_Loop_.Dispose();
                }
                controlesAEliminar = null;
                
            }
            #endregion

            private bool DeleteDesktop()
            {
                // Returns false only when the design is a base design or the user answers No.
                // After a confirmed delete the result stays true.
                bool lh_retorna = true;
                // The delete is keyed by the user name from the global "wc_usuario" together with
                // the current design id _nId.
                string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

                if (_oDesktop._Base) 
                {
                    FUNCTIONS._MessageBox("No se puede eliminar un diseño base.","Control de borrado del diseño de " + _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                if (FUNCTIONS._MessageBox("¿Desea borrar el diseño actual?", "Borrado del diseño del escritorio de " + _cNameProd, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return false;
                }

                if (_oDesktop._DeleteDesktop(lcUsuario,  _nId))
                {
                    // After a delete the desktop is cleared with a background reset and edit mode
                    // is left. Then design 0 is loaded in place of the one that was removed.
                    ClearDesktop(true);
                    if (_lEdicion)
                    {
                        ChangeStateEdition(false);
                    }
                    LoadDesktop(0, "", "", eReuseDesktop.None);
                }

                return lh_retorna;
            }
            
            private bool NewDesktop(string tcNombreDesktop = "", string tcTitulo = "")
            {
                bool lh_retorna = true;
                // A name passed in pre-fills the dialog and also marks a call with parameters.
                // After clearing, such a call skips the menu, the required widgets, edit mode and
                // the refresh, and runs only _EndCarga.
                bool lLoadConParametros = !string.IsNullOrWhiteSpace(tcNombreDesktop);
                string lcNombreDesktop = string.Empty;
                string lcMenuDefecto = string.Empty;
                string lcModuloDefecto = string.Empty;


                if (!NewDesktopValid())
                {
                    return false;
                }

                // The dialog is disposed when the using block ends. Name, menu and module are
                // copied out only on OK, so a cancel leaves lcNombreDesktop empty and the method
                // returns false.
                using (frmDesktop eDesktop = new frmDesktop())
                {
                    eDesktop._NombreDesktop = tcNombreDesktop;

                    if (!string.IsNullOrWhiteSpace(tcTitulo))
                    {
                        eDesktop._Titulo = tcTitulo;
                    }

                    eDesktop._ShowDialog();

                    if (eDesktop.DialogResult == DialogResult.OK)
                    {
                        lcNombreDesktop = eDesktop._NombreDesktop.Trim();
                        lcMenuDefecto = eDesktop._MenuDefecto;
                        lcModuloDefecto = eDesktop._ModuloDefecto;
                    }
                }
                

                if (string.IsNullOrWhiteSpace(lcNombreDesktop))
                {
                    return false;
                }

                // The current desktop is cleared only after a non-empty name is confirmed, so
                // cancelling the dialog leaves the design on screen untouched.
                ClearDesktop(true);
                _oDesktop._Nombre = lcNombreDesktop;
                _oDesktop._MenuDefecto = lcMenuDefecto;
                _nId = 0;                

                if (!lLoadConParametros)
                {
                    // The menu is loaded first, because AddWidgetsObligatorios adds widgets only
                    // while _dictElementos holds at most one element. The module is then set on
                    // that menu, z-order and edit mode are applied, and the controls are refreshed
                    // with tlOnShown so every widget gets _OnShow.
                    LoadDesktopMenu();
                    AddWidgetsObligatorios(true);
                    NewDestktopRevisarModulo(lcModuloDefecto);

                    OrdenZControls();
                    ChangeStateEdition(true);

                    RefreshControls(true);
                    RefreshWidgetsFox();
                }
                // _EndCarga runs on both paths, with or without parameters.
                _EndCarga();
                return lh_retorna;
            }
        
            private bool NewDesktopValid()
            {

                // An open edit blocks a new design outright. A form that is not maximized only
                // triggers a Yes/No question.
                if (_lEdicion)
                {
                    FUNCTIONS._MessageBox("Para crear un nuevo diseño es necesario guardar primero el diseño actual.", "Nuevo diseño del escritorio de " + _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (!IsFormMaximixed())
                {
                    if ( FUNCTIONS._MessageBox("Para crear un nuevo diseño es recomendable tener la pantalla maximizada." + Environment.NewLine + "¿Desea crear un nuevo diseño de todos modos?", "Nuevo diseño del escritorio de " + _cNameProd, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return false;
                    }
                }

                return true;
            }
        
            private void NewDestktopRevisarModulo(string tcModulo)
            {
                if (!string.IsNullOrWhiteSpace(tcModulo))
                {
                    if (tcModulo != "Todos")
                    {
                        Menu50 eMenu = SearchMenu50();
                        if (eMenu._Modulo != tcModulo)
                        {
                            eMenu._Modulo = tcModulo;
                            string lcID = eMenu._NombreID;

                            // When the menu's id is registered in _dictElementos, the module is
                            // also written into its container's _Personalizado values, beside the
                            // widget's own _Modulo property.
                            if(_dictElementos.ContainsKey(lcID))
                            {
                                UserElementoDesktop oUserControl = GetUserControlWidget(eMenu);

                                if (oUserControl != null && oUserControl != null)
                                {
                                    oUserControl._Personalizado["_Modulo"] = tcModulo;
                                }
                            }
                        }
                    }
                }
            }

            private void AddWidgetsObligatorios(bool tlNewDesktop)
            {
                // The bottom bar and the onboarding widget are added only when the desktop holds
                // at most one element, for example just the menu of a new design. A loaded design
                // with more elements gets neither.
                if (_dictElementos.Count <= 1)
                {
                    _AccionControladorAddWidget("BarraInferior");
                    // The flag records whether the onboarding panel was added docked, which
                    // happens for a new desktop.
                    _lPanelBienvenidaDockDessign = tlNewDesktop;
                    //WidgetOnBoarding - Nuevo escritorio
                    AddWidgetOnBoarding(tlNewDesktop);
                }
            }

            private bool WidgetOnBoardingCollapsedConfiguracion()
            {
                bool lh_retorna = false;
                CallaBex.Onboarding.Interfaces.IOnBoardingController iClass = FUNCTIONS._OnBoardingController();
                // Inverts the controller's answer: the panel starts collapsed when
                // _PresentacionAyuda returns false.
                lh_retorna = iClass._PresentacionAyuda();
                return !lh_retorna;
            }

            //AddWidgetOnBoarding
            private void AddWidgetOnBoarding(bool tlAnclado = true)
            {
                DefElementoDesktop oElemento = new DefElementoDesktop("WidgetOnBoarding");           

                // AnchoDesign stores, as a string, the primary screen's working-area width at the
                // time the design is made.
                oElemento._Personalizado.Add("AnchoDesign", Convert.ToString(Screen.PrimaryScreen.WorkingArea.Size.Width));    

                if (tlAnclado)
                {
                    // Docked: the panel sits on the right with the expanded-width constant and no
                    // explicit position.
                    oElemento._Dock = DockStyle.Right;
                    oElemento._Personalizado.Add("Anclado", "True");
                    oElemento._Personalizado.Add("AnchoExpanded", Convert.ToString(PANELBIENVENIDAANCHONOCOLLAPSED));
                }
                else
                {
                    oElemento._Personalizado.Add("Anclado", "False");
                    oElemento._Personalizado.Add("Movable", "True");
                                    
                    // Floating: the height fills the widget area minus the top and bottom design
                    // margins. The width is the collapsed constant or 350 scaled by _flScaleWidth;
                    // with a scale of 1.2 that gives 420.
                    oElemento._Alto = ewpanelContenedorWidgets.Height - _FormularioDesktop._TopDesign - _FormularioDesktop._BottomDesign;
                    if (this.WidgetOnBoardingCollapsedConfiguracion())
                    {
                        oElemento._Ancho = PANELBIENVENIDAANCHOCOLLAPSED;
                    }
                    else
                    {
                        oElemento._Ancho = Convert.ToInt32(350f * _flScaleWidth);
                    }
                    // The panel starts one pixel below the top margin, with its right edge 100
                    // pixels inside the area. With a width of 1600, a left margin of 0 and a panel
                    // width of 420, X = 1600 - 520 = 1080.
                    oElemento._Y = _FormularioDesktop._TopDesign + 1;
                    oElemento._X = (ewpanelContenedorWidgets.Width - _FormularioDesktop._LeftDesign) - (oElemento._Ancho + 100);

                    // _lPanelBienvenidaMovable is set only on this floating path.
                    _lPanelBienvenidaMovable = true;
                }
                AddElemento(oElemento);
            }

            #region Guardar/recuperar diseños
            private bool CopyDesktop(int tnId)
            {
                bool lh_retorna = true;
                string lcNombreDesktop = string.Empty;
                int lnIdDesktop = tnId;
           

                // Copying is refused during an edit, because the copy is taken from the stored or
                // current design and then opened for editing.
                if (_lEdicion)
                {
                    FUNCTIONS._MessageBox("Para duplicar un diseño es necesario guardar primero el diseño actual.", "Copiar diseño del escritorio de " + _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                frmDesktop eDesktop = new frmDesktop();
                eDesktop._NombreDesktop = lcNombreDesktop;
                eDesktop._Titulo = "Duplicar el diseño del escritorio";
                eDesktop._ShowDialog();

                lcNombreDesktop = eDesktop._NombreDesktop.Trim();
                
                if (string.IsNullOrWhiteSpace(lcNombreDesktop))
                {
                    return false;
                }

                // The new name and default menu replace those of _oDesktop, and _Base is cleared
                // before anything is saved, so a copy of a base design is an ordinary design.
                _oDesktop._Nombre = lcNombreDesktop;
                _oDesktop._MenuDefecto = eDesktop._MenuDefecto;

                _oDesktop._Base = false;
                // Copying the design on screen resets _nId to 0 and saves the design in memory
                // through SaveDesktop. Any other id is copied from storage by _CopyDesktop.
                if (tnId == _nId)
                {
                    _nId = 0;
                    // _sizeBeforeEdit is brought to the current form size before CalcScale(false)
                    // runs for the save.
                    if (_sizeBeforeEdit != this.Size)
                    {
                        _sizeBeforeEdit = this.Size;
                    }
                    CalcScale(false);
                    lh_retorna = SaveDesktop(false, true);
                }
                else
                {
                    lh_retorna = _oDesktop._CopyDesktop (ref lnIdDesktop);
                }

                // On success the desktop is cleared without a background reset, design 0 is loaded
                // and edit mode is switched on. On failure the user only gets an error message.
                if (lh_retorna)
                {
                    if (_sizeBeforeEdit != this.Size)
                    {
                        _sizeBeforeEdit = this.Size;
                    }
                    ClearDesktop();
                    LoadDesktop(0, "", "" , eReuseDesktop.None);

                    ChangeStateEdition(true);
                }
                else
                {
                    FUNCTIONS._MessageBox("Se ha producido un error al copiar el diseño.", "Copiar diseño del escritorio de " + _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return lh_retorna;
            }

            private DefElementoDesktop ConvertToDefElementoDesktop(UserElementoDesktop toUserDesktop, Control toWidget)
            {
                DefElementoDesktop oElemento = new DefElementoDesktop(toWidget, toUserDesktop);
                // The definition takes the container's _Personalizado values. The dock style is
                // copied only for widgets that implement IElementoDock.
                oElemento._Personalizado = toUserDesktop._Personalizado;

                if (toWidget is IElementoDock)
                    oElemento._Dock = toUserDesktop.Dock;

                return oElemento;
            }
            #endregion

            private string GetNextNameObject(string tcClase)
            {
                int lnCont = 0;
                string lcName = tcClase;
                // Tries the class name with the suffixes 1 to 99 and returns the first that is
                // free. For example, "Widget" with Widget1 and Widget2 already in use gives
                // "Widget3".
                for (lnCont = 1; lnCont < 100; lnCont++)
                {
                    lcName = tcClase + lnCont.ToString();
                    if (!ExistControlName(lcName))
                    {
                        break;
                    }
                }
                return lcName;
            }

            //ExistControlName
            private bool ExistControlName(string tcControlName)
            {
                // Find with searchAllChildren true also looks inside nested controls. Keys of
                // _dictElementos count as taken too, which covers elements that have no control
                // with that name.
                Boolean lh_retorna = ewpanelContenedorWidgets.Controls.Find(tcControlName, true).Length > 0;
                if (!lh_retorna)
                {
                    lh_retorna = _dictElementos.ContainsKey(tcControlName);
                }
                return lh_retorna;
            }
            private void PropiedadesFrmPrincipal()
            {
                // The dialog edits a separate FormularioDesktop built from the current name, image
                // and BackColor, so Cancel leaves _FormularioDesktop unchanged. Only OK copies the
                // values back.
                FormularioDesktop eFormularioDesktop = new FormularioDesktop(_oDesktop._Nombre.Trim());

                eFormularioDesktop._Editando = true;
                eFormularioDesktop._Imagen = _FormularioDesktop._Imagen;
                eFormularioDesktop._ColorFondoEscritorio = this.BackColor;

                FormElementoConfiguracion frmElementoConfiguracion =
                    new FormElementoConfiguracion(eFormularioDesktop)
                    {
                        Text = "Configuración del diseño de " + _cNameProd
                    };

                DialogResult lnresultado = frmElementoConfiguracion.ShowDialog();

                string lcUserDesktop = eFormularioDesktop._Nombre.Trim();
                if (lnresultado == DialogResult.OK)
                {
                    if (_oDesktop._Nombre != lcUserDesktop)
                    {
                        _oDesktop._Nombre = lcUserDesktop;
                        // A rename is saved at once only for a design that has a stored id above
                        // 0. The widget panel gets the new name either way.
                        if (_oDesktop._Id > 0)
                        {
                            _oDesktop._SaveNameDesktop();
                        }
                        _oPanelWidgets._Nombre = lcUserDesktop;
                    }
                    // The color change is checked before the color is overwritten, because later
                    // it decides whether widgets are refreshed.
                    Boolean lhChangedUsedColor = _FormularioDesktop._ColorFondoEscritorio != eFormularioDesktop._ColorFondoEscritorio;

                    _FormularioDesktop._ColorFondoEscritorio = eFormularioDesktop._ColorFondoEscritorio;

                    // A bare file name is turned into a path under the user graphics folder;
                    // otherwise the dialog's full image value is used as it is.
                    if (!string.IsNullOrWhiteSpace(eFormularioDesktop._ImagenSinPath))
                    {
                        _FormularioDesktop._Imagen = WidgetsFunctions._GetPathUserGraf() + eFormularioDesktop._ImagenSinPath;
                    }
                    else
                    {
                        _FormularioDesktop._Imagen = eFormularioDesktop._Imagen;
                    }

                    //Aplicar el color y/o la imagen de fondo
                    ConfigureBackGroundDesktop();
                    // Widgets are refreshed only when the color changed. The form repaint is also
                    // skipped during .NET project execution or for an automatic form.
                    if (lhChangedUsedColor)
                    {
                        RefreshWidgetsFox();
                        if (!_lEjecucionProyectoNET && !_lFormAutomatico)
                        {
                            this.Refresh();
                        }
                    }
                }
                eFormularioDesktop._Editando = false;
            }

            private void frmPrincipal_Resize(object sender, EventArgs e)
            {
                // Minimizing skips the rescale, so widget positions are not computed against a
                // collapsed client area.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    return;
                }
                ScaleDesktop();
                RefreshWidgetsFox();
            }

            private void RefreshWidgetsFox(bool tlRefreshUsuario = true)
            {
                // Nothing is refreshed during .NET project execution unless the form is automatic.
                if (_lEjecucionProyectoNET && !_lFormAutomatico)
                {
                    return;
                }

                foreach (UserElementoDesktop oWidget_Loop_ in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().ToArray())
                {
                    oWidget_Loop_._Refresh();
                }

                // The user menu is set up again by default. The widget panel is repainted only
                // while in edit mode.
                if (tlRefreshUsuario)
                {
                    _ConfigurarMenuUsuario();
                }

                if (_lEdicion)
                {
                    if (_oPanelWidgets != null)
                    {
                        _oPanelWidgets.Refresh();

                    }

                }
            }

            private void ConfigureBackGroundDesktop()
            {

                bool lh_HayImagen = false;
                // WinForms refuses a transparent BackColor unless SupportsTransparentBackColor is
                // enabled, so the style is turned on before the color is applied.
                if (_FormularioDesktop._ColorFondoEscritorio.Name == "Transparent")
                {
                    if (!GetStyle(ControlStyles.SupportsTransparentBackColor))
                    {
                        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                    }
                }

                if (BackColor != _FormularioDesktop._ColorFondoEscritorio)
                {
                    BackColor = _FormularioDesktop._ColorFondoEscritorio;
                }

                // A path that fails to load hides the background picture box. The exception text
                // is shown only when the global "wl_prueva" is true.
                lh_HayImagen = !string.IsNullOrWhiteSpace(_FormularioDesktop._Imagen);

                if (lh_HayImagen)
                {
                    try
                    {
                        ewpbBackGround.Image = Image.FromFile(_FormularioDesktop._Imagen);                   
                    }
                    catch (Exception ex)
                    {
                        lh_HayImagen = false;
                        
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) == true)
                        {
                            FUNCTIONS._MessageBox("Se ha producido un error al cargar la imagen de fondo del escritorio " + System.Environment.NewLine + System.Environment.NewLine + ex.ToString(), "Imagen de fondo del escritorio de " + _cNameProd, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }

                }
                // The picture box is visible only when a path was given and the image loaded
                // without error.
                ewpbBackGround.Visible = lh_HayImagen;
            }
        #endregion

        #region PROPIEDADES WIDGET
        private bool EqualDictionary(Dictionary<string, string> toDictOne, Dictionary<string, string> toDictCompare)
        {
            // Two dictionaries are equal when they have the same count and every key of the first
            // maps to the same value in the second. For example, {"A":"1"} against {"A":"2"} gives
            // false, and string != compares values, so two null values count as equal.
            string lcValor;
            // Primero, comparamos el tamaño de los dos diccionarios.  
            // Si no tienen el mismo número de pares clave-valor, no son iguales. 
            Boolean lhRetorna = toDictOne.Count == toDictCompare.Count;

            if (lhRetorna)
            {
                // Para cada par clave-valor en toDictOne, verificamos si existe en toDictCompare
                // y si el valor es igual en ambos diccionarios.
                foreach (KeyValuePair<string, string> elemUno in toDictOne)
                {
                    // TryGetValue intenta obtener el valor asociado a la clave en toDictCompare.
                    // Devuelve true si la clave existe en toDictCompare y lo guarda en la variable lcValor.
                    if (toDictCompare.TryGetValue(elemUno.Key, out lcValor))
                    {
                        // Si la clave existe en toDictCompare, comparamos los valores.
                        // Si los valores son diferentes, los diccionarios no son iguales.
                        if (lcValor != elemUno.Value)
                        {
                            lhRetorna = false;
                        }
                    }
                    else
                    {
                        // Si la clave no existe en toDictCompare, los diccionarios no son iguales.
                        lhRetorna = false;
                    }
                    // Si ya determinamos que no son iguales, no necesitamos seguir comprobando.
                    if (!lhRetorna)
                        break;
                }
            }
     
            return lhRetorna;
        }
        #endregion

        #region ewimgCsb _Click
        private void Propiedades(UserElementoDesktop toUserDesktop)
        {
            bool lhPersonalizado = false;
            // The widget's _X and _Y are first brought to the container's location so the dialog
            // shows the current position.
            Control oWidget = GetWidgetUserControl(toUserDesktop);


            ((IElemento)oWidget)._X = toUserDesktop.Location.X;
            ((IElemento)oWidget)._Y = toUserDesktop.Location.Y;

            toUserDesktop._ShowOptions = true;

            // This snapshot is taken before the dialog opens. On cancel it is reapplied to undo
            // generic changes such as size and dock.
            DefElementoDesktop objDefElementoConfiguracion = SerializeElemento(toUserDesktop, false);

            //Primera vez cargamos las propiedades por defecto.
            if (toUserDesktop._Personalizado.Count == 0)
            {
                // An empty _Personalizado means the widget has never been configured, so its
                // current values from _Saving become the starting point.
                toUserDesktop._Personalizado = ((IElemento)oWidget)._Saving();
            }

            objDefElementoConfiguracion._Personalizado = toUserDesktop._Personalizado;
            
            ((IElemento)oWidget)._Filtrar(true);

            // _Filtrar(true) and _Filtrar(false) wrap only the building of the dialog, so the
            // filtering is on while the dialog reads the widget.
            FormElementoConfiguracion frmElementoConfiguracion =
                 new FormElementoConfiguracion(Get_Descripcion(toUserDesktop, "opcaviso"));

            ((IElemento)oWidget)._Filtrar(false);

            frmElementoConfiguracion.Text = "Configuración del elemento: " + Get_Descripcion(toUserDesktop, "nombre");

            frmElementoConfiguracion._Elemento = (IElemento)oWidget;

            // A hidden widget is made visible so the changes can be seen while the dialog is open.
            if (toUserDesktop.Visible == false)
            {
                toUserDesktop.Visible = true;
            }
            // The selection frame is removed while the dialog is open and drawn again at the end,
            // but only if the widget was selected before.
            bool lbSeleccionado = toUserDesktop._Seleccionado;
            if (lbSeleccionado)
                _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(toUserDesktop);


            DialogResult lnresultado = frmElementoConfiguracion.ShowDialog();
            IElemento iElementoConfig = frmElementoConfiguracion._Elemento;

            Dictionary<String, String> dictNuevo = new Dictionary<string, string>();
            // The widget's values after the dialog are compared with the stored ones to find out
            // whether any custom property changed.
            dictNuevo = iElementoConfig._Saving();

            lhPersonalizado = EqualDictionary(toUserDesktop._Personalizado, dictNuevo);
            Boolean lhChanged = !lhPersonalizado;

            if (lhChanged)
            {
                // WidgetFormTabs is never reloaded. For the others, OK reloads the new values,
                // with the onboarding AnchoDesign set to the current design width, and Cancel
                // reloads the old values to undo the changes made live.
                if (!(iElementoConfig is WidgetFormTabs)) //Las pestañas no se pueden guardar.
                {
                    if (lnresultado == DialogResult.OK)
                    {
                        if (oWidget is WidgetOnBoarding)
                        {
                            dictNuevo["AnchoDesign"] = Convert.ToString(_sizeScaleDesign.Width);
                        }
                        iElementoConfig._Loading(dictNuevo);
                    }
                    else
                    {
                        iElementoConfig._Loading(toUserDesktop._Personalizado);
                    }
                }
            }

            // A refresh is needed when either the custom values or the dialog's generic properties
            // changed.
            Boolean lhRefresh = (lhChanged || frmElementoConfiguracion._ChangedProperties);

            if (lnresultado == DialogResult.OK)
            {
                // The new values are kept on the container only when the user pressed OK and
                // something differed.
                if (lhChanged)
                {
                    toUserDesktop._Personalizado = dictNuevo;
                }
            }
            else
            {
                if (frmElementoConfiguracion._ChangedProperties) // Actualizar desde las propiedades generica
                {
                    // Cancel after generic changes restores the snapshot, including size. Docked
                    // widgets get the dock on the widget, the interface and the container, and the
                    // container then takes the widget's resulting size.
                    DefElementoDesktopToWidget(objDefElementoConfiguracion, oWidget, toUserDesktop);
                    toUserDesktop.Size = new Size(objDefElementoConfiguracion._Ancho, objDefElementoConfiguracion._Alto);

                    if (oWidget is IElementoDock)
                    {
                        ((IElementoDock)oWidget)._Dock = objDefElementoConfiguracion._Dock;
                        toUserDesktop.Dock = objDefElementoConfiguracion._Dock;
                        oWidget.Dock = objDefElementoConfiguracion._Dock;
                        toUserDesktop.Size = oWidget.Size;
                    }
                }

            }

            if (lhRefresh)
            {
                // The container is repositioned at its own location, then repainted, and the
                // widget's _OnRefresh runs.
                LocationControl(toUserDesktop, toUserDesktop.Location.X, toUserDesktop.Location.Y);
                toUserDesktop._RefreshWidget(false);
                iElementoConfig._OnRefresh();

            }

            if (lbSeleccionado)
                _Dibujar_ControlSeleccionado_Con_MarcoSeleccion(toUserDesktop);

        }
        //DefinirBotones
        private void DefinirBotones()
        {

            // With product type 2 and a non-zero "wn_AsesorContable", both the buy URL and the
            // call URL are replaced with fixed addresses.
            if (Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")) == 2 && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) != 0)
            {
                UrlComprar = "https://tienda.example/landings/asesor-contable-modulo-servicios-facturable?aff=3086019&codcampana=22003016&accion=TrialS50AC";
                UrlLlamar = "http://grupo.example/callme/callme.asp?codcampana=21900000&accion=TrialS50cAsesorC&codigo=!*codigo*!&origen=TrialS50AsesorC";

            }
            
            menuNotificaciones.Click += MenuNotificaciones_Click;
            // The title is reset to the product name before DefinirBotonesRegistrar may append the
            // evaluation suffix. The three purchase items are hidden first and are shown again
            // only by the checks that follow.
            this.Text = _cNameProd;

            comprarMenuItem.Visible = false;
            ComprarAhora.Visible = false;
            llamarMenuItem.Visible = false; 

            DefinirBotonesRegistrar();
            DefinirBotonesComprarLlamar();
        }
        //DefinirBotonesRegistrar
        private void DefinirBotonesRegistrar()
        {
            // Either the demo flag or an empty "wc_codcom_clave2" marks the copy as an evaluation,
            // which adds the suffix and the register item.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")) || string.IsNullOrEmpty(Convert.ToString(EW_GLOBAL._GetVariable("wc_codcom_clave2"))))
            {
                Text += " (Evaluación)";
                comprarMenuItem.Image = global::brinoria.images.Properties.Resources.icon_registrar24x24;
                comprarMenuItem.Visible = true;
                comprarMenuItem.Click += comprarMenuItem_Click;
            }
        }

        //DefinirBotonesComprarLlamar
        private void DefinirBotonesComprarLlamar()
        {
            // This runs only in demo mode. A "wc_trial" value of "trialpartner", after trimming
            // and lower-casing, clears both URLs; for example "  TrialPartner " matches. Alliance
            // data may then fill them again.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
            {
                Object loObject = "";
                EW_GLOBAL._GetDbVariable("wc_trial", ref loObject, "");
                if (Convert.ToString(loObject).Trim().ToLower() == "trialpartner")
                {
                    UrlLlamar = "";
                    UrlComprar = "";
                }
                
                Alliances oAllicance = new Alliances();
                if (oAllicance._ObtenerAlianzas())
                {
                    if (!string.IsNullOrEmpty(oAllicance._Alliance.comprar))
                    {
                        UrlComprar = oAllicance._Alliance.comprar;
                    }
                    if (!string.IsNullOrEmpty(oAllicance._Alliance.callme))
                    {
                        UrlLlamar = oAllicance._Alliance.callme;
                    }

                    if (!string.IsNullOrEmpty(oAllicance._Alliance.logo_desktop_link))
                    {
                        // The logo link gets "?p=" plus the value from _ObtenerSabor. UrlDesktop
                        // and UrlDesktopImage are read later by DefinirBotonesAfter.
                        UrlDesktop = oAllicance._Alliance.logo_desktop_link;
                        UrlDesktop = UrlDesktop + "?p=" + FUNCTIONS._ObtenerSabor();
                        UrlDesktopImage = oAllicance._Alliance.logo_desktop;
                    }
                }
                // Each menu item is shown and gets its click handler only when its URL is not
                // empty at this point.
                if (!string.IsNullOrEmpty(UrlLlamar))
                {
                    llamarMenuItem.Image = global::brinoria.images.Properties.Resources.icon_tellamamos24x24;
                    llamarMenuItem.Visible = true;
                    llamarMenuItem.Click += llamarMenuItem_Click;
                }
                if (!string.IsNullOrEmpty(UrlComprar))
                {
                    ComprarAhora.Image = global::brinoria.images.Properties.Resources.icon_comprar24x24;
                    ComprarAhora.Visible = true;
                    ComprarAhora.Click += ComprarAhora_Click;
                }
            }

        }


        //MenuNotificaciones_Click
        private void MenuNotificaciones_Click(object sender, EventArgs e)
        {
            // The notifier is shown first and the badge count is refreshed after it.
            _oNotificador._Show();
            OnRefreshNotificaciones();
        }

        //DefinirBotonesAfter
        private void DefinirBotonesAfter()
        {
            // Without a logo link the browser is not used at all.
            if (!string.IsNullOrEmpty(UrlDesktop))
            {
                ewUrlWebBrowser.ScriptErrorsSuppressed = true;

                try
                {
                    // new Uri throws on a null or malformed image address. That exception is
                    // ignored, and the completion handler is still attached.
                    ewUrlWebBrowser.Url = new Uri(UrlDesktopImage);
                }
                catch
                {
                }
                this.ewUrlWebBrowser.DocumentCompleted += ewUrlWebBrowser_DocumentCompleted;
            }
        }


        private void ewUrlWebBrowser_DocumentCompleted(Object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {

            // Once loaded, a click handler on the body and a prepended style block make the whole
            // page one clickable image with a pointer cursor and no margins. Then _lTrial is set
            // and the top bar is resized.
            this.ewUrlWebBrowser.Visible = true;
            if (this.ewUrlWebBrowser.Document != null)
            {
                if (this.ewUrlWebBrowser.Document.Body != null)
                {
                    ewUrlWebBrowser.Document.Body.MouseDown += ewUrlWebBrowser_Body_MouseDown;
                    String lcStyle = "<style>body { cursor: pointer; margin: 0px; padding:0px;}</style>";
                    ewUrlWebBrowser.Document.Body.InnerHtml = lcStyle + ewUrlWebBrowser.Document.Body.InnerHtml;
                    _lTrial = true;


                    this.SizeBarraSuperiorTrial();
                }
            }


        }

        private void ewUrlWebBrowser_Body_MouseDown(object sender, HtmlElementEventArgs e)
        {

            if (!string.IsNullOrEmpty(UrlDesktop))
            {
                // Process.Start with the link string opens it through its default handler.
                Process.Start(UrlDesktop);
            }
        }

        private void MessageBoxPripal(string tcMsg, MessageBoxButtons tlButton, MessageBoxIcon tlIcon, MessageBoxDefaultButton tlDefault, DialogResult tlResult)
        {
            // Messages are suppressed when the form runs as a scheduled task.
            if (!_EsTareaProgramada)
            {
                _MessageBox(tcMsg, tlButton, tlIcon, tlDefault, tlResult);

            }
        }

        //#################################CAMBIO DISEÑO
        #region CAMBIO DISEÑO
        //METODOS PARA LOS WIDGETS
        private void RefreshControls(bool tlOnShown=false)
        {
            // A snapshot of the containers is walked. Each widget gets _OnShow when called with
            // tlOnShown and _OnRefresh otherwise, both through wrappers that catch exceptions so
            // one failing widget does not stop the loop.
            foreach (UserElementoDesktop oWidget_Loop_ in ewpanelContenedorWidgets.Controls.OfType<UserElementoDesktop>().ToArray())
            {
                Control oWidget = oWidget_Loop_._GetWidget();
                //Refrescamos el widget
                if(tlOnShown)
                {
                    OnShowWidget((IElemento)oWidget);                    
                }
                else
                {
                    OnRefreshWidget((IElemento)oWidget);
                }

                oWidget_Loop_._Editando = _lEdicion;

                // Docked widgets of the menu class get Control.Dock from their saved _Dock value.
                // For top or bottom docking, the container takes the widget's size.
                if (oWidget is IElementoDock && this.IsSameClassOrSubclassMenu50(oWidget))
                {
                    oWidget.Dock = ((IElementoDock)oWidget)._Dock;

                    if (oWidget.Dock == DockStyle.Bottom ||
                        oWidget.Dock == DockStyle.Top)
                    {
                            oWidget_Loop_.Size = oWidget.Size;
                    }
                }
                // Containers are repainted only on the show pass, and not during .NET project
                // execution or for an automatic form.
                if (tlOnShown && !_lEjecucionProyectoNET && !_lFormAutomatico)
                {
                    oWidget_Loop_._Refresh();
                }

            }

            // The notification badge is updated after every widget has been processed.
            OnRefreshNotificaciones();



        }

        private void OnRefreshNotificaciones()
        {
            if (_oNotificador != null)
            {
                _oNotificador._OnRefresh();
                RefreshNotificaciones();
            }
        }

        private void RefreshNotificaciones()
        {
            // The badge shows up to 100 as a number and more as "+". Counts from 10 to 100 use an
            // 8-pixel font and all other counts a 10-pixel font: 5 gives "5" at 10px, 42 gives
            // "42" at 8px and 150 gives "+" at 10px.
            Boolean lhVisible = (_oNotificador != null) && _oNotificador._Notificaciones > 0;
            if (lhVisible)
            {
                Font loFont;
                string lcTexto = "";
                Int32 lnNotificaciones = _oNotificador._Notificaciones;
                if (lnNotificaciones > 0)
                {

                    if (lnNotificaciones >= 10 && lnNotificaciones <= 100)
                    {
                        loFont = new System.Drawing.Font("Segoe UI", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                    }
                    else
                    {
                        loFont = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                    }
                    if (lnNotificaciones > 100)
                    {
                        lcTexto = "+";
                    }
                    else
                    {
                        lcTexto = Convert.ToString(_oNotificador._Notificaciones);
                    }

                    // The font and text are assigned only when they differ, which avoids needless
                    // relayout of the label.
                    if (loFont.SizeInPoints != ewlabelNotificaciones.Font.SizeInPoints)
                    {
                        ewlabelNotificaciones.Font = loFont;
                    }
                }
                if (ewlabelNotificaciones.Text != lcTexto)
                {
                    ewlabelNotificaciones.Text = lcTexto;
                }
            }
            
            // With no notifier or a zero count, the label is hidden and the menu gets the plain
            // icon in place of the badge icon.
            ewlabelNotificaciones.Visible = lhVisible;
            IconoNotificaciones( lhVisible);

        }

        private void IconoNotificaciones(Boolean tlConNotificaciones)
        {

            if (tlConNotificaciones)
            {
                menuNotificaciones.Image = global::brinoria.images.Properties.Resources.icon_notifica_numero33x28;
            }
            else
            {
                menuNotificaciones.Image = global::brinoria.images.Properties.Resources.icon_notificaciones24x24;
            }

        }

       

        //RefreshCaption
        private void RefreshCaption()
        {
            string lcProducto = _cNameProd;
            // The testing-license message is appended only for a testing license that is not also
            // an evaluation license.
            if (LICENCIAS._EsLicenciaParaPruebas && !LICENCIAS._EsLicenciaParaEvaluacion)
            {
                Text = lcProducto + " " + EW_GLOBAL._MensajeLicenciaPruebas;
            }
            else
            {
                Text = lcProducto + " ";
            }
        }

        //ewbtRefreshWidgets_Click
        private void ewbtRefreshWidgets_Click(object sender, EventArgs e)
        {
            RefreshControls();
        }

        //Function RefreshWidgets 
        private void RefreshWidgets(Control toTipoControl)
        {
            // The controller fills the list with the controls that match the given type. Only
            // those that implement IElemento get _OnRefresh.
            List<Control> loListaControles = new List<Control>();
            _AccionControlador(AccionesControlador.RefreshWidgets, toTipoControl, ref loListaControles);
            foreach (Control control in loListaControles)
            {
                if (control is IElemento)
                {
                    OnRefreshWidget((IElemento)control);
                }
            }
        }
        #endregion
        private void OnRefreshWidget(IElemento toIElemento)
        {
            // Exceptions are caught so that a caller looping over widgets goes on with the next
            // one. MensajesError decides whether the details are shown.
            try
            {
                toIElemento._OnRefresh();
            }
            catch (Exception ex)
            {
                if (MensajesError(ex))
                {
                    FUNCTIONS._MessageBox("Se ha producido un error al refrescar el Widget " + toIElemento._NombreID + " en la ejecución del metodo '_OnRefresh'." + Environment.NewLine + Environment.NewLine + ex.ToString(), "Refresco de Widgets", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        protected override void Dispose(Boolean disposing)
        {
            // The disposed flag keeps a repeated call from releasing everything a second time.
            // Managed members are released only when disposing is true, and base.Dispose runs on
            // every call that gets past the flag.
            if (disposed) return;
            if (disposing)
            {
                CancelarSubscripcionEventos();

                if (_FormularioDesktop != null)
                { 
                    this._FormularioDesktop = null;
                }
                _oControladorDesktop?.Dispose();
                _oPanelWidgets?.Dispose();
                _oNotificador?.Dispose();
                this._oDesktop = null;

                if (timerLogin != null)
                {
                    // Handlers are detached before each timer or worker is disposed, so no tick or
                    // completion callback reaches the form after it is released.
                    this.timerLogin.Tick -= Login_start;
                    timerLogin.Dispose();
                }
                if (_oTimerUpdates != null)
                {
                    this._oTimerUpdates.Stop();
                    this._oTimerUpdates.Tick -= (a, b) => CheckWarnings();
                    _oTimerUpdates.Dispose();

                }

                if (timerConnect != null)
                {
                    timerConnect.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }

                if (_oCheckLibrerias != null)
                {
                    // The background worker loses both its DoWork and RunWorkerCompleted handlers
                    // before it is disposed and set to null.
                    _oCheckLibrerias.DoWork -= _oCheckLibrerias_DoWork;
                    _oCheckLibrerias.RunWorkerCompleted -= _oCheckLibrerias_RunWorkerCompleted;
                    _oCheckLibrerias.Dispose();
                    _oCheckLibrerias = null;
                }
            }

            this.disposed = true;
            base.Dispose(disposing);
        }

        private void OnShowWidget(IElemento toIElemento)
        {
            // This is the _OnShow counterpart of OnRefreshWidget and handles errors the same way.
            try
            {
                toIElemento._OnShow();
            }
            catch (Exception ex)
            {
                if (MensajesError(ex))
                {
                    FUNCTIONS._MessageBox("Se ha producido un error al refrescar el Widget " + toIElemento._NombreID + " en la ejecución del metodo '_OnShow'." + Environment.NewLine + Environment.NewLine + ex.ToString(), "Refresco de Widgets", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }
        #endregion
    }
}
