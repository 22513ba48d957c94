/*
 * Manages a stored annual-report record (a Word template path, an output path, a report type, a
 * territory and an XML list of coded formulas) and fills a Word copy of the template with computed
 * values. On the export path, ValidacionesPrevias copies the template to the destination.
 * ExportarFichero then opens that copy and replaces each variable's bracketed code with the value
 * from EvaluarVariable. Evaluation runs through LeerFormula, DevolverResultado, EvaluarFormula and
 * ObtenerSaldo, which share the cached ledger tables _dtActual and _dtAnterior and the depth
 * counter _nNivelRecursivo. Exportar copies the record's database row into other company groups
 * that share the current group's parent code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using brinoria.@global;
using brinoria.functions;
using brinoria.listados.Clases;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

using Application = Microsoft.Office.Interop.Word.Application;
using Document = Microsoft.Office.Interop.Word.Document;
using System.Xml;
using System.Text.RegularExpressions;
using System.Drawing;
using brinoria.formul.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase de entidad para el mantenimiento Memoria
    /// </summary>
    public class Memoria : ewMante
    {
        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public Memoria()
        {
            // Carga de propiedades básicas
            _CargaPropiedades();
        }

        /// <summary>
        /// Constructor con parámetros
        /// </summary>
        /// <param name="tcCodigo">Código de la memoria a editar</param>
        public Memoria(string tcCodigo)
        {
            // Carga de propiedades básicas
            _CargaPropiedades();

            // Asigno el código recibido a la propiedad _Codigo
            _Codigo = tcCodigo;
        }

        /// <summary>
        /// Carga de las propiedades del mantenimiento
        /// </summary>
        private void _CargaPropiedades()
        {
            // De momento la indicación stand pie de form solo contempla el método Todos
            _lTodos = true;

            // Carga de propiedades básicas
            _Clave = "CODIGO";
            // These settings point the base maintenance class at table MEM_NPC in the COMUNES
            // database, keyed by CODIGO. CODIGO is also the column Exportar matches on in other
            // groups.
            _DataBase = "COMUNES";
            _Tabla = "MEM_NPC";
            _TituloMantenimiento = "Mantenimiento de la memoria";
            _TituloCabecera = "Memoria";
            _TituloMenu = "Memoria";
            _Pantalla = "MEM_NPC";

            _FormManteBaseType = typeof(Forms.frmMemoria);

            // Every construction runs the three UPDATE statements below. Each one fills an empty
            // FICHERO on base records (REGBASE50 = 1) with a default template under the server's
            // REPORTS folder, chosen by T_INFORME 1, 2 or 3. Records with a non-empty FICHERO or
            // another report type are left alone.
            string lcFichero = string.Empty;

            // Si el campo Fichero viene vacio en los registros de sistema relleno una ruta por defecto
            lcFichero = Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString(), "REPORTS\\Memoria normal.DOCX");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("COMUNES", "MEM_NPC") + " SET FICHERO = " + DB.SQLString(lcFichero) + " WHERE REGBASE50 = 1 AND T_INFORME = 1 AND FICHERO = '' ");

            lcFichero = Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString(), "REPORTS\\Memoria abreviada.DOCX");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("COMUNES", "MEM_NPC") + " SET FICHERO = " + DB.SQLString(lcFichero) + " WHERE REGBASE50 = 1 AND T_INFORME = 2 AND FICHERO = '' ");

            lcFichero = Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString(), "REPORTS\\Memoria PYME.docx");
            DB.SQLExec(" UPDATE " + DB.SQLDatabase("COMUNES", "MEM_NPC") + " SET FICHERO = " + DB.SQLString(lcFichero) + " WHERE REGBASE50 = 1 AND T_INFORME = 3 AND FICHERO = '' ");

        }


        /// <summary>
        /// Propiedad _Fichero_Original que apunta al campo FICHERO
        /// </summary>
        [FieldName("FICHERO")]
        public string _Fichero_Original
        {
            // ValidacionesPrevias writes back an upper-cased path with .DOCX appended when the
            // stored path ends in neither .DOC nor .DOCX. Otherwise the stored value stays as
            // entered.
            get { return Convert.ToString(_Campo(GetFieldName("_Fichero_Original"))); }
            set { _Campo(GetFieldName("_Fichero_Original"), value); }
        }

        /// <summary>
        /// Propiedad _Fichero_Destino que apunta al campo FICHEROD
        /// </summary>
        [FieldName("FICHEROD")]
        public string _Fichero_Destino
        {
            // The same extension rule applies here. This is the path ExportarFichero opens, fills
            // and saves.
            get { return Convert.ToString(_Campo(GetFieldName("_Fichero_Destino"))); }
            set { _Campo(GetFieldName("_Fichero_Destino"), value); }
        }

        /// <summary>
        /// Propiedad _Tipo_Informe que apunta al campo T_INFORME
        /// </summary>
        [FieldName("T_INFORME")]
        public int _Tipo_Informe
        {
            // Values 1, 2 and 3 pick the default template in _CargaPropiedades. Any value other
            // than 1 makes ExportarFichero clear leftover numeric tags.
            get { return Convert.ToInt32(_Campo(GetFieldName("_Tipo_Informe"))); }
            set { _Campo(GetFieldName("_Tipo_Informe"), value); }
        }

        /// <summary>
        /// Propiedad _Territorio que apunta al campo TERRITORIO
        /// </summary>
        [FieldName("TERRITORIO")]
        public int _Territorio
        {
            get { return Convert.ToInt32(_Campo(GetFieldName("_Territorio"))); }
            set { _Campo(GetFieldName("_Territorio"), value); }
        }

        /// <summary>
        /// Propiedad _Variables que apunta al campo VARIABLES
        /// </summary>
        [FieldName("VARIABLES")]
        public string _Variables
        {
            get 
            {
                // Reading this property has a side effect: it discards _Formulacion and rebuilds
                // it from the stored XML, so unsaved edits to the list are lost on every read. An
                // empty field leaves the list empty.
                string lcVariable = Convert.ToString(_Campo(GetFieldName("_Variables")));
                _Formulacion = new List<Formulacion>();

                XmlDocument loXml = new XmlDocument();
                if (!string.IsNullOrEmpty(lcVariable))
                {
                    loXml.LoadXml(lcVariable.ToString());
                    foreach (XmlNode loNodo in loXml.SelectNodes("//_curvar"))
                    {
                        // A _curvar node is added only when it has content and both codigo and
                        // nombre hold a text child; other nodes are skipped. Example:
                        // <_curvar><codigo>A1</codigo><nombre>100</nombre></_curvar> becomes
                        // Formulacion("A1", "100").
                        if (loNodo.LastChild != null && loNodo["codigo"].LastChild != null && loNodo["nombre"].LastChild != null)
                        {
                            _Formulacion.Add(new Formulacion(loNodo["codigo"].LastChild.Value, loNodo["nombre"].LastChild.Value));
                        }
                    }
                }
                return lcVariable;
            }
            // The setter only stores the text; _Formulacion is rebuilt the next time the getter is
            // read.
            set { _Campo(GetFieldName("_Variables"), value); }
        }

        /// <summary>
        /// Lista de variables
        /// </summary>
        public List<Formulacion> _Formulacion { get; set; } = new List<Formulacion>();

        /// <summary>
        /// Propiedad _Canarias
        /// </summary>
        public bool _Canarias
        {
            // True only when _Territorio is 5. Setting false writes 0, not the previous value, so
            // any other territory code is overwritten.
            get { return (_Territorio == 5); }
            set
            {
                if (value)
                {
                    _Territorio = 5;
                }
                else
                {
                    _Territorio = 0;
                }
            }
        }

        /// <summary>
        /// EsUnRegistroNormal 
        /// </summary>
        /// <returns></returns>
        public bool EsUnRegistroNormal(bool tlGenerarMensajeError = false)
        {
            bool llDevolver = false;

            // The result is the inverse of EsUnRegistroDeSistema: base records are not normal.
            llDevolver = EsUnRegistroDeSistema();
            if (llDevolver && tlGenerarMensajeError)
            {
                // With tlGenerarMensajeError, a base record also sets the editing state and error
                // text and calls CancelarForm before false is returned. Without the flag, nothing
                // on the record changes.
                _Estado = _EstadosMantenimiento.EditandoRegistro;
                _Error_Message = "Esta operación no está permitida ya que este registro está definido como plantilla base.";
                CancelarForm();
            }

            return (!llDevolver);
        }

        /// <summary>
        /// EsUnRegistroDeSistema 
        /// </summary>
        /// <returns></returns>
        public bool EsUnRegistroDeSistema()
        {
            bool llDevolver = false;

            // Uses the pending (_NewVal) value of REGBASE50. A record without that field counts as
            // normal.
            if (_lisCampos.ContainsKey("REGBASE50"))
            {
                llDevolver = Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
            }

            return llDevolver;
        }

        /// <summary>
        /// Validaciones previas a la exportación de la memoria
        /// </summary>
        protected internal bool ValidacionesPrevias()
        {
            // Both paths are trimmed and upper-cased, so the later origin/destination equality
            // test ignores case and surrounding spaces.
            string lcFicheroOrigen = _Fichero_Original.Trim().ToUpper();
            string lcFicheroDestino = _Fichero_Destino.Trim().ToUpper();
            string lcDirectorio = string.Empty;

            // Comprueba que en el registro están definidos los campos obligatorios
            if (string.IsNullOrWhiteSpace(lcFicheroOrigen))
            {
                _Error_Message = "No se ha definido el fichero de origen de la memoria.";
                return false;
            }
            if (string.IsNullOrWhiteSpace(lcFicheroDestino))
            {
                _Error_Message = "No se ha definido el fichero de destino de la memoria.";
                return false;
            }

            // Comprueba si el path del documento indica extensión. Si no incluye extensión se la añade ya que en caso contrario no podría guardar con formato docx
            if (lcFicheroOrigen.Length > 4 && lcFicheroOrigen.Substring(lcFicheroOrigen.Length - 5) != ".DOCX")
            {
                // A path already ending in .DOCX or .DOC is kept. Any other ending gets .DOCX
                // appended, and the upper-cased path is written back. Example: 'c:\mem\base'
                // becomes 'C:\MEM\BASE.DOCX'. Paths of four characters or fewer are never changed.
                if (lcFicheroOrigen.Length > 3 && lcFicheroOrigen.Substring(lcFicheroOrigen.Length - 4) != ".DOC")
                {
                    lcFicheroOrigen += ".DOCX";
                    _Fichero_Original = lcFicheroOrigen;
                }
            }
            // The same extension rule applies to the destination, so ExportarFichero opens a .DOCX
            // path when no extension was typed.
            if (lcFicheroDestino.Length > 4 && lcFicheroDestino.Substring(lcFicheroDestino.Length - 5) != ".DOCX")
            {
                if (lcFicheroDestino.Length > 3 && lcFicheroDestino.Substring(lcFicheroDestino.Length - 4) != ".DOC")
                {
                    lcFicheroDestino += ".DOCX";
                    _Fichero_Destino = lcFicheroDestino;
                }
            }

            // Comprueba que el fichero existe en la ruta de origen y no es el mismo en destino
            if (!File.Exists(lcFicheroOrigen))
            {
                _Error_Message = "No se ha encontrado el fichero de origen de la memoria.";
                return false;
            }
            // Compares the normalised strings, so the same file typed in a different case, or once
            // without its extension, is still caught.
            if (lcFicheroDestino == lcFicheroOrigen)
            {
                _Error_Message = "El documento de origen y el de destino no pueden ser el mismo.";
                return false;
            }

            // Comprueba destino válido. Si el fichero de destino no existe, lo crea. Si ya existe pregunta si desea reemplazar
            try
            {
                // Missing destination folders are created first, so the copy does not fail for
                // lack of a directory.
                lcDirectorio = Path.GetDirectoryName(lcFicheroDestino);
                if (!Directory.Exists(lcDirectorio))
                {
                    Directory.CreateDirectory(lcDirectorio);
                }

                // A new destination receives a fresh copy of the template. An existing one is
                // overwritten only on Yes; No is the default button. On No the existing file is
                // kept and validation still succeeds, so the export works on that earlier file.
                if (!File.Exists(lcFicheroDestino))
                {
                    File.Copy(lcFicheroOrigen, lcFicheroDestino);
                }
                else if (DialogResult.Yes == FUNCTIONS._MessageBox("El fichero de destino ya existe. ¿ Desea reemplazarlo ? ", MessageBoxButtons.YesNo,
                                                                    MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No, true))
                {
                    File.Copy(lcFicheroOrigen, lcFicheroDestino, true);
                }
            }
            catch (Exception ex)
            {
                // A failure while creating the folder, copying or asking is reported with the
                // exception text and stops the export.
                _Error_Message = "No se ha podido crear el fichero de destino." + Environment.NewLine + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Método que se ejecuta por el funcionamiento de la pagina Extras/Exportar. En la propiedad _Información se mostrará un mensaje indicando el fin del proceso
        /// </summary>
        public void Exportar()
        {
            // Obtiene los grupos de empresa que comparten el código de agrupación del grupo actual
            string lcGrupoempActual = brinoria.db.DB.DbComunes.Trim().Substring(4, 4);
            // The current group code is the four characters starting at index 4 of the shared
            // database name. The parent code obtained from it selects the sibling groups below.
            string lcCodPripal = GrupoempTools._Obtener_CodGrupoPripal(lcGrupoempActual);
            DataTable loTablaGrupos = new DataTable();
            DataTable loTablaResultadosSelect = new DataTable();

            // Each sibling starts with Sel = 0, so nothing is preselected. The current group is
            // excluded, so its own record is never deleted by the copy below.
            brinoria.db.DB.SQLExec(" SELECT cast(0 as bit) as Sel, codigo, nombre " +
                                  " FROM " + brinoria.db.DB.SQLDatabase("ZALLAVIASYS", "gruposemp") +
                                  " WHERE codpripal = " + brinoria.db.DB.SQLString(lcCodPripal) + // codpripal sea el mismo que el nuestro
                                  "   AND codigo != " + brinoria.db.DB.SQLString(lcGrupoempActual) // no queremos que salga nuestra empresa
                                  , ref loTablaGrupos);

            // Pasamos la tabla al datatable a mostrar
            if (loTablaGrupos != null && loTablaGrupos.Rows.Count > 0)
            {
                // Reached only when at least one sibling group exists; otherwise Exportar returns
                // without any dialog or message. The form allows multiple selection, offers a
                // select-all box and ticks the Sel column.
                Seleccionar loForm = new Seleccionar();
                loForm._Boto_Aceptar = true;
                loForm.MinimumSize = new Size(400, 250);
                loForm.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
                loForm._Ajustar_Alto_A_Registros = true;
                loForm._HeightMin = 250;
                loForm._Texto_Cancelar = "&Salir";
                loForm._Redimensionable = false;
                loForm._MultipleSeleccion = true;
                loForm._Titulo = "Grupos de empresa";
                loForm._Texto_Aceptar = "&Aceptar";
                loForm._DataTable = loTablaGrupos;
                loForm._MostrarCheckTodos = true;
                loForm._CampoSeleccion = "Sel";
                loForm._Info = "Este proceso creará una nueva memoria con las mismas características que la memoria original en los grupos seleccionados";
                // The after-load handler leaves only Sel editable.
                loForm._AfterLoadEvent += LoFormSeleccionar__AfterLoadEvent;
                loForm._ShowDialog();

                // Cancelling or closing the form leaves every database unchanged.
                if (loForm.DialogResult == DialogResult.OK)
                {
                    // Comprobamos que los grupos seleccionados no contengan ya una memoria con el mismo CODIGO. Esto lo tenemos que hacer antes del proceso porque al final ya no sabriamos que grupo ya contenia una.
                    string lcGruposConMemoriaConMismoCodigo = string.Empty;
                    string lcComa = string.Empty;
                    bool llContinuarProceso = true;

                    // This check runs over all selected groups before any delete, so the warning
                    // can list every group whose record would be replaced.
                    foreach (DataRow loRowComprobacion in loForm._DataTable.Rows)
                    {
                        if (Convert.ToBoolean(loRowComprobacion["Sel"]))
                        {
                            // Each group's shared database is addressed as [COMU<code>].dbo, and
                            // the record is matched by the current _Codigo.
                            brinoria.db.DB.SQLExec(" SELECT CODIGO " +
                                                  " FROM [COMU" + Convert.ToString(loRowComprobacion["codigo"]) + "].dbo.MEM_NPC " +
                                                  " WHERE CODIGO = " + brinoria.db.DB.SQLString(_Codigo),
                                                  ref loTablaResultadosSelect);

                            // Matching codes are joined with ', ' after the first, so groups 0002
                            // and 0005 give '0002, 0005'.
                            if (loTablaResultadosSelect.Rows.Count > 0)
                            {
                                lcGruposConMemoriaConMismoCodigo += lcComa + Convert.ToString(loRowComprobacion["codigo"]).TrimEnd();
                                if (string.IsNullOrWhiteSpace(lcComa))
                                {
                                    lcComa = ", ";
                                }
                            }
                        }
                    }

                    // Comprueba si hay grupos donde ya haya una memoria con mismo código. Pregunta si desea continuar con el proceso
                    if (!string.IsNullOrWhiteSpace(lcGruposConMemoriaConMismoCodigo))
                    {
                        // Answering No, the default button, cancels the whole copy. Yes replaces
                        // the existing records.
                        if (DialogResult.No == FUNCTIONS._MessageBox("Se ha detectado que la memoria ya existe en los siguientes grupos: " + lcGruposConMemoriaConMismoCodigo +
                                                                     Environment.NewLine + Environment.NewLine +
                                                                     "Si continua con el proceso se reemplazará la memoria en los grupos de empresa seleccionados. " +
                                                                     "¿ Desea continuar ? ", MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
                                                                     MessageBoxDefaultButton.Button2, DialogResult.No, true))
                        {
                            llContinuarProceso = false;
                        }
                    }

                    if (llContinuarProceso)
                    {
                        // El usuario ha apretado el "Aceptar" del form de la seleccion, por lo tanto iteramos primero los grupos seleccionados
                        string lcSqlDelete = string.Empty;
                        string lcSqlInsert = string.Empty;
                        // Each selected group loses any record with this code and receives a copy
                        // read back from the current shared table. Unsaved edits on this instance
                        // are therefore not copied. Only CODIGO, NOMBRE, VARIABLES, regbase50,
                        // t_informe and TERRITORIO are inserted, so FICHERO and FICHEROD are not
                        // carried over.
                        foreach (DataRow loRow in loForm._DataTable.Rows)
                        {
                            // Solo se copia la memoria en los grupos seleccionados
                            if (Convert.ToBoolean(loRow["Sel"]))
                            {
                                // Borrar cualquier memoria que exista en el grupo_orden destino
                                lcSqlDelete = " DELETE FROM [COMU" + Convert.ToString(loRow["codigo"]) + "].dbo.MEM_NPC " +
                                              " WHERE CODIGO = " + brinoria.db.DB.SQLString(_Codigo);

                                // Copia la memoria actual en el grupo destino
                                lcSqlInsert = " INSERT INTO [COMU" + Convert.ToString(loRow["codigo"]) + "].dbo.MEM_NPC (CODIGO, NOMBRE, VARIABLES, regbase50, t_informe, TERRITORIO) " +
                                              " SELECT CODIGO, NOMBRE, VARIABLES, regbase50, t_informe, TERRITORIO " +
                                              " FROM " + brinoria.db.DB.SQLDatabase("COMUNES", "MEM_NPC") +
                                              " WHERE CODIGO = " + brinoria.db.DB.SQLString(_Codigo);

                                // Ejecuta las consultas creadas
                                brinoria.db.DB.SQLExec(lcSqlDelete);
                                brinoria.db.DB.SQLExec(lcSqlInsert);
                            }
                        }

                        // Set even when no group was ticked, since the loop just skips unselected
                        // rows.
                        _Info_Message = "Proceso finalizado";
                    }
                }
            }
        }

        /// <summary>
        /// Pone todas las columnas del select readonly excepto la del checkbox
        /// </summary>
        /// <param name="sender">Formulario seleccionar</param>
        private void LoFormSeleccionar__AfterLoadEvent(object sender)
        {
            // Users can tick groups but cannot edit codes or names.
            foreach (DataGridViewColumn oColumn in ((Seleccionar)sender)._Grid.Columns)
            {
                // Si la columna es la del select pone ReadOnly = false. Si no la pone a true
                oColumn.ReadOnly = !(oColumn.Name == "Sel");
            }
        }


        /// <summary>
        /// ExportarFichero 
        /// </summary>
        protected internal void ExportarFichero()
        {
            // Comprueba si esta instalado Office
            if (Type.GetTypeFromProgID("Word.Application") == null)
            {
                // The check looks up the Word COM ProgID. Without it no automation object can be
                // created, so the method stops with an error message.
                _Error_Message = "No dispone de una versión de Microsoft Office instalada en el Terminal de Sage 50." + Environment.NewLine + Environment.NewLine + "Operación cancelada.";
                return;
            }

            // Inicio y carga del documento
            _MSWord = new ApplicationClass();
            // The Word instance lives in _MSWord because VaciarMarcadores searches its
            // ActiveDocument directly.
            Document MSWordDoc;
            object oMissing = Type.Missing;
            object oFindText, oReplace, oMatchCase;
            int nProgreso;

            try
            {
                Documents MSWordDocs = _MSWord.Documents;
                object loFicheroDestino = _Fichero_Destino;
                // Opens the destination copy made by ValidacionesPrevias; the template itself is
                // not opened. Every optional COM parameter receives Type.Missing by reference.
                MSWordDoc = MSWordDocs.Open(ref loFicheroDestino, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                // Activation makes this the ActiveDocument that all later Find calls use.
                MSWordDoc.Activate();

                // Búsqueda y remplazo de etiquetas
                oMissing = Type.Missing;
                oReplace = WdReplace.wdReplaceAll;
                nProgreso = 0;
                decimal lnNumeroVariables = 0;

                foreach (Formulacion loVar in _Formulacion)
                {
                    // The replacement loop fills the first half of the bar, with progress = (done
                    // × 100 / total) / 2. With 4 variables the values are 0, 12, 25 and 37. An
                    // empty list never enters the loop, so there is no division by zero.
                    nProgreso = Convert.ToInt32((lnNumeroVariables * 100) / _Formulacion.Count) / 2;
                    lnNumeroVariables++;
                    _ActualizarMensajeProgreso("Actualizando marcador: " + loVar._Codigo + " ... ", nProgreso);

                    // Evalua la formula de la variable antes de lanzar el search and replace
                    string value = EvaluarVariable(loVar._Nombre);

                    // Search and replace variables
                    oFindText = "[" + loVar._Codigo + "]";
                    // oMatchCase is passed in the ReplaceWith position of Find.Execute (the tenth
                    // argument). It carries the evaluated text with trailing spaces removed, and
                    // the search text is the code in brackets, such as [A1].
                    oMatchCase = value.TrimEnd();
                    try
                    {
                        // Covers the primary header of section 1 and the bodies of sections 1, 2,
                        // 4 and 5; section 3 is not searched. If one call throws, for example in a
                        // document with fewer sections, the remaining sections for that variable
                        // are skipped silently and the loop moves on.
                        _MSWord.ActiveDocument.Sections[1].Headers[WdHeaderFooterIndex.wdHeaderFooterPrimary].Range.Find.Execute(ref oFindText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMatchCase, ref oReplace, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                        _MSWord.ActiveDocument.Sections[1].Range.Find.Execute(ref oFindText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMatchCase, ref oReplace, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                        _MSWord.ActiveDocument.Sections[2].Range.Find.Execute(ref oFindText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMatchCase, ref oReplace, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                        _MSWord.ActiveDocument.Sections[4].Range.Find.Execute(ref oFindText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMatchCase, ref oReplace, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                        _MSWord.ActiveDocument.Sections[5].Range.Find.Execute(ref oFindText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMatchCase, ref oReplace, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
                    }
                    catch
                    {
                    }
                }

                // For report types other than 1, tags left in fixed numeric ranges are overwritten
                // with a formatted zero, each range in its own section. Progress is reported
                // before each range. One shared catch means a failure stops the remaining ranges,
                // but the save still happens.
                if (_Tipo_Informe != 1)
                {
                    try
                    {
                        _ActualizarMensajeProgreso("Revisando marcadores... ", 60);
                        VaciarMarcadores(92001, 92205, 1);
                        _ActualizarMensajeProgreso("Revisando marcadores... ", 70);
                        VaciarMarcadores(93301, 93535, 2);
                        _ActualizarMensajeProgreso("Revisando marcadores... ", 80);
                        VaciarMarcadores(94201, 94297, 2);
                        _ActualizarMensajeProgreso("Revisando marcadores... ", 90);
                        VaciarMarcadores(96000, 96018, 5);
                        _ActualizarMensajeProgreso("Revisando marcadores... ", 95);
                        VaciarMarcadores(98007, 98007, 5);
                        _ActualizarMensajeProgreso("Revisando marcadores... ", 100);
                        VaciarMarcadores(97001, 97606, 4);
                    }
                    catch
                    {
                    }
                }
                _ActualizarMensajeProgreso("", 0);
                // Saves the destination file in place, then shows Word with the filled document
                // open.
                MSWordDoc.Save();
                _MSWord.Visible = true;
            }
            catch
            {
                // A failure while opening or processing hides Word and returns without setting
                // _Error_Message.
                _MSWord.Visible = false;
            }
        }

        /// <summary>
        /// Evaluar una variable en función del nombre o lo que es lo mismo su formula
        /// </summary>
        /// <param name="tcNombre"></param>
        /// <returns></returns>
        protected internal string EvaluarVariable(string tcNombre)
        {
            // Current-period ledger rows are fetched once and cached. ConsultarAsientos assigns a
            // new table before querying, so later calls skip this even when the period had no
            // entries.
            if (_dtActual == null)
            {
                // Obtiene los datos del ejercicio actual
                ConsultarAsientos(false);
            }

            // Previous-year rows load only when the ejercici table lists a year equal to _cAny
            // minus one. Otherwise _dtAnterior stays null, this lookup repeats on every call, and
            // balances asking for 'anterior' return 0.
            if (_dtAnterior == null)
            {
                DataTable loDtEjercicios = new DataTable();
                brinoria.db.DB.SQLExec(" select * from "+ brinoria.db.DB.SQLDatabase("comunes", "ejercici"), ref loDtEjercicios);
                if (loDtEjercicios.AsEnumerable().Select(loRow => Convert.ToString(loRow["any"]).Trim()).ToList()
                                                    .Contains(Convert.ToString(Convert.ToInt32(_cAny) - 1)))
                {
                    // Obtiene los datos para el ejercicio anterior
                    ConsultarAsientos(true);
                }
            }

            // LeerFormula expands the bracketed variable codes, and DevolverResultado computes and
            // formats what remains.
            return DevolverResultado(LeerFormula(tcNombre));
        }
        
        /// <summary>
        /// VaciarMarcadores 
        /// </summary>
        /// <param name="lnRangoInicial"></param>
        /// <param name="lnRangoFinal"></param>
        /// <param name="tnSection"></param>
        private void VaciarMarcadores(int lnRangoInicial, int lnRangoFinal, int tnSection)
        {
            // FILA_CAB is the zero written into cleared tags, formatted with the total mask.
            const int FILA_CAB = 0;
            object oMissing = Type.Missing;
            object oFindText;
            object oMatchCase;
            object oReplace = WdReplace.wdReplaceAll;

            // Bounds are inclusive, so 98007 to 98007 clears one code. Each code is cleared in
            // both its [n] and [nA] forms, and only section tnSection is searched.
            for (int nElemento = lnRangoInicial; nElemento <= lnRangoFinal; nElemento++)
            {
                // Search and replace variables
                oFindText = "[" + nElemento.ToString() + "]";
                oMatchCase = FILA_CAB.ToString(_oMascaraImport._Mascara_Net);
                // The replace argument is wdReplaceAll, as in ExportarFichero.
                _MSWord.ActiveDocument.Sections[tnSection].Range.Find.Execute(ref oFindText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMatchCase, ref oReplace, ref oMissing, ref oMissing, ref oMissing, ref oMissing);

                // Search and replace variables anulacion
                oFindText = "[" + nElemento.ToString() + "A]";
                oMatchCase = FILA_CAB.ToString(_oMascaraImport._Mascara_Net);
                // An exception here reaches ExportarFichero's shared catch, so the ranges after it
                // are not cleared.
                _MSWord.ActiveDocument.Sections[tnSection].Range.Find.Execute(ref oFindText, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMatchCase, ref oReplace, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
            }
        }

        /// <summary>
        /// Evalúa una expresión aritmética, el resultado se devolverá en formato double 
        /// </summary>
        /// <param name="expression">expresión aritmética o cadena conteniendo la expresión a evaluar</param>
        /// <returns>Resultado de la evaluación de la expresión en formato double </returns>
        private double Evaluate(string expression)
        {
            var result = 0.0;

            // Rewrites the expression as an XPath number() call: +, - and * get surrounding
            // spaces, / becomes div, % becomes mod, and decimal commas become points. Example:
            // '1,5*4/2' becomes 'number(1.5 * 4 div 2)', which evaluates to 3. The spaces stop
            // XPath from reading '-' as part of a name.
            var formula = "number("
              + new Regex(@"([\+\-\*])").Replace(expression, " ${1} ")
                                        .Replace("/", " div ")
                                        .Replace("%", " mod ")
                                        .Replace(",", ".") + ")";

            // The empty <r/> document only supplies a context node. Any word in the formula is
            // read as a path into it and finds nothing.
            var loXPath = new System.Xml.XPath.XPathDocument(new StringReader("<r/>")).CreateNavigator();
            // Any non-numeric token makes XPath evaluation throw or yield NaN; DevolverResultado
            // treats either outcome as the signal to choose its own parser.
            result = (double)loXPath.Evaluate(formula);

            return result;
        }

        /// <summary>
        /// DevolverResultado 
        /// </summary>
        /// <param name="lcFormula"></param>
        /// <returns></returns>
        private string DevolverResultado(string lcFormula)
        {
            // Plain arithmetic returns at once. Anything else is split into terms at + - * /, and
            // each term is resolved by EvaluarFormula and folded left to right, without operator
            // precedence.
            object loResultadoFormula = new object();

            string lcResultado = string.Empty;
            string lcExpresion = string.Empty;
            string lcOperador = string.Empty;

            decimal lnImporte = 0;
            bool lEsElFin = false;
            int lnPos = 0;
            int lnPos1 = 0;
            int lnPos2 = 0;
            bool lllevaparentesix = false;
            try
            {
                // Evaluate runs twice on success, once here as a probe and again below to format;
                // an exception from the XPath parse, or a NaN result from a formula holding a
                // word (read as a path), signals that the formula is not plain arithmetic.
                double result = Evaluate(lcFormula); // Si podemos evaluar la formula devolvemos el resultado
                // The direct result is used when Evaluate gives a number, or when the formula has
                // no letters even though the result is NaN. A formula with letters and a NaN
                // result goes to the term parser.
                lllevaparentesix = !double.IsNaN(result) || !lcFormula.Any(char.IsLetter);
            }
            catch
            {
                lllevaparentesix = false;
            }
            if (lllevaparentesix) // Si podemos evaluar la formula devolvemos el resultado
            {
                // This path applies the mask whatever _nNivelRecursivo is.
                return Evaluate(lcFormula).ToString(_oMascaraImport._Mascara_Net);
            }

            // Replacing -1 with anterior turns saldo("6","D",-1) into saldo("6","D",anterior). Its
            // minus sign is then not taken as an operator, and ObtenerSaldo receives 'anterior' as
            // its period.
            lcExpresion = lcFormula.Replace("-1", "anterior").Trim();

            while (!lEsElFin)
            {
                lcOperador = lcExpresion.Substring(0, 1);

                // A leading operator belongs to the current term and is stripped. A term with no
                // leading operator is treated as added.
                if (lcOperador != "+" && lcOperador != "-" && !(lcOperador == "*") && !(lcOperador == "/"))
                {
                    lcOperador = "+";
                }
                else
                {
                    lcExpresion = lcExpresion.Substring(1);
                }

                // Positions are 1-based so that 0 can mean absent. The min/max steps keep the
                // smaller of two nonzero positions, or else the nonzero one.
                lnPos = lcExpresion.IndexOf("+") + 1;
                lnPos1 = lcExpresion.IndexOf("-") + 1;
                lnPos2 = lcExpresion.IndexOf("*") + 1;
                lnPos1 = lnPos1 > 0 && lnPos2 > 0 ? Math.Min(lnPos1, lnPos2) : Math.Max(lnPos1, lnPos2);

                lnPos2 = lcExpresion.IndexOf("/") + 1;
                lnPos1 = lnPos1 > 0 && lnPos2 > 0 ? Math.Min(lnPos1, lnPos2) : Math.Max(lnPos1, lnPos2);

                // lnPos ends as the earliest operator of any kind. Example: in
                // 'saldo("6")-saldo("7")*2' the '-' at position 11 wins.
                if ((((lnPos > lnPos1) && (lnPos1 != 0)) || ((lnPos == 0) && (lnPos1 > 0))))
                {
                    lnPos = lnPos1;
                }

                if (lnPos != 0)
                {
                    // The text before the operator becomes this term, and the operator stays at
                    // the head of lcExpresion for the next pass. With no operator left, the
                    // remainder is the last term and the loop ends.
                    lcFormula = lcExpresion.Substring(0, lnPos - 1);
                    lcExpresion = lcExpresion.Substring(lnPos - 1);
                }
                else
                {
                    lcFormula = lcExpresion;
                    lEsElFin = true;
                }

                // Continuing the example with balances 100 and 30: 0 + 100, then − 30, then the
                // literal 2 (returned as a decimal) multiplies, giving 140.
                loResultadoFormula = EvaluarFormula(lcFormula);
                // Chosen by the runtime type name of each term's value. Integers and dates replace
                // the text, strings are appended, and booleans become SI or NO. Any other type,
                // such as the bare object returned for an unrecognised term, leaves the text
                // unchanged.
                switch (loResultadoFormula.GetType().Name)
                {
                    case "int":
                    case "Int16":
                    case "Int32":
                        lcResultado = Convert.ToString((loResultadoFormula));
                        break;
                    case "Decimal":
                    case "decimal":
                        switch (lcOperador)
                        {
                            case "+":
                                lnImporte = lnImporte + Convert.ToDecimal(loResultadoFormula);
                                break;
                            case "-":
                                lnImporte = lnImporte - Convert.ToDecimal(loResultadoFormula);
                                break;
                            case "*":
                                lnImporte = lnImporte * Convert.ToDecimal(loResultadoFormula);
                                break;
                            case "/":
                                lnImporte = lnImporte / Convert.ToDecimal(loResultadoFormula);
                                break;
                        }
                        // Decimals accumulate in lnImporte, and the text is rebuilt after each
                        // term. Only at depth 0 is the mask applied; nested results use plain
                        // ToString.
                        if (_nNivelRecursivo == 0)
                        {
                            lcResultado = lnImporte.ToString(_oMascaraImport._Mascara_Net);
                        }
                        else
                        {
                            lcResultado = lnImporte.ToString();
                        }
                        break;
                    case "String":
                    case "string":
                        lcResultado = lcResultado + Convert.ToString(loResultadoFormula);
                        break;
                    case "DateTime":
                        lcResultado = Convert.ToString(loResultadoFormula);
                        break;
                    case "Boolean":
                    case "bool":
                        if (Convert.ToBoolean(loResultadoFormula))
                        {
                            lcResultado = "SI";
                        }
                        else
                        {
                            lcResultado = "NO";
                        }
                        break;
                    default:
                        lcResultado = lcResultado ?? "";
                        break;
                }
            }
            return lcResultado;
        }

        /// <summary>
        /// EvaluarFormula 
        /// </summary>
        /// <param name="lcFormula"></param>
        /// <returns></returns>
        private object EvaluarFormula(string lcFormula)
        {
            int lnPos1 = 0;
            int lnPos2 = 0;
            bool lImplementado = false;
            object loResultadoFormula = new object();

            // Function names are tested in turn by substring, so when several appear the last
            // matching block sets the result. ejercicio() returns the year text in _cAny.
            if (lcFormula.Contains("ejercicio()"))
            {
                loResultadoFormula = _cAny;
                lImplementado = true;
            }
            if (lcFormula.Contains("cnae_descripcion()"))
            {
                // A two-step lookup: first the company's CNAE code from MODCONFI, then that code's
                // NOMBRE from the shared CNAE table.
                loResultadoFormula = brinoria.db.DB.SQLValor("MODCONFI", "EMPRESA", _cEmpresa, "CNAE", "GESTION");
                loResultadoFormula = brinoria.db.DB.SQLValor("CNAE", "CODIGO", loResultadoFormula.ToString(), "NOMBRE", "COMUNES");
                lImplementado = true;
            }
            // The first pair of double quotes marks the field name for the table functions below.
            // For example, empresa("NOMBRE") reads column NOMBRE of the current company's EMPRESA
            // row.
            lnPos1 = lcFormula.IndexOf('"');
            lnPos2 = lcFormula.IndexOf('"', (lnPos1 + 1));

            if (lcFormula.Contains("empresa("))
            {
                loResultadoFormula = brinoria.db.DB.SQLValor("EMPRESA", "CODIGO", _cEmpresa, lcFormula.Substring(lnPos1 + 1, (lnPos2 - lnPos1) - 1), "GESTION");
                lImplementado = true;
            }
            if (lcFormula.Contains("dc_empre("))
            {
                loResultadoFormula = brinoria.db.DB.SQLValor("DC_EMPRE", "CODIGO", _cEmpresa, lcFormula.Substring(lnPos1 + 1, (lnPos2 - lnPos1) - 1), "GESTION");
                lImplementado = true;
            }
            if (lcFormula.Contains("modconfi("))
            {
                string lcCampo = lcFormula.Substring(lnPos1 + 1, (lnPos2 - lnPos1) - 1);
                // For territory 5, modconfi fields whose name contains an address part such as
                // NOMVIA or CPOSTAL are read from MODCCAN. Other fields still come from MODCONFI.
                if (_Canarias && (new[] { "SIGLA", "NOMVIA", "NUMERO", "PISO", "PUERTA", "MUNICIPIO", "CPOSTAL", "PROVINCIA" }).Any(x => lcCampo.ToUpper().Contains(x)))
                {
                    loResultadoFormula = brinoria.db.DB.SQLValor("MODCCAN", "EMPRESA", _cEmpresa, lcCampo, "GESTION");
                }
                else
                {
                    loResultadoFormula = brinoria.db.DB.SQLValor("MODCONFI", "EMPRESA", _cEmpresa, lcCampo, "GESTION");
                }
                lImplementado = true;
            }
            if (lcFormula.Contains("modccan("))
            {
                loResultadoFormula = brinoria.db.DB.SQLValor("MODCCAN", "EMPRESA", _cEmpresa, lcFormula.Substring(lnPos1 + 1, (lnPos2 - lnPos1) - 1), "GESTION");
                lImplementado = true;
            }
            if (lcFormula.Contains("saldo(") || lcFormula.Contains("saldoi(") || lcFormula.Contains("saldof(") || lcFormula.Contains("compras("))
            {
                // Arguments are taken from the first quote onward, with closing parentheses
                // removed, then split on commas. Example: saldo("57","D",anterior) gives 57, D and
                // anterior once quotes and trailing spaces are stripped. Missing arguments stay
                // empty.
                string[] lcParametros = lcFormula.Substring(lnPos1).Replace(")", "").Split(',');
                string lcCuenta = string.Empty;
                string lcComunitari = string.Empty;
                string lcDH = string.Empty;

                for (var i = 0; i < lcParametros.Length; i++)
                {
                    switch (i + 1)
                    {
                        case 1:
                            lcCuenta = lcParametros[i].Replace("\"", "").TrimEnd();
                            break;
                        case 2:
                            lcComunitari = lcParametros[i].Replace("\"", "").TrimEnd();
                            break;
                        case 3:
                            lcDH = lcParametros[i].Replace("\"", "").TrimEnd();
                            break;
                    }
                }

                // The second argument becomes ObtenerSaldo's debit/credit selector and the third
                // its period. saldo, saldoi and saldof differ only in tipo flag 0, 1 or 2.
                if (lcFormula.Contains("saldo("))
                {
                    loResultadoFormula = ObtenerSaldo(lcCuenta, lcComunitari, lcDH, 0);
                }
                if (lcFormula.Contains("saldoi("))
                {
                    loResultadoFormula = ObtenerSaldo(lcCuenta, lcComunitari, lcDH, 1);
                }
                if (lcFormula.Contains("saldof("))
                {
                    loResultadoFormula = ObtenerSaldo(lcCuenta, lcComunitari, lcDH, 2);
                }
                // compras uses its second argument as a supplier-origin filter on comunitari and
                // always takes the net balance. Its third argument is passed as the period, and an
                // unknown letter adds no filter.
                if (lcFormula.Contains("compras("))
                {
                    string lcCondExtra = string.Empty;

                    if (!string.IsNullOrWhiteSpace(lcComunitari))
                    {
                        switch (lcComunitari.Trim())
                        {
                            case "N":
                                lcCondExtra = " AND comunitari = 1 "; //-- Prov. Nacional
                                break;
                            case "C":
                                lcCondExtra = " AND comunitari = 2 "; //-- Prov. Comunitari
                                break;
                            case "E":
                                lcCondExtra = " AND comunitari = 3 "; //-- Prov. Extranjero
                                break;
                        }
                    }

                    loResultadoFormula = ObtenerSaldo(lcCuenta, "", lcDH, 0, lcCondExtra);
                }

                lImplementado = true;
            }

            // An unrecognised term that passes __IsNumber becomes a decimal. Anything else comes
            // back as a bare object, which DevolverResultado ignores.
            if (!lImplementado)
            {
                if (lcFormula.__IsNumber())
                {
                    loResultadoFormula = Convert.ToDecimal(lcFormula);
                }
            }
            else
            {
                // A recognised text result longer than 250 characters becomes empty, and the
                // formula and value go into _Error_Message. Evaluation continues.
                if (loResultadoFormula.GetType().Name.ToLower() == "string" && ((string)loResultadoFormula).Length > 250)
                {
                    _Error_Message = "El resultado de la formula excede de los 250 carácteres." + Environment.NewLine + Environment.NewLine + lcFormula + Environment.NewLine + Environment.NewLine + loResultadoFormula.ToString();
                    loResultadoFormula = string.Empty;
                }
            }

            return loResultadoFormula;
        }

        /// <summary>
        /// Obtiene el saldo de una cuenta
        /// </summary>
        /// <param name="tcCuenta">Código de la cuenta a obtener saldo</param>
        /// <param name="tcDH">Saldo en el debe o en el haber</param>
        /// <param name="tcEjercicio">Ejercicio del que hay que obtener el saldo</param>
        /// <param name="tnFlag">0.- Selecciona por tipo 0 ó 5 || 1.- Selecciona por tipo 1 ó 4 || Cualquier otro.- Selecciona por tipo 2,3,6,7 u 8 </param>
        /// <param name="tcCondExtra">Condiciones extra a la sentencia SQL</param>
        /// <returns></returns>
        private decimal ObtenerSaldo(string tcCuenta = "", string tcDH = "", string tcEjercicio = "", int tnFlag = 0, string tcCondExtra = "")
        {
            decimal lnSaldo = 0;

            string lcFiltroTipo = string.Empty;
            switch (tnFlag)
            {
                case 0:
                    lcFiltroTipo = " (tipo = '0' OR tipo = '5') ";
                    break;
                case 1:
                    lcFiltroTipo = " (tipo = '1' OR tipo = '4') ";
                    break;
                default:
                    lcFiltroTipo = " (tipo = '2' OR tipo = '3' OR tipo = '6' OR tipo = '7' OR tipo = '8') ";
                    break;
            }

            // The account filter uses the DataTable wildcard *, so '57' matches every account
            // starting with 57. tcCondExtra is appended as given.
            lcFiltroTipo = lcFiltroTipo + " AND cuenta LIKE '" + tcCuenta + "*' ";
            lcFiltroTipo += tcCondExtra;

            DataTable loDTResultado = new DataTable();
            DataRow[] loRows;
            // Any period value other than 'anterior' reads the current-period cache. A missing
            // cache returns 0 without querying.
            if (tcEjercicio != "anterior")
            {
                // Si el datatable es nulo no se ha podido recuperar ningún registro de asientos por lo tanto devolvemos vacio
                if (_dtActual == null)
                {
                    return 0;
                }
                loRows = _dtActual.Select(lcFiltroTipo);
            }
            else
            {
                if (_dtAnterior == null)
                {
                    return 0;
                }
                loRows = _dtAnterior.Select(lcFiltroTipo);
            }

            // When no rows match, the grouping below finds nothing and the balance stays 0.
            if (loRows.Count() > 0)
            {
                // Guarda el datatable filtrado en el datatable de resultados
                loDTResultado = loRows.CopyToDataTable();
            }

            // Agrupa el datatable por la cuenta. Esto debe mejorar el rendimiento para cuanda hay muchos saldos a calcular
            DataTable loConta2 = (from g in loDTResultado.AsEnumerable().GroupBy(item => new { cuenta = item.Field<string>("cuenta").Substring(0, tcCuenta.Length) })
                                   select new
                                   {
                                       cuenta = g.Key.cuenta,
                                       debe = g.Sum(x => x.Field<decimal>("debe")),
                                       haber = g.Sum(x => x.Field<decimal>("haber")),
                                       saldo = g.Sum(x => (x.Field<decimal>("debe") - x.Field<decimal>("haber")))
                                   }).__CopyToDataTable();

            // Rows are grouped by their first tcCuenta.Length characters. Every filtered row
            // starts with tcCuenta, so Rows[0] holds the totals. D returns debits, H returns
            // credits, and anything else returns debits minus credits. Example: rows 100/0 and
            // 0/40 give 100, 40 or 60.
            if (loConta2 != null && loConta2.Rows.Count > 0)
            {
                switch (tcDH.ToUpper())
                {
                    case "D":
                        lnSaldo = Convert.ToDecimal(loConta2.Rows[0].Field<decimal>("debe"));
                        break;
                    case "H":
                        lnSaldo = Convert.ToDecimal(loConta2.Rows[0].Field<decimal>("haber"));
                        break;
                    default:
                        lnSaldo = Convert.ToDecimal(loConta2.Rows[0].Field<decimal>("saldo"));
                        break;
                }
            }

            return lnSaldo;
        }

        /// <summary>
        /// LeerFormula 
        /// </summary>
        /// <param name="tcFormula"></param>
        /// <returns></returns>
        private string LeerFormula(string tcFormula)
        {
            int lnPosInicial = 0;
            int lnPosFinal = 0;
            string lcConceptoEval = string.Empty;
            string lcConceptoEvalResul = string.Empty;

            string lcResultado = string.Empty;
            // Depth rises on entry and falls on exit, so it is 0 outside any expansion and
            // DevolverResultado can tell nested calls from the top-level one.
            _nNivelRecursivo++;
            // Each call handles only the first [ ... ] tag; the rest are reached by recursing on
            // the text after replacement.
            lnPosInicial = tcFormula.IndexOf('[');
            if (lnPosInicial >= 0)
            {
                // If the first ] is missing or comes before the first [, the whole formula yields
                // an empty string.
                lnPosFinal = tcFormula.IndexOf(']');
                if (lnPosFinal > lnPosInicial)
                {
                    lcConceptoEval = tcFormula.Substring(lnPosInicial, lnPosFinal - lnPosInicial + 1);
                    lcConceptoEvalResul = ValorVariable(lcConceptoEval);
                    // A variable whose formula has no tag is computed now and its result
                    // substituted. One with tags is substituted as raw text, so the next recursion
                    // expands its inner tags. Example: with A = 100 and B = [A]*2, '[B]+1' becomes
                    // '[A]*2+1', then A's value replaces [A].
                    if (lcConceptoEvalResul.IndexOf('[') < 0)
                    {
                        lcConceptoEvalResul = DevolverResultado(ValorVariable(lcConceptoEval));
                    }
                    // String.Replace substitutes every occurrence of this tag at once.
                    lcResultado = LeerFormula(tcFormula.Replace(lcConceptoEval, lcConceptoEvalResul));
                }
                else
                {
                    // Si la etiqueta no tiene cierre genera un error. Vamos a eliminar la etiqueta
                    lcResultado = "";
                }
            }
            else
            {
                lcResultado = tcFormula;
            }
            _nNivelRecursivo--;
            return lcResultado;
        }

        /// <summary>
        /// ValorVariable 
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        private string ValorVariable(string tcCodigo)
        {
            // Brackets are stripped so '[A1]' matches code 'A1'. The match is exact and
            // case-sensitive.
            tcCodigo = tcCodigo.Replace("[", "");
            tcCodigo = tcCodigo.Replace("]", "");

            int lnPos = _Formulacion.FindIndex(x => x._Codigo == tcCodigo);
            if (lnPos >= 0)
            {
                return _Formulacion[lnPos]._Nombre;
            }

            // An unknown code evaluates as 0 instead of failing.
            return "0";
        }

        /// <summary>
        /// Consulta tablas
        /// </summary>
        private void ConsultarAsientos(bool tlAnterior = false)
        {
            string lcSQL = string.Empty;
            DateTime ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

            // Coge los asientos del periodo actual o el anterior
            lcSQL = " SELECT a.cuenta,a.debe,a.haber,a.tipo,p.comunitari ";
            // The previous-year query moves both limits back one year and reads ASIENTOS from the
            // 'GESTION-1' database. The target table is created before the query, which is why the
            // null checks in EvaluarVariable run this only once.
            if (tlAnterior)
            {
                _dtAnterior = new DataTable();
                ldFechaIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini")).AddYears(-1);
                ldFechaFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin")).AddYears(-1);
                lcSQL += " FROM " + brinoria.db.DB.SQLDatabase("GESTION-1", "ASIENTOS") + " a ";
            }
            else
            {
                _dtActual = new DataTable();
                lcSQL += " FROM " + brinoria.db.DB.SQLDatabase("GESTION", "ASIENTOS") + " a ";
            }

            // Supplier data always comes from the current GESTION database, even for the previous
            // year. The left join keeps entries with no supplier, with comunitari null.
            lcSQL += " LEFT JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "PROVEED") + " p on a.proveedor = p.codigo ";
            // Loads only this company's entries within the period. Type and account filtering
            // happens later, in memory, in ObtenerSaldo.
            lcSQL += " WHERE empresa = " + brinoria.db.DB.SQLString(_cEmpresa);
            lcSQL += " AND fecha >= " + brinoria.db.DB.SQLString(ldFechaIni);
            lcSQL += " AND fecha <= " + brinoria.db.DB.SQLString(ldFechaFin) + " ";

            if (tlAnterior)
            {
                brinoria.db.DB.SQLExec(lcSQL, ref _dtAnterior);
            }
            else
            {
                brinoria.db.DB.SQLExec(lcSQL, ref _dtActual);
            }
        }

        /// <summary>
        /// Sobreescritura del método _Save
        /// </summary>
        /// <returns>True / false dependiendo del resultado del guardado</returns>
        public override bool _Save()
        {
            // Creo un XML para tratar las variables
            XmlDocument loXml = new XmlDocument();
            // Builds the same structure the _Variables getter reads: a VFPData root with one
            // _curvar per entry, holding codigo and nombre in list order.
            loXml.LoadXml("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?><VFPData> </VFPData>");

            XmlNode loNode = loXml.SelectSingleNode("VFPData");

            // Cada variable que ha guardado en la lista _Formulacion la guardo en el xml
            foreach (Formulacion loforme in _Formulacion)
            {
                XmlNode loNodoVariable = loXml.CreateElement("_curvar");

                // Codigo
                XmlNode loCodigo = loXml.CreateElement("codigo");
                loCodigo.InnerText = loforme._Codigo;
                loNodoVariable.AppendChild(loCodigo);

                // Nombre
                XmlNode loNombre = loXml.CreateElement("nombre");
                loNombre.InnerText = loforme._Nombre;
                loNodoVariable.AppendChild(loNombre);

                loNode.AppendChild(loNodoVariable);
            }
            // Ahora guardo el xml
            loXml.PreserveWhitespace = true;
            // Writing _Variables stores the XML without rebuilding _Formulacion; base._Save then
            // persists the record.
            _Variables = loXml.InnerXml;

            return base._Save();
        }

        /// <summary>
        /// EventHandler del evento _ActualizarEstado (barra de progreso) 
        /// </summary>
        public event _ActualizarEstadoProgreso _ActualizarEstado;
        /// <summary>
        /// Listeners receive a label and a percentage. ExportarFichero reports 0 to 50 while
        /// replacing variables and 60 to 100 while clearing ranges.
        /// </summary>
        public delegate void _ActualizarEstadoProgreso(string tcEstado, int tnPorcentaje);
        /// <summary>
        /// Fuerza el evento _ActualizarEstado
        /// </summary>
        /// <param name="tcMensaje">Descripción / Etiqueta</param>
        /// <param name="tnPorcentaje">Numero enter 0 - 100</param>
        private void _ActualizarMensajeProgreso(string tcMensaje, int tnPorcentaje)
        {
            // With no subscriber, progress updates are dropped.
            if (_ActualizarEstado != null)
            {
                _ActualizarEstado(tcMensaje, tnPorcentaje);
            }
        }
        #region VARIABLES
        /// <summary>
        /// Field initializers run before the constructor body, so company and year are fixed at
        /// creation. A later global change is not seen by an existing instance.
        /// </summary>
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private string _cAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        /// <summary>
        /// Number format used for arithmetic results, top-level decimal results and cleared tags.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total));
        /// <summary>
        /// Only ConsultarAsientos assigns these caches, and only while they are null, so each
        /// instance loads each period at most once.
        /// </summary>
        private DataTable _dtActual;
        private DataTable _dtAnterior;

        /// <summary>
        /// Created by ExportarFichero and searched by VaciarMarcadores. Word stays open and visible
        /// for the user after a successful export.
        /// </summary>
        private Application _MSWord;

        /// <summary>
        /// Current recursion depth of LeerFormula.
        /// </summary>
        private int _nNivelRecursivo;
        #endregion
    }
}
