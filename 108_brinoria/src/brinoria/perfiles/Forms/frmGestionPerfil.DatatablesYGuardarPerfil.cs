/*
 * Builds the column layouts of the designer's in-memory DataTables, saves the current profile as
 * text to the `perfiles` table, and maintains the design surface. Guardar_Perfil first passes each
 * `_dtPerfil` row through Actualizar_Datatable_Detalle. It then serializes the detail table,
 * refreshes and serializes the header table, and joins both into one stored text. That text is
 * compared with the `_cXml_Perfil` snapshot to detect unsaved changes before any insert or update
 * is run. Incluir_Nuevo_Control and Incluir_Elemento_Lista_Tabulacion add controls and tab-order
 * entries through the shared `_clsElemento` and `_listElementos_Orden`. Limpiar_Perfil and
 * DisposeControls walk `this.Controls` backwards to dispose designer controls, and
 * InicializarPropiedades resets the scaling state afterwards.
 */
using Microsoft.VisualBasic.PowerPacks;
using brinoria.db;
using brinoria.@global;
using brinoria.formul;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        // createDataTables
        private void Crear_Datatables_Perfil()
        {
            // Perfil documentos
            Configurar_Datatable_Perfil();
            
            // Each Columns.Add throws DuplicateNameException when the name already exists in the
            // table, so Crear_Datatables_Perfil must run only once per form instance.
            Configurar_Datatable_Perfil_Cabecera();

            // Resoluciones disponibles
            _dtResoluciones.Columns.Add(new DataColumn("Ancho", System.Type.GetType("System.Int32")));
            _dtResoluciones.Columns.Add(new DataColumn("Alto", System.Type.GetType("System.Int32")));
            _dtResoluciones.Columns.Add(new DataColumn("Resolucion", System.Type.GetType("System.String")));

            // Usuarios asociados a un perfil
            _dtUsuarios.Columns.Add(new DataColumn("Perfil", System.Type.GetType("System.Int32")));
            _dtUsuarios.Columns.Add(new DataColumn("Usuario", System.Type.GetType("System.String")));
            _dtUsuarios.Columns.Add(new DataColumn("Nombre_user", System.Type.GetType("System.String")));
            _dtUsuarios.Columns.Add(new DataColumn("Cuenta_sage", System.Type.GetType("System.String")));
            _dtUsuarios.Columns.Add(new DataColumn("Predet", System.Type.GetType("System.Boolean")));
            _dtUsuarios.Columns.Add(new DataColumn("Tipodoc", System.Type.GetType("System.Int32")));

            // Datatable con los valores por defecto para controles del perfil en cuestión
            _dtValores_Defecto_Perfil.Columns.Add(new DataColumn("Clase", System.Type.GetType("System.String")));
            _dtValores_Defecto_Perfil.Columns.Add(new DataColumn("Propdoc", System.Type.GetType("System.String")));
            _dtValores_Defecto_Perfil.Columns.Add(new DataColumn("Clave", System.Type.GetType("System.String")));
            _dtValores_Defecto_Perfil.Columns.Add(new DataColumn("Nombre", System.Type.GetType("System.String")));
            _dtValores_Defecto_Perfil.Columns.Add(new DataColumn("Defecto", System.Type.GetType("System.String")));
            _dtValores_Defecto_Perfil.Columns.Add(new DataColumn("Definicion", System.Type.GetType("System.String")));
            _dtValores_Defecto_Perfil.Columns.Add(new DataColumn("Incluido", System.Type.GetType("System.Boolean")));

            // DataTable igual que el anterior pero no incluye configuración del perfil
            _dtClaves_Defecto.Columns.Add(new DataColumn("Clase", System.Type.GetType("System.String")));
            _dtClaves_Defecto.Columns.Add(new DataColumn("Propdoc", System.Type.GetType("System.String")));
            _dtClaves_Defecto.Columns.Add(new DataColumn("Clave", System.Type.GetType("System.String")));
            _dtClaves_Defecto.Columns.Add(new DataColumn("Definicion", System.Type.GetType("System.String")));
            _dtClaves_Defecto.Columns.Add(new DataColumn("Nombre", System.Type.GetType("System.String")));
            _dtClaves_Defecto.Columns.Add(new DataColumn("Inicial", System.Type.GetType("System.Boolean")));

            // Filtrar las propiedades a visualizar en la hoja de control de propiedades
            _dtFiltrar_Propiedades.Columns.Add(new DataColumn("Category", System.Type.GetType("System.String")));
            _dtFiltrar_Propiedades.Columns.Add(new DataColumn("Browsable", System.Type.GetType("System.Boolean")));
        }
        
        /// <summary>
        /// Column layout of the single-row profile header. Guardar_Perfil refreshes it from the
        /// detail text, serializes it with Datatable_2_Xml_String(..., false) and wraps it in
        /// CABECERA tags. Only the custom height and width are typed Int32; the scaling flags are
        /// stored as strings.
        /// </summary>
        private void Configurar_Datatable_Perfil_Cabecera()
        {
            _dtPerfil_C.Columns.Add(new DataColumn("Resolucion", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Personalizada_Alto", System.Type.GetType("System.Int32")));
            _dtPerfil_C.Columns.Add(new DataColumn("Personalizada_Ancho", System.Type.GetType("System.Int32")));
            _dtPerfil_C.Columns.Add(new DataColumn("Control", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("TipoFormulario", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Presentar_Orden", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Backcolor", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Display", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Tipo_Documento", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Documento_Habitual", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Defecto", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Escalable", System.Type.GetType("System.String")));
            _dtPerfil_C.Columns.Add(new DataColumn("Fuente_Escalable", System.Type.GetType("System.String")));
        }
        
        /// <summary>
        /// Column layout of the profile detail, one row per control on the designer. The serialized
        /// form of this table is what Guardar_Perfil stores in the `pantalla` column, so renaming
        /// or retyping a column changes the stored text.
        /// </summary>
        private void Configurar_Datatable_Perfil()
        {
            _dtPerfil.Columns.Add(new DataColumn("Clase", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Nombre_Objeto", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("TabIndex", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns.Add(new DataColumn("X", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns.Add(new DataColumn("Y", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns.Add(new DataColumn("Ancho", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns.Add(new DataColumn("Alto", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns.Add(new DataColumn("Tabulacion", System.Type.GetType("System.Boolean")));
            _dtPerfil.Columns.Add(new DataColumn("Tabulable", System.Type.GetType("System.Boolean")));
            _dtPerfil.Columns.Add(new DataColumn("Texto", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("BackColor", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("ForeColor", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Fuente", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Menu", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Orden_Menu", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns.Add(new DataColumn("Imagen", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Paginas", System.Type.GetType("System.Int32")));
            // DefaultValue is applied by NewRow, so rows created without an explicit Paginas start
            // at 0 instead of DBNull.
            _dtPerfil.Columns["Paginas"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("Padre", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Grid_Columnas", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns["Grid_Columnas"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("Tipo_Visual", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Defecto", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Filtrar", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Columnas", System.Type.GetType("System.String")));
            // Added through the name/type overload so the row can carry an Image object rather
            // than text.
            _dtPerfil.Columns.Add("Imagen_Defecto", typeof(System.Drawing.Image));
            _dtPerfil.Columns.Add(new DataColumn("Borde", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Alineacion", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Alineacion_Texto", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Estilo_Paginas", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Obligatorio", System.Type.GetType("System.Boolean")));
            // New rows start as not obligatory, so Limpiar_Perfil's "Obligatorio = false" filter
            // treats them as deletable unless the flag is set explicitly.
            _dtPerfil.Columns["Obligatorio"].DefaultValue = false;
            _dtPerfil.Columns.Add(new DataColumn("Alto_Filas", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns["Alto_Filas"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("Imagen_y_Texto", System.Type.GetType("System.Boolean")));
            _dtPerfil.Columns["Imagen_y_Texto"].DefaultValue = false;
            _dtPerfil.Columns.Add(new DataColumn("Articulo", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Propdoc", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Id_Perfil", System.Type.GetType("System.Int32")));
            // Id_Perfil and Tipodoc_Perfil default to 0 so rows added without profile identifiers
            // still hold a number.
            _dtPerfil.Columns["Id_Perfil"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("Tipodoc_Perfil", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns["Tipodoc_Perfil"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("Tooltip", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Tipo_Calculo", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("TeclaRapida", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("NombreListado", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("NombreMante", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("PosicionUnidades", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Separacion", System.Type.GetType("System.Int32")));
            _dtPerfil.Columns["Separacion"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("TipoScrollBars", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Zoom", System.Type.GetType("System.Boolean")));
            _dtPerfil.Columns["Zoom"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("Galeria", System.Type.GetType("System.Boolean")));
            _dtPerfil.Columns["Galeria"].DefaultValue = 0;
            _dtPerfil.Columns.Add(new DataColumn("Orientacion", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Nombre", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("InformacionContextual", System.Type.GetType("System.Boolean")));
            _dtPerfil.Columns["InformacionContextual"].DefaultValue = false;
            _dtPerfil.Columns.Add(new DataColumn("AplicarEstilos", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Visibilidad", System.Type.GetType("System.String")));
            _dtPerfil.Columns.Add(new DataColumn("Contorno", System.Type.GetType("System.String")));
            // OrdenZ is the only Int16 column in the table.
            _dtPerfil.Columns.Add(new DataColumn("OrdenZ", System.Type.GetType("System.Int16")));
            _dtPerfil.Columns["OrdenZ"].DefaultValue = 0; 

        }
        
        // end createDataTables

        private void Definir_Dimensiones_Defecto(string tcTipo)
        {
            // Dimensiones ewTabcontrol y ewImagen
            if (_clsElemento._Clase == "ewtabcontrol") {
                // A tab control starts at 500 wide by 200 high. The comparison is exact and
                // case-sensitive, so only the class text "ewtabcontrol" matches.
                _clsElemento._Alto = 200;
                _clsElemento._Ancho = 500;
            }

            // An image starts as a 250 by 250 square. Any other class keeps the size already in
            // `_clsElemento`.
            if (_clsElemento._Clase == "ewImagen") {
                _clsElemento._Alto = 250;
                _clsElemento._Ancho = 250;
            }

        }

        /// <summary>
        /// Joins the parts with '|'. For example, ("lib", "cls", "") gives "lib|cls", and ("lib",
        /// "cls", "dir") gives "lib|cls|dir". A null or whitespace-only folder is treated as
        /// absent.
        /// </summary>
        private string Devolver_Clase_Reflection(string tcLibreria, string tcClase, string tcCarpeta)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            if (string.IsNullOrWhiteSpace(tcCarpeta)) {
                builder.AppendFormat("{0}|{1}", tcLibreria, tcClase);
            }
            else {
                builder.AppendFormat("{0}|{1}|{2}", tcLibreria, tcClase, tcCarpeta);
            }

            return (builder.ToString());

        }

        // Guardar el perfil
        // Sólo acceder a este procedimiento si se dispone de licencia o si el módulo de gestión de perfiles se ha activado
        // en los parámetros globales de la empresa.
        private bool Guardar_Perfil(string tcTipo = "", string tcCodigo_Nuevo = "", string tcXml = "", bool tlControlar_Cambios = false)
        {

            // cXml holds the serialized detail, and cXml_Guardar holds the full text written to
            // `pantalla` and compared with `_cXml_Perfil`.
            string cXml = string.Empty,
                vcXml_Cabecera = string.Empty;
            string cComando = string.Empty,
                cXml_Guardar = string.Empty;

            // Passed to Cambiar_Estado_Perfil at the end. Every assignment in this method sets it
            // to 4.
            int nEstado = 4;
            int nCodigo_Nuevo = 0;
            bool lRetVal = false;
            // Stays true unless the unsaved-changes prompt was shown. Once false, this call skips
            // the database write.
            bool volver = true;
            bool lNuevo = true;

            // New and duplicate requests insert a row under tcCodigo_Nuevo; every other request
            // updates the row of `_Codigo`.
            lNuevo = (tcTipo == "Nuevo_Perfil" || _in("Duplicar_A_Albaran", "Duplicar_A_Pedido", "Duplicar_A_Factura", tcTipo));

            // Outside management mode, or while `_nEstado` is below 2, only new/duplicate requests
            // and Nuevo_Perfil_Actualizar_Datos continue. Anything else returns false without
            // saving.
            if (!_lGestion || _nEstado < 2) {
                if (!lNuevo && tcTipo != "Nuevo_Perfil_Actualizar_Datos") {
                    return false;
                }
            }

            // A profile flagged as erroneous is never saved. Only the combo-selection path gets
            // true back, so it is not blocked.
            if (_lError_Perfil) {
                _MessageBox("El perfil actual no es correcto.", "Control de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                if (tcTipo == "cmbPerfil_SelectedIndexChanged") {
                    return true;
                }
                else {
                    return false;
                }
            }

            // Cleared up front. Later branches set it again when validation fails or the user
            // declines to discard changes.
            _lCambios_Pendientes = false;

            if (lNuevo) {
                // tcCodigo_Nuevo must be numeric text for new or duplicate requests.
                // Convert.ToInt32 throws FormatException on its default empty string.
                nCodigo_Nuevo = Convert.ToInt32(tcCodigo_Nuevo);
            }
            else {
                nCodigo_Nuevo = _Codigo;
            }

            if (tcTipo == "Nuevo_Perfil") {

                // For a new profile, the caller's text is stored as given, and the header table is
                // refreshed from it instead of being rebuilt here.
                cXml = tcXml;
                cXml_Guardar = tcXml;

                // Actualizamos el DataTable _dtPerfil_C
                Actualizar_Datatable_Cabecera_Perfil(cXml_Guardar);

            }
            else {

                // Si no existe perfil actual no seguimos                 
                if (_Codigo == 0) { return true; }

                // AcceptChanges removes rows marked Deleted, such as those deleted by
                // Limpiar_Perfil's menu mode, so they are dropped before serialization.
                _dtPerfil.AcceptChanges();

                foreach (DataRow drPerfil in _dtPerfil.Rows) {
                    // Each row passes through Actualizar_Datatable_Detalle before serialization,
                    // so the saved text includes whatever that method writes back.
                    Actualizar_Datatable_Detalle("Guardar_Perfil", drPerfil);
                }

                cXml = Datatable_2_Xml_String(_dtPerfil, true);

                // The header is refreshed from the detail text first, so its serialization matches
                // the detail being saved.
                Actualizar_Datatable_Cabecera_Perfil(cXml);

                vcXml_Cabecera = Datatable_2_Xml_String(_dtPerfil_C, false);

                // Stored layout: a "<CABECERA>" line, the header text, a "</CABECERA>" line, then
                // the detail text, with Environment.NewLine after each of the first three parts.
                StringBuilder builder = new StringBuilder();
                builder.Append("<CABECERA>" + Environment.NewLine);
                builder.Append(vcXml_Cabecera + Environment.NewLine);
                builder.Append("</CABECERA>" + Environment.NewLine);
                builder.Append(cXml);
                cXml_Guardar = builder.ToString();

                // In change-control mode, the composed text is used either as a new baseline or
                // for comparison with the existing one. When it matches the baseline and no
                // modification flag is set, execution falls through and the profile is written as
                // usual.
                if (tlControlar_Cambios) {

                    // Asignamos el contenido del perfil seleccionado a la variable que verificará el guardado
                    if (tcTipo == "Cargar_Perfil" || tcTipo == "Nuevo_Perfil_Actualizar_Datos" ) { 
                        _cXml_Perfil = cXml_Guardar;
                        return true;
                    }

                    if (tcTipo != "Nuevo_Perfil_Actualizar_Datos") { 

                        // Any difference from the baseline triggers the prompt. For example,
                        // moving a control changes its X or Y in the detail, so the texts differ.
                        // `_lPerfil_Modificado` forces the prompt even when the texts match.
                        if (cXml_Guardar != _cXml_Perfil || _lPerfil_Modificado) { 

                            DialogResult dlgRespuesta = default(DialogResult);
                            string cMensaje = "Hay cambios pendientes de actualizar en el perfil actual . " + Environment.NewLine;
                            // State 3 adds a warning that an unsaved new profile will be deleted.
                            if (_nEstado == 3) {
                                cMensaje = cMensaje + "Al ser un perfil nuevo se borrará si no guarda los cambios." + Environment.NewLine;
                            }
                            
                            if (tcTipo == "Nuevo_Perfil_Cambios_Pendientes_cmdOpciones_MouseClick") {
                                cMensaje += "¿ Está seguro de continuar sin guardar los cambios ?";
                            }
                            else { 
                                cMensaje += "¿ Está seguro de salir del perfil actual sin guardar los cambios ?";
                            }
                            
                            // Button2 makes "No" the default answer, so pressing Enter keeps the
                            // changes pending.
                            dlgRespuesta = _MessageBox(cMensaje, "Gestión de perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            
                            // After the prompt, nothing is written in this call. "No" marks
                            // changes as pending and returns false. "Yes" discards them, deleting
                            // a state-3 profile or returning true for an existing one.
                            volver = false;
                            if (dlgRespuesta == DialogResult.No) {
                                _lCambios_Pendientes = true;                            
                            }
                            else {
                                _lCambios_Pendientes = false;
                                if (_nEstado == 3) {
                                    // The second argument is true only when the profile combo
                                    // shows non-blank text.
                                    Borrar_Perfil("Guardar_Perfil", !string.IsNullOrWhiteSpace(cmbPerfil.Text)); 
                                }
                                else {
                                    lRetVal = true;
                                }
                            }
                        }
                    }
                }
            }

            if (volver) {
              
                // The customer check applies only to `_Tipodoc` values below 10 other than 3, and
                // only when updating. For example, 1 is checked, while 3, 12 and any duplicate
                // request skip the check.
                if (_Tipodoc < 10 && _Tipodoc != 3 && !lNuevo && tcTipo != "Nuevo_Perfil_Actualizar_Datos") {

                    // Comprobar claves cliente
                    Control oControl = Devolver_Control_Del_Perfil("txtCliente");
                    // txtCliente is tried first, and txtClienteDocVen is used as the fallback.
                    if (oControl == null) {
                        oControl = Devolver_Control_Del_Perfil("txtClienteDocVen");
                    }

                    if (oControl == null) {
                        DataRow[] adrPerfils = _dtValores_Defecto_Perfil.Select("Clase = 'txtCliente'");
                        // With neither control present, a non-blank default for txtCliente is
                        // required. Otherwise the save is refused, changes stay pending, and the
                        // final state change is skipped.
                        if (adrPerfils.Count() == 0 || string.IsNullOrWhiteSpace(adrPerfils[0]["Defecto"].ToString())) {
                            _MessageBox("No ha incluido ningún control para introducir el código de cliente ni ha definido valor por defecto para el cliente." + Environment.NewLine + "Debe indicar uno de ellos para que el perfil sea válido", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            nEstado = 4;
                            _lCambios_Pendientes = true;
                            return false;
                        }
                    }
                }

                // The style id is 0 by default and 1 when `_lSage50` is set. A selected entry in
                // listBoxEstilos overrides both with the id looked up for that style name.
                int n_Estilo = 0;
                if (_lSage50) {
                    n_Estilo = 1;
                }

                if (listBoxEstilos.SelectedItem != null) {
                    string cEstilo = listBoxEstilos.SelectedItem.ToString().Trim();
                    n_Estilo = Convert.ToInt32(DB.SQLValor("estilos", "nombre", cEstilo, "id", "comunes"));
                }

                if (lNuevo) {
                    // insertar nuevo perfil
                    cComando = "insert into " + DB.SQLDatabase("comunes", "perfiles") + " (tipodoc, codigo, nombre, pantalla, resolucion, estilo) ";
                    // The command text lists tipodoc, codigo, nombre, pantalla, resolucion and
                    // estilo, with the values in the same order.
                    cComando += "values ( " + DB.SQLString(_Tipodoc, 0, ' ', false) + ", " + Convert.ToString(nCodigo_Nuevo) + ", " + DB.SQLString(_cNombre, 0, ' ', false) + ", " + DB.SQLString(cXml_Guardar, 0, ' ', false) + "," + DB.SQLString(_cResolucion.Trim(), 0, ' ', false) + "," + DB.SQLString(n_Estilo, 0, ' ', false) + ") ";
                }
                else {
                    if (DB.SQLExisteCampo("comunes", "perfiles", "com_estado")) {
                        // This update runs only when the com_estado column is present, before the
                        // main update. It moves rows of this codigo and tipodoc from com_estado 1
                        // to 2 and stamps com_fecha with the current time.
                        cComando = "update " + DB.SQLDatabase("comunes", "perfiles") + " set com_estado = 2, com_fecha = " + DB.SQLString(DateTime.Now, 0, ' ', false) + " where codigo = " + DB.SQLString(_Codigo, 0, ' ', false) + " and tipodoc = " + DB.SQLString(_Tipodoc, 0, ' ', false) + " and com_estado = 1 ";
                        DB.SQLExec(cComando);
                    }
                    // The update is keyed by codigo and tipodoc using `_Codigo`, and it replaces
                    // the name, stored text, resolution and style.
                    cComando = "update " + DB.SQLDatabase("comunes", "perfiles") + " set nombre = " + DB.SQLString(_cNombre, 0, ' ', false) + ", pantalla =  " + DB.SQLString(cXml_Guardar, 0, ' ', false) + ", resolucion = " + DB.SQLString(_cResolucion.Trim(), 0, ' ', false) + ", estilo = " + DB.SQLString(n_Estilo, 0, ' ', false) + " where codigo = " + DB.SQLString(_Codigo, 0, ' ', false) + " and tipodoc = " + DB.SQLString(_Tipodoc, 0, ' ', false);
                }

                // The command's result becomes the method's return value. Pending changes are
                // cleared whether it succeeds or not.
                lRetVal = DB.SQLExec(cComando);
                _lCambios_Pendientes = false;

                if (!lRetVal) {

                    _MessageBox("Se ha producido un error al actualizar el perfil.", "Gestión de perfiles", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    // On failure the user sees a message, the baseline and modification flags are
                    // left as they were, and state 4 is still applied below.
                    nEstado = 4;

                }
                else {

                    // Este bloque evita que al crear un nuevo perfil 
                    // en el caso de que no se disponga de perfiles ya creados para ese tipo de documento
                    // no se le asocie un perfil a ningún usuario                    
                    if (tcTipo == "Nuevo_Perfil" && _dtUsuarios.Rows.Count == 0) {

                        // Crearlo sin actualizar sus propiedades de defecto - usuarios
                        UsuariosPerfil vcClase_Usuarios_Perfil = new UsuariosPerfil();
                        // The new profile is registered for the document type and code, then
                        // `_dtUsuarios` is reloaded for the current `wc_usuario` value and the new
                        // code.
                        vcClase_Usuarios_Perfil.NuevoPerfil(_Tipodoc, nCodigo_Nuevo);
                        Consultar_Usuarios_Perfil("Guardar_Perfil", ref _dtUsuarios, Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")), nCodigo_Nuevo);

                    }
                    else {

                        if (_dtUsuarios.Rows.Count > 0 || tcTipo != "Nuevo_Perfil") {

                            DataTable dtUsuariosF5_Guardar = new DataTable();

                            // For new or duplicate profiles, the "before" table is an empty Clone
                            // of `_dtUsuarios`, with the same columns and no rows. Otherwise it is
                            // reloaded with the stored users.
                            if (tcTipo == "Nuevo_Perfil" || _in("Duplicar_A_Albaran", "Duplicar_A_Pedido", "Duplicar_A_Factura", tcTipo)) {
                                dtUsuariosF5_Guardar = _dtUsuarios.Clone();
                            }
                            else {
                                Consultar_Usuarios_Perfil("Guardar_Perfil", ref dtUsuariosF5_Guardar);
                            }

                            // UsuariosPerfil receives the "before" table and the edited
                            // `_dtUsuarios`. `_dtUsuarios` is reloaded immediately afterwards so
                            // it reflects what was stored.
                            UsuariosPerfil vcClase_Usuarios_Perfil = new UsuariosPerfil("Guardar_Perfil", dtUsuariosF5_Guardar, _dtUsuarios, _Tipodoc, nCodigo_Nuevo);
                            Consultar_Usuarios_Perfil("Guardar_Perfil", ref _dtUsuarios);
                            dtUsuariosF5_Guardar = null;

                        }
                    }
                    // Only a save from cmdGuardar_Click with a renamed profile refreshes the
                    // combo. `_cEstado` is set only for the duration of that refresh.
                    if (tcTipo == "cmdGuardar_Click"  && _lNombre_Modificado) {
                        _cEstado = "cmdGuardar_Click";
                        cmbPerfil._Refrescar_Perfiles("cmdGuardar_Click", _Codigo);
                        _cEstado = "";
                    }

                    // The saved text becomes the new baseline and the flags are cleared, so the
                    // next comparison reports no changes.
                    _cXml_Perfil = cXml_Guardar;
                    _lPerfil_Modificado = false;
                    _lNombre_Modificado = false;                

                }

            }

            // The state change is skipped for Nuevo_Perfil and while changes remain pending.
            if (tcTipo != "Nuevo_Perfil") {
                if (!_lCambios_Pendientes) {
                    Cambiar_Estado_Perfil(nEstado, false);
                }
            }

            // True after a successful write, after "Yes" on an existing profile, or on the early
            // returns above. False on refusal, on a failed write, or when changes remain pending.
            return lRetVal;

        }
        
        // incluir_elemento_lista_tabulacion
        private void Incluir_Elemento_Lista_Tabulacion(string tcTipo, string tcNombre_Objeto, string tcClase, string tcNombre, bool tlObligatorio = false)
        {
            // A blank display name falls back to Devolver_Descripcion_Clase for the class.
            string vcNombre = tcNombre;

            if (string.IsNullOrWhiteSpace(tcNombre)) {
                vcNombre = Devolver_Descripcion_Clase(tcClase);
            }

            // Entries are appended at the end of the tab order, so the list order is the order in
            // which controls were added.
            _listElementos_Orden.Add(new KEY_elementos(vcNombre, tcClase, tcNombre_Objeto, 0, 0, tlObligatorio));
            // During a profile load the list box is not rebound. Otherwise DataSource is reset to
            // null and back, because a List<T> raises no change notifications, and the new last
            // entry is selected.
            if (!_lCargando_Perfil) {
                listBoxOrden.DataSource = null;
                listBoxOrden.DataSource = _listElementos_Orden;
                listBoxOrden.Refresh();
                listBoxOrden.SetSelected(_listElementos_Orden.Count - 1, true);
            }
        }

        // Incluir nuevo control en el formulario
        private void Incluir_Nuevo_Control(string tcTipo, string tcNombre, string tcNombre_Clase, int tnLeft = 0, int tnTop = 0)
        {
            string cNombre = string.Empty;

            // Preparar_Clase fills the shared `_clsElemento` that Nuevo_Control reads, so it must
            // run first.
            Preparar_Clase(tcTipo, tcNombre, tcNombre_Clase, "", "", "");

            // The position is overridden only when either coordinate is positive. For example, (0,
            // 40) sets Left 0 and Top 40, while (0, 0) keeps the prepared position.
            if (tnLeft > 0 || tnTop > 0) {
                _clsElemento._Left = tnLeft;
                _clsElemento._Top = tnTop;
            }

            Nuevo_Control(tcTipo, "", "", null);

            // A new tab control immediately gets a page through Nueva_Pagina_TabControl, using its
            // trimmed object name.
            if (_clsElemento._Clase == "ewtabcontrol") {
                cNombre = _clsElemento._Nombre_Objeto.Trim();
                Nueva_Pagina_TabControl(tcTipo, cNombre, 1, 2);
            }

            List<string> al_Clases_Articulos = new List<string>() { "txtFamilia", "txtSubFamilia", "txtMarca", "txtCaracteristica", "txtClasificacion" };

            // Adding any of these five classes also adds txtArticulo and btInicializar_Filtros.
            // Each is checked on its own, so neither is duplicated.
            if (al_Clases_Articulos.Contains(_clsElemento._Clase)) {
                if (!Existe_Control_En_Perfil("Incluir_Nuevo_Control", "txtArticulo")) {
                    Nuevo_Control_A_Partir_De_Una_Clase("Incluir_Nuevo_Control", "txtArticulo");
                }
                if (!Existe_Control_En_Perfil("Incluir_Nuevo_Control", "btInicializar_Filtros")) {
                    Nuevo_Control_A_Partir_De_Una_Clase("Incluir_Nuevo_Control", "btInicializar_Filtros");
                }
            }

        }
 
        // limpiar_perfil
        private bool Limpiar_Perfil(string tcTipo = "")
        {
            // Index of the last control. The loop below walks from here down to 0.
            int n_Control = this.Controls.Count - 1;
            int i = n_Control;
            string cNombre = String.Empty;
            bool tlDefinir_Menu = false;

            // Definir_Menu_Formulario removes only non-obligatory controls, after confirmation.
            // Other values clear all rows. "Clean" is the second pass, which skips the table and
            // list work.
            tlDefinir_Menu = tcTipo == "Definir_Menu_Formulario";

            if (tlDefinir_Menu) {
                // Answering "No" returns false with nothing changed.
                if (_MessageBox("¿ Está seguro que desea borrar todos los controles del perfil '" + cmbPerfil.Text.Trim() + "' ? ", "Gestión de perfiles", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) {
                    return false;
                }
                // Set here and reset to false by InicializarPropiedades at the end. The copy and
                // cut references are dropped so they cannot point at disposed controls.
                _lBorrar_Controles = true;
                _oControl_Copiar = null;
                _oControl_Cortar = null;

                Pasar_Controles_Obligatorios_Al_Formulario("Limpiar_Perfil", "");

                // Select returns an array detached from Rows, so deleting inside the loop is
                // allowed. Delete only marks existing rows, which Guardar_Perfil's AcceptChanges
                // later removes.
                DataRow[] aDrFiltrado = _dtPerfil.Select("Obligatorio = false");
                if (aDrFiltrado.Count() > 0) {
                    foreach (DataRow drFilas in aDrFiltrado) {
                        if (Convert.ToBoolean(drFilas["Tabulacion"])) {
                            Eliminar_Elemento_Lista_Tabulacion("Borrar_Control", Convert.ToString(drFilas["Nombre_Objeto"]));
                        }
                        drFilas.Delete();
                    }
                }
                aDrFiltrado = null;
            }
            else {
                if (tcTipo != "Clean") {
                    // Outside menu mode the grid background returns to `_cBackColor` and every
                    // detail row is cleared.
                    rsRejilla.BackColor = Html_To_Color(_cBackColor);
                    _dtPerfil.Clear();
                }
            }

            if (tcTipo != "Clean") {
                // The tab-order list is rebound on the first pass only, never in the "Clean" pass.
                Reasignar_DataSource_listBoxOrden("Limpiar_Perfil", tlDefinir_Menu);
            }

            i = n_Control;
            //  Recorremos hasta 0 debido a que los últimos controles creados son los primeros del formulario y el array borra mal
            for (i = n_Control; i >= 0; i += -1) {

                // Disposing a control removes it from Controls, which shifts the indices above it.
                // Counting down keeps the indices still to visit valid.
                cNombre = this.Controls[i].Name;

                // Controls for which Objeto_Propio_Gestion_Perfil returns true are always kept. In
                // menu mode only those Podemos_Borrar_Control allows are removed.
                if (!Objeto_Propio_Gestion_Perfil(cNombre)) {
                    // eliminar el control de la selección si es que lo está
                    if (!tlDefinir_Menu || Podemos_Borrar_Control(cNombre)) {
                        // Selected controls lose their frame and leave
                        // `_Lista_Controles_Seleccionados` before disposal, so the list does not
                        // keep disposed controls.
                        if (Control_Seleccionado(this.Controls[i], "")) {
                            _Dibujar_ControlSeleccionado_Sin_MarcoSeleccion(this.Controls[i]);
                            if (_Lista_Controles_Seleccionados.Contains(this.Controls[i])) {
                                _Lista_Controles_Seleccionados.Remove(this.Controls[i]);
                            }
                        }
                        // `_oGridArt` is cleared when its grid is disposed outside purchases mode.
                        if (!_lCompras && this.Controls[i] is brinoria.docsven.UserControls.gridArtDocVenta) {
                            _oGridArt = null;
                        }
                        this.Controls[i].Dispose();
                    }
                }

            }
            // Repetimos la condición porque puede que al usar el array me borre mal los controles
            if (this.Controls.Count > 2 && tcTipo != "Clean" && !tlDefinir_Menu) {
                // A single extra pass runs when more than two controls remain. "Clean" cannot
                // trigger another pass, so the recursion is one level deep.
                Limpiar_Perfil("Clean");
            }

            // Add-on column definitions are cleared on every pass.
            if (_dtAddonsColumnas.Rows.Count > 0) {
                _dtAddonsColumnas.Clear();
            }

            InicializarPropiedades();

            if (!tlDefinir_Menu) {
                // Menu mode keeps the current state; every other path sets state 1.
                Cambiar_Estado_Perfil(1, false);
            }

            return true;

        }
 
        // Método para eliminar todos los controles de la página principal
        private void DisposeControls()
        {
            // Same backwards walk as Limpiar_Perfil. Each removed control is taken out of Controls
            // explicitly, then disposed, with no selection, tab-order or table bookkeeping.
            int n_Control = this.Controls.Count - 1;
            int i = n_Control;
            string cNombre = String.Empty;

            for (i = n_Control; i >= 0; i += -1) {

                cNombre = this.Controls[i].Name;

                if (!Objeto_Propio_Gestion_Perfil(cNombre)) {
                    Control oControl = this.Controls[i];
                    this.Controls.Remove(oControl);
                    oControl.Dispose();
                    oControl = null;
                }

            }

        }
        /// <summary>
        /// Resets scaling for a fresh layout: scale factors return to 1, flags to false, pixel
        /// counters to 0, the restore location to (1, 1) and `_lEventResize` to true. It also
        /// clears the `_lBorrar_Controles` flag that Limpiar_Perfil sets.
        /// </summary>
        private void InicializarPropiedades()
        {
            _lEscalable = false;
            _lFuente_Escalable = false;
            _lEscalable_Defecto = false;
            _lEscalable_DefectoS50 = false;
            _flScaleWidth = 1;
            _flScaleHeight = 1;
            _flScaleFont = 1;
            _nResizePixels = 0;
            _lScaleResizeBegin = false;
            _lMinimized = false;
            _lRestoreSize = false;
            _locationRestoreSize = new Point(1, 1);
            _lEventResize = true;
            _nHightOffsetStocks = 0;
            _lBorrar_Controles = false;
        }
    }
}
