/*
 * Supports desktop widgets that are edited in a property grid. Static helpers find the documents
 * and user-image folders under the server base path. They copy a file the user picked into those
 * folders, asking before overwriting and switching to a numbered name when the destination is
 * locked. They also check image content by its leading bytes and fill option labels from evaluated
 * expressions. Extension methods rewrite component-model attributes at runtime and turn a menu
 * name into the module code held in its command. The widget base classes expose their settings as
 * grid properties, and the editor and converter classes supply file dialogs and dropdown lists for
 * those properties.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace brinoria.objetos.Widgets
{
    /// <summary>
    /// Helpers for widget editors. The two path builders resolve folders under the base directory
    /// read from the global variable wc_iniservidor. The two upload methods copy a chosen file into
    /// those folders and return where it ended up, and _NombreOpcion fills format placeholders with
    /// evaluated values. Apart from the static _Error_Message, the methods keep no state between
    /// calls.
    /// </summary>
    public static class WidgetsFunctions
    {
        #region "FUNCIONES GENERALES" .........................

        /// <summary>
        /// Función que obtiene el path físico para almacenar documentos generales del Escritorio
        /// </summary>
        /// <param name="tcPathDestino">Path pendiente a añadir</param>
        /// <returns></returns>
        public static string _GetPathDocumentos(string tcPathDestino = "")
        {
            // The base folder comes from the global variable wc_iniservidor. Path.Combine below
            // inserts a separator if that value lacks a trailing one.
            string lcPath = @global.EW_GLOBAL._GetVariable("wc_iniservidor").ToString();

            // A blank or whitespace-only setting falls back to a fixed default folder, so callers
            // always receive a usable path.
            if ( String.IsNullOrWhiteSpace(lcPath))
            {
                // Path por defecto si no vienen bien rellenada la ruta del inicializado de Zallavia
                lcPath = @"C:\Projectes\proyectos-8\Zallavia\";
            }
            
            // The result ends in a backslash, so a file name can be appended to it directly.
            string lcPathDestino = Path.Combine(lcPath, @"Documentos\");
            
            // tcPathDestino is appended as-is, with no separator added, so it must end in a
            // backslash for a later "path + name" to land inside it. Example: base D:\App\ and
            // "Clientes\" give D:\App\Documentos\Clientes\. With "Clientes", _UploadFichero would
            // build D:\App\Documentos\Clientesinforme.pdf.
            if (!String.IsNullOrWhiteSpace(tcPathDestino))
                lcPathDestino += tcPathDestino;

            return lcPathDestino;
        } //_GetPathDocumentos

        /// <summary>
        /// Función que obtiene el path físico para guardar las imágenes de usuario
        /// </summary>
        /// <returns>Cadena con el path físico de las imágenes de usuario</returns>
        public static string _GetPathUserGraf()
        {
            // The base folder is resolved exactly as in _GetPathDocumentos, but with the UserGraf
            // subfolder and no extra subpath.
            string lcPath = @global.EW_GLOBAL._GetVariable("wc_iniservidor").ToString();

            if (String.IsNullOrWhiteSpace(lcPath))
            {
                // Path por defecto si no vienen bien rellenada la ruta del inicializado de Zallavia
                lcPath = @"C:\Projectes\proyectos-8\Zallavia\";
            }

            // The trailing backslash lets _UploadImage append the image name by plain
            // concatenation.
            return Path.Combine(lcPath, @"UserGraf\");
        } //_GetPathUserGraf
        #endregion ".....................................................

        /// <summary>
        /// Mensaje del último error producido en modo silencioso
        /// </summary>
        public static string _Error_Message = string.Empty;

        /// <summary>
        /// Función que comprueba si el nombre de fichero y el path es válido
        /// </summary>
        /// <param name="tcValue">Variable del tipo string del nombre de fichero</param>
        /// <param name="_cDocumento">Variable del tipoo string donde almacenar el valor de la ruta anterior del fichero</param>
        /// <param name="tcPathDestino">Cadena del path a añadir en la ruta destino</param>
        /// <param name="tbQuiet">Variable del tipo bool donde se indica si se debe de mostrar el mensaje de error en un cuadro o no</param>
        /// <returns></returns>
        public static string _UploadFichero(string tcValue, ref string _cDocumento, string tcPathDestino = "", bool tbQuiet = false)
        {
            // Resolves the file the user chose (tcValue) against the documents folder and returns
            // the path to store. That is the destination path when the file is already there or
            // was copied, the previous value _cDocumento when the file is missing or the copy
            // fails, and empty for an empty choice. The static _Error_Message is shared by all
            // callers. It is cleared here and, when tbQuiet is set, receives the error text
            // instead of a message box, so read it right after the call.
            _Error_Message = "";

            // An empty or whitespace choice clears the caller's stored value. Outside this case
            // _cDocumento is only read, never assigned.
            if (string.IsNullOrWhiteSpace(tcValue))
            {
                _cDocumento = "";
                return "";
            }

            // lbOverwrite becomes true when the user declines to overwrite. The file already in
            // the destination is then kept and nothing is copied.
            bool lbOverwrite = false;
            bool lbCurrent = false;
            string lcPathFinal = string.Empty;

            // Obtenemos el nombre del fichero
            string lcNombre = Path.GetFileName(tcValue.Trim());

            // Obtenemos la ruta física destino
            string lcPath = _GetPathDocumentos(tcPathDestino);

            // Generamos el path completo (path+nombre)
            if (!String.IsNullOrWhiteSpace(lcNombre))
                lcPathFinal = lcPath + lcNombre;


            // lbCurrent is true when tcValue already is the destination path, for example
            // D:\App\Documentos\informe.pdf chosen again. Such a value skips all copying below.
            lbCurrent = lcPathFinal == tcValue;

            // Copying is attempted only for a new choice. When tcValue equals the previous value,
            // its bare name equals it, or it already is the destination, control falls through and
            // lcPathFinal is returned without touching the disk.
            if (tcValue.Trim().Length > 0 &&
                tcValue != _cDocumento &&
                lcNombre != _cDocumento &&
                !lbCurrent)
            {
                lbCurrent = lcNombre == _cDocumento;

                // Valor definido por el usuario
                if (!File.Exists(tcValue.Trim()))
                {
                    // Fichero no existe
                    if (!File.Exists(lcPathFinal.Trim()))
                    {
                        // Mensaje de error
                        string _Error = "El fichero seleccionado no existe.";

                        // This branch runs only when neither the chosen path nor the same name
                        // inside the documents folder exists. A bare name such as informe.pdf that
                        // already exists in the destination passes silently, and its destination
                        // path is returned.
                        if (!tbQuiet)
                            functions.FUNCTIONS._MessageBox(_Error, "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            _Error_Message = _Error;

                        // Falling back to _cDocumento lets the caller keep its previous document
                        // when the selection cannot be resolved.
                        lcPathFinal = _cDocumento;
                        tcValue = _cDocumento;
                    }
                }
                else
                {
                    // Fichero existe
                    if (File.Exists(lcPathFinal) && !tbQuiet &&
                        functions.FUNCTIONS._MessageBox(
                            "El fichero seleccionado existe en la ruta  '" + lcPath + "'. \n\n ¿ Desea sobreescibir el fichero ?",
                            "Escritorio", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Answering No keeps the existing destination file. The question is asked
                        // only when that file exists and tbQuiet is false, so quiet calls never
                        // ask and go on to copy over it.
                        lbOverwrite = true;
                    }

                    // With lbOverwrite set nothing is copied, and lcPathFinal, the file already in
                    // the destination, is returned.
                    if (lbOverwrite)
                    {
                        tcValue = lcNombre;
                    }
                    else if (tcValue != _cDocumento && tcValue != lcPathFinal)
                    {
                        // Creación del directorio si no existe
                        if (!Directory.Exists(lcPath))
                        {
                            // The destination folder, including any tcPathDestino subpath, is
                            // created on demand. CreateDirectory also creates any missing parent
                            // folders.
                            Directory.CreateDirectory(lcPath);
                        }

                        // Copiamos el fichero a destino
                        if (!String.IsNullOrWhiteSpace(lcPathFinal))
                        {
                            // An exception from the delete or the copy is caught and reported
                            // below. Success is then judged only by whether lcPathFinal exists
                            // afterwards.
                            try
                            {
                                System.IO.FileInfo oFile = new System.IO.FileInfo(lcPathFinal);

                                // Si no está bloqueado el fichero lo eliminamos
                                if(oFile.Exists)
                                {
                                    // An unlocked existing file is deleted first and then replaced
                                    // by the chosen file.
                                    if (!functions.FUNCTIONS.IsFileLocked(oFile))
                                    {
                                        File.Delete(lcPathFinal);
                                        File.Copy(tcValue, lcPathFinal, true);
                                    }
                                    else
                                    {
                                        //Si está bloqueado, cambiamos el nombre
                                        int iX = 1;
                                        // A locked destination gets a numbered name instead.
                                        // informe.pdf tries informe.1.pdf, then informe.2.pdf, and
                                        // so on until a name is free, and the numbered copy
                                        // becomes the result.
                                        string lcExtension = Path.GetExtension(lcPathFinal);
                                        string lcAux = lcPathFinal;

                                        do
                                        {
                                            lcAux = lcPathFinal;
                                            // Each pass starts again from lcPathFinal, so the
                                            // numbers do not pile up: the second try is
                                            // informe.2.pdf, not informe.1.2.pdf.
                                            lcAux = lcAux.Replace(lcExtension, "." + iX.ToString() + lcExtension);
                                            iX++;
                                        }while (File.Exists(lcAux));

                                        File.Copy(tcValue, lcAux, true);
                                        // lcPathFinal now names the numbered copy, so both the
                                        // existence check and the return value use it.
                                        lcPathFinal = lcAux;
                                    }
                                }
                                else
                                {
                                    // No file exists in the destination yet, so a plain copy is
                                    // enough.
                                    File.Copy(tcValue, lcPathFinal, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Mensaje de error
                                if (!tbQuiet)
                                    functions.FUNCTIONS._MessageBox("Se ha producido un error al sobreescribir el fichero en la ruta '" + lcPath + "'." +
                                        Environment.NewLine + Environment.NewLine + "Descripción del error: " + ex.Message,
                                        "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                else
                                    _Error_Message = "Se ha producido un error al sobreescribir el fichero en la ruta '" + lcPath;
                            }
                        }

                        // This check covers both a caught exception and a copy that left nothing
                        // behind. On failure the previous value is restored, so the caller gets it
                        // back instead of a path that does not exist.
                        if (!File.Exists(lcPathFinal))
                        {
                            // Mensaje de error
                            string _Error = "Se ha producido un error al copiar el fichero en la ruta " + lcPath + ".";

                            if (!tbQuiet)
                                functions.FUNCTIONS._MessageBox(_Error, "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            else
                                _Error_Message = _Error;

                            lcPathFinal = _cDocumento;
                            tcValue = _cDocumento;
                        }
                        else
                        {
                            tcValue = lcNombre;
                        }
                    }
                }
            }

            return lcPathFinal;

        } //_UploadFichero

        /// <summary>
        /// Función que comprueba si el archivo es una imagen válida
        /// </summary>
        /// <param name="tcFileName">Cadena con el path y nombre de fichero que se quiere comprobar</param>
        /// <returns>true=Imagen válida, false=no válida</returns>
        public static bool _IsValidImage(string tcFileName)
        {
            // Decides by content, not by extension. A missing file gives false. Otherwise the
            // leading bytes are compared with seven fixed signatures, and the first match returns
            // true.
            if (File.Exists(tcFileName))
            {
                // Formatos conocidos 
                byte[] lcBMP = System.Text.Encoding.ASCII.GetBytes("BM");
                // The signatures are held as byte arrays so SequenceEqual can compare them with
                // the first bytes of the file.
                byte[] lcGIF = System.Text.Encoding.ASCII.GetBytes("GIF");
                byte[] lcPNG = new byte[] { 137, 80, 78, 71 };              // PNG
                byte[] lcTIFF = new byte[] { 73, 73, 42 };                  // TIFF
                byte[] lcTIFF2 = new byte[] { 77, 77, 42 };                 // TIFF
                byte[] lcJPEG = new byte[] { 255, 216, 255, 224 };          // JPEG
                byte[] lcJPEG2 = new byte[] { 255, 216, 255, 225 };         // JPEG canon

                // Obtenemos la información contenida en el fichero para comprobarla
                byte[] bytes = File.ReadAllBytes(tcFileName);
                // Take yields fewer bytes for a file shorter than the signature, so SequenceEqual
                // returns false rather than throwing. An empty file matches nothing.
                if(lcBMP.SequenceEqual(bytes.Take(lcBMP.Length)))
                    return true;
                if (lcGIF.SequenceEqual(bytes.Take(lcGIF.Length)))
                    return true;
                if (lcPNG.SequenceEqual(bytes.Take(lcPNG.Length)))
                    return true;
                if (lcTIFF.SequenceEqual(bytes.Take(lcTIFF.Length)))
                    return true;
                if (lcTIFF2.SequenceEqual(bytes.Take(lcTIFF2.Length)))
                    return true;
                if (lcJPEG.SequenceEqual(bytes.Take(lcJPEG.Length)))
                    return true;
                if (lcJPEG2.SequenceEqual(bytes.Take(lcJPEG2.Length)))
                    return true;
            }

            // Reached when no signature matched or the file does not exist.
            return false;
        } //_IsValidImage

        /// <summary>
        /// Función que carga una imagen contenida en el path enviado
        /// </summary>
        /// <param name="tcValue">Cadena con el path que ha seleccionado el usuario</param>
        /// <param name="_cImagen">Cadena donde se almacenará el valor actual anterior</param>
        /// <param name="_ImagenSinPath">Cadena donde se almacenará el nombre de la imagen sin path</param>
        /// <returns>Cadena con el path final de imagen</returns>
        public static string _UploadImage(string tcValue, ref string _cImagen, ref string _ImagenSinPath)
        {
            // Copies a chosen image into the UserGraf folder and returns the path to store,
            // following the same steps as _UploadFichero but without a quiet mode: every error
            // goes to a message box. The content must first pass _IsValidImage. The text "Imagen
            // por defecto" stands for the default image and skips copying, and an image that
            // matches the destination file is not copied again. _cImagen and _ImagenSinPath are
            // written only when the choice is empty.
            bool lbOverwrite = false;
            bool lbCurrent = false;
            bool lbDefecto = false;
            string lcPath = string.Empty;

            // Obtenemos el nombre del fichero
            string lcNombre = Path.GetFileName(tcValue.Trim());

            // The destination folder ends in a backslash, so lcPath below is a direct
            // concatenation.
            string lcPathDestino = _GetPathUserGraf();

            // Comprobamos si es una imagen válida
            if (!string.IsNullOrWhiteSpace(tcValue) && tcValue.Trim() != "Imagen por defecto" && !_IsValidImage(tcValue))
            {
                // Validation runs before the empty check and skips both blank input and the
                // default-image text. A rejected file returns empty, the same value an empty
                // choice returns.
                functions.FUNCTIONS._MessageBox("El fichero seleccionado no es una imagen válida.", "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "";
            }

            // Generamos el path completo (path+nombre)
            if (!String.IsNullOrWhiteSpace(lcNombre))
                lcPath = lcPathDestino + lcNombre;

            // Opción de imagen por defecto
            lbDefecto = tcValue.Trim() == "Imagen por defecto";

            //Opción de la imagen vacía. Dejamos vacío.
            if (string.IsNullOrWhiteSpace(tcValue.Trim()))
            {
                _cImagen = "";
                _ImagenSinPath = "";
                return "";
            }

            // As in _UploadFichero, a value that already is the destination path skips copying.
            lbCurrent = lcPath == tcValue;

            // The default-image text, a repeat of the previous value, a bare name equal to it, or
            // a value already at the destination all bypass this block and return lcPath directly.
            // For the default-image text, that is the UserGraf folder followed by that text.
            if (!lbDefecto && tcValue.Trim().Length > 0 &&
                tcValue != _cImagen &&
                lcNombre != _cImagen &&
                !lbCurrent) 
            {
                lbCurrent = lcNombre == _cImagen;

                // Valor definido por el usuario
                if (!File.Exists(tcValue.Trim()))
                {
                    // Fichero no existe
                    if (!File.Exists(lcPath.Trim()))
                    {
                        // Neither the chosen path nor the same name in UserGraf exists, so a
                        // warning is shown and the previous image is kept.
                        functions.FUNCTIONS._MessageBox("El fichero seleccionado no existe.", "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        lcPath = _cImagen;
                        tcValue = _cImagen;
                    }
                }
                else
                {
                    // Fichero existe
                    if (File.Exists(lcPath) &&
                        functions.FUNCTIONS._MessageBox(
                            "El fichero de imagen seleccionado existe en la ruta  '" + lcPathDestino + "'. \n\n ¿ Desea sobreescibir la imagen ?",
                            "Escritorio", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Declining the overwrite keeps the image already in UserGraf and returns
                        // its path without copying.
                        lbOverwrite = true;
                    }

                    if (lbOverwrite)
                    {
                        tcValue = lcNombre;
                    }
                    else if (tcValue != _cImagen && tcValue != lcPath)
                    {
                        // Creación del directorio si no existe
                        if (!Directory.Exists(lcPathDestino))
                        {
                            // The UserGraf folder is created on first use.
                            Directory.CreateDirectory(lcPathDestino);
                        }

                        // Copiamos el fichero a destino
                        if (!String.IsNullOrWhiteSpace(lcPath) && !functions.FUNCTIONS._CompareImages(tcValue, lcPath))
                        {
                            // Reached only when functions.FUNCTIONS._CompareImages does not report
                            // the chosen and existing files as matching; otherwise the existing
                            // destination is kept and returned. The locked-file handling below
                            // matches _UploadFichero.
                            try
                            {
                                System.IO.FileInfo oFile = new System.IO.FileInfo(lcPath);

                                //Si no está bloqueado el fichero lo eliminamos
                                if (oFile.Exists)
                                {
                                    if (!functions.FUNCTIONS.IsFileLocked(oFile))
                                    {
                                        File.Delete(lcPath);
                                        File.Copy(tcValue, lcPath, true);
                                    }
                                    else
                                    {
                                        //Si está bloqueado, cambiamos el nombre
                                        int iX = 1;
                                        // A locked destination gets the first free numbered name:
                                        // foto.png becomes foto.1.png, then foto.2.png, and so on.
                                        string lcExtension = Path.GetExtension(lcPath);
                                        string lcAux = lcPath;

                                        do
                                        {
                                            lcAux = lcPath;
                                            lcAux = lcAux.Replace(lcExtension, "." + iX.ToString() + lcExtension);
                                            iX++;
                                        }
                                        while (File.Exists(lcAux));

                                        File.Copy(tcValue, lcAux, true);
                                        // The numbered name becomes the returned path.
                                        lcPath = lcAux;
                                    }
                                }
                                else
                                {
                                    File.Copy(tcValue, lcPath, true);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Mensaje de error
                                functions.FUNCTIONS._MessageBox(
                                    "Se ha producido un error al sobreescribir el fichero en la ruta '" + lcPathDestino + "'." +
                                    Environment.NewLine + Environment.NewLine + "Descripción del error: " + ex.Message,
                                    "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }

                        // The same post-copy check as in _UploadFichero: a failure reverts to the
                        // previous image path.
                        if (!File.Exists(lcPath))
                        {
                            functions.FUNCTIONS._MessageBox(
                                "Se ha producido un error al copiar el fichero en la ruta " + lcPathDestino + ".",
                                "Escritorio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            lcPath = _cImagen;
                            tcValue = _cImagen;
                        }
                        else
                        {
                            tcValue = lcNombre;
                        }
                    }
                }
            }

            return lcPath;

        } //_UploadImage

        #region COMANDEROS ............................
        /// <summary>
        /// Función que parsea las funciones contenidas en el nombre de la opción de comandero.
        /// Formato " Nombre {0};{1}|Modulo;Expresion;Expresion ..."
        /// </summary>
        /// <param name="tcNombre">Cadena con el nombre de la opción del comandero que hay que parsear en busca de funciones</param>
        /// <param name="tcExpresion">Cadena con la expresion que hay que evaluar</param>
        /// <returns>Devuelve el nombre de opción procesada de comandero</returns>
        public static string _NombreOpcion(string tcNombre, string tcExpresion)
        {
            // Builds an option label by treating tcNombre as a composite format string. Its
            // placeholders are filled with the ';'-separated parts of tcExpresion, each evaluated
            // through _EvaluarString. Example: tcNombre "Pedidos {0} / {1}" with tcExpresion "a;
            // b" puts the two evaluated values into the two slots. Without an expression, tcNombre
            // comes back unchanged.
            string lcNombreOpcion = string.Empty;

            if(String.IsNullOrWhiteSpace(tcExpresion))
                return tcNombre;

            // Any failure yields an empty label after it is logged through db.DB.Registrar_Error.
            // This includes a FormatException when tcNombre refers to more placeholders than there
            // are expressions, or holds unescaped braces.
            try
            {
                // Split keeps empty segments, so a trailing ';' adds one more argument, evaluated
                // from an empty string.
                string[] lcExpresionArray = tcExpresion.Split(';');
                var loExpresionArray = new List<string>();

                foreach (string lcExpresion in lcExpresionArray)
                {
                    var lcCalcExpresion = _EvaluarString(lcExpresion.Trim());
                    loExpresionArray.Add(lcCalcExpresion);
                }

                string[] lcResolvedExpresionArray = loExpresionArray.ToArray();
                // string.Format ignores expressions beyond the placeholders that tcNombre actually
                // uses.
                lcNombreOpcion = string.Format(tcNombre, lcResolvedExpresionArray);
            }
            catch (Exception ex)
            {
                lcNombreOpcion = "";
                db.DB.Registrar_Error(ex);
            }

            return lcNombreOpcion;
        } //_NombreOpcion

        /// <summary>
        /// Expressions that mention EW_GLOBAL run through functions.FUNCTIONS._Eval, with the
        /// result cast to string. A non-string result makes the cast throw, and _NombreOpcion
        /// catches that. Any other text goes to EW_GLOBAL._Str.
        /// </summary>
        private static string _EvaluarString(string tcExpresion)
        {
            string lcReturnValue = string.Empty;

            // Contains is case-sensitive, so only this exact spelling selects the evaluator.
            if( tcExpresion.Contains("EW_GLOBAL") )
            {
                lcReturnValue = (string)functions.FUNCTIONS._Eval(tcExpresion.Trim(), null, null, true);
            }
            else
            { 
                lcReturnValue = @global.EW_GLOBAL._Str(tcExpresion);
            }

            return lcReturnValue;
        } //_EvaluarString
        #endregion ..................................................

    } // FIN CLASE WidgetsFunctions

    /// <summary>
    /// Extension methods on object and string. The first three rewrite private fields of
    /// component-model attributes through reflection, so a property grid's labels, visibility and
    /// read-only state can change at runtime. The last two map a menu name to the module code found
    /// in that menu's command.
    /// </summary>
    public static class WidgetsExtensions
    {
        #region UTILIDADES EDICIÓN ........................................................... 
        /// <summary>
        /// Extensión general para cambiar dinámicamente el DisplayName de las propiedades
        /// </summary>
        /// <param name="toObj">Objeto en el que se aplicará el cambio</param>
        /// <param name="tcField">Campo de la tabla en cuestión</param>
        /// <param name="tcDisplayName">Valor de la propiedad DisplayName</param>
        public static void __ChangeDisplayNameProperty(this object toObj, string tcField, string tcDisplayName)
        {
            // The descriptor is taken from the object's type, so the attribute changed belongs to
            // the type's property metadata rather than to this one instance. tcField must name an
            // existing property; otherwise the indexer returns null and the next line throws.
            var infoDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(toObj.GetType())[tcField];
            var attr = (System.ComponentModel.DisplayNameAttribute)infoDescriptor.Attributes[typeof(System.ComponentModel.DisplayNameAttribute)];
            // The private field name must match the framework's attribute implementation. If
            // GetField finds nothing it returns null, and SetValue throws.
            var localeField = attr.GetType().GetField("_displayName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            localeField.SetValue(attr, tcDisplayName);
        } //_ChangeDisplayNameProperty

        /// <summary>
        /// Extensión general para cambiar dinámicamente el atributo Browsable de las propiedades
        /// </summary>
        /// <param name="toObj">Objeto en el que se aplicará el cambio</param>
        /// <param name="tcField">Campo de la tabla en cuestión</param>
        /// <param name="tlBrowsable">Valor de la propiedad Browsable</param>
        public static void __ChangeBrowsableProperty(this object toObj, string tcField, bool tlBrowsable)
        {
            // Uses the same reflection technique as __ChangeDisplayNameProperty, applied to the
            // flag that decides whether a property grid lists the property.
            var infoDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(toObj.GetType())[tcField];
            var attr = (System.ComponentModel.BrowsableAttribute)infoDescriptor.Attributes[typeof(System.ComponentModel.BrowsableAttribute)];
            var localeField = attr.GetType().GetField("browsable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            localeField.SetValue(attr, tlBrowsable);
        } //_ChangeBrowsableProperty

        /// <summary>
        /// Extensión general para cambiar dinámicamente el atributo ReadOnly de las propiedades
        /// </summary>
        /// <param name="toObj">Objeto en el que se aplicará el cambio</param>
        /// <param name="tcField">Campo de la tabla en cuestión</param>
        /// <param name="tlReadOnly">Valor de la propiedad ReadOnly</param>
        public static void __ChangeReadOnlyProperty(this object toObj, string tcField, bool tlReadOnly)
        {
            // UserControlIWidget._Contorno uses this to make _ColorContorno, declared
            // ReadOnly(true), editable only while an outline is enabled.
            var infoDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(toObj.GetType())[tcField];
            var attr = (System.ComponentModel.ReadOnlyAttribute)infoDescriptor.Attributes[typeof(System.ComponentModel.ReadOnlyAttribute)];
            var localeField = attr.GetType().GetField("isReadOnly", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            localeField.SetValue(attr, tlReadOnly);
        } //_ChangeReadOnlyProperty
        #endregion ..............................................

        #region FUNCIONES AUXILIARES PARA WIDGETS ...................
        /// <summary>
        /// Función que obtiene el módulo de la base de datos del nombre de módulo en general
        /// </summary>
        /// <param name="tcModulo">Cadena con el nombre de módulo a parsear</param>
        /// <param name="toUser">Usuario actual en curso</param>
        /// <param name="tdtModulos">Datatable con el listado de módulos</param>
        /// <param name="tlRealName">Boolean para indicar si se quiere utilizar el nombre real de la tabla oficial de Zallavia</param>
        /// <returns>Cadena del nombre de módulo en la tabla oficial de Zallavia</returns>
        public static string __WidgetObtenerDbModulo(this string tcModulo, usuario.Usuario toUser = null, DataTable tdtModulos = null, bool tlRealName = false)
        {
            // Looks up tcModulo in the menu table's [Nombre Menú] column and returns the module
            // parsed from that row's Comando, or empty when no row matches. The table comes from
            // tdtModulos when given. Otherwise it comes from the menus of toUser, or of
            // usuario.Usuario._This when toUser is null.
            DataTable oTable;
            string lcModulo = string.Empty;
            usuario.Usuario oUser;

            if (tdtModulos == null)
            {
                if (toUser == null)
                    oUser = usuario.Usuario._This;
                else
                    oUser = toUser;

                oTable = oUser._Menus(formul._TiposAccesosMenu.Completo, "");
            }
            else
            {
                oTable = tdtModulos;
            }

            // Single quotes are doubled so a name containing one stays a literal inside the
            // DataTable filter expression, and a null name is treated as empty. Only the first
            // matching row is used.
            DataRow[] lrModulo = oTable.Select("[Nombre Menú] = '" + (tcModulo ?? string.Empty).Replace("'", "''") + "'");
            if (lrModulo.Length > 0)
                lcModulo = Convert.ToString(lrModulo[0]["Comando"]).Trim().__WidgetParseComandoMenu().Trim();

            // Only when tlRealName is set is the internal code SERVICIOS replaced by SERVEIS;
            // other codes pass through unchanged.
            if(tlRealName && lcModulo == "SERVICIOS")
            {   // El módulo oficial en la base de datos es SERVEIS e internamente estaba "SERVICIOS".
                lcModulo = "SERVEIS";
            }

            return lcModulo;

        } //__WidgetObtenerDbModulo

        /// <summary>
        /// Función que parsea el valor de Comando de la tabla oficial de Zallavia de opciones de menú
        /// </summary>
        /// <param name="tcComando">Comando tabla oficial Zallavia</param>
        /// <returns>Cadena parseada con el valor oficial del módulo</returns>
        public static string __WidgetParseComandoMenu(this string tcComando)
        {
            // Extracts the second argument of a command written as a call. Example: "Abrir('X',
            // 'SERVICIOS')" gives the argument text "'X', 'SERVICIOS'". Its second piece, "
            // 'SERVICIOS'", loses its quotes and becomes " SERVICIOS", and the caller trims it.
            string returnValue = string.Empty;

            // The command must end with ')'. Group 1 captures everything between the first '('
            // after the leading name and that final ')'.
            Match result = Regex.Match(tcComando, @"\b[^()]+\((.*)\)$");

            if (result.Groups.Count > 1)
            {
                // Arguments are split on commas, but a piece containing a parenthesised call is
                // kept whole up to its first ')'. For example, "f(a,b), 'X'" yields "f(a,b)" and "
                // 'X'".
                MatchCollection inQuotation = Regex.Matches(result.Groups[1].Value, @"([^,]+\(.+?\))|([^,]+)");

                // With no match, or fewer than two pieces, the result stays empty.
                if (inQuotation.Count >= 2)
                {
                    returnValue = Convert.ToString(inQuotation[1]);
                    // Single and double quotes are removed wherever they appear in the piece, not
                    // only at its ends.
                    returnValue = returnValue.Replace("'", "");
                    returnValue = returnValue.Replace("\"", "");
                }
            }

            return returnValue;
        } //__WidgetParseComandoMenu
        #endregion
    } // FIN CLASE WidgetsExtensions

    /// <summary>
    /// Widget base that adds a title with its own background colour, text colour and font, all
    /// listed in the property grid under the Widget category.
    /// </summary>
    public class UserControlIWidgetTitulo : UserControlIWidget, brinoria.interficies.IElementoContorno, brinoria.interficies.IElementoTitulo
    {
        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Título")]
        [System.ComponentModel.Description("Indica el título que presentará el widget en el escritorio")]
        public string _Titulo { get; set; }

        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Color de fondo del título")]
        [System.ComponentModel.Description("Indica el color de fondo para el título")]
        public System.Drawing.Color _BackColorTitulo { get; set; }

        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Color de fuente del título")]
        [System.ComponentModel.Description("Indica el color de la fuente para el título")]
        public System.Drawing.Color _ForeColorTitulo { get; set; }

        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Fuente del título")]
        [System.ComponentModel.Description("Indica la fuente para el título")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Font), "Segoe UI,9.5F,FontStyle.Bold")]
        public System.Drawing.Font _FuenteTitulo
        {
            get { return _oFontTitulo; }
            set { _oFontTitulo = value; }
        }
        /// <summary>
        /// Starts with the same font that the DefaultValue attribute on _FuenteTitulo describes.
        /// </summary>
        private System.Drawing.Font _oFontTitulo = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);

        public UserControlIWidgetTitulo()
        {
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserControlIWidget
            // 
            this.Name = "UserControlIWidget";
            this.ResumeLayout(false);
        }


    } // FIN CLASS UserControlIWidgetTitulo

    /// <summary>
    /// Base class for desktop widgets: a UserControl whose public properties describe position,
    /// size, refresh, scaling, outline and identity for the property grid, with several hidden
    /// through Browsable(false). It has two behaviours: _Editando raises _OnEditando whenever its
    /// value changes, and _Contorno sets whether _ColorContorno can be edited.
    /// </summary>
    public class UserControlIWidget : System.Windows.Forms.UserControl, brinoria.interficies.IElementoContorno, brinoria.interficies.IElementoResizable
    {

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Aplicar estilos")]
        [System.ComponentModel.Description("Indica si debe aplicar estilos al widget")]
        [System.ComponentModel.Browsable(false)]
        public bool _AplicarEstilos { get; set; }

        /// <summary>
        /// Position and size are stored as plain values; this class never copies them into Location
        /// or Size.
        /// </summary>
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("X")]
        [System.ComponentModel.Description("Indica la posición horizontal del widget")]
        public int _X { get; set; }
     
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Y")]
        [System.ComponentModel.Description("Indica la posición vertical del widget")]
        public int _Y { get; set; }

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Alto")]
        [System.ComponentModel.Description("Indica el alto del widget")]
        public int _Alto { get; set; }

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Ancho")]
        [System.ComponentModel.Description("Indica el ancho del widget")]
        public int _Ancho { get; set; }

        /// <summary>
        /// Backing field for _Editando. It starts false, so the first assignment of true triggers
        /// _OnEditando.
        /// </summary>
        private bool _lEditando = false;
        [System.ComponentModel.Browsable(false)]
        public bool _Editando
        {
            get { return _lEditando; }
            set
            {
                // Cuando cambia llamamos al método lógico de edición
                if(value != _lEditando)
                {
                    _lEditando = value;
                    _OnEditando();
                }
            }
        }

        /// <summary>
        /// Starts true, matching DefaultValue(true) on _Refrescar.
        /// </summary>
        private bool _lRefrescar = true;

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Refresco automático")]
        [System.ComponentModel.Description("Indica si debe de refrescar el widgeto automáticamente segun el intérvalo especificado")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool _Refrescar
        {
            get { return _lRefrescar; }
            set { _lRefrescar = value; }
        }

        /// <summary>
        /// No initial value is assigned, so the interval starts at 0 until something sets it.
        /// </summary>
        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Intérvalo")]
        [System.ComponentModel.Description("Indica el tiempo de ciclo en milisegundos de refresco del widget")]
        [System.ComponentModel.Browsable(false)]
        public int _Intervalo { get; set; }

        /// <summary>
        /// Hidden from the property grid, and nothing in this class assigns it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ControladorDesktop _ControladorDesktop { get; set; }

        /// <summary>
        /// Starts true, matching DefaultValue(true) on _Escalable.
        /// </summary>
        private bool _lEscalable = true;

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Escalable")]
        [System.ComponentModel.Description("Indica si el widget es escalable")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool _Escalable
        {
            get { return _lEscalable; }
            set { _lEscalable = value; }
        }

        /// <summary>
        /// The outline is off by default, matching DefaultValue(false) and the initial
        /// ReadOnly(true) on _ColorContorno.
        /// </summary>
        private bool _lContorno = false;

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Contorno")]
        [System.ComponentModel.Description("Indica si se debe de presentar el contorno del widget")]
        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.RefreshPropertiesAttribute(System.ComponentModel.RefreshProperties.All)]
        public bool _Contorno {
            // While editing, every read also re-syncs the ReadOnly flag of _ColorContorno with the
            // current outline state. RefreshProperties.All makes the grid re-read all properties
            // after a change, which picks up the new flag.
            get {
                if (_Editando)
                    WidgetsExtensions.__ChangeReadOnlyProperty(this, "_ColorContorno", !_lContorno);

                return _lContorno;
            }
            set
            {
                // The setter uses the incoming value, so the colour becomes editable in the same
                // change that turns the outline on. Outside editing, the flag is left alone.
                if (_Editando)
                    WidgetsExtensions.__ChangeReadOnlyProperty(this, "_ColorContorno", !value);

                _lContorno = value;
            }
        }

        [System.ComponentModel.Category("General")]
        [System.ComponentModel.DisplayName("Color del contorno")]
        [System.ComponentModel.Description("Indica el color de la línea del contorno del widget")]
        [System.ComponentModel.ReadOnly(true)]
        public System.Drawing.Color _ColorContorno { get; set; }

        /// <summary>
        /// Starts true, matching DefaultValue(true) on _Resizable.
        /// </summary>
        private bool _lResizable = true;

        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Resizable")]
        [System.ComponentModel.Description("Indica si el widget se puede redimensionar en tiempo de edición del escritorio")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DefaultValue(true)]
        public bool _Resizable
        {
            get { return _lResizable; }
            set { _lResizable = value; }
        }

        /// <summary>
        /// ReadOnly applies only in the property grid; code can still assign the identifier.
        /// </summary>
        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("ID")]
        [System.ComponentModel.Description("Indica el identificador interno del widget")]
        [System.ComponentModel.ReadOnly(true)]
        public string _NombreID { get; set; }

        public UserControlIWidget()
        {

        } //UserControlIWidget

        /// <summary>
        /// Evento lógico para comentar el momento de cambio de edición del escritorio (darle la posibilidad al programador de realizar distintos cambios en runtime)
        /// </summary>
        public virtual void _OnEditando()
        {

        } //_OnEditando

    } // FIN CLASE UserControlIWidget

    
    /// <summary>
    /// Widget base with its own _BackColor property, transparent by default. This class never links
    /// it to the control's BackColor.
    /// </summary>
    public class UserControlIWidgetBackColor : UserControlIWidget, brinoria.interficies.IElementoBackColor
    {
        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Color de fondo")]
        [System.ComponentModel.Description("Indica el color de fondo del widget")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Color.Transparent")]
        public System.Drawing.Color _BackColor
        {
            get { return _oColor; }
            set { _oColor = value; }
        }
        private System.Drawing.Color _oColor = System.Drawing.Color.Transparent;

        public UserControlIWidgetBackColor() : base()
        {
        }
    } // FIN CLASS UserControlIWidgetBackColor


    /// <summary>
    /// Gives title widgets the same _BackColor as UserControlIWidgetBackColor. The member is
    /// declared again because this class derives from UserControlIWidgetTitulo, not from that
    /// class.
    /// </summary>
    public class UserControlIWidgetTituloBackColor : UserControlIWidgetTitulo, brinoria.interficies.IElementoBackColor
    {
        [System.ComponentModel.Category("Widget")]
        [System.ComponentModel.DisplayName("Color de fondo")]
        [System.ComponentModel.Description("Indica el color de fondo del widget")]
        [System.ComponentModel.DefaultValue(typeof(System.Drawing.Color), "Color.Transparent")]
        public System.Drawing.Color _BackColor
        {
            get { return _oColor; }
            set { _oColor = value; }
        }
        private System.Drawing.Color _oColor = System.Drawing.Color.Transparent;

        public UserControlIWidgetTituloBackColor()
        {

        }
    }

    /// <summary>
    /// Property-grid editor that opens a file dialog. GetEditStyle returns Modal, so the grid
    /// offers a button that calls EditValue, which returns the chosen file path. Subclasses set
    /// _Filtro in their constructors.
    /// </summary>
    public class FileSelector : System.Drawing.Design.UITypeEditor
    {
        public string _Filtro = "";

        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a context, instance or provider there is nothing to edit, so the value goes
            // to the base editor.
            if (context == null || context.Instance == null || provider == null)
            {
                return base.EditValue(context, provider, value);
            }

            // Espacio del Browser
            using (OpenFileDialog _oFile = new OpenFileDialog())
            {
                // _Filtro uses the dialog's alternating label|pattern format. An empty filter
                // falls back to all files.
                if(!string.IsNullOrWhiteSpace(_Filtro))
                    _oFile.Filter = _Filtro;
                else
                    _oFile.Filter = "Todos los archivos | *.*";

                // Mostramos el cuadro de diálogo
                if (_oFile.ShowDialog() == DialogResult.OK)
                {
                    value = _oFile.FileName;
                }
            }
           // Cancelling the dialog returns the original value, leaving the property unchanged.
           return value;
        }
    }
    /// <summary>
    /// Its filter has one entry covering every supported image extension, followed by one entry per
    /// format; the indented labels are display text only.
    /// </summary>
    public class ImageEditor : FileSelector
    {
        public ImageEditor()
        {
            _Filtro = "Todas las imagenes | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.bmp; *.gif";
            _Filtro += "|    Formato PNG (*.png)|*.png" +
                "|    Formato JPG (*.jpg; *.jpeg; *.jpe; *.jfif)|*.jpg" +
                "|    Formato Gif (*.gif)|*.gif" +
                "|    Formato Bitmap (*.bmp)|*.bmp";
        }
    }
    /// <summary>
    /// Its filter starts with all files and then lists documents and images, each group followed by
    /// its per-format entries. The dialog preselects the first entry.
    /// </summary>
    public class FileEditor : FileSelector
    {
        public FileEditor()
        {
            _Filtro = "Todos los archivos | *.*";
            _Filtro += "|Todos las documentos |*.doc;*.xls;*.ppt;*.pdf;*.txt";
            _Filtro += "|    Documentos de Word (*.doc)|*.doc" +
                "|    Hojas de calculo de Excel (*.xls)|*.xls" +
                "|    Presentaciones de PowerPoint (*.ppt)|*.ppt" +
                "|    Archivos PDF (*.pdf)|*.pdf" +
                "|    Archivos de texto (*.txt)|*.txt";
            _Filtro += "|Todas las imagenes | *.jpg; *.jpeg; *.jpe; *.jfif; *.png; *.bmp; *.gif";
            _Filtro += "|    Formato PNG (*.png)|*.png" +
                "|    Formato JPG (*.jpg; *.jpeg; *.jpe; *.jfif)|*.jpg" +
                "|    Formato Gif (*.gif)|*.gif" +
                "|    Formato Bitmap (*.bmp)|*.bmp";
        }
    }

    /// <summary>
    /// Dropdown converter for Si/No. The list holds the text
    /// functions.FUNCTIONS._GetEnumDescription returns for each TiposSiNo value; when the grid
    /// context is incomplete, it defers to cmb_List.
    /// </summary>
    public class cmb_TiposSiNo : cmb_List
    {
        internal enum TiposSiNo
        {
            [System.ComponentModel.Description("Si")]
            Si,

            [System.ComponentModel.Description("No")]
            No
        }

        public override List<string> _CargarDatos(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                var loTiposSiNo = new List<string>();
                // Enum.GetValues returns values in ascending numeric order, here Si then No.
                foreach (TiposSiNo enumVal in Enum.GetValues(typeof(TiposSiNo)).Cast<TiposSiNo>())
                {
                    loTiposSiNo.Add(functions.FUNCTIONS._GetEnumDescription(enumVal));
                }

                return loTiposSiNo;
            }

            return base._CargarDatos(context);
        }


    }

    /// <summary>
    /// String converter that turns a property into an exclusive dropdown. GetStandardValues asks
    /// _CargarDatos for the list on each request, and the base _CargarDatos reads a _Datos member
    /// from the object being edited.
    /// </summary>
    public class cmb_List : System.ComponentModel.StringConverter
    {
        /// <summary>
        /// Set by the two-argument _CargarDatos, or created on first use by the one-argument
        /// overload. Being protected, it is readable by subclasses.
        /// </summary>
        protected interficies.IBaseDA _dataAccess;
        public cmb_List() : base()
        {

        }

        /// <summary>
        /// Returning true makes the property grid show a dropdown for the property.
        /// </summary>
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        } //GetStandardValuesSupported

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {

            // The list is rebuilt on every call, so changes to the source show up the next time
            // the dropdown opens.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(this._CargarDatos(context));
        } //GetStandardValues

        /// <summary>
        /// Stores the data-access object before delegating, so an overridden one-argument
        /// _CargarDatos can use it.
        /// </summary>
        public virtual List<string> _CargarDatos(System.ComponentModel.ITypeDescriptorContext context, interficies.IBaseDA dataAccess)
        {
            this._dataAccess = dataAccess;

            return _CargarDatos(context);

        } //_CargarDatos

        public virtual List<string> _CargarDatos(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Created lazily when no data-access object was supplied.
            if (this._dataAccess == null)
                this._dataAccess = new ewbase.DataAccess.BaseDA();

            var _Datos = new List<string>();
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                try
                {
                    // The edited object is bound dynamically: it must expose a member _Datos
                    // usable as List<string>. A missing member or any binding failure is caught
                    // and yields an empty list.
                    _Datos = ((dynamic)context.Instance)._Datos;
                } catch (Exception)
                {
                    _Datos = new List<string>();
                }
            }
            return _Datos;
        } //_CargarDatos

        /// <summary>
        /// Exclusive means the grid accepts only the listed values, with no free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        } //GetStandardValuesExclusive

    } // FIN CLASE cmb_List

}
