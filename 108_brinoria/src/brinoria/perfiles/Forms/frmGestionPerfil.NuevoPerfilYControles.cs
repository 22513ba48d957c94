/*
 * Builds and maintains the in-memory profile table `_dtPerfil` for the screen-layout designer,
 * which has one DataRow per placed control, menu separator or required element. New profiles are
 * created here from scratch, from an existing base profile, from imported XML or as a copy into
 * another document type. New-profile creation checks pending changes, asks the user through
 * `frmPerfil`, picks the next code and document type, fills the table, and then saves and reloads
 * through `Guardar_Perfil` and `Cargar_Perfil`. Loaded rows are checked against the classes
 * allowed for the current document type. The document type (`_Tipodoc`), the screen key
 * (`_Pantalla`) and the `cmbDocumento` and `cmbPerfil` combos are kept in step through a pair of
 * inverse lookups.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using brinoria.botones;
using System.Web.Script.Serialization;
using System.Linq;
using Newtonsoft.Json;
using brinoria.perfiles;
using CallaBex.ERP.SignXAdES;
using System.Security.Cryptography.X509Certificates;
using System.Management;
using System.Security.Cryptography;
using brinoria.formul;
using brinoria.docsven.UserControls;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {

        #region "Nuevo_Control_Actualizar_Datatable_Perfil..."

        /// <summary>
        /// Appends one row to `_dtPerfil` describing toControl, taking most values from
        /// toClsElemento or, when that is null, from the shared `_clsElemento`. tcTipo only matters
        /// for "Cargar_Perfil", where the stored tab flag is kept. tlBoton switches blank colours
        /// to system colour names.
        /// </summary>
        private void Nuevo_Control_Actualizar_Datatable_Perfil(string tcTipo, Control toControl, bool tlTabulable, bool tlBoton, clsElementos toClsElemento = null)
        {
            bool llLabel = false;
            string lcPropdoc = string.Empty;
            // Callers that load several elements at once can pass their own element object instead
            // of relying on the single shared `_clsElemento`.
            clsElementos loClsElemento = toClsElemento == null ? _clsElemento : toClsElemento;

            //  Añadimos una nueva fila al datatable del perfil.
            DataRow ldDataRow;
            // `NewRow` and `Rows.Add` are only locked while a profile is being loaded in parallel.
            // Other callers are expected to run on the UI thread alone.
            if (_lCargando_PerfilParalelo)
            {
                lock (_dtPerfil)
                    ldDataRow = _dtPerfil.NewRow();
            }
            else
            {
                ldDataRow = _dtPerfil.NewRow();
            }

            //  Guardamos en el datatable los datos que necesitaremos para la creación del objeto.
            ldDataRow["Clase"] = loClsElemento._Clase;
            ldDataRow["Nombre_Objeto"] = toControl.Name;
            ldDataRow["TabIndex"] = loClsElemento._TabIndex;
            ldDataRow["Tabulable"] = tlTabulable;
            // When loading, the saved tab flag is kept. In every other case the row's Tabulacion
            // starts equal to Tabulable.
            ldDataRow["Tabulacion"] = (tcTipo == "Cargar_Perfil" ? loClsElemento._Tabulacion : tlTabulable);
            // Outside design mode with a scalable profile, the geometry comes from the element's
            // stored values rather than from the live control. The control may already have been
            // resized to the current resolution, while the table must keep the stored layout.
            if (!_lGestion && _lEscalable)
            {
                ldDataRow["X"] = loClsElemento._Left;
                ldDataRow["Y"] = loClsElemento._Top;
                ldDataRow["Ancho"] = loClsElemento._Ancho;
                ldDataRow["Alto"] = loClsElemento._Alto;
            }
            else
            {
                ldDataRow["X"] = toControl.Left;
                ldDataRow["Y"] = toControl.Top;
                ldDataRow["Ancho"] = toControl.Width;
                ldDataRow["Alto"] = toControl.Height;
            }

            //--------------------------------------------------------
            //  Si la clase es de dibujo no podemos poner BackColor.
            //--------------------------------------------------------
            llLabel = Es_Clase_Dibujo(loClsElemento._Clase);
            // A button with no colour set gets the system colour names "Control" and "ControlText"
            // so the row never holds an empty colour for a button. Other classes keep whatever the
            // element has, including empty.
            ldDataRow["BackColor"] = (tlBoton && string.IsNullOrWhiteSpace(loClsElemento._BackColor) ? "Control" : loClsElemento._BackColor);
            ldDataRow["ForeColor"] = (tlBoton && string.IsNullOrWhiteSpace(loClsElemento._ForeColor) ? "ControlText" : loClsElemento._ForeColor);
            // `|` binds tighter than `&&`, so this reads as: styles are off AND (the class is a
            // label OR a drawing class).
            if (Convert.ToBoolean(loClsElemento._AplicarEstilos == _Tipos_Si_No.No) && Es_Clase_Label(loClsElemento._Clase) | llLabel)
            {
                // In that case the row takes the colour actually shown on the control, converted
                // to HTML form.
                ldDataRow["BackColor"] = Color_To_Html(toControl.BackColor);
                // Drawing classes keep the element's ForeColor, except "ewRectangulo", which also
                // takes the live ForeColor.
                if (!llLabel || loClsElemento._Clase == "ewRectangulo")
                {
                    ldDataRow["ForeColor"] = Color_To_Html(toControl.ForeColor);
                }
            }

            // Font and text default to empty and are only filled when `Control_Modificar_Fuente`
            // reports that the class supports a font.
            ldDataRow["Fuente"] = string.Empty;
            ldDataRow["Texto"] = string.Empty;
            if (_lGestion)
            {
                Control_Modificar_Fuente(loClsElemento._Clase, toControl);
            }

            // Control fuente.
            if (Control_Modificar_Fuente(loClsElemento._Clase, toControl))
            {
                ldDataRow["Fuente"] = loClsElemento._Fuente;
                // The text source depends on the control type. Code-label boxes use the element
                // text, date controls store nothing, and all other controls store their current
                // Text.
                if (toControl is txtbox.UserControls.ewtxtcodlabel)
                {
                    // txtSelTipoDoc corresponde a una lista desplegable por eso el texto se pone vacío.
                    if (loClsElemento._Clase != "txtSelTipoDoc")
                    {
                        ldDataRow["Texto"] = loClsElemento._Texto;
                    }
                }
                else
                {
                    if (toControl is objetos.ewdate)
                    {
                        ldDataRow["Texto"] = string.Empty;
                    }
                    else
                    {
                        ldDataRow["Texto"] = toControl.Text;
                    }
                }
            }

            ldDataRow["Menu"] = loClsElemento._Menu;
            // TIA_414384_INICIO
            if (toControl is objetos.AddonBotonMenuDoc && !string.IsNullOrWhiteSpace(loClsElemento._Menu) && !string.IsNullOrWhiteSpace(loClsElemento._Texto) && string.IsNullOrWhiteSpace(Convert.ToString(ldDataRow["Texto"])))
            {
                ldDataRow["Texto"] = loClsElemento._Texto;
            }
            // TIA_414384_FIN
            ldDataRow["Orden_Menu"] = loClsElemento._Orden_Menu;
            ldDataRow["Imagen"] = loClsElemento._Imagen;
            ldDataRow["Paginas"] = loClsElemento._Paginas;
            ldDataRow["Padre"] = loClsElemento._Padre;
            ldDataRow["Defecto"] = loClsElemento._Defecto;
            ldDataRow["Imagen_Defecto"] = loClsElemento._Imagen_Defecto;
            ldDataRow["Filtrar"] = loClsElemento._Filtrar;
            ldDataRow["Columnas"] = loClsElemento._Columnas;
            ldDataRow["Borde"] = loClsElemento._Borde;
            ldDataRow["Alineacion"] = loClsElemento._Alineacion;
            ldDataRow["Alineacion_Texto"] = loClsElemento._Alineacion_Texto;
            ldDataRow["Estilo_Paginas"] = loClsElemento._Estilo_Paginas;
            // When no profile is being loaded and the class of `_clsElemento` is touch-only, fixed
            // defaults are written: 2 grid columns, "Grid" view, 80-pixel rows and no
            // image-with-text. While loading, the stored values are kept.
            if (!_lCargando_Perfil && Es_Clase_Solo_Tactil(_clsElemento._Clase))
            {
                ldDataRow["Grid_Columnas"] = 2;
                ldDataRow["Tipo_Visual"] = "Grid";
                ldDataRow["Alto_Filas"] = 80;
                ldDataRow["Imagen_y_Texto"] = false;
            }
            else
            {
                ldDataRow["Grid_Columnas"] = loClsElemento._Grid_Columnas;
                ldDataRow["Tipo_Visual"] = loClsElemento._Tipo_Visual;
                ldDataRow["Alto_Filas"] = loClsElemento._Alto_Filas;
                ldDataRow["Imagen_y_Texto"] = loClsElemento._Imagen_y_Texto;
            }

            // `_dictObjetos` maps a class to its catalogue row. A class with Obligar greater than
            // 0 is marked required. For example, Obligar = 1 gives true and Obligar = 0 gives
            // false. A class missing from the dictionary is never required and has no Propdoc.
            if (_dictObjetos.ContainsKey(loClsElemento._Clase))
            {
                DataRow drClase = _dictObjetos[loClsElemento._Clase];
                ldDataRow["Obligatorio"] = Convert.ToBoolean((Convert.ToInt32(drClase["Obligar"]) > 0));
                lcPropdoc = Convert.ToString(drClase["Propdoc"]).Trim();
            }
            else
            {
                ldDataRow["Obligatorio"] = false;
                lcPropdoc = string.Empty;
            }
            ldDataRow["Propdoc"] = lcPropdoc;
            ldDataRow["Articulo"] = loClsElemento._Articulo;
            ldDataRow["Id_Perfil"] = loClsElemento._Id_Perfil;
            ldDataRow["Tipodoc_Perfil"] = loClsElemento._Tipodoc_Perfil;
            ldDataRow["Tooltip"] = loClsElemento._Tooltip;
            ldDataRow["Tipo_Calculo"] = loClsElemento._Tipo_Calculo;
            ldDataRow["TeclaRapida"] = loClsElemento._TeclaRapida;
            ldDataRow["NombreListado"] = loClsElemento._NombreListado;
            ldDataRow["NombreMante"] = loClsElemento._NombreMante;
            ldDataRow["PosicionUnidades"] = loClsElemento._PosicionUnidades;
            ldDataRow["TipoScrollBars"] = Convert.ToString(loClsElemento._TipoScrollBars);
            ldDataRow["Zoom"] = Convert.ToBoolean(loClsElemento._Zoom);
            ldDataRow["Galeria"] = Convert.ToBoolean(loClsElemento._Galeria);
            ldDataRow["Orientacion"] = Convert.ToString(loClsElemento._Orientacion);
            ldDataRow["InformacionContextual"] = Convert.ToBoolean(loClsElemento._InformacionContextual);
            ldDataRow["Nombre"] = Convert.ToString(loClsElemento._Nombre);
            // Yes/no enum fields are stored as booleans, true only for Si.
            ldDataRow["AplicarEstilos"] = Convert.ToBoolean(loClsElemento._AplicarEstilos == _Tipos_Si_No.Si);
            ldDataRow["Visibilidad"] = Convert.ToString(loClsElemento._Visibilidad);
            ldDataRow["Contorno"] = Convert.ToBoolean(loClsElemento._Contorno == _Tipos_Si_No.Si);
            ldDataRow["OrdenZ"] = loClsElemento._OrdenZ;

            // The row is only added to the table here, under the same locking rule as `NewRow`.
            // Until this point it is detached and invisible to any Select on `_dtPerfil`.
            if (_lCargando_PerfilParalelo)
            {
                lock (_dtPerfil)
                    _dtPerfil.Rows.Add(ldDataRow);
            }
            else
            {
                _dtPerfil.Rows.Add(ldDataRow);
            }
        }

        #endregion

        #region "Nuevo_Elemento_Separador..."

        /// <summary>
        /// Adds a menu separator row. It has no position, size, colour or text, so only its class,
        /// object name, owning menu and order within that menu carry meaning. Unlike the control
        /// version, it always locks `_dtPerfil`.
        /// </summary>
        private void Nuevo_Elemento_Separador(string tcTipo, DataRow tdDataRow = null, string tcNombre_Objeto_Menu = "", clsElementos toClsElemento = null)
        {
            DataRow ldDataRow;
            clsElementos loClsElemento = toClsElemento == null ? _clsElemento : toClsElemento;

            lock (_dtPerfil)
                ldDataRow = _dtPerfil.NewRow();
            // When a source row is given, the order comes from its "Orden" column and the owning
            // menu from tcNombre_Objeto_Menu. Otherwise, all four identifying values come from the
            // element object.
            if (tdDataRow != null)
            {
                ldDataRow["Clase"] = Convert.ToString(tdDataRow["Clase"]);
                ldDataRow["Nombre_Objeto"] = Convert.ToString(tdDataRow["Nombre_Objeto"]);
                ldDataRow["Menu"] = tcNombre_Objeto_Menu;
                ldDataRow["Orden_Menu"] = Convert.ToInt32(tdDataRow["Orden"]);
            }
            else
            {
                ldDataRow["Clase"] = loClsElemento._Clase;
                ldDataRow["Nombre_Objeto"] = loClsElemento._Nombre_Objeto;
                ldDataRow["Menu"] = loClsElemento._Menu;
                ldDataRow["Orden_Menu"] = loClsElemento._Orden_Menu;
            }

            // Every layout field is zeroed or emptied so that a separator never takes part in tab
            // order or placement on the form.
            ldDataRow["TabIndex"] = 0;
            ldDataRow["Tabulable"] = false;
            ldDataRow["Tabulacion"] = false;
            ldDataRow["X"] = 0;
            ldDataRow["Y"] = 0;
            ldDataRow["Ancho"] = 0;
            ldDataRow["Alto"] = 0;
            ldDataRow["BackColor"] = string.Empty;
            ldDataRow["ForeColor"] = string.Empty;
            ldDataRow["Fuente"] = string.Empty;
            ldDataRow["Texto"] = string.Empty;
            ldDataRow["Imagen"] = string.Empty;
            ldDataRow["Paginas"] = 0;
            ldDataRow["Padre"] = string.Empty;
            ldDataRow["Grid_Columnas"] = 0;
            ldDataRow["Tipo_Visual"] = string.Empty;
            ldDataRow["Defecto"] = string.Empty;
            ldDataRow["Imagen_Defecto"] = null;
            ldDataRow["Filtrar"] = string.Empty;
            ldDataRow["Columnas"] = string.Empty;
            ldDataRow["Borde"] = string.Empty;
            ldDataRow["Alineacion"] = string.Empty;
            ldDataRow["Alineacion_Texto"] = string.Empty;
            ldDataRow["Estilo_Paginas"] = string.Empty;
            ldDataRow["Alto_Filas"] = 0;
            ldDataRow["Imagen_y_Texto"] = false;
            ldDataRow["Obligatorio"] = false;
            ldDataRow["Propdoc"] = string.Empty;
            ldDataRow["Articulo"] = string.Empty;
            ldDataRow["Id_Perfil"] = 0;
            ldDataRow["Tipodoc_Perfil"] = 0;
            ldDataRow["Tooltip"] = string.Empty;
            ldDataRow["AplicarEstilos"] = true;
            ldDataRow["Visibilidad"] = false;
            ldDataRow["Contorno"] = true;
            ldDataRow["OrdenZ"] = 0;

            lock (_dtPerfil)
                _dtPerfil.Rows.Add(ldDataRow);
        }

        #endregion

        #region "Pasar_Controles_Obligatorios_Al_Formulario..."

        /// <summary>
        /// Moves required elements out of menus or off parent containers. With "Limpiar_Perfil" it
        /// handles every required row that has a parent or a menu. Otherwise it handles only
        /// required rows whose menu or parent equals tcNombre_Objeto.
        /// </summary>
        private void Pasar_Controles_Obligatorios_Al_Formulario(string tcTipo, string tcNombre_Objeto = "")
        {
            string lcNombre_Objeto = string.Empty;
            string lcClase = string.Empty;
            bool llTabulacion = false;
            bool llDatatable_Actualizado = false;

            DataRow[] ldrPerfil = null;
            if (tcTipo == "Limpiar_Perfil")
            {
                ldrPerfil = _dtPerfil.Select("Obligatorio = true AND (padre <> '' OR menu <> '') ");
            }
            else
            {
                // tcNombre_Objeto is placed directly inside single quotes in the filter
                // expression, so the name must match the stored Menu or Padre text exactly.
                ldrPerfil = _dtPerfil.Select("Obligatorio = true AND (menu = '" + tcNombre_Objeto + "' OR padre = '" + tcNombre_Objeto + "') ");
            }
            if (ldrPerfil.Length > 0)
            {
                // Select returns a fixed array, so changing the rows inside the loop does not
                // affect which rows are visited.
                foreach (DataRow ldrCada_Perfil in ldrPerfil)
                {

                    // Si lo pasamos a la pantalla ya no lo pasaremos al menú y hay que eliminarlo del menú.
                    lcNombre_Objeto = Convert.ToString(ldrCada_Perfil["Nombre_Objeto"]).Trim();
                    lcClase = Convert.ToString(ldrCada_Perfil["Clase"]).Trim();
                    llTabulacion = Convert.ToBoolean(ldrCada_Perfil["Tabulacion"]);
                    Control loctNuevoControl_Menu = Devolver_Control_Del_Perfil(lcNombre_Objeto);
                    lcNombre_Objeto = Convert.ToString(ldrCada_Perfil["Nombre_Objeto"]).Trim();
                    lcClase = Convert.ToString(ldrCada_Perfil["Clase"]).Trim();
                    llTabulacion = Convert.ToBoolean(ldrCada_Perfil["Tabulacion"]);
                    // A row that sits in a menu is put back on the form at (10,10) and made
                    // visible, and its Menu is cleared so it is no longer offered from the menu.
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(ldrCada_Perfil["Menu"]).Trim()))
                    {
                        loctNuevoControl_Menu.Location = new Point(10, 10);
                        loctNuevoControl_Menu.Visible = true;
                        llDatatable_Actualizado = true;
                        if (llTabulacion)
                        {
                            // Adding 100000 lifts the index clear of ordinary values. For example,
                            // TabIndex 5 becomes 100005, so any ordering by TabIndex puts it after
                            // rows below 100000.
                            ldrCada_Perfil["TabIndex"] = Convert.ToInt32(ldrCada_Perfil["TabIndex"]) + 100000;
                        }
                        Incluir_Elemento_Lista_Tabulacion("Limpiar_Perfil", lcNombre_Objeto, lcClase, "", false);
                        ldrCada_Perfil["Menu"] = string.Empty;
                    }
                    else
                    {
                        // A row with only a parent goes through the cut-and-paste path. The
                        // control is set as the cut control and pasted with "Borrar_Hijos", which
                        // detaches it from its parent container.
                        _oControl_Cortar = loctNuevoControl_Menu;
                        Opcion_Menu_Pegar_Control("Borrar_Hijos");
                    }
                    // Committing makes the Menu and TabIndex edits the rows' current original
                    // values, so later row-state checks do not see them as pending.
                    if (llDatatable_Actualizado) _dtPerfil.AcceptChanges();
                }
            }

            ldrPerfil = null;
        }

        #endregion

        #region "Hay_Cambios_Pendientes"

        /// <summary>
        /// Returns true when a save attempt for the currently open profile still leaves changes
        /// pending. `Guardar_Perfil` is called with its last argument true, and
        /// `_lCambios_Pendientes` is read afterwards. With no profile open (`_Codigo` of 0 or
        /// less), nothing is saved and the result is false.
        /// </summary>
        private bool Hay_Cambios_Pendientes(string tcTipo)
        {
            bool llError_Guardar = false;
            if (_Codigo > 0)
            {
                Guardar_Perfil(tcTipo, "", "", true);
                llError_Guardar = _lCambios_Pendientes;
            }

            return llError_Guardar;
        }

        #endregion

        #region "Nuevo_Perfil_Valores_Defecto_Iniciales..."

        /// <summary>
        /// Resets the default values for a brand-new profile. The defaults string and table are
        /// cleared, refilled from `Incluir_Valores_Defecto_Datatable_Perfil`, refreshed into the
        /// grid and into the form property. The profile is then marked scalable, with a
        /// non-scalable font.
        /// </summary>
        private void Nuevo_Perfil_Valores_Defecto_Iniciales(string tcTipo)
        {
            _cDefecto = string.Empty;
            _dtValores_Defecto_Perfil.Clear();
            Incluir_Valores_Defecto_Datatable_Perfil();
            Valores_Por_Defecto_Perfil_Refrescar("Nuevo_perfil");
            Actualizar_Propiedad_Valor_Defecto_Formulario("Nuevo_perfil");
            _lEscalable = true;
            _lFuente_Escalable = false;
        }

        #endregion

        #region "Nuevo_Perfil..."

        /// <summary>
        /// Creates a profile. tcTipo is "Nuevo", "Importar_Perfil" (with tcXml holding the layout)
        /// or one of the three "Duplicar_A_*" values, which copy the open profile into the
        /// delivery-note, order or invoice document type.
        /// </summary>
        private void Nuevo_Perfil(string tcTipo = "Nuevo", string tcXml = "", string tcNomImportat = "")
        {
            string lcNuevo_Nombre_Perfil = string.Empty;
            string lcXml_String = string.Empty;
            string lcCodigo = string.Empty;
            int lnCodigo_Perfil = 0;
            int lnCodigo_Perfil_Seleccionado = 0;
            int lnTipodoc = (int)_Tipipo_Documento_Perfil.Caja;
            bool llCambio_Tipodoc = false;
            bool llCorrecto_Nuevo_Perfil = true;
            bool llDuplicarA = false;
            _TiposFormulario loTipoFormulario = _TiposFormulario.Normal;

            // Unsaved work on the open profile stops creation before any dialog is shown.
            if (Hay_Cambios_Pendientes("Nuevo_Perfil_Cambios_Pendientes")) return;

            lnTipodoc = _Tipodoc;
            llDuplicarA = (tcTipo == "Duplicar_A_Albaran" || tcTipo == "Duplicar_A_Pedido" || tcTipo == "Duplicar_A_Factura");
            if ((tcTipo == "Importar_Perfil"))
            {
                lnTipodoc = _Tipodoc;
            }
            else
            {
                // For duplication the target type is fixed by tcTipo. If it differs from the
                // current type, the profile combo is switched at once so it lists profiles of the
                // target type.
                if (tcTipo == "Duplicar_A_Albaran") lnTipodoc = (int)_Tipipo_Documento_Perfil.Caja;
                if (tcTipo == "Duplicar_A_Pedido") lnTipodoc = (int)_Tipipo_Documento_Perfil.Pedido;
                if (tcTipo == "Duplicar_A_Factura") lnTipodoc = (int)_Tipipo_Documento_Perfil.Factura;
                //
                if (lnTipodoc != _Tipodoc)
                {
                    cmbPerfil._Tipodoc = lnTipodoc;
                    llCambio_Tipodoc = true;
                }
            }

            // The dialog collects the new name, and for ordinary creation also the base profile,
            // document type and form type. Cancelling returns with no profile created.
            using (frmPerfil loformPerfil = new frmPerfil(tcTipo, lnTipodoc, _Codigo))
            {
                loformPerfil._ShowDialog();
                if (loformPerfil._Aceptar)
                {
                    lcNuevo_Nombre_Perfil = loformPerfil._cNombre_Perfil;
                    if ((tcTipo != "Importar_Perfil"))
                    {
                        if (llDuplicarA)
                        {
                            // Duplication uses the open profile as its base and adopts the target
                            // type now. Because of that, the next-number lookup below is called
                            // with 0 for every duplication.
                            lnCodigo_Perfil_Seleccionado = _Codigo;
                            _Tipodoc = lnTipodoc;
                        }
                        else
                        {
                            lnCodigo_Perfil_Seleccionado = loformPerfil._Codigo_Perfil_Base;
                            lnTipodoc = loformPerfil._Tipodoc;
                            loTipoFormulario = loformPerfil._TipoFormulario;
                            // For ordinary creation the type comes from the dialog. Type 1 also
                            // sets the delivery-note captions for document type and usual
                            // document.
                            llCambio_Tipodoc = (lnTipodoc != _Tipodoc);
                            if (lnTipodoc == 1)
                            {
                                _cTipo_Documento = "Albarán|";
                                _cDocumento_Habitual = "Según caja";
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
                loformPerfil.Dispose();
            }

            // The next free code is looked up for the new type when it differs from the current
            // one, and with 0 when it is the same.
            if (_Tipodoc != lnTipodoc)
            {
                lnCodigo_Perfil = Buscar_Numero_Siguiente_Perfil(lnTipodoc);
            }
            else
            {
                lnCodigo_Perfil = Buscar_Numero_Siguiente_Perfil(0);
            }

            if (llCambio_Tipodoc)
            {
                // Change tracking on the document combo is switched off while its index is moved
                // to 0, 1 or 2 for delivery note, order or invoice. This keeps its change handler
                // from reacting to this programmatic change.
                cmbDocumento._ControlarCambios = false;

                if (tcTipo == "Duplicar_A_Albaran" || (tcTipo == "Nuevo" && lnTipodoc == (int)_Tipipo_Documento_Perfil.Caja))
                {
                    if (cmbDocumento.SelectedIndex != 0) cmbDocumento.SelectedIndex = 0;
                }

                if (tcTipo == "Duplicar_A_Pedido" || (tcTipo == "Nuevo" && lnTipodoc == (int)_Tipipo_Documento_Perfil.Pedido))
                {
                    if (cmbDocumento.SelectedIndex != 1) cmbDocumento.SelectedIndex = 1;
                }

                if (tcTipo == "Duplicar_A_Factura" || (tcTipo == "Nuevo" && lnTipodoc == (int)_Tipipo_Documento_Perfil.Factura))
                {
                    if (cmbDocumento.SelectedIndex != 2) cmbDocumento.SelectedIndex = 2;
                }
                cmbDocumento._ControlarCambios = true;
            }

            // A code of 0 means no number could be assigned. The combo is refreshed if a profile
            // was open, and creation stops before the screen is locked.
            if (lnCodigo_Perfil == 0)
            {
                if (_Codigo > 0)
                {
                    cmbPerfil._Refrescar_Perfiles("Nuevo_Perfil", 0, true, 0);
                }
                return;
            }

            _LockScreen(true);

            lcCodigo = lnCodigo_Perfil.ToString();
            // Base code 0 means starting from an empty layout. The form and the user list are
            // cleared and the type is applied. The layout then comes either from the imported XML
            // or from the required controls placed at the current maximum resolution.
            if (lnCodigo_Perfil_Seleccionado == 0)
            {
                lcXml_String = string.Empty;
                Limpiar_Perfil("Nuevo_Perfil");
                _dtUsuarios.Clear();
                Asignar_Tipodoc_Y_Pantalla(lnTipodoc);
                if (tcTipo == "Importar_Perfil")
                {
                    lcXml_String = tcXml;
                }
                else
                {
                    SetMaxResolution();
                    _TipoFormulario = loTipoFormulario;
                    Nuevo_Perfil_Controles_Obligatorios("Nuevo_Perfil");
                }
            }
            else
            {
                if (lnCodigo_Perfil_Seleccionado != _Codigo)
                {
                    // Nuevo perfil a partir de otro existente.
                    _Codigo = lnCodigo_Perfil_Seleccionado;
                    Cargar_Perfil("Nuevo_Perfil", 0, 0, true);
                    _Codigo = lnCodigo_Perfil;
                    Asignar_Tipodoc_Y_Pantalla(lnTipodoc);
                }
                // Si se coge un perfil que tiene usuarios por defecto, no copiaremos dichos usuarios.
                if (_dtUsuarios.Rows.Count > 0)
                {
                    // Copied users keep their access, but none remains the default user of the new
                    // profile.
                    foreach (DataRow drCada_Fila_Usuario in _dtUsuarios.Rows)
                    {
                        drCada_Fila_Usuario["Predet"] = false;
                    }
                }

                // The copied layout is serialised from `_dtPerfil` so that it can be saved as the
                // new profile's XML.
                lcXml_String = Datatable_2_Xml_String(_dtPerfil, true);
            }

            _cNombre = lcNuevo_Nombre_Perfil;
            _Codigo = Convert.ToInt32(lcCodigo);
            // Duplicates are forced to scalable before saving and are saved under their own
            // tcTipo. Other kinds are saved as "Nuevo_Perfil", and empty layouts first get the
            // initial default values.
            if (llDuplicarA)
            {
                _lEscalable = true;
                llCorrecto_Nuevo_Perfil = Guardar_Perfil(tcTipo, lcCodigo, lcXml_String, false);
            }
            else
            {
                // Los valores por defecto que aparecen al crear un nuevo perfil desde cero y desde el asistente, son los valores por defecto de la resolución mínima.
                if (lnCodigo_Perfil_Seleccionado == 0)
                {
                    Nuevo_Perfil_Valores_Defecto_Iniciales("Nuevo_Perfil");
                }
                llCorrecto_Nuevo_Perfil = Guardar_Perfil("Nuevo_Perfil", lcCodigo, lcXml_String, false);
            }

            // On failure the screen is unlocked before the message, so the dialog is not hidden
            // behind a locked form.
            if (!llCorrecto_Nuevo_Perfil)
            {
                _LockScreen(false);
                this.Refresh();
                _MessageBox("Se ha producido un error al crear el nuevo perfil.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                if (_Mantener_Ejecucion || _lSage50 || tcTipo == "Importar_Perfil")
                {
                    this.Text = lcNuevo_Nombre_Perfil;
                }

                // `_cEstado` is set only for the duration of the combo refresh, so code reacting
                // to the combo can recognise that a new profile is being selected.
                _cEstado = "Nuevo_Perfil";
                cmbPerfil._Refrescar_Perfiles("Nuevo_Perfil", lnCodigo_Perfil, true, 0);
                _cEstado = string.Empty;

                // Inicializar el estilo.
                if (tcTipo == "Importar_Perfil" | llDuplicarA || lnCodigo_Perfil_Seleccionado > 0)
                {
                    if ((tcTipo == "Importar_Perfil" | llDuplicarA))
                        Cargar_Perfil(tcTipo, 0, 0, true);
                }
                else
                {
                    listBoxEstilos.SelectedItem = "(Sin estilo)";
                }

                // Default values are rebuilt when either the key table or the profile defaults
                // table is empty. Both are needed by `Valores_Por_Defecto_Perfil`.
                if (_dtClaves_Defecto.Rows.Count == 0 || _dtValores_Defecto_Perfil.Rows.Count == 0)
                {
                    Incluir_Valores_Defecto_Datatable_Perfil();
                }
                Valores_Por_Defecto_Perfil("Nuevo_Perfil");

                // A second save stores the data changed after the first save, such as defaults and
                // style.
                Guardar_Perfil("Nuevo_Perfil_Actualizar_Datos", "", "", false);

                _LockScreen(false);
                // If the profile contains an "ewSelloEnUso" control, the editing controls are
                // refreshed once the screen is unlocked.
                _ctrObjeto_A_Refrescar = Devolver_Control_Del_Perfil("ewSelloEnUso");
                if (_ctrObjeto_A_Refrescar != null) { RefrescarControlesEdicion(""); }
                this.Refresh();
            }
            // The final state reflects whether anything is still unsaved. This runs after both the
            // success and the failure path.
            if (_lCambios_Pendientes)
            {
                Cambiar_Estado_Perfil((int)_Estados.Modificado, false);
            }
            else
            {
                Cambiar_Estado_Perfil((int)_Estados.Guardado, false);
            }
        }
        #endregion

        #region "Asignar_Tipodoc_Y_Pantalla..."

        /// <summary>
        /// Changes the document type only when it differs. The profile combo's type is updated and,
        /// if the document combo is tracking changes, its list is refreshed. The screen key and
        /// document combo then follow the new type.
        /// </summary>
        private void Asignar_Tipodoc_Y_Pantalla(int tnTipodoc)
        {
            if (_Tipodoc != tnTipodoc)
            {
                _Tipodoc = tnTipodoc;
                cmbPerfil._Tipodoc = _Tipodoc;
                // Hay que refrescar el combo de perfiles al cambiar el tipodoc.
                if (cmbDocumento._ControlarCambios)
                {
                    cmbPerfil._Refrescar_Perfiles("Nuevo_Perfil", _Codigo, false, 0);
                }
                Buscar_Pantalla_Tipodoc();
            }
        }

        #endregion

        #region "Revisar_Controles_Permitidos..."

        /// <summary>
        /// Checks a loaded layout table against the controls allowed for the current document type.
        /// Rows are deleted or renamed in place, and the method returns true if any row was
        /// removed. `Cargar_Perfil_Revisar_Controles` runs first on the same table.
        /// </summary>
        private bool Revisar_Controles_Permitidos(string tcTipo, ref DataTable tdtCargar_Perfil)
        {
            string lcClase = string.Empty;
            string lcNombre_Objeto = string.Empty;
            bool llError = false;
            bool llBorrar = false;
            bool llExisteControlClienteFacturaDoc = false;

            Cargar_Perfil_Revisar_Controles(ref tdtCargar_Perfil);

            DataRow[] ldrPerfil = tdtCargar_Perfil.Select(" ");
            if (ldrPerfil.Count() > 0)
            {
                // The presence of any "txtNumDocVen" row decides which of the two document-number
                // controls the layout should keep.
                llExisteControlClienteFacturaDoc = tdtCargar_Perfil.Select("clase = 'txtNumDocVen' ").Count() > 0;
                foreach (DataRow ldrCada_Perfil in ldrPerfil)
                {
                    llBorrar = false;
                    lcClase = Convert.ToString(ldrCada_Perfil["Clase"]);
                    lcNombre_Objeto = Convert.ToString(ldrCada_Perfil["Nombre_Objeto"]);
                    // Tab pages and menu separators are never checked or removed.
                    if (lcClase != "ewTabPage" && lcClase != "ewSeparadorPerfil")
                    {
                        // Invoices with a "txtNumDocVen" row drop any "txtFacturaDoc" row and its
                        // label, then rename "txtNumDocVen" and its label to the invoice names.
                        // The result is a single number control.
                        if (_Tipodoc == (int)_Tipipo_Documento_Perfil.Factura)
                        {
                            if (llExisteControlClienteFacturaDoc)
                            {
                                if (lcClase == "txtFacturaDoc" || lcNombre_Objeto == "lbl_txtFacturaDoc")
                                {
                                    ldrCada_Perfil.Delete();
                                    llBorrar = true;
                                    llError = true;
                                }
                                else
                                {
                                    if (lcClase == "txtNumDocVen")
                                    {
                                        ldrCada_Perfil["Clase"] = "txtFacturaDoc";
                                        ldrCada_Perfil["Nombre_Objeto"] = "txtFacturaDoc";
                                        lcClase = "txtFacturaDoc";
                                    }
                                    if (lcNombre_Objeto == "lbl_txtNumDocVen")
                                    {
                                        ldrCada_Perfil["Nombre_Objeto"] = "lbl_txtFacturaDoc";
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Other document types without "txtNumDocVen" turn "txtFacturaDoc"
                            // into "txtNumDocVen" and drop the old label.
                            if (!llExisteControlClienteFacturaDoc)
                            {
                                if (lcClase == "txtFacturaDoc")
                                {
                                    ldrCada_Perfil["Clase"] = "txtNumDocVen";
                                    ldrCada_Perfil["Nombre_Objeto"] = "txtNumDocVen";
                                    lcClase = "txtNumDocVen";
                                }
                                if (lcNombre_Objeto == "lbl_txtFacturaDoc")
                                {
                                    ldrCada_Perfil.Delete();
                                    llBorrar = true;
                                    llError = true;
                                }
                            }
                        }
                        // Rows whose class, after any renaming, has no catalogue entry for this
                        // screen are removed.
                        if (!llBorrar && Devolver_DataRow_Objetos(lcClase).Count() == 0)
                        {
                            ldrCada_Perfil.Delete();
                            llError = true;
                        }
                    }
                }
                // `AcceptChanges` is only called after a deletion, which turns the marked rows
                // into actual removals from the table.
                if (llError) tdtCargar_Perfil.AcceptChanges();

            }

            return llError;
        }

        #endregion

        #region "Nuevo_Perfil_Controles_Obligatorios..."

        /// <summary>
        /// Places every required control listed in `_dtControles_Obligatorios` in a column at left
        /// 20. With "Cargar_Perfil", classes already present in the profile are skipped.
        /// </summary>
        private void Nuevo_Perfil_Controles_Obligatorios(string tcTipo)
        {
            string lcNombre = string.Empty;
            string lcClase = string.Empty;
            int lnPos_Left = 20;
            int lnPos_Top = 20;
            bool llCompletar = true;

            // Si hay controles obligatorios, los incluimos en el formulario.
            if (_dtControles_Obligatorios.Rows.Count > 0)
            {
                foreach (DataRow ldrCada_Control_Obligatorio in _dtControles_Obligatorios.Rows)
                {
                    lcNombre = Convert.ToString(ldrCada_Control_Obligatorio["Nombre"]).Trim();
                    lcClase = Convert.ToString(ldrCada_Control_Obligatorio["Clase"]).Trim();

                    if (tcTipo == "Cargar_Perfil")
                    {
                        llCompletar = !Existe_Clase_En_Perfil("Nuevo_Perfil_Controles_Obligatorios", lcClase);
                    }

                    if (llCompletar)
                    {
                        // En esta tabla no tendremos libreria ni carpeta, se deben rellenar a mano.
                        lcClase = Devolver_Clase_Reflection(Convert.ToString(ldrCada_Control_Obligatorio["Libreria"]).TrimEnd(), Convert.ToString(ldrCada_Control_Obligatorio["Clase"]).TrimEnd(), Convert.ToString(ldrCada_Control_Obligatorio["Carpeta"]).TrimEnd());
                        Incluir_Nuevo_Control("Nuevo_Perfil_Controles_Obligatorios", lcNombre, lcClase, lnPos_Left, lnPos_Top);
                        // Each control goes 20 pixels below the previous one. For example, a first
                        // control at top 20 with height 30 puts the next at 70. If no last control
                        // was recorded, the position moves down 100.
                        if (_oControl_Ultimo == null) { lnPos_Top += 100; } else { lnPos_Top = lnPos_Top + _oControl_Ultimo.Size.Height + 20; }
                    }
                }
            }

        }

        #endregion

        #region "Preparar_Clase..."

        /// <summary>
        /// Resets the shared `_clsElemento` and fills it with the data needed to create a new
        /// control. Callers must not expect any earlier element values to survive.
        /// </summary>
        private void Preparar_Clase(string tcTipo, string tcNombre, string tcClase, string tcLibreria, string tcCarpeta, string tcDefecto)
        {
            _clsElemento._Inicializar_Propiedades();
            _clsElemento._Nombre = tcNombre;
            _clsElemento._Clase = tcClase;
            _clsElemento._Carpeta = tcCarpeta;
            _clsElemento._Defecto = tcDefecto;

            // For controls added from the tree, by drag-and-drop or as required controls, the
            // library is left empty and filled in by `_Actualizar_Libreria`. For other callers it
            // is taken from tcLibreria and combined as "library|class".
            if (tcTipo == "treeViewElementos_DoubleClick" || tcTipo == "Drag_And_Drop" || tcTipo == "frmGestionPerfil_DragDrop" || tcTipo == "Nuevo_Perfil_Controles_Obligatorios")
            {
                _clsElemento._Libreria = string.Empty;
                _clsElemento._Actualizar_Libreria();
            }
            else
            {
                _clsElemento._Libreria = tcLibreria;
                _clsElemento._Libreria_y_Nombre_Clase = tcLibreria + "|" + tcClase;
            }

            // The object name starts equal to the class name.
            _clsElemento._Nombre_Objeto = _clsElemento._Clase;

            // En este popiedad solo se mantiene el tipo de fuente y el tamaño.
            if (Es_Clase_Label(_clsElemento._Clase))
            {
                if (_lSage50)
                {
                    _clsElemento._Fuente = "Segoe UI; 9.5pt";
                }
                else
                {
                    _clsElemento._Fuente = "Arial; 9.5pt";
                }
            }

            // Default size and position are applied last because they may depend on the class and
            // font set above.
            Definir_Dimensiones_Defecto(tcTipo);
        }

        #endregion

        #region "Preparar_Pantalla..."

        /// <summary>
        /// Sets up the toolbar and keyboard handlers for the mode the form runs in. Each call
        /// subscribes the handlers again, so it should run once per form.
        /// </summary>
        private void Preparar_Pantalla()
        {
            // Design mode gets its toolbar images and turns style application off for the toolbar
            // buttons and search controls, so those keep their own look. It also hooks the tools
            // panel for dragging and listens for KeyUp.
            if (_lGestion)
            {
                cmdBorrar.Image = brinoria.images.Properties.Resources.design_delete;
                cmdNuevo.Image = brinoria.images.Properties.Resources.design_new;
                cmdSalir.Image = brinoria.images.Properties.Resources.exit;
                cmdGuardar.Image = brinoria.images.Properties.Resources.save;
                cmdOpciones.Image = brinoria.images.Properties.Resources.options;
                pbPlegar.Image = brinoria.images.Properties.Resources.collapse_16;
                pbDesplegar.Image = brinoria.images.Properties.Resources.expand_16;
                cmdSubir.Image = brinoria.images.Properties.Resources.move_up_16;
                cmdBajar.Image = brinoria.images.Properties.Resources.move_down_16;
                cmdBorrar_Control.Image = brinoria.images.Properties.Resources.mant_delete_16;
                cmdBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
                cmdGuardar._PropiedadesDeEstilos._AplicarEstilos = false;
                cmdNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
                cmdSalir._PropiedadesDeEstilos._AplicarEstilos = false;
                cmdOpciones._PropiedadesDeEstilos._AplicarEstilos = false;
                ewbtBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
                cmdPrev._PropiedadesDeEstilos._AplicarEstilos = false;
                cmdNext._PropiedadesDeEstilos._AplicarEstilos = false;
                lblBuscar._PropiedadesDeEstilos._AplicarEstilos = false;
                pbHerramientas.MouseDown += Control_MouseDown_Panel_Herramientas;
                pbHerramientas.MouseMove += Control_MouseMove;
                this.KeyUp += _FrmGestionPerfil_KeyUp;
            }
            else
            {
                // Outside design mode the profile panel is hidden, and KeyUp is only handled when
                // `_lSage50` is set.
                this.ewPanelPerfil.Visible = false;
                if (_lSage50)
                {
                    this.KeyUp += _FrmGestionPerfil_KeyUp;
                }
            }

            // KeyDown is handled in every mode.
            this.KeyDown += _FrmGestionPerfil_KeyDown;
        }

        #endregion

        #region "Presentar_Mensaje_Perfil_Incorrecto..."

        /// <summary>
        /// Shows tcMensaje as a warning. For "Detalle_Incorrecto" it also clears the profile combo
        /// text, unlocks the screen and returns false. Every other tcTipo returns true.
        /// </summary>
        private bool Presentar_Mensaje_Perfil_Incorrecto(string tcTipo, string tcMensaje)
        {
            bool llCorrecto = true;

            // Mostramos el mensaje con el problema que ha dado el perfil.
            _MessageBox(tcMensaje, "Gestión de Perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            if (tcTipo == "Detalle_Incorrecto")
            {
                // `_cEstado` marks the combo text change so the combo's handlers can recognise it.
                // It is reset right after.
                _cEstado = "Perfil_Incorrecto";
                cmbPerfil.Text = string.Empty;
                _cEstado = string.Empty;
                llCorrecto = false;
                _LockScreen(false);
            }

            return llCorrecto;
        }

        #endregion

        #region "treeViewElementos_Clicks| treeViewElementos_Click| treeViewElementos_DoubleClick"

        /// <summary>
        /// Shared handler for clicks on the element tree. Any selection on the form is always
        /// cleared. Only a double click on a child node, which is not a top-level group, adds a
        /// control.
        /// </summary>
        private void treeViewElementos_Clicks(string tcTipo)
        {
            string lcNombre_Elemento = string.Empty;
            string lcClase_Elemento = string.Empty;

            if (_Lista_Controles_Seleccionados.Count > 0)
            {
                // Passing the first selected control lets `Deseleccionar_Controles_Seleccionados`
                // clear the whole selection list starting from it.
                Deseleccionar_Controles_Seleccionados(_Lista_Controles_Seleccionados[0]);
            }

            // No control can be added while the profile state is below Guardado.
            if (_nEstado < (int)_Estados.Guardado) { return; }

            if (TreeViewElementos.SelectedNode != null && TreeViewElementos.SelectedNode.Parent != null)
            {
                if (_lError_Perfil)
                {
                    _MessageBox("El perfil actual no es correcto.", "Control de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lcNombre_Elemento = TreeViewElementos.SelectedNode.Text.Trim();
                lcClase_Elemento = TreeViewElementos.SelectedNode.Name.Trim();

                if (tcTipo == "treeViewElementos_DoubleClick")
                {
                    // The node Text is used as the control name and the node Name as its class.
                    // The control is added at (0,0).
                    Incluir_Nuevo_Control("treeViewElementos_DoubleClick", lcNombre_Elemento, lcClase_Elemento, 0, 0);
                }
            }
        }

        private void treeViewElementos_Click(object sender, System.EventArgs e)
        {
            treeViewElementos_Clicks("treeViewElementos_Click");
        }

        private void treeViewElementos_DoubleClick(object sender, System.EventArgs e)
        {
            treeViewElementos_Clicks("treeViewElementos_DoubleClick");
        }

        #endregion

        #region "Buscar_Tipodoc_Pantalla | Buscar_Pantalla_Tipodoc"

        /// <summary>
        /// Maps the screen key in `_Pantalla` to a document type. The key is compared trimmed and
        /// in lower case, and any unknown key, such as "albatpv", gives Caja.
        /// </summary>
        private void Buscar_Tipodoc_Pantalla()
        {
            switch (_Pantalla.Trim().ToLower())
            {
                case "pediven":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.Pedido;
                        break;
                    }
                case "verfact":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.Factura;
                        break;
                    }
                case "presuven":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.Presupuesto;
                        break;
                    }
                case "depoven":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.Deposito;
                        break;
                    }
                case "albacom":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.AlbaranComp;
                        break;
                    }
                case "pedicom":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.PedidoComp;
                        break;
                    }
                case "factucom":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.FacturaComp;
                        break;
                    }
                case "precom":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.PresupuestoComp;
                        break;
                    }
                case "depocom":
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.DepositoComp;
                        break;
                    }
                default:
                    {
                        _Tipodoc = (int)_Tipipo_Documento_Perfil.Caja;
                        break;
                    }
            }
        }

        /// <summary>
        /// Inverse of `Buscar_Tipodoc_Pantalla`: Caja and any unknown type give "albatpv". The
        /// document combo is then set to the index `_ClsPerfiles` returns for that key, which can
        /// raise its change event.
        /// </summary>
        private void Buscar_Pantalla_Tipodoc()
        {
            switch (_Tipodoc)
            {
                case (int)_Tipipo_Documento_Perfil.Pedido:
                    {
                        _Pantalla = "pediven";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.Factura:
                    {
                        _Pantalla = "verfact";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.Presupuesto:
                    {
                        _Pantalla = "presuven";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.Deposito:
                    {
                        _Pantalla = "depoven";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.AlbaranComp:
                    {
                        _Pantalla = "albacom";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.PedidoComp:
                    {
                        _Pantalla = "pedicom";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.FacturaComp:
                    {
                        _Pantalla = "factucom";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.PresupuestoComp:
                    {
                        _Pantalla = "precom";
                        break;
                    }
                case (int)_Tipipo_Documento_Perfil.DepositoComp:
                    {
                        _Pantalla = "depocom";
                        break;
                    }
                default:
                    {
                        _Pantalla = "albatpv";
                        break;
                    }
            }

            int lncbIndexDocu = _ClsPerfiles._Devolver_Indice_Documento(_Pantalla);
            cmbDocumento.SelectedIndex = lncbIndexDocu;

        }
        #endregion

        #region "Cadena_A_Array..."

        /// <summary>
        /// Splits tcCadena on the single given delimiter. For example, "a|b|c" with '|' gives three
        /// items. An empty string gives one empty item, and a null string throws when ToString is
        /// called.
        /// </summary>
        private string[] Cadena_A_Array(string tcCadena, char tcDelimitador)
        {
            char[] vDelimitador = new char[] { '|' };
            vDelimitador[0] = tcDelimitador;
            return tcCadena.ToString().Split(vDelimitador);
        }

        #endregion

    }
}
