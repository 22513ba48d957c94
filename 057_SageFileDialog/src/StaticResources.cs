/*
 * Supplies the dialog's user-visible text in English or Spanish. A two-letter culture code, held
 * in one static field and detected lazily, selects what each member returns; the first read of
 * Culture runs InitializeCulture when no code has been set. Every text member switches on that
 * code: "en" returns English, "es" returns Spanish, and any other value returns an empty string,
 * which can only happen if the internal Culture setter is given another code. Parameterised
 * members splice their argument into the chosen sentence, and the regex property returns one
 * pattern whatever the culture.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace Sage.FileDialog
{
    static class StaticResources
    {
        /// <summary>
        /// Backing store for Culture. Null means detection has not yet run, so the getter calls
        /// InitializeCulture on first use and never returns null afterwards unless null is assigned
        /// again.
        /// </summary>
        private static string _Culture;

        /// <summary>
        /// Maps the current thread culture's display name to a code. A name containing "English",
        /// such as "English (United States)", gives "en"; one containing "Spanish" gives "es";
        /// every other name, for example a French culture, falls back to "es". It writes through
        /// the Culture setter, so calling it again overwrites any code set earlier.
        /// </summary>
        public static void InitializeCulture()
        {
            if (System.Globalization.CultureInfo.CurrentCulture.DisplayName.Contains("English"))
            {
                Culture = "en";
            }
            else if (System.Globalization.CultureInfo.CurrentCulture.DisplayName.Contains("Spanish"))
            {
                Culture = "es";
            }
            else
            {
                Culture = "es";
            }
        }

        /// <summary>
        /// The code read by every literal below. Assigning null makes the next read detect the
        /// culture again. Assigning anything other than "en" or "es" makes every text member return
        /// String.Empty.
        /// </summary>
        internal static String Culture
        {
            get
            {
                if (_Culture == null)
                {
                    InitializeCulture();
                }
                return _Culture;
            }
            set { _Culture = value; }
        }

        /// <summary>
        /// Filter description for the catch-all pattern. Both variants keep the "(*.*)" suffix, so
        /// only the descriptive words change with the language.
        /// </summary>
        internal static System.String All_Files_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "All files (*.*)";
                    case "es":
                        return "Todos los archivos (*.*)";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Button captions carry an ampersand before the access-key letter. In WinForms,
        /// "&amp;Cancel" displays as Cancel with C as the Alt shortcut, and the Spanish
        /// "&amp;Cancelar" keeps the same key.
        /// </summary>
        internal static System.String BtnCancel_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "&Cancel";
                    case "es":
                        return "&Cancelar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Ok button caption. The access key is O in English but A in Spanish ("&amp;Aceptar"), so
        /// keyboard shortcuts differ between the two cultures.
        /// </summary>
        internal static System.String BtnOk_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "&Ok";
                    case "es":
                        return "&Aceptar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Save button caption. The access key is S in English and G in Spanish.
        /// </summary>
        internal static System.String BtnSave_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "&Save";
                    case "es":
                        return "&Guardar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Open button caption. The access key is O in English and A in Spanish.
        /// </summary>
        internal static System.String BtnOpen_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "&Open";
                    case "es":
                        return "&Abrir";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Message for a destination archive that cannot be found. Unlike
        /// OriginalZipFile_NotFound_Literal, it takes no file name and returns a fixed sentence.
        /// </summary>
        internal static System.String DestinationZipFile_NotFound_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Destination zip file not found.";
                    case "es":
                        return "Archivo zip destino no encontrado.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Fixed sentence for an exceeded download limit. It has no placeholder, so no limit value
        /// can be shown with it.
        /// </summary>
        internal static System.String DownloadLimit_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Download limit exceeded.";
                    case "es":
                        return "Límite de bajada superado.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Word for file entries, the counterpart of FolderView_Literal, which is the word for
        /// folder entries.
        /// </summary>
        internal static System.String FileView_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "File";
                    case "es":
                        return "Archivo";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Wraps the given pattern in parentheses after the word for files. For "*.txt" it returns
        /// "Files (*.txt)" in English and "Archivos (*.txt)" in Spanish. Interpolating a null
        /// extension inserts nothing, giving empty parentheses.
        /// </summary>
        internal static System.String Files_Literal(System.String extension)
        {
            switch (Culture)
            {
                case "en":
                    return $"Files ({extension})";
                case "es":
                    return $"Archivos ({extension})";

                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Rejection text when a new or renamed folder name is already taken. It asks the user to
        /// type another name rather than offering to overwrite.
        /// </summary>
        internal static System.String Folder_Management_FolderExists
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Folder exists, please type another.";
                    case "es":
                        return "La carpeta ya existe, por favor indique otro nombre.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Text for a folder rename or move whose source and target are identical. The Spanish
        /// variant speaks of origin and destination folders in the plural.
        /// </summary>
        internal static System.String Folder_Management_FolderIsTheSame
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Original folder and destination folder are the same, try another.";
                    case "es":
                        return "La carpeta origen y destino son las mismas, indique otra diferente.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// File counterpart of Folder_Management_FolderExists, with the same request to choose
        /// another name.
        /// </summary>
        internal static System.String File_Management_FileExists
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "File exists, please type another.";
                    case "es":
                        return "El archivo ya existe, por favor indique otro nombre.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// File counterpart of Folder_Management_FolderIsTheSame, used when source and target file
        /// are identical.
        /// </summary>
        internal static System.String File_Management_FileIsTheSame
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Original file and destination file are the same, try another.";
                    case "es":
                        return "Los archivos origen y destino son los mismos, indique otro diferente.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Label placed before the name field when creating a folder. It ends with a colon in both
        /// cultures, unlike LblName_Literal, which has none.
        /// </summary>
        internal static System.String Folder_Management_New_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Name:";
                    case "es":
                        return "Nombre:";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// First of the two rename labels, for the existing name;
        /// Folder_File_Management_Rename_Literal_Lbl_2 gives the label for the replacement. Both
        /// end with a colon.
        /// </summary>
        internal static System.String Folder_File_Management_Rename_Literal_Lbl_1
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Original name:";
                    case "es":
                        return "Nombre original:";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Second rename label, for the replacement name. It pairs with the _Lbl_1 label for the
        /// existing one, which is why the two differ only in their first word.
        /// </summary>
        internal static System.String Folder_File_Management_Rename_Literal_Lbl_2
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "New name:";
                    case "es":
                        return "Nuevo nombre:";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Caption for folder selection. The Spanish text reads as "folder selection" rather than
        /// translating the word dialog.
        /// </summary>
        internal static System.String FolderDialog_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Folder dialog";
                    case "es":
                        return "Selección de carpetas";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Folder label. ListSorter compares each item's Column_Type text against this value to put
        /// folders first, so folders are only recognised when their type text was written under the
        /// culture code that is current at sort time.
        /// </summary>
        internal static System.String FolderView_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Folder";
                    case "es":
                        return "Carpeta";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Name caption without a colon. It holds the same text as ViewColumn_Name in both
        /// cultures, but as a separate member so the two can change independently.
        /// </summary>
        internal static System.String LblName_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Name";
                    case "es":
                        return "Nombre";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// First of four missing-parameter messages: destination folder, destination zip, original
        /// folder and original zip. Each is a complete sentence ending in a period.
        /// </summary>
        internal static System.String Missing_DestinationFolder_Field_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Destination folder parameter missing.";
                    case "es":
                        return "Parámetro carpeta destino no informado.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Missing-parameter message for the destination archive. It pairs with
        /// DestinationZipFile_NotFound_Literal, which covers a given but absent archive.
        /// </summary>
        internal static System.String Missing_DestinationZipFile_Field_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Destination zip file parameter missing.";
                    case "es":
                        return "Parámetro zip destino no informado.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Missing-parameter message for the source folder, the counterpart of
        /// Missing_DestinationFolder_Field_Literal.
        /// </summary>
        internal static System.String Missing_OriginalFolder_Field_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Original folder parameter missing.";
                    case "es":
                        return "Parámetro carpeta original no informado.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Label for the local computer root. The Spanish text uses the short form "Mi PC".
        /// </summary>
        internal static System.String MyComputer_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "My computer";
                    case "es":
                        return "Mi PC";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Returns exactly the same strings as NewFolder_Literal in both cultures. Changing one
        /// does not change the other.
        /// </summary>
        internal static System.String NewFolder_Default
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "New folder";
                    case "es":
                        return "Nueva carpeta";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// "New folder" text, identical to NewFolder_Default in each culture.
        /// </summary>
        internal static System.String NewFolder_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "New folder";
                    case "es":
                        return "Nueva carpeta";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Caption for the open mode. The Spanish wording means "open file" rather than "open
        /// dialog".
        /// </summary>
        internal static System.String OpenDialog_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Open dialog";
                    case "es":
                        return "Abrir archivo";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Missing-parameter message for the source archive. Despite lacking "Missing" in its name,
        /// it reports an absent parameter, not an absent file.
        /// </summary>
        internal static System.String OriginalZipFile_Field_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Original zip file parameter missing.";
                    case "es":
                        return "Parámetro archivo zip original no informado.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Places the file name mid-sentence. For "a.zip" it returns "Zip file a.zip not found." in
        /// English and "Archivo zip a.zip no encontrado." in Spanish.
        /// </summary>
        internal static System.String OriginalZipFile_NotFound_Literal(System.String fileName)
        {
            switch (Culture)
            {
                case "en":
                    return $"Zip file {fileName} not found.";
                case "es":
                    return $"Archivo zip {fileName} no encontrado.";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Delete caption for folders. It returns the same word as RemoveFile_Literal and
        /// RemoveFoldersAndOrFiles_Literal.
        /// </summary>
        internal static System.String RemoveFolder_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Delete";
                    case "es":
                        return "Eliminar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Contains a composite-format placeholder {0} rather than using interpolation. The caller
        /// must run it through string.Format with the folder name; shown as it is, the braces
        /// appear literally.
        /// </summary>
        internal static System.String RemoveFolder_Question
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Do you really want to delete the folder {0} and its contents?";
                    case "es":
                        return "¿Desea borrar la carpeta {0} y su contenido?";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Rename caption for folders. It has the same text as RenameFile_Literal in both cultures.
        /// </summary>
        internal static System.String RenameFolder_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Rename";
                    case "es":
                        return "Renombrar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Rename caption for files, matching RenameFolder_Literal word for word.
        /// </summary>
        internal static System.String RenameFile_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Rename";
                    case "es":
                        return "Renombrar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Text shown when no file name is given for saving.
        /// </summary>
        internal static System.String Save_File_Empty
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "You must inform the file to save.";
                    case "es":
                        return "Debe informar el archivo a guardar.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Caption for the save mode. The Spanish wording means "save file".
        /// </summary>
        internal static System.String SaveDialog_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Save dialog";
                    case "es":
                        return "Guardar archivo";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Fixed sentence for an exceeded upload limit, the counterpart of DownloadLimit_Literal.
        /// </summary>
        internal static System.String UploadLimit_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Upload limit exceeded.";
                    case "es":
                        return "Límite de subida superado.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Same text as InvalidFormatFolderOrName_Literal(false). The doubled backslash in source
        /// is a C# escape, so the user sees a single backslash in the character list.
        /// </summary>
        internal static System.String InvalidFormatPath_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "A name couldn't end with a dot and can't contain any of the following characters: \\ / : * ? < > |";
                    case "es":
                        return "Un nombre no puede terminar con un punto y no puede contener ninguno de los siguientes caracteres: \\ / : * ? < > |";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// isDrive selects the stricter rule. True adds the ban on a leading dot; false returns
        /// exactly the text of InvalidFormatPath_Literal for the same culture.
        /// </summary>
        internal static System.String InvalidFormatFolderOrName_Literal(bool isDrive)
        {
            switch (Culture)
            {
                case "en":
                    return (isDrive) ? "A name couldn't start or end with a dot and can't contain any of the following characters: \\ / : * ? < > |" : "A name couldn't end with a dot and can't contain any of the following characters: \\ / : * ? < > |";
                case "es":
                    return (isDrive) ? "Un nombre no puede comenzar o terminar con un punto y no puede contener ninguno de los siguientes caracteres: \\ / : * ? < > |" : "Un nombre no puede terminar con un punto y no puede contener ninguno de los siguientes caracteres: \\ / : * ? < > |";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// The pattern needs either one or two word characters plus a colon, or a leading
        /// backslash. Then come one or more segments, each a backslash followed by characters other
        /// than * ? / " : &lt; &gt; |, and the final character must not be a dot. For example,
        /// "od:\files" matches as "od:", segment "\file", then final "s", while "c:\docs\." fails
        /// on the trailing dot.
        /// </summary>
        internal static System.String InvalidFormatPath_Regex
        {
            get => @"^(?:(\w{1,2})\:|\\)((\\[^\*\?\/\""\:\<\>\|]+)+)[^\.]$";
        }

        /// <summary>
        /// Header text for the name column of the list view.
        /// </summary>
        internal static System.String ViewColumn_Name
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Name";
                    case "es":
                        return "Nombre";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Header text for the type column of the list view.
        /// </summary>
        internal static System.String ViewColumn_Type
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Type";
                    case "es":
                        return "Tipo";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Login failure message. The Spanish text also mentions expired credentials, so the two
        /// languages are not word-for-word equivalents.
        /// </summary>
        internal static System.String Message_Incorrect_Login
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Incorrect credentials. Try another time in the application";
                    case "es":
                        return "Credenciales incorrectas o caducadas. Vuelva a introducirlas en la aplicación.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Label for the libraries entry. The Spanish text is singular.
        /// </summary>
        internal static System.String Libraries_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Libraries";
                    case "es":
                        return "Biblioteca";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Caption for jumping straight to a typed path.
        /// </summary>
        internal static System.String SeekPath_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Path route access";
                    case "es":
                        return "Acceder a ruta";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Label for the network root.
        /// </summary>
        internal static System.String Network_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Network";
                    case "es":
                        return "Red";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Label for the desktop shortcut.
        /// </summary>
        internal static System.String Desktop_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Desktop";
                    case "es":
                        return "Escritorio";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Delete caption for files, the same word as the folder variant.
        /// </summary>
        internal static System.String RemoveFile_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Delete";
                    case "es":
                        return "Eliminar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Like RemoveFolder_Question, it holds a {0} placeholder that string.Format must fill with
        /// the file name before display.
        /// </summary>
        internal static System.String RemoveFile_Question
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Do you really want to delete the file {0}?";
                    case "es":
                        return "¿Desea borrar el archivo {0}?";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Refusal shown when network locations are not permitted.
        /// </summary>
        internal static System.String Network_Not_Allowed_Access
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "You don't have network access.";
                    case "es":
                        return "No tiene acceso a las rutas de red.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Refusal shown for a drive the user may not open.
        /// </summary>
        internal static System.String System_Drives_Not_Allowed_Access
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "You don't have access to this drive.";
                    case "es":
                        return "No tiene acceso a esta unidad.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Refresh caption. The Spanish text is longer and reads as "refresh content".
        /// </summary>
        internal static System.String Refresh_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Refresh";
                    case "es":
                        return "Refrescar contenido";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Generic start-up progress text, with no argument.
        /// </summary>
        internal static System.String Starting_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Starting...";
                    case "es":
                        return "Inicializando...";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Appends the value by plain concatenation. "od:" gives "Connecting to od:", and a null
        /// value adds nothing, leaving "Connecting to ".
        /// </summary>
        internal static System.String Connecting_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Connecting to " + value;
                case "es":
                    return "Conectando a " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Concatenates the target after the sentence. "od:\files" gives "Not authorized to access
        /// to od:\files" in English.
        /// </summary>
        internal static System.String NotAuthorized_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Not authorized to access to " + value;
                case "es":
                    return "No tiene permiso para acceder a " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Same pattern as NotAuthorized_Literal, but it covers a target that may also be missing.
        /// </summary>
        internal static System.String NotExistsOrNotAuthorized_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Not exists or not authorized to access to " + value;
                case "es":
                    return "No existe o no tiene permiso para acceder a " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Progress text that appends the folder name, for example "Creating folder Reports".
        /// </summary>
        internal static System.String CreatingFolder_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Creating folder " + value;
                case "es":
                    return "Creando carpeta " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Progress text for a folder rename, with the name appended at the end.
        /// </summary>
        internal static System.String RenamingFolder_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Renaming folder " + value;
                case "es":
                    return "Renombrando carpeta " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Progress text for a file rename, with the name appended at the end.
        /// </summary>
        internal static System.String RenamingFile_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Renaming file " + value;
                case "es":
                    return "Renombrando archivo " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Progress text for deleting one folder, with its name appended.
        /// </summary>
        internal static System.String DeletingFolder_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Deleting folder " + value;
                case "es":
                    return "Eliminando carpeta " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Progress text for deleting one file, with its name appended.
        /// </summary>
        internal static System.String DeletingFile_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Deleting file " + value;
                case "es":
                    return "Eliminando archivo " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Takes no name because it covers a whole selection. Unlike the single folder and file
        /// questions, it needs no formatting.
        /// </summary>
        internal static System.String RemoveFoldersAndOrFiles_Question
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Do you really want to delete folders and files selected?";
                    case "es":
                        return "¿Desea borrar las carpetas y archivos seleccionados?";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Caption for deleting a mixed selection. It has the same word as the single-item delete
        /// captions.
        /// </summary>
        internal static System.String RemoveFoldersAndOrFiles_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Delete";
                    case "es":
                        return "Eliminar";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Appends the location after the sentence. "Docs" gives "Eliminando carpetas y archivos de
        /// Docs" in Spanish.
        /// </summary>
        internal static System.String RemovingFoldersAndOrFiles_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Deleting folders and files de " + value;
                case "es":
                    return "Eliminando carpetas y archivos de " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// A null value is replaced by a generic cloud phrase; otherwise the value names the
        /// service. "OneDrive" gives a sentence ending "connect with OneDrive.", and both cultures
        /// end with a period.
        /// </summary>
        internal static System.String Message_NoConnection(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "It seems there is no connection to Internet or it is not possible to connect with " + ((value == null) ? " a drive cloud" : value) + ".";
                case "es":
                    return "Parece que no hay conexión a Internet o no es posible conectar con " + ((value == null) ? " la nube" : value) + ".";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Splits into two lines with Environment.NewLine: the statement that the file exists, then
        /// the overwrite question. For "a.txt" the first English line is "File a.txt exists.".
        /// </summary>
        internal static System.String FileExists_Question(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "File " + value + " exists." + Environment.NewLine + "Do you want to overwrite it?";
                case "es":
                    return "El archivo " + value + " ya existe." + Environment.NewLine + "¿Desea remplazarlo?";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Two-line message built the same way as FileExists_Question. The second line asks the
        /// user to check the file name rather than posing a yes/no question.
        /// </summary>
        internal static System.String FileNotExists_Question(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "File " + value + " does not exists." + Environment.NewLine + "Check that you have provided the correct name of the file.";
                case "es":
                    return "El archivo " + value + " no existe." + Environment.NewLine + "Compruebe que ha proporcionado el nombre correcto del archivo.";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Fixed text for a missing network or disabled computer browsing, with no argument.
        /// </summary>
        internal static System.String NetworkNotAvailable
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "This computer is not connected to a network or computer scan feature is disabled.";
                    case "es":
                        return "Este equipo no está conectado a una red o la exploración de equipos está desactivada.";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Inserts the path after "Unable to connect to", so "\\srv" gives a sentence starting
        /// "Unable to connect to \\srv." followed by the likely causes.
        /// </summary>
        internal static System.String NetworkCouldNotConnect(string path)
        {
            switch (Culture)
            {
                case "en":
                    return "Unable to connect to " + path + ". It is possible that the network name is not well written or that there is a problem with the network."; ;
                case "es":
                    return "No se ha podido conectar a " + path + ". Es posible que el nombre de red no esté bien escrito o que exista un problema con la red.";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Caption for the compress action. The Spanish text is the verb "Comprimir".
        /// </summary>
        internal static System.String Zip_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Zip";
                    case "es":
                        return "Comprimir";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Caption for the extract action.
        /// </summary>
        internal static System.String Unzip_Literal
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "Unzip";
                    case "es":
                        return "Descomprimir";
                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// First of four numbered zip progress stages: prepare, compress, upload and clean up. Its
        /// text ends with an ellipsis and a space.
        /// </summary>
        internal static System.String Zipping1_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Preparing files to be compressed... ";
                case "es":
                    return "Preparando archivos a comprimir... ";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Second zip stage, with the item being compressed appended.
        /// </summary>
        internal static System.String Zipping2_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Zipping " + value;
                case "es":
                    return "Comprimiendo " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Third zip stage, for the upload step, with the item appended.
        /// </summary>
        internal static System.String Zipping3_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Uploading " + value;
                case "es":
                    return "Subiendo " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Fourth zip stage. The value is appended after the ellipsis.
        /// </summary>
        internal static System.String Zipping4_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Deleting temporary files... " + value;
                case "es":
                    return "Eliminando archivos temporales... " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Completion text for a zip. The value follows the sentence after a period and space.
        /// </summary>
        internal static System.String ZipDone_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Zipped file. " + value;
                case "es":
                    return "Archivo comprimido. " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Cancellation text for a zip, with the value appended after the sentence.
        /// </summary>
        internal static System.String ZipCancelled_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Zip file cancelled. " + value;
                case "es":
                    return "Archivo comprimido cancelado. " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// First unzip stage, mirroring Zipping1_Literal for extraction.
        /// </summary>
        internal static System.String Unzipping1_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Preparing files to be uncompressed... ";
                case "es":
                    return "Preparando archivos a descomprimir... ";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Second unzip stage, with the item being extracted appended.
        /// </summary>
        internal static System.String Unzipping2_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Unzipping " + value;
                case "es":
                    return "Descomprimiendo " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Completion text for an unzip. The value is the location and follows "in".
        /// </summary>
        internal static System.String Unzipped_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Unzipped files in " + value;
                case "es":
                    return "Archivos descomprimidos en " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Cancellation text for an unzip, with the value appended after the sentence.
        /// </summary>
        internal static System.String UnzipCancelled_Literal(string value)
        {
            switch (Culture)
            {
                case "en":
                    return "Unzip file cancelled. " + value;
                case "es":
                    return "Archivo descomprimido cancelado. " + value;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Suggested archive name. Both variants include the .zip extension, and the English one
        /// contains a space.
        /// </summary>
        internal static System.String DefaultZipName
        {
            get
            {
                switch (Culture)
                {
                    case "en":
                        return "new file.zip";
                    case "es":
                        return "nuevo.zip";
                    default:
                        return String.Empty;
                }
            }
        }
    }
}
