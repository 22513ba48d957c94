/*
 * Builds one Windows Forms control from a profile element (clsElementos), places and sizes it
 * using the form's scale factors, and then applies styles, text, fonts, colours, images, hot keys
 * and event wiring according to the element's class name. Two modes share the same steps. When
 * _lGestion is set (profile design), inner controls are disabled, a transparent panel_Perfil
 * overlay and tab-order markers are added, and events are wired for editing. Otherwise runtime
 * events are subscribed and the control is recorded in shared lists, under locks while profiles
 * load in parallel. Several steps read and write form state such as _nHightOffsetStocks,
 * _lFuente_Escalable and _oLineaGridPerfilesF2, and some write values back into the element
 * itself; the control is returned, or null when none could be created for the class.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;
using brinoria.graficas;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.docscompra;
using brinoria.docscompra.UserControls;
using brinoria.docsven.UserControls;
using brinoria.formul.UserControls;
using brinoria.objetos.UserControls;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        #region Métodos privados
        /// <summary>
        /// Returns the finished control, or null when the default creation path produces none. The
        /// element is not only read: its text, default image, size and position can be written back
        /// into toElementos in design mode or when it had no stored size.
        /// </summary>
        private Control Crear_Objeto_Panelado(clsElementos toElementos, bool tlPanelHeramientas = false)
        {
            #region Variables
            Control lbControlNuevo;
            // Same object as lbControlNuevo, typed dynamic so that members found only on some
            // control classes (_AplicarEstilos, _Tactil, _BackColor and so on) can be set without
            // casts; they bind at run time, and a member the actual class lacks raises
            // RuntimeBinderException at that call.
            dynamic loNew = null;
            int lnIndex;
            bool llRectangulo = false;
            bool llBoton = false;
            bool llLabel = false;
            bool llQuitarControlEscalado = false;
            bool llPropiedadesDeEstilos = false;
            bool llUseVisualStyleBackColor = true;
            // True when the element belongs to a menu. Such controls are later parked outside the
            // form at 1x1, get no tab-order marker in design mode and are not tab stops at
            // runtime.
            bool llMinuta = !string.IsNullOrWhiteSpace(toElementos._Menu);
            string lcObjetoPadre = string.Empty;
            string lcTerminacion;
            string lcControl = string.Empty;
            // Both factors stay 1 in design mode, so stored Left/Top/Ancho/Alto pass through
            // unchanged.
            float lflAltoEscalado = 1.0F;
            float lflAnchoEscalado = 1.0F;

            // Only runtime on a scalable form uses the form's height and width factors. For
            // example, _flScaleWidth 1.25 later turns Left 100 into 125 and Ancho 80 into 100.
            if (!_lGestion && _lEscalable)
            {
                if (_flScaleHeight != 1.0F || _flScaleWidth != 1.0F)
                {
                    lflAltoEscalado = _flScaleHeight;
                    lflAnchoEscalado = _flScaleWidth;
                }
            }

            Point lePunto;
            int lnAlto;
            Size loSize;
            string lcTitulo = String.Empty;

            bool llPropertyAplicarEstilos;
            bool llPropiedadesDeEstilosInicial;
            #endregion

            #region Creación Control
            // clsElementos.cs
            // MARCA: Mostrar_Pantalla
            switch (toElementos._Clase)
            {
                // Rectangles and both line kinds set llRectangulo so that the element's colours
                // are applied directly further down, in the same step as buttons.
                case "ewRectangulo":
                    llRectangulo = true;
                    lbControlNuevo = new ewRectangulo();
                    lbControlNuevo.Name = toElementos._Nombre_Objeto;
                    break;

                case "ewLinea":
                case "ewLinea_Vertical":
                    llRectangulo = true;
                    // One class serves both orientations; the constructor argument is true only
                    // for ewLinea_Vertical.
                    lbControlNuevo = new ewLinea(toElementos._Clase == "ewLinea_Vertical");
                    lbControlNuevo.Name = toElementos._Nombre_Objeto;
                    break;

                case "ewTabPage":
                    lbControlNuevo = new ewTabPage();
                    lbControlNuevo.Name = toElementos._Nombre_Objeto;
                    string lcPadre = toElementos._Padre;
                    // The parent tab control is looked up by name across all nested controls of
                    // the form, so it must have been created and added before its pages. When no
                    // match exists the page keeps its default border; otherwise the first match is
                    // cast to ewtabcontrol.
                    Control[] loControles = this.Controls.Find(lcPadre, true);
                    if (loControles.Length > 0)
                    {
                        ewtabcontrol loPadre = (ewtabcontrol)loControles[0];
                        TabAppearance lcTabControlAppearance = loPadre.Appearance;
                        string p = lcTabControlAppearance.ToString();
                        // The page border is chosen by Devolver_Estilo_Borde_TabPage from the name
                        // of the parent's TabAppearance value (Normal, Buttons or FlatButtons).
                        BorderStyle lcBorderStyle = Devolver_Estilo_Borde_TabPage(p);
                        ((ewTabPage)lbControlNuevo).BorderStyle = lcBorderStyle;
                    }

                    break;

                default:
                    // Every other class is built by Crear_Objeto_Seleccionado from the element's
                    // library, folder and class names. llLabel marks the classes that later get
                    // label text, label colours and a border.
                    lbControlNuevo = Crear_Objeto_Seleccionado(toElementos._Nombre_Objeto, toElementos._Libreria, toElementos._Carpeta, toElementos._Clase);
                    if (Es_Clase_Label(toElementos._Clase))
                        llLabel = true;

                    break;
            }

            // The is tests yield false for null, so a missing control reaches the null return
            // below with both flags unset.
            if (lbControlNuevo is Button)
                llBoton = true;
            else
                if (lbControlNuevo is ewtxtcodlabel)
            {
                ((ewtxtcodlabel)lbControlNuevo)._CaracterAncho = 'X';
                llQuitarControlEscalado = true;
            }

            // Nothing else in this method runs for a class that could not be created; the caller
            // receives null.
            if (lbControlNuevo == null)
                return lbControlNuevo;
            #endregion

            #region Inicializacion del Control
            // Tab order is applied only at runtime; a stored TabIndex of 0 means the control is
            // skipped by the Tab key.
            if (!_lGestion)
            {
                lbControlNuevo.TabIndex = toElementos._TabIndex;

                if (toElementos._TabIndex == 0)
                    lbControlNuevo.TabStop = false;
            }

            // Convert.ToInt16 rounds to the nearest integer, with halves going to the even number,
            // and throws OverflowException outside -32768..32767. For example, Top 37 with a
            // height factor of 1.5 gives 55.5, which rounds to 56.
            lePunto = new Point(Convert.ToInt16(toElementos._Left * lflAnchoEscalado), Convert.ToInt16(toElementos._Top * lflAltoEscalado));
            
            bool llUsarAltoReal = true;
            Control loControlMostrarLineaNoRedimensionar;
            // With the S50 profile, buttons that overlap _ctrlBoundsGridArtDesign, and every
            // ewSelloEnUso or ctDocBeneficio, keep their stored height. The height factor is reset
            // to 1 and the control is listed in _listControlsNoChangeHeight. The overlap test uses
            // the unscaled stored bounds, with a throwaway Control supplying only a Bounds
            // rectangle. Top was already scaled above, so only the height is kept; for example,
            // Alto 40 with factor 1.2 stays 40 instead of 48.
            if (_lPerfilS50)
            {
                llUsarAltoReal = true;
                // No se redimensiona la altura de los botones cuando el perfil seleccionado es el S50
                if (llBoton || toElementos._Clase == "ewSelloEnUso" || toElementos._Clase == "ctDocBeneficio")
                {
                    if (llBoton)
                    {
                        loControlMostrarLineaNoRedimensionar = new Control();
                        loControlMostrarLineaNoRedimensionar.Location = new Point(toElementos._Left, toElementos._Top);
                        loControlMostrarLineaNoRedimensionar.Size = new Size(toElementos._Ancho, toElementos._Alto);
                        if (_ctrlBoundsGridArtDesign.Bounds.IntersectsWith(loControlMostrarLineaNoRedimensionar.Bounds))
                            llUsarAltoReal = false;
                    }
                    else
                        llUsarAltoReal = false;

                    if (!llUsarAltoReal)
                    {
                        lflAltoEscalado = 1.00F;
                        _listControlsNoChangeHeight.Add(lbControlNuevo);
                    }
                }
            }

            // Only the document grid class returned by Devolver_Clase_Documento("grid") receives
            // the extra stocks height, added before scaling. Unless the global WL_EXIS is true,
            // the offset is consumed here, so later grids get none. Example: Alto 300, offset 60
            // and factor 1.0 give a height of 360.
            lnAlto = 0;
            if (toElementos._Clase == Devolver_Clase_Documento("grid"))
                if (_nHightOffsetStocks > 0)
                {
                    lnAlto = _nHightOffsetStocks;
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_EXIS")))
                        _nHightOffsetStocks = 0;
                }

            // Width and height are scaled and rounded with Convert.ToInt32. loSize is applied to
            // the control near the end, and only when both stored dimensions are positive.
            loSize = new Size(Convert.ToInt32(toElementos._Ancho * lflAnchoEscalado), Convert.ToInt32((toElementos._Alto + lnAlto) * lflAltoEscalado));

            loNew = lbControlNuevo;
            // Aplicar estilos generales
            llPropiedadesDeEstilosInicial = _lAplicarEstilos;// Es posible que _AplicarEstilos se cambie por algún ctrl dentro de este método, debemos recuperar su valor siempre al salir del método
            // Type.GetType on the assembly-qualified name yields the control's runtime type.
            // GetMember(name) with default binding finds public members only, and the method uses
            // it throughout as a capability test.
            Type controlType = Type.GetType(lbControlNuevo.GetType().AssemblyQualifiedName);

            // A control exposes its styles switch either directly as _AplicarEstilos or inside a
            // _PropiedadesDeEstilos object. The direct member wins; the nested one is looked for
            // only when the direct one is absent.
            bool llPropiedadAplicarEstilos = controlType.GetMember("_AplicarEstilos").Length > 0;
            bool llPropiedadPropiedadesDeEstilos = !llPropiedadAplicarEstilos && controlType.GetMember("_PropiedadesDeEstilos").Length > 0;
                
            bool llApicarEstilos = false;
            // When the element says No, the switch is turned off at once. Otherwise a switched-off
            // control is not turned on here; llApicarEstilos defers that until after the element's
            // colours are applied. The effective flag is true only when both the form flag and the
            // control flag are true, so a form set to true with an element set to No gives false.
            if (llPropiedadAplicarEstilos)
            {
                if (toElementos._AplicarEstilos == _Tipos_Si_No.No)
                {
                    if (loNew._AplicarEstilos)
                        loNew._AplicarEstilos = false;
                }
                else
                {
                    if (loNew._AplicarEstilos == false)
                        llApicarEstilos = true;
                }
                llPropertyAplicarEstilos = llPropiedadesDeEstilosInicial && loNew._AplicarEstilos;
            }
            else
            {
                llPropertyAplicarEstilos = llPropiedadesDeEstilosInicial;
                if (llPropiedadPropiedadesDeEstilos)
                {
                    // Same rule for controls that carry the switch in _PropiedadesDeEstilos. An
                    // element set to No clears it, any other value with the switch off defers
                    // enabling, and the effective flag is ANDed with the control's current value.
                    llPropiedadesDeEstilos = loNew._PropiedadesDeEstilos._AplicarEstilos;
                    if (toElementos._AplicarEstilos == _Tipos_Si_No.No)
                    {
                        if (llPropiedadesDeEstilos)
                        {
                            loNew._PropiedadesDeEstilos._AplicarEstilos = false;
                            llPropiedadesDeEstilos = false;
                        }
                    }
                    else
                    {
                        if (llPropiedadesDeEstilos == false)
                            llApicarEstilos = true;
                    }
                    llPropertyAplicarEstilos &= llPropiedadesDeEstilos;
                }
            }
        
            // A button colour of exactly "Control" or "buttonface" (case-sensitive) clears
            // llUseVisualStyleBackColor. That flag stops the element's background from being
            // assigned later, both in the rectangle/button colour step and in the totals step.
            if (llBoton)
            {
                if (string.IsNullOrWhiteSpace(toElementos._BackColor))
                    lcControl = string.Empty;
                else
                    lcControl = Convert.ToString(toElementos._BackColor);

                if (lcControl == "Control" || lcControl == "buttonface")
                    llUseVisualStyleBackColor = false;
            }

            // In design mode every control exposing _Modo_Diseño is switched to design behaviour,
            // except txtSelTipoDoc.
            if (_lGestion && toElementos._Clase != "txtSelTipoDoc")
                if (Control_Tiene_Propiedad(loNew, "_Modo_Diseño"))
                    loNew._Modo_Diseño = true;

            // Permite que todos los controles se puedan cambiar el estilo que incluye el cambio de fuente y colores, etc
            if (_TipoFormulario == _TiposFormulario.Tactil)
            {
                if (controlType.GetMember("_Tactil").Length > 0)
                    loNew._Tactil = true;
            }
            else if (Es_Clase_Solo_Tactil(toElementos._Clase))
                loNew._Tactil = true;
            
            switch (toElementos._Clase)
            {
                case "ewTotalArticulos":
                    // ewTotalArticulos gets its properties from the element here; when it is also
                    // treated as a label class, it is updated again in the label step below.
                    ewTotalArticulos loTotalArticulos = (ewTotalArticulos)lbControlNuevo;
                    Actualizar_Propiedades_Control("Crear_Objeto_Panelado", "ewTotalArticulos", loTotalArticulos, toElementos);
                    break;

                case "ctBusCodBarras":
                    ((ctBusCodBarras)lbControlNuevo)._PosicionUnidades = toElementos._PosicionUnidades;
                    break;
            }

            // En el modo perfiles
            if (_lGestion)
            {
                // These four classes are forced visible in design mode, whatever their default
                // visibility.
                if (toElementos._Clase == "ewSelloEnUso" || toElementos._Clase == "lblFacturable" || toElementos._Clase == "lblRetencion" || toElementos._Clase == "lblOperario"
                    )
                    loNew.Visible = true;
                
                // Redimensionar el tamaño del control dependiendo de el/los control/es que tenga dentro
                Crear_Objeto_Panelado_Size(toElementos, lbControlNuevo, ref loSize);

                lnIndex = lbControlNuevo.Controls.Count - 1;
                int i = lnIndex;

                // En el caso del ewtxtcodlabel dejamos habilitado todos los controles para que se pueda realizar las acciones correspondientes porque son los controles que estan dentro de la propia clase ctxtbox no hay que deshabilitarlos
                if (llQuitarControlEscalado || (lbControlNuevo is ctStocks) || (lbControlNuevo is ctStocksLinea))
                    loNew._ReadOnly = true;
                else
                {
                    // Walks the children from last to first and disables each one whose lowercased
                    // type name is neither ewlabel nor label, so in design mode only the labels
                    // inside keep their enabled state.
                    for (i = lnIndex; i >= 0; i += -1)
                    {
                        lcObjetoPadre = lbControlNuevo.Controls[i].GetType().Name.ToLower().ToString();
                        if (lcObjetoPadre != "ewlabel" && lcObjetoPadre != "label")
                            lbControlNuevo.Controls[i].Enabled = false;
                    }
                }
            }
            else
            {
                // Runtime only: hooks the working events for the control's class.
                CrearObjetoPaneladoSuscripcionEventos(lbControlNuevo, toElementos._Clase);

                // Solo uso el control  articulos in
                if (toElementos._Clase == "btArticuloIN")
                    loNew._Codigo = toElementos._Articulo.Trim();
                // Asigno los datos del perfil en el templade del cambiar perfil
                else if (toElementos._Clase == "btCambiar_Perfil")
                {
                    loNew._Id_Perfil = Convert.ToInt32(toElementos._Id_Perfil);
                    loNew._Tipodoc_Perfil = Convert.ToInt32(toElementos._Tipodoc_Perfil);
                    loNew._Nombre = "";
                }

                // Asociar los controles que se estan cargando para permitir después poder mirar si tiene valor el campo
                if (controlType.GetMember("_txtNumero").Length > 0)
                    if (_lCargando_PerfilParalelo)
                        lock (_controlesEnlazar_txtNumero)
                            _controlesEnlazar_txtNumero.Add(loNew);
                    else
                        _controlesEnlazar_txtNumero.Add(loNew);

                if (controlType.GetMember("_GridArt").Length > 0)
                    if (_lCargando_PerfilParalelo)
                        lock (_controlesEnlazar_GridArt)
                            _controlesEnlazar_GridArt.Add(loNew);
                    else
                        _controlesEnlazar_GridArt.Add(loNew);
            }
            
            switch (toElementos._Clase)
            {
                case "imgArticulo":
                    // Zoom, gallery and orientation are written only when they differ from the
                    // control's current values.
                    imgArticulo loImg = (imgArticulo)lbControlNuevo;
                    if (loImg._Zoom != toElementos._Zoom)
                        loImg._Zoom = toElementos._Zoom;

                    if (loImg._Galeria != toElementos._Galeria)
                        loImg._Galeria = toElementos._Galeria;

                    if (loImg._Orientacion != toElementos._Orientacion)
                        loImg._Orientacion = toElementos._Orientacion;

                    break;

                case "gridArtDocVenta":
                case "gridArtDocCompra":
                    // At runtime a stored row height of 0 is replaced by the default from
                    // Devolver_Alto_Filas_txtGridArtDoc; in design mode 0 is kept and no height is
                    // assigned.
                    int lnAltoFila = toElementos._Alto_Filas;
                    // Cuando no es gestion permanecen los valores por defecto, es decir para probar podemos modificar la altura de las filas y tener distintas velocidades en la carga
                    if (!_lGestion)
                        if (lnAltoFila == 0)
                            lnAltoFila = Devolver_Alto_Filas_txtGridArtDoc();

                    dynamic loGrid;
                    // Purchase forms use the purchase grid and sales forms the sales grid; both
                    // are driven through the same dynamic members.
                    if (_lCompras)
                        loGrid = (gridArtDocCompra)lbControlNuevo;
                    else
                        loGrid = (gridArtDocVenta)lbControlNuevo;

                    // Automatic column resizing is off while rows, columns and scroll bars are
                    // configured, and is switched back on at the end of this case.
                    loGrid._AutoResizeColumns = false;
                    loGrid._RecuadroVisible = false;

                    // A stored 20 is replaced by the height the inner grid reports, and a reported
                    // 22 is mapped back to 20. For example, a reported 22 gives 20 and a reported
                    // 24 gives 24.
                    if (lnAltoFila == 20)
                    {
                        lnAltoFila = loGrid._Grid._AlturaFila;

                        // Al buscar AlturaFila no se devuelve la altura correcta, cuando se pone a 20 puede devolver 22 dependiendo del sistema operativo
                        if (lnAltoFila == 22)
                            lnAltoFila = 20;
                    }

                    // Only a positive height is assigned; 0 leaves the grid's own row height.
                    if (lnAltoFila > 0)
                    {
                        loGrid._Alto_Filas = lnAltoFila;
                    }

                    // Resizing runs before the element's column order and visibility (_Columnas)
                    // are applied.
                    Redimensionar_gridArtDoc(lbControlNuevo);
                    Actualizar_Ordenacion_Visibilidad_Columnas_Grid("Crear_Objeto_Panelado", loGrid, toElementos._Columnas);

                    // Barras de desplazamiento del grid
                    if (loGrid._Grid._ewGridScrollBars != toElementos._TipoScrollBars)
                        loGrid._Grid._ewGridScrollBars = toElementos._TipoScrollBars;
                    
                    loGrid._AutoResizeColumns = true;
                    break;

                default:
                    break;
            }
            
            // Inicialización del componente
            if (String.IsNullOrWhiteSpace(toElementos._Nombre_Objeto_Predefinido))
            {
                // No hay control nombre objeto predefinido, por tanto hay que aplicar una fuente y un texto
                // Si el control tiene un Text
                if (controlType.GetMember("Text").Length > 0 && !Es_Control_Fecha(lbControlNuevo))
                {
                    bool llEstablecerTexto = false;
                    string lcTexto = string.Empty;
                    // lcTexto starts empty, so while loading a profile, or whenever the element
                    // has text, the element text is taken unless it is the empty string.
                    if (_lCargando_Perfil || !string.IsNullOrWhiteSpace(toElementos._Texto))
                    {
                        // Establecer el texto del control a partir del texto del elemento
                        if (lcTexto != toElementos._Texto)
                        {
                            lcTexto = toElementos._Texto;
                            llEstablecerTexto = true;
                        }
                    }

                    // In design mode, outside loading or during a profile revision, a control that
                    // already shows default text gets the class title from Devolver_Titulo_Objeto,
                    // and that title is also written back into the element.
                    if (_lGestion)
                    {
                        if (!_lCargando_Perfil || _llRevisionPerfil)
                        {
                            if (!string.IsNullOrWhiteSpace(lbControlNuevo.Text))
                            {
                                lcTexto = Devolver_Titulo_Objeto(toElementos._Clase).Trim();
                                if (lcTexto != toElementos._Texto)
                                {
                                    toElementos._Texto = lcTexto;
                                    llEstablecerTexto = true;
                                }
                            }
                        }
                    }

                    // btEntrega does not use Text. Its element text holds two parts separated by
                    // '|': the first becomes the positive-line text and the second the
                    // negative-line text; without '|' nothing is set. Every other class gets
                    // lcTexto as its Text.
                    if (llEstablecerTexto)
                        if (toElementos._Clase == "btEntrega")
                        {
                            if (toElementos._Texto.Contains("|"))
                            {
                                string[] laControl = Cadena_A_Array(toElementos._Texto, Convert.ToChar("|"));
                                if (laControl.Length > 0)
                                {
                                    loNew._TextoLineaPositivo = Convert.ToString(laControl[0]);
                                    loNew._TextoLineaNegativo = Convert.ToString(laControl[1]);
                                }
                            }
                        }
                        else
                            lbControlNuevo.Text = lcTexto;
                }

                // Aplicar la fuente al control
                if (!(lbControlNuevo is ewtxtcodlabel))
                    if (!string.IsNullOrWhiteSpace(toElementos._Fuente))
                    {
                        if (CrearObjetoPaneladoModificarFuente(toElementos._Clase, lbControlNuevo, controlType))
                        {
                            // Todos los controles tiene la fuente para poder usar los estilos. para evitar que se le de la fuente a todos los controles, se le indica cuales no permitir
                            Font loFuente = Str_To_Fuente(toElementos._Fuente, true);
                            if (loFuente != lbControlNuevo.Font)
                                lbControlNuevo.Font = loFuente;
                        }

                        if (Es_Clase_Font_Color(toElementos._Clase))
                        {
                            Font loFuente = Str_To_Fuente(toElementos._Fuente, true);
                            if (loFuente != loNew._Font)
                                loNew._Font = loFuente;
                        }
                    }
            }

            // Estilos
            if (llBoton)
            {
                // Buttons are handled as ewbutton from here on.
                ewbutton button = (ewbutton)lbControlNuevo;
                // Esto es importante para que se apliquen los colores al pintar los controles boton
                Boton_UseVisualStyleBackColor(button);

                // At runtime, unless the Sage50 flag is set without the TPV module, the class row
                // from _dictObjetos is read while holding a lock on _dtObjetos. A true reqcaja
                // column sets _RequiereCaja on the button.
                if (!_lGestion)
                {
                    if (!_lSage50 || lModuloActivoTPV)
                    {
                        if (button != null)
                        {
                            lock (_dtObjetos)
                            {
                                DataRow drObjeto = _dictObjetos[toElementos._Clase];
                                if (drObjeto != null)
                                {
                                    if (Convert.ToBoolean(drObjeto["reqcaja"]))
                                        // Requerir caja
                                        button._RequiereCaja = true;
                                }
                            }
                        }
                    }
                }
                // The button's properties are finished using the effective styles flag computed
                // above.
                Actualizar_Propiedades_Boton("Crear_Objeto_Panelado", button, toElementos, llPropertyAplicarEstilos);
            }

            // Html_To_Color converts the element's colour strings, and each target below is
            // assigned only when its string is not blank.
            switch (toElementos._Clase)
            {
                case "btNavegacion":
                    if (!string.IsNullOrWhiteSpace(toElementos._BackColor))
                        loNew._BackColor = Html_To_Color(toElementos._BackColor);

                    break;

                // The seal takes its text from the element, its background from BackColor and its
                // text colour from ForeColor.
                case "ewSelloEnUso":
                    // Colores: trae el color del fondo del sello
                    if (!string.IsNullOrWhiteSpace(toElementos._Texto))
                        loNew._TextoSello = toElementos._Texto;

                    if (!string.IsNullOrWhiteSpace(toElementos._BackColor))
                        loNew._SelloColorFondo = Html_To_Color(toElementos._BackColor);

                    if (!string.IsNullOrWhiteSpace(toElementos._ForeColor))
                        loNew._TextoColor = Html_To_Color(toElementos._ForeColor);

                    break;

                // The stock controls use the element colours for the title row only.
                case "ctStocks":
                case "ctStocksLinea":
                    // Color Fondo/Color Fuente Table - Color Fondo Titulo
                    if (!string.IsNullOrWhiteSpace(toElementos._BackColor))
                        loNew._ColorFondoTitulo = Html_To_Color(toElementos._BackColor);

                    if (!string.IsNullOrWhiteSpace(toElementos._ForeColor))
                        loNew._ColorFuenteTitulo = Html_To_Color(toElementos._ForeColor);

                    break;

                case "txtFacturaDoc":
                    if (!string.IsNullOrWhiteSpace(toElementos._ForeColor))
                        loNew.ForeColor = Html_To_Color(toElementos._ForeColor);

                    if (!string.IsNullOrWhiteSpace(toElementos._BackColor))
                        loNew.BackColor = Html_To_Color(toElementos._BackColor);

                    break;
            }

            // Labels take the element's colours only when the effective styles flag is off; with
            // styles on, they keep the style colours.
            if (llLabel && !llPropertyAplicarEstilos)
            {
                if (!string.IsNullOrWhiteSpace(toElementos._BackColor))
                    loNew.BackColor = Html_To_Color(toElementos._BackColor);

                if (!string.IsNullOrWhiteSpace(toElementos._ForeColor))
                    loNew.ForeColor = Html_To_Color(toElementos._ForeColor);
            }

            // Si el control no usa los estilos generales por programa se puede poner el color   
            if (llRectangulo || llBoton)
            {
                if (!string.IsNullOrWhiteSpace(toElementos._BackColor) & llUseVisualStyleBackColor)
                    loNew.BackColor = Html_To_Color(toElementos._BackColor);

                if (toElementos._Clase != "ewLinea" && toElementos._Clase != "ewLinea_Vertical" && !string.IsNullOrWhiteSpace(toElementos._ForeColor))
                    loNew.ForeColor = Html_To_Color(toElementos._ForeColor);
            }

            // For the totals and similar controls, the fore colour is always taken from the
            // element. The background comes from the form's BackColor when styles apply, and
            // otherwise from the element.
            if (toElementos._Clase == "ewTotalBaseDoc" ||
                toElementos._Clase == "btNavegacionOrden" ||
                toElementos._Clase == "ewTotalDoc" ||
                toElementos._Clase == "ewRetenDoc" ||
                toElementos._Clase == "ewOrdenSoportado" ||
                toElementos._Clase == "ctDtoPP" ||
                toElementos._Clase == "ctRecFinan" ||
                toElementos._Clase == "ewTxtPortes" ||
                toElementos._Clase == "ewTotalSuplidos" ||
                toElementos._Clase == "ewTotalPuntoVerde"
                 )
            {
                string lcBackColorBoton = toElementos._BackColor;
                string lcBackColorBoton2 = string.Empty;
                // For btNavegacionOrden the background string may hold "control|buttons": the
                // first part becomes the control background and the second becomes
                // _BackColorBotones. A string without '|' is used whole as the control background.
                if (toElementos._Clase == "btNavegacionOrden" && toElementos._BackColor.Contains("|"))
                {
                    string[] laControl = Cadena_A_Array(toElementos._BackColor, Convert.ToChar("|"));
                    if (laControl.Length > 1)
                    {
                        lcBackColorBoton = Convert.ToString(laControl[0]);
                        lcBackColorBoton2 = Convert.ToString(laControl[1]);
                        if (!string.IsNullOrWhiteSpace(lcBackColorBoton2))
                            loNew._BackColorBotones = Html_To_Color(lcBackColorBoton2);
                    }
                }

                // Se utilizan los colores de caption en los botones(se aplica siempre)
                if (!string.IsNullOrWhiteSpace(toElementos._ForeColor))
                    loNew._ForeColor = Html_To_Color(toElementos._ForeColor);

                // Se utilizan los colores de la tabla en el fondo del control En el control ewTotalBaseDoc se puede seleccionar en estilos generales en el panelado si utilizar estilos o no
                if (llUseVisualStyleBackColor)
                {
                    // llUseVisualStyleBackColor is false only for buttons with a system colour; in
                    // that case neither background source is used.
                    if (llPropertyAplicarEstilos)
                        loNew._BackColor = this.BackColor;
                    else
                        if (!string.IsNullOrWhiteSpace(lcBackColorBoton))
                        loNew._BackColor = Html_To_Color(lcBackColorBoton);
                }
            }

            // txtDatosEmpresa takes its background and border unconditionally, then its label and
            // title colours from a "labels|title" fore colour string.
            if (toElementos._Clase == "txtDatosEmpresa")
            {
                char[] toSeperator = {
                    '|'
                };
                loNew._Borde = Devolver_Estilo_Del_Borde(toElementos._Borde);

                string lcForeColor1 = string.Empty;
                string lcForeColor2 = string.Empty;

                loNew._BackColor = Html_To_Color(toElementos._BackColor);
                if (toElementos._ForeColor.Contains("|"))
                {
                    string[] laControl = Cadena_A_Array(toElementos._ForeColor, Convert.ToChar("|"));
                    if (laControl.Length > 1)
                    {
                        lcForeColor1 = Convert.ToString(laControl[0]);
                        lcForeColor2 = Convert.ToString(laControl[1]);
                    }
                }

                if (!string.IsNullOrWhiteSpace(lcForeColor1))
                    loNew._ColorFuenteEtiquetas = Html_To_Color(lcForeColor1);

                if (!string.IsNullOrWhiteSpace(lcForeColor2))
                    loNew._ColorFuenteTitulo = Html_To_Color(lcForeColor2);

                if (toElementos._Fuente.Contains("|"))
                {
                    // String.Split with the separator array keeps empty parts, so positions stay
                    // aligned with the seven fonts.
                    string[] lcArr = toElementos._Fuente.ToString().Split(toSeperator);

                    // A font string with at least seven '|' parts assigns, in order, the fonts for
                    // name, second name, address, postcode, town, province and phone; fewer parts
                    // leave all seven unchanged.
                    if (lcArr.Length > 6)
                    {
                        loNew._FuenteNombre = Str_To_Fuente(lcArr[0], true);
                        loNew._FuenteNombre2 = Str_To_Fuente(lcArr[1], true);
                        loNew._FuenteDireccion = Str_To_Fuente(lcArr[2], true);
                        loNew._FuenteCodigoPostal = Str_To_Fuente(lcArr[3], true);
                        loNew._FuentePoblacion = Str_To_Fuente(lcArr[4], true);
                        loNew._FuenteProvincia = Str_To_Fuente(lcArr[5], true);
                        loNew._FuenteTelefono = Str_To_Fuente(lcArr[6], true);
                    }
                }

                if (!string.IsNullOrWhiteSpace(toElementos._Borde))
                    loNew._Borde = Devolver_Estilo_Del_Borde(toElementos._Borde);

                // The image string is "path|flag". The first part is the image path, and the
                // second, parsed by Convert.ToBoolean (which accepts "True" or "False" in any
                // case), decides whether the image is shown.
                if (!string.IsNullOrWhiteSpace(toElementos._Imagen))
                    if (toElementos._Imagen.Contains("|"))
                    {
                        string[] lcArr = toElementos._Imagen.ToString().Split(toSeperator);

                        // Este Imagen de dentro es el que contiene la ruta de la imagen
                        loNew._Imagen = lcArr[0];

                        loNew._VerImagen = Convert.ToBoolean(lcArr[1]);
                    }

                // Spacing is assigned only when positive.
                if (toElementos._Separacion > 0)
                    loNew._Separacion = toElementos._Separacion;
            }

            // Customer and supplier panels read up to three '|' parts each from the background,
            // fore colour and font strings, and the third part is optional. A string without '|'
            // leaves all its parts empty, so nothing is set from it.
            if (toElementos._Clase == "txtClienteDocVen" || toElementos._Clase == "txtProveedorDocCompra")
            {
                string lcBackColor1 = string.Empty;
                string lcBackColor2 = string.Empty;
                string lcBackColor3 = string.Empty;
                string lcForeColor1 = string.Empty;
                string lcForeColor2 = string.Empty;
                string lcForeColor3 = string.Empty;
                string lcFont1 = string.Empty;
                string lcFont2 = string.Empty;
                string lcFont3 = string.Empty;
                // When the element says Si, the control background (the first part) is not taken
                // from the element, so the styles colour stays.
                bool llLineaPositivaNoUtilizarEstilos = toElementos._AplicarEstilos == _Tipos_Si_No.Si;

                if (toElementos._BackColor.Contains("|"))
                {
                    string[] laControl = Cadena_A_Array(toElementos._BackColor, Convert.ToChar("|"));
                    if (laControl.Length > 1)
                    {
                        lcBackColor1 = Convert.ToString(laControl[0]);
                        lcBackColor2 = Convert.ToString(laControl[1]);
                        lcBackColor3 = laControl.Length > 2 ? Convert.ToString(laControl[2]) : string.Empty;
                    }
                }

                if (!llLineaPositivaNoUtilizarEstilos)
                {
                    // Establecer color de fondo el control
                    if (!string.IsNullOrWhiteSpace(lcBackColor1))
                        loNew._BackColor = Html_To_Color(lcBackColor1);
                }

                // Offer colours apply only on sales forms.
                if (!_lCompras)
                {
                    if (!string.IsNullOrWhiteSpace(lcBackColor2))
                        loNew._ColorFondoOferta = Html_To_Color(lcBackColor2);
                }

                if (!string.IsNullOrWhiteSpace(lcBackColor3))
                    loNew._ColorFondoTitulo = Html_To_Color(lcBackColor3);

                // The fore colour parts are, in order, offer text, labels and title.
                if (toElementos._ForeColor.Contains("|"))
                {
                    string[] laControl = Cadena_A_Array(toElementos._ForeColor, Convert.ToChar("|"));
                    if (laControl.Length > 1)
                    {
                        lcForeColor1 = Convert.ToString(laControl[0]);
                        lcForeColor2 = Convert.ToString(laControl[1]);
                        lcForeColor3 = laControl.Length > 2 ? Convert.ToString(laControl[2]) : string.Empty;
                    }
                } 
                if (!_lCompras)
                    if (!string.IsNullOrWhiteSpace(lcForeColor1))
                        loNew._ColorFuenteOferta = Html_To_Color(lcForeColor1);

                if (!string.IsNullOrWhiteSpace(lcForeColor2))
                    loNew._ColorFuenteEtiquetas = Html_To_Color(lcForeColor2);

                if (!string.IsNullOrWhiteSpace(lcForeColor3))
                    loNew._ColorFuenteTitulo = Html_To_Color(lcForeColor3);

                // Si fuente sin escalado
                if (toElementos._Fuente.Contains("|"))
                {
                    string[] laControl = Cadena_A_Array(toElementos._Fuente, Convert.ToChar("|"));
                    if (laControl.Length > 1)
                    {
                        lcFont1 = Convert.ToString(laControl[0]);
                        lcFont2 = Convert.ToString(laControl[1]);
                        lcFont3 = laControl.Length > 2 ? Convert.ToString(laControl[2]) : string.Empty;
                    }
                }

                // _lFuente_Escalable is cleared while the three fonts are built and is restored
                // afterwards when it had been set.
                bool llFuenteEscalable = _lFuente_Escalable;
                _lFuente_Escalable = false;

                if (!string.IsNullOrWhiteSpace(lcFont1))
                    loNew._FuenteEtiquetas = Str_To_Fuente(lcFont1, true);

                if (!string.IsNullOrWhiteSpace(lcFont2))
                    loNew._FuenteTitulo = Str_To_Fuente(lcFont2, true);

                if (!string.IsNullOrWhiteSpace(lcFont3))
                    loNew._FuenteTextos = Str_To_Fuente(lcFont3, true);

                if (llFuenteEscalable)
                    _lFuente_Escalable = llFuenteEscalable;

                if (!string.IsNullOrWhiteSpace(toElementos._Borde))
                    loNew.BorderStyle = Devolver_Estilo_Del_Borde(toElementos._Borde);

                if (toElementos._Separacion > 0)
                    loNew._Separacion = toElementos._Separacion;

                // _Alto_Filas is reused here as the title height.
                if (toElementos._Alto_Filas > 0)
                    loNew._AltoTitulo = toElementos._Alto_Filas;

                // Visibility holds at least seven '|' parts for tax id, address, postcode, town,
                // province, phone and email. A part counts as true only when it is exactly "Si"
                // after trimming; for example, "Si|No|Si|Si|Si|No|Si" hides address and phone.
                if (toElementos._Visibilidad.Contains("|"))
                {
                    string[] laControl = Cadena_A_Array(toElementos._Visibilidad, Convert.ToChar("|"));
                    if (laControl.Length > 6)
                    {
                        loNew._Visible_CIF = Convert.ToString(laControl[0]).Trim() == "Si" ? true : false;
                        loNew._Visible_Direccion = Convert.ToString(laControl[1]).Trim() == "Si" ? true : false;
                        loNew._Visible_CPostal = Convert.ToString(laControl[2]).Trim() == "Si" ? true : false;
                        loNew._Visible_Poblacion = Convert.ToString(laControl[3]).Trim() == "Si" ? true : false;
                        loNew._Visible_Provincia = Convert.ToString(laControl[4]).Trim() == "Si" ? true : false;
                        loNew._Visible_Telefono = Convert.ToString(laControl[5]).Trim() == "Si" ? true : false;
                        loNew._Visible_Email = Convert.ToString(laControl[6]).Trim() == "Si" ? true : false;
                    }
                }
            }

            // The benefit control reads "positive|negative" pairs from the background and fore
            // colour strings; without '|' neither colour of a pair is set. lcBackColor1 and
            // lcBackColor2 are cleared and reused for the fore colour pair.
            if (toElementos._Clase == "ctDocBeneficio")
            {
                string lcBackColor1 = string.Empty;
                string lcBackColor2 = string.Empty;
                if (!string.IsNullOrWhiteSpace(toElementos._BackColor))
                {
                    if (toElementos._BackColor.Contains("|"))
                    {
                        string[] laControl = Cadena_A_Array(toElementos._BackColor, Convert.ToChar("|"));
                        if (laControl.Length != 0)
                        {
                            lcBackColor1 = Convert.ToString(laControl[0]);
                            lcBackColor2 = Convert.ToString(laControl[1]);
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(lcBackColor1))
                        loNew._BackColorPositivo = Html_To_Color(lcBackColor1);

                    if (!string.IsNullOrWhiteSpace(lcBackColor2))
                        loNew._BackColorNegativo = Html_To_Color(lcBackColor2);
                }

                if (!string.IsNullOrWhiteSpace(toElementos._ForeColor))
                {
                    lcBackColor1 = string.Empty;
                    lcBackColor2 = string.Empty;
                    if (toElementos._ForeColor.Contains("|"))
                    {
                        string[] laControl = Cadena_A_Array(toElementos._ForeColor, Convert.ToChar("|"));
                        if (laControl.Length != 0)
                        {
                            lcBackColor1 = Convert.ToString(laControl[0]);
                            lcBackColor2 = Convert.ToString(laControl[1]);
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcBackColor1))
                        loNew._ForeColorPositivo = Html_To_Color(lcBackColor1);

                    if (!string.IsNullOrWhiteSpace(lcBackColor2))
                        loNew._ForeColorNegativo = Html_To_Color(lcBackColor2);
                }
            }

            // Deferred enabling: the control's styles switch is now set from the element, after
            // the element colours above were applied with the switch off.
            if (llApicarEstilos)
            {
                if (llPropiedadAplicarEstilos)
                    loNew._AplicarEstilos = toElementos._AplicarEstilos == _Tipos_Si_No.Si;
                else if (llPropiedadPropiedadesDeEstilos)
                    loNew._PropiedadesDeEstilos._AplicarEstilos = toElementos._AplicarEstilos == _Tipos_Si_No.Si;
            }

            // For label text, ewTotalArticulos always starts at "0". Other labels without a
            // predefined name take the element text, or "Etiqueta" when it is blank; at runtime,
            // text containing both '[' and ']' is passed through FUNCTIONS._Revisar_Descripcio.
            if (llLabel)
            {
                string lcTextoLabel;
                if (toElementos._Clase == "ewTotalArticulos")
                    lbControlNuevo.Text = "0";
                else
                    // Pedimos el nombre del control En el caso de estar vacio Mostramos un texto por defecto
                    if (String.IsNullOrWhiteSpace(toElementos._Nombre_Objeto_Predefinido))
                {
                    lcTextoLabel = toElementos._Texto;
                    if (string.IsNullOrWhiteSpace(lcTextoLabel))
                        lcTextoLabel = "Etiqueta";
                    else if (!_lGestion)
                        if (toElementos._Texto.Contains("[") && toElementos._Texto.Contains("]"))
                            lcTextoLabel = FUNCTIONS._Revisar_Descripcio(toElementos._Texto);

                    if (lbControlNuevo.Text != lcTextoLabel)
                        lbControlNuevo.Text = lcTextoLabel;
                }

                // The border comes from the element for every label class.
                BorderStyle BorderStyle = Devolver_Estilo_Del_Borde(toElementos._Borde);
                
                // Each known label class is cast to its own type and held in a dynamic, so
                // BorderStyle binds to that class. Any other label class is cast to ewlabel, has
                // AutoSize turned off and, outside profile loading, is sized to its preferred
                // width and height.
                dynamic ctrl = null;
                switch (toElementos._Clase)
                {
                    case "ewTotalArticulos":
                        ctrl = (ewTotalArticulos)lbControlNuevo;
                        Actualizar_Propiedades_Control("Crear_Objeto_Panelado", "ewTotalArticulos", ctrl, toElementos);
                        break;
                    case "ewTotalDoc":
                        ctrl = (ewTotalDoc)lbControlNuevo;
                        break;
                    case "ewTotalBaseDoc":
                        ctrl = (ewTotalBaseDoc)lbControlNuevo;
                        break;
                    case "ewTotalSuplidos":
                        ctrl = (ewTotalSuplidos)lbControlNuevo;
                        break;
                    case "ewTotalPuntoVerde":
                        ctrl = (ewTotalPuntoVerde)lbControlNuevo;
                        break;
                    case "ewLblMonedaDoc":
                        ctrl = (ewLblMonedaDoc)lbControlNuevo;
                        break;
                    case "ewRetenDoc":
                        ctrl = (ewRetenDoc)lbControlNuevo;
                        break;
                    case "ewOrdenSoportado":
                        ctrl = (ewOrdenSoportado)lbControlNuevo;
                        break;
                    default:
                        ctrl = (ewlabel)lbControlNuevo;
                        ewlabel labelAux = (ewlabel)lbControlNuevo;
                        labelAux.AutoSize = false;
                        if (!_lCargando_Perfil)
                            labelAux.Size = new Size(labelAux.PreferredWidth, labelAux.PreferredHeight);
                        break;
                }

                if (ctrl.BorderStyle != BorderStyle)
                    ctrl.BorderStyle = BorderStyle;
            }

            else
                if (controlType.GetMember("Image").Length > 0)
            {
                if (_lGestion)
                    toElementos._Imagen_Defecto = loNew.Image;

                Asociar_Imagen_Y_Control_Imagen_Defecto("Crear_Objeto_Panelado", toElementos._Clase, loNew, toElementos, toElementos._Imagen.TrimEnd());
            }

            // En el caso de que sea moddo template
            if (_lGestion && toElementos._Clase != "ewtabcontrol")
            {
                ewPanel Panel = new ewPanel();
                Panel.Name = ("panel_Perfil");
                Panel.BackColor = Color.Transparent;
                Panel.Width = lbControlNuevo.Width;
                Panel.Height = lbControlNuevo.Height;
                lbControlNuevo.Controls.Add(Panel);
            }
            
            // The position is assigned only now, after the content steps above.
            lbControlNuevo.Location = lePunto;

            // Menu elements are parked far outside the form at 1x1; for example, a form of 800 by
            // 600 puts them at 10800, 10600.
            if (!string.IsNullOrWhiteSpace(toElementos._Menu))
            {
                // Esconder todos los botones que estan dentro del menú objetoPanelado
                lbControlNuevo.Location = new Point(this.Width + 10000, this.Height + 10000);
                lbControlNuevo.Size = new Size(1, 1);
            }
            #endregion

            #region GUI
            // Design-only markers. An _Opcaviso text adds a balloon tooltip image, which is then
            // found by the key ewImagen_Opcaviso and brought to the front.
            if (_lGestion)
            {
                if (!string.IsNullOrWhiteSpace(toElementos._Opcaviso))
                {
                    ToolTip TtuOpcaviso = new System.Windows.Forms.ToolTip();
                    TtuOpcaviso.IsBalloon = true;
                    ewImagen_Opcaviso imgOpcaviso = new ewImagen_Opcaviso(toElementos._Clase);
                    TtuOpcaviso.SetToolTip(imgOpcaviso, toElementos._Opcaviso);
                    lbControlNuevo.Controls.Add(imgOpcaviso);
                    lbControlNuevo.Controls["ewImagen_Opcaviso"].BringToFront();
                }

                // ponemos siempre una imagen en todos los controles para señalar si tienen el modo tabulable o no
                if (toElementos._Tabulable || (toElementos._Clase == "ewTabPage"))
                {
                    if (!llMinuta)
                    {
                        if (toElementos._Clase != "ewtabcontrol" && toElementos._Clase != "ewRectangulo")
                        {
                            ewImagen_Tabulacion Img_Tabul = new ewImagen_Tabulacion(toElementos._TabIndex);
                            Img_Tabul.Visible = (toElementos._TabIndex > 0);
                            if (lbControlNuevo.GetType().Name == "gridIvaDocVenta")
                                lbControlNuevo.Controls["panel_Perfil"].SendToBack();

                            lbControlNuevo.Controls.Add(Img_Tabul);
                            lbControlNuevo.Controls["ewImagen_Tabulacion"].BringToFront();
                        }

                        lbControlNuevo.Tag = toElementos._TabIndex;
                    }
                }
            }

            // The tab control keeps the element's tab setting in _TabStop while the standard
            // TabStop is off, and its pages are styled using the scaled width.
            if (toElementos._Clase == "ewtabcontrol")
            {
                ewtabcontrol control = (ewtabcontrol)lbControlNuevo;
                control._TabStop = toElementos._Tabulacion;
                control.TabStop = false;

                Asignar_Estilo_Paginas_TabControl(control, toElementos._Estilo_Paginas, loSize.Width, toElementos._Paginas);
            }
            
            // For event wiring, the tab control in either mode and ewBotonOpciones at runtime wire
            // the control itself. Other controls in design mode wire each child from last to
            // first, which now includes the overlay and marker images; tab pages also wire
            // themselves.
            if (_lGestion || toElementos._Clase == "ewBotonOpciones")
            {
                // Nos creamos los paneles de recuerdo y los eventos neesarios en los controles a partir de los controles que existen dentro de los paneles
                if ((!_lGestion && toElementos._Clase == "ewBotonOpciones") || (toElementos._Clase == "ewtabcontrol"))
                {
                    // MARCA: Acceder_Perfil_Load - ewBotonOpciones
                    // MARCA: Control_Panelado_Acceder_Perfil_Load() - Para el control ewBotonOpciones y otros controles
                    Crear_Objeto_Panelado_Enlazar_Eventos(loNew, toElementos._Clase);
                }
                else
                {
                    if (toElementos._Clase == "ewTabPage")
                        Crear_Objeto_Panelado_Enlazar_Eventos(loNew, toElementos._Clase);

                    lnIndex = lbControlNuevo.Controls.Count - 1;
                    for (int i = lnIndex; i >= 0; i += -1)
                        Crear_Objeto_Panelado_Enlazar_Eventos(loNew.Controls[i], toElementos._Clase);
                }
            }

            // Tecla rápida del control
            if (controlType.GetMember("_TeclaRapida").Length > 0)
            {
                lcTerminacion = Convert.ToString(toElementos._TeclaRapida);
                if (!String.IsNullOrWhiteSpace(lcTerminacion))
                {
                    if (lcTerminacion.ToLower() != "ninguna")
                        loNew._TeclaRapida = (TeclasRapidas)Enum.Parse(typeof(TeclasRapidas), lcTerminacion);
                }
            }

            // Añadir la información contextual en caso de que existiera
            if (toElementos._Clase == "btListados" || toElementos._Clase == "btProcesos"  || toElementos._Clase == "btGraficas")
            {
                if (toElementos._Clase == "btGraficas")
                    loNew._InformacionContextual = Convert.ToBoolean(toElementos._InformacionContextual);

                lcTitulo = Convert.ToString(toElementos._NombreListado);
                loNew._NombreListado = lcTitulo;
            }

            // Añadir el nombre del mantenimiento
            if (toElementos._Clase == "btMantes")
                loNew._NombreMante = Convert.ToString(toElementos._NombreMante);

            // Permite fragmentar el texto en varias lineas y nos inicializa correctamente el controls
            if (lbControlNuevo is ewtxtcodlabel)
            {
                // ewtxtcodlabel is configured in a fixed order: _PrimeraVez cleared, properties
                // updated from the element, class name assigned in design mode, size reset, font,
                // touch title, and finally _PrimeraVez set again before _Refresh.
                ewtxtcodlabel txtcodlabel = (ewtxtcodlabel)lbControlNuevo;
                txtcodlabel._PrimeraVez = false; // Permitir después primera vez al cargar los objetos personalizados, así evitamos que se multipliquen en algunos de ellos

                // MARCA: Acceder_Perfil_Load - Todos los objetos del Panel txtbox
                Actualizar_Propiedades_Control("Crear_Objeto_Panelado", "ewtxtcodlabel", txtcodlabel, toElementos);

                // La clase hay que Ponerla después de haber Inicializado los controles, es decir, después de tener asignado el codcontrol y _Tipo_Visual
                if (_lGestion)
                    Asignar_Nombre_txtcodlabel(txtcodlabel, toElementos._Clase);

                // Reinicializar el tamaño a partir de la actualización de las propiedades por este control
                if (toElementos._Ancho > 0 && toElementos._Alto > 0)
                    txtcodlabel.Size = loSize;

                if (!string.IsNullOrWhiteSpace(toElementos._Fuente))
                {
                    Font loFuente = Str_To_Fuente(toElementos._Fuente, true);
                    if (loNew._Font != loFuente)
                        loNew._Font = loFuente;
                }

                // On touch forms and for touch-only classes, during profile loading the element
                // text becomes the browser title, and a runtime grid view shows that title only
                // when the text is not blank. Outside loading, the control's title is copied back
                // into the element.
                if (_TipoFormulario == _TiposFormulario.Tactil || Es_Clase_txtCodlabel_Solo_Tactil(toElementos._Clase))
                {
                    if (_lCargando_Perfil)
                    {
                        if (txtcodlabel._Browser_Titulo != toElementos._Texto)
                            txtcodlabel._Browser_Titulo = toElementos._Texto;

                        // Si el texto esta vacio no se mostrara el titulo en el grid
                        if (!_lGestion && toElementos._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Grid)
                            txtcodlabel._Presentar_Browser_Titulo = !string.IsNullOrWhiteSpace(toElementos._Texto);
                    }
                    else
                        // Cuando es modo ejecución en este modo si se puede leer y modificar, leemos el texto ya establecido en el control y este ultimo lo guardamos en la tabla
                        if (toElementos._Texto != txtcodlabel._Browser_Titulo)
                        toElementos._Texto = txtcodlabel._Browser_Titulo;
                }

                txtcodlabel._PrimeraVez = true;
                txtcodlabel._Refresh();

                if (txtcodlabel._ewGridScrollBars != toElementos._TipoScrollBars)
                    txtcodlabel._ewGridScrollBars = toElementos._TipoScrollBars;
            }
            else if (toElementos._Ancho > 0 && toElementos._Alto > 0)
                lbControlNuevo.Size = loSize;

            // Design mode recalculates the panel's dimensions. At runtime, hidden controls other
            // than ewlabel and ewSelloEnUso are recorded by name under a lock, and menu elements
            // leave the tab order.
            if (_lGestion)
                Actualizar_Dimensiones_Panel(lbControlNuevo, 0, "Crear_Objeto_Panelado", toElementos);
            else
            {
                if (!lbControlNuevo.Visible && toElementos._Clase != "ewlabel" && toElementos._Clase != "ewSelloEnUso")
                    lock (_Lista_Controles_Invisibles)
                        _Lista_Controles_Invisibles.Add(lbControlNuevo.Name);

                if (llMinuta)
                    lbControlNuevo.TabStop = false;
            }

            // Si por error se indica que un objeto es visible y esta escondido completamente fuera de la pantalla se le cambia a las posiciones Top = 1 Left = 1 para poderlo ver
            if (lbControlNuevo.Visible)
            {
                if (lbControlNuevo.Location.X < 0)
                {
                    if (System.Math.Abs(lbControlNuevo.Location.X) >= lbControlNuevo.Size.Width)
                        lbControlNuevo.Location = new Point(1, lbControlNuevo.Location.Y);
                }

                if (lbControlNuevo.Location.Y < 0)
                {
                    if (System.Math.Abs(lbControlNuevo.Location.Y) >= lbControlNuevo.Size.Height)
                        lbControlNuevo.Location = new Point(lbControlNuevo.Location.X, 1);
                }
            }

            // Outside profile loading, an element with no stored size takes the control's real
            // size and position, so later reads of the element see the actual bounds.
            if (!_lCargando_Perfil && toElementos._Alto == 0 && toElementos._Ancho == 0)
            {
                toElementos._Alto = lbControlNuevo.Size.Height;
                toElementos._Ancho = lbControlNuevo.Size.Width;
                toElementos._Top = lbControlNuevo.Location.Y;
                toElementos._Left = lbControlNuevo.Location.X;
            }

            // At runtime on a scalable form with scalable fonts, controls implementing
            // IPreferredSize recompute their preferred size through _PreferredSize.
            if (!_lGestion)
            {
                if (_lEscalable && _lFuente_Escalable)
                    if (loNew is IPreferredSize)
                        loNew._PreferredSize();    // Llamamos a este metodo _PreferredSize para recalcular las nuevas fuentes si o si
            }

            // Utilizo estas variables como globales para utilizarlas después dentro de la clase línea para poder saber si son usadas después
            if (!_lGestion)
                if (toElementos._Clase == "ewLineaGridPerfiles")
                {
                    _oLineaGridPerfilesF2 = (ewLineaGridPerfiles)lbControlNuevo;
                    lbControlNuevo.Visible = false;
                }

            // Final registration of the control in the form's internal lists and links, done for
            // every class in both modes.
            _Nuevo_Control_Anadir_Control_Listas_Internas_Enlazar(lbControlNuevo, toElementos._Clase, controlType);
            return lbControlNuevo;
            #endregion
        }
        #endregion
    }
}
