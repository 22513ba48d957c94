/*
 * Builds the folder-and-document tree tables for a document manager, resolves Windows shell icons
 * and descriptions for file extensions, ties business records to their linked documents, and hands
 * folder and document synchronization to a cached synchronizer. _Children queries folders and
 * documents, adds icon and extra columns, walks the hierarchy recursively through
 * _ChildrenCarpetasDocumentos and _ChildrenDocumentos, and then trims the rows by the user's
 * access level in _NivelAccesoCarpetas. Icons come from _FileExtensionDocumento, which caches one
 * entry per lowercase extension in a global variable and builds it from the registry through
 * _IconForExtension, ExtractIcon and _IconOverlay, falling back to the txt icon and to embedded
 * resources. Record links pair an ENLACES id with a "|"-joined key string built by _ValueKeys and
 * read back by _SetReflectionPropertyValues in the same _Keys order. The user name "SUPERVISOR"
 * skips every per-user access join and filter in these methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Drawing;
using brinoria.enumerations;
using brinoria.global;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using gardenix.gestdoc.Negocio.Interfices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using brinoria.listados.Clases;
using System.Linq;
using gardenix.gestdoc.Properties;
using velnetor;
using brinoria.ewbase;
using brinoria.docventatpv;
using brinoria.docsven;
using brinoria.docscompra;

namespace gardenix.gestdoc.Negocio.Clases
{
    #region __Funciones principales FunctionsGestDoc
    /// <summary>
    /// Holds no fields of its own; all shared state lives in EW_GLOBAL variables: "wc_usuario"
    /// (current user), "wc_any" (current year value), "wc_iniservidor" (server root), the extension
    /// cache "wo_FileExensionDocumentoGestdoc" and the synchronizer "wo_Sincroniza_GestDoc".
    /// </summary>
    public static class FunctionsGestDoc
    {
        /// <summary>
        /// Writes up to nIcons native icon handles into the two arrays. Each non-zero handle it
        /// writes has to be released with DestroyIcon, which ExtractIcon does in its finally block
        /// whether or not an icon was copied out.
        /// </summary>
        [DllImport("Shell32", CharSet = CharSet.Auto)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int ExtractIconEx(
            string lpszFile,
            int nIconIndex,
            IntPtr[] phIconLarge,
            IntPtr[] phIconSmall,
            int nIcons);

        [DllImport("user32.dll", SetLastError = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        static extern int DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// Obtiene un datatable con los datos para el arbol de carpetas y documentos solicitado segun el filtro
        /// </summary>
        /// <param name="iTipoCarpetasDocumentos"></param>
        /// <param name="nIdParentCarpeta"></param>
        /// <param name="cUsuario"></param>
        /// <param name="lDelete"></param>
        /// <returns></returns>
        public static DataTable _Children(eTipoConsultaCarpetasDocumentos teTipoCarpetasDocumentos= eTipoConsultaCarpetasDocumentos.Nivel, int tnIdParentCarpeta=1 , string tcUsuario="", bool tlFiltrarNivelAcceso = true, bool tlDelete = false)
        {
            // The three tables start empty and without columns, so if either query below fails the
            // caller gets a table with no schema and no rows.
            DataTable dtCarpetas = new DataTable();
            DataTable dtDocumentos = new DataTable();
            DataTable dtCarpetaDocs = new DataTable();
            string cUsuario;

            // When no user is passed, the session user from "wc_usuario" is used, so access levels
            // are always computed for a concrete user name.
            if (string.IsNullOrWhiteSpace(tcUsuario))
            {
                cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            }
            else
            {
                cUsuario = tcUsuario;
            }

            // Orphan mode applies only to a non-SUPERVISOR user asking for a single level at the
            // root folder (id 1). In that mode _Carpetas returns every folder and the recursion
            // walks all of them, so folders the user can reach only deeper in the tree can be
            // lifted to the root.
            bool lValidarOrphan = (teTipoCarpetasDocumentos == eTipoConsultaCarpetasDocumentos.Nivel && tnIdParentCarpeta == 1 && cUsuario != "SUPERVISOR");
            // Both queries must succeed for any work to happen; on failure of either one the
            // empty, column-less dtCarpetaDocs is returned.
            if (_Carpetas(ref dtCarpetas, teTipoCarpetasDocumentos, tnIdParentCarpeta, cUsuario, false, lValidarOrphan))
            {
                if (_Documentos(ref dtDocumentos, teTipoCarpetasDocumentos, tnIdParentCarpeta, cUsuario, tlDelete))
                {
                    // The columns are added to the folder table before it is cloned, so the result
                    // schema holds both the folder columns and the document-only columns (useract,
                    // description, extension and the icon columns). ImportRow matches by column
                    // name, so document values such as useract and extension land in them, while
                    // document columns absent here, such as ejercicio, are dropped.
                    _AddColumnsIconDocumentos(dtCarpetas);
                    _AddColumnDatatable(dtCarpetas, "useract", "System.String");
                    _AddColumnDatatable(dtCarpetas, "description", "System.Object");
                    _AddColumnDatatable(dtCarpetas, "extension", "System.Object");
                   

                   
                    // Clone copies only the schema; rows are added later by ImportRow during the
                    // recursion.
                    dtCarpetaDocs = dtCarpetas.Clone();
                    int nNivel;
                    // The level of the first folder row, which the query orders by parent and then
                    // name, becomes the starting nNivel. The recursion compares it with each
                    // child's level to decide whether a visible child sits under a parent the user
                    // cannot see.
                    if (dtCarpetas.Rows.Count > 0)
                    {
                        nNivel = Convert.ToInt32(dtCarpetas.Rows[0]["nivel"]);
                    }
                    else
                    {
                        DataTable dtAux = new DataTable();
                        _Carpetas(ref dtAux, teTipoCarpetasDocumentos, tnIdParentCarpeta, cUsuario,false, lValidarOrphan);
                        if (dtAux.Rows.Count > 0)
                        {
                            nNivel = Convert.ToInt32(dtAux.Rows[0]["nivel"]);
                        }
                        else
                        {
                            // With no folder row at all the starting level is 0, so any child with
                            // a level above 0 found by the recursion is flagged orphan.
                            nNivel = 0;
                        }
                    }
                    
                    // The result table is filled in a single recursive pass: documents of the
                    // requested folder first, then each child folder, followed by its own subtree
                    // when the mode asks for more than one level.
                    _ChildrenCarpetasDocumentos(teTipoCarpetasDocumentos, tnIdParentCarpeta, nNivel, ref dtCarpetaDocs, ref dtCarpetas, ref dtDocumentos, lValidarOrphan);
                    
                    // The access filter is skipped for deletion loads and whenever the caller
                    // turns it off. _NivelAccesoCarpetas swaps dtCarpetaDocs through its ref
                    // parameter, so the table returned below is the filtered one, not the one
                    // filled by the recursion.
                    if (!tlDelete && tlFiltrarNivelAcceso)
                    {
                        _NivelAccesoCarpetas(ref dtCarpetaDocs, teTipoCarpetasDocumentos, tnIdParentCarpeta, cUsuario);
                    }
                }
            }

            return dtCarpetaDocs;
        }

        /// <summary>
        /// Agrega las columnas para los iconos en las carpetas y/o documentos. Si se añaden los iconos de edición añade las de edición
        /// </summary>
        /// <param name="dtGestDoc"></param>
        public static void _AddColumnsIconDocumentos(DataTable tdtGestDoc, bool tlIconsEdition = true)
        {
            // Every column is added without checking, so calling this twice on the same table
            // makes the DataColumnCollection reject the repeated name. The icon columns are typed
            // object so they can hold System.Drawing.Icon values.
            _AddColumnDatatable(tdtGestDoc, "iconSmall", "System.Object");
            _AddColumnDatatable(tdtGestDoc, "iconLarge", "System.Object");

            // _DocumentosEnlace passes false and gets only the two plain columns, into which it
            // writes the edition overlays itself.
            if (tlIconsEdition)
            {
                _AddColumnDatatable(tdtGestDoc, "iconSmallEdition", "System.Object");
                _AddColumnDatatable(tdtGestDoc, "iconLargeEdition", "System.Object");
                _AddColumnDatatable(tdtGestDoc, "iconSmallEditionByOtherUSer", "System.Object");
                _AddColumnDatatable(tdtGestDoc, "iconLargeEditionByOtherUSer", "System.Object");
            }
        }

        /// <summary>
        /// Elimina las carpetas a las que no tiene NivelAcceso
        /// </summary>
        /// <param name="dtCarpetasDocs"></param>
        /// <param name="tcUsuario"></param>
        /// <returns></returns>
        public static bool _NivelAccesoCarpetas(ref DataTable tdtCarpetasDocs, eTipoConsultaCarpetasDocumentos teTipoCarpetasDocumentos, int tnIdParentCarpeta, string tcUsuario)
        {
            // An empty table or the SUPERVISOR user leaves the caller's table untouched and still
            // reports success.
            if (tdtCarpetasDocs.Rows.Count == 0)
            {
                return true;
            }

            if (tcUsuario == "SUPERVISOR")
            {
                return true;
            }

            DataTable dtResultado = tdtCarpetasDocs.Clone();

            if (tnIdParentCarpeta == 1)
            {
                
                if (teTipoCarpetasDocumentos == eTipoConsultaCarpetasDocumentos.Nivel)
                {
                    // At the root in single-level mode only folder rows survive: those with level
                    // 1 or more that either hang directly from the root or were flagged orphan
                    // during the recursion. Document rows of the root folder are removed here.
                    dtResultado = tdtCarpetasDocs.AsEnumerable().Where(myRow => myRow.Field<Boolean>("carpeta") && myRow.Field<int>("nivel") >= 1 && (myRow.Field<int>("id_parent")==tnIdParentCarpeta || myRow.Field<Boolean>("orphan"))).__CopyToDataTable();

                }
                else
                {
                    // Here && binds tighter than ||, so a row is kept when it is a direct child of
                    // the root with level 1 or more, or when it carries the orphan flag, whatever
                    // its level or its carpeta value.
                    dtResultado = tdtCarpetasDocs.AsEnumerable().Where(myRow => myRow.Field<int>("id_parent") == tnIdParentCarpeta && myRow.Field<int>("nivel") >= 1 || myRow.Field<Boolean>("orphan")).__CopyToDataTable();
                    
                }
            }
            else
            {
                // Below the root only direct children of the requested folder with level 1 or more
                // remain, with documents and folders both kept; deeper rows loaded by an
                // all-levels query are dropped.
                dtResultado = tdtCarpetasDocs.AsEnumerable().Where(myRow => myRow.Field<int>("id_parent") == tnIdParentCarpeta && myRow.Field<int>("nivel") >= 1).__CopyToDataTable();
            }

            // The caller's table is cleared and disposed before the ref parameter is pointed at
            // the new table, so any other reference to the old table now sees it empty.
            tdtCarpetasDocs.Clear();
            tdtCarpetasDocs.Dispose();
            tdtCarpetasDocs = dtResultado;

            return true;
        }

        /// <summary>
        /// Devuelve el datatable de carpetas de documentos
        /// </summary>
        /// <param name="iTipoCarpetasDocumentos"></param>
        /// <param name="dtCarpetas"></param>
        /// <param name="nIdParentCarpeta"></param>
        /// <param name="cUsuario"></param>
        /// <param name="lFilterId">Restringe los resultados para solo devolver el dato del id seleccionado</param>
        /// <returns></returns>
        public static bool _Carpetas(ref DataTable tdtCarpetas, eTipoConsultaCarpetasDocumentos teTipoCarpetasDocumentos, int tnIdParentCarpeta, string tcUsuario, bool tlFilterId = false, bool tlOrphan=false)
        {
            string cSQL, cNivelUser;
            string cLeftNivel = "";

            // SUPERVISOR gets a constant level 2 and no join. Any other user gets the level from
            // the matching CARP_USER row for that folder and user, with "0" handed to DB.SQLNvl
            // for folders that have no such row.
            if (tcUsuario == "SUPERVISOR")
            {
                cNivelUser = ", 2 AS nivel ";
            }
            else
            {
                cNivelUser = ", " + DB.SQLNvl("cu.nivel", "0") + " AS nivel ";
                cLeftNivel = "LEFT JOIN " + DB.SQLDatabase("GESTDOC", "CARP_USER") + " cu ON c.id = cu.idcarpeta AND cu.usuario = " + DB.SQLString(tcUsuario);
            }


            // Each folder row carries carpeta true and orphan false, matching the flags selected
            // for document rows, so both kinds can be imported into one table; the recursion sets
            // orphan later.
            cSQL = "SELECT c.id, c.nombre, c.parent AS id_parent, c.modified, c.created, " + DB.SQLTrue() + " AS carpeta, " + DB.SQLFalse() + " AS orphan "
                    + cNivelUser
                    + " FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " c "
                    + cLeftNivel;

            // Only the Nivel mode filters. With tlFilterId it returns just the folder whose id
            // equals tnIdParentCarpeta; in orphan mode it adds no WHERE and returns all folders;
            // otherwise it returns the direct children of tnIdParentCarpeta. The all-levels mode
            // always returns every folder.
            if (teTipoCarpetasDocumentos == eTipoConsultaCarpetasDocumentos.Nivel)
            {
                if (tlFilterId)
                {
                    cSQL = cSQL + " WHERE c.id = " + DB.SQLString(tnIdParentCarpeta);
                }
                else
                {
                    if (!tlOrphan) { 
                        cSQL = cSQL + " WHERE c.parent = " + DB.SQLString(tnIdParentCarpeta);
                    }
                    
                }
            }

            // Ordering by parent first makes the first row of a Nivel query a direct child of the
            // requested folder, which is the row _Children reads its starting level from.
            cSQL = cSQL + " ORDER BY c.parent, c.nombre";

           return DB.SQLExec(cSQL, ref tdtCarpetas);
        }

        /// <summary>
        /// Devuelve el datatable de documentos de gestdoc
        /// </summary>
        /// <param name="iTipoCarpetasDocumentos"></param>
        /// <param name="dtDocumentos"></param>
        /// <param name="nIdParentCarpeta"></param>
        /// <param name="cUsuario"></param>
        /// <param name="lDelete">True carga todos los documentos que no esten eliminados. False solo los de nivel acceso > 0 </param>
        /// <returns></returns>
        public static bool _Documentos(ref DataTable tdtDocumentos, eTipoConsultaCarpetasDocumentos teTipoCarpetasDocumentos, int tnIdParent, string tcUsuario, bool tlDelete)
        {
            string cSQL, cNivelUser;
            string cLeftDocUser = "";
            DataTable dtDocumentos = new DataTable();

            // Document levels work like folder levels: constant 2 for SUPERVISOR, otherwise the
            // DOC_USER row for that document and user, with "0" handed to DB.SQLNvl.
            if (tcUsuario == "SUPERVISOR")
            {
                cNivelUser = ", 2 AS nivel ";
            }
            else
            {
                cNivelUser = ", " + DB.SQLNvl("du.nivel", "0") + " AS nivel ";
                cLeftDocUser =  "LEFT JOIN " + DB.SQLDatabase("GESTDOC", "DOC_USER") + " du ON c.id = du.iddoc AND du.usuario = " + DB.SQLString(tcUsuario);
            }
            
            // DOCUMENT_D is joined on the document's current version to expose useract, the user
            // editing it, and DOC_ENLACE supplies ejercicio, which only feeds the year filter
            // below.
            cSQL = "SELECT c.id, c.nom_doc AS nombre, c.extension, c.carpeta as id_parent, c.modified, c.created, " + DB.SQLFalse() + " AS carpeta," + DB.SQLFalse() + " AS orphan,  de.ejercicio, d.useract "
                    + cNivelUser 
                    + " FROM " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") + " c "
                    +"LEFT JOIN " + DB.SQLDatabase("GESTDOC", "DOCUMENT_D") + " d ON c.id = d.iddoc AND c.version = d.version "
                    +"LEFT JOIN " + DB.SQLDatabase("GESTDOC", "DOC_ENLACE") + " de ON c.id = de.iddoc "
                    + cLeftDocUser;

            // A single-level query restricts documents to the requested folder; any other mode
            // loads all documents so the recursion can place them under every folder it visits.
            if (teTipoCarpetasDocumentos == eTipoConsultaCarpetasDocumentos.Nivel)
            {
                cSQL = cSQL + " WHERE c.carpeta = " + DB.SQLString(tnIdParent);

            }

            cSQL = cSQL + " ORDER BY c.carpeta, c.nom_doc";
            
             bool lSQL = DB.SQLExec(cSQL, ref dtDocumentos);

            if (lSQL)
            {
                if (dtDocumentos.Rows.Count > 0)
                {
                    // Rows are kept when they have no linked year, a year of 0, or the year held
                    // in "wc_any"; documents linked only to other years are dropped.
                    // Convert.ToInt16 needs "wc_any" to hold a whole number within the short
                    // range.
                    var lstEjercicios = new System.Collections.Generic.List<short>() { 0, Convert.ToInt16(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) };
                    tdtDocumentos = dtDocumentos.AsEnumerable().Where(row => row["ejercicio"] == DBNull.Value || lstEjercicios.Contains(Convert.ToInt16(row["ejercicio"]))).__CopyToDataTable();

                    // When the year filter keeps nothing, the caller gets an empty clone of the
                    // query's schema, so later Select calls on id_parent and nombre still find
                    // their columns.
                    if (tdtDocumentos.Rows.Count == 0)
                    {
                        tdtDocumentos = dtDocumentos.Clone();
                    }
                    
                }
                else
                {
                    // With no rows at all, a copy of the empty result is handed back, which keeps
                    // the schema for the same reason.
                    tdtDocumentos = dtDocumentos.Copy();
                }

                // The intermediate table is handed to FUNCTIONS._DisposeDatatable only after
                // tdtDocumentos has been set to a different table.
                FUNCTIONS._DisposeDatatable(dtDocumentos);
            }

            // The query's success is returned; on failure tdtDocumentos is left as the caller
            // passed it in.
            return lSQL;
        }

        /// <summary>
        /// Devuelve un datatable de carpetas y documentos que cuelgan de la que se indica.
        /// Se llama de manera recursiva para cargar los resultados
        /// </summary>
        /// <param name="teTipoCarpetasDocumentos"></param>
        /// <param name="tnId_Parent"></param>
        /// <param name="tdtCarpetasDocs"></param>
        /// <param name="tdtCarpetas"></param>
        /// <param name="tdtDocumentos"></param>
        public static void _ChildrenCarpetasDocumentos(eTipoConsultaCarpetasDocumentos teTipoCarpetasDocumentos, int tnId_Parent, int tnNivel, ref DataTable tdtCarpetasDocs, ref DataTable tdtCarpetas, ref DataTable tdtDocumentos, bool tlOrphan = false)
        {
            // The condition reduces to !tlOrphan || tnId_Parent == 1: documents are imported at
            // every folder in normal mode, but in orphan mode only the root's own documents are
            // imported and deeper folders contribute only folder rows.
            if ((tlOrphan && tnId_Parent==1) || !tlOrphan)
            {
                _ChildrenDocumentos(tnId_Parent, tnNivel, ref tdtCarpetasDocs, ref tdtDocumentos);
            }
            

            // Children are selected by parent id and sorted by name; the id is an int, so the
            // filter text reads like "id_parent = 5".
            DataRow[] drSeleccion = tdtCarpetas.Select("id_parent = " + Convert.ToString(tnId_Parent).Trim(), "nombre");
            if (drSeleccion != null && drSeleccion.Count() > 0)
            {
                int nNivel;
                int nIdCarpeta = tnId_Parent;
                foreach (DataRow item in drSeleccion)
                {
                    // A child the user can see (level above 0) under a parent whose level is 0 is
                    // flagged orphan. Example: parent level 0 and child level 1 give orphan true,
                    // which is what lets _NivelAccesoCarpetas keep that folder at the root. The
                    // flag is written into the source row before ImportRow, so the imported copy
                    // carries it.
                    if (Convert.ToInt32(item["nivel"]) > 0 && tnNivel==0)
                    {
                        item["orphan"] = true;
                    }
                    // Importing each folder before recursing into it gives a depth-first,
                    // pre-order listing: the parent's documents, then each child folder followed
                    // by its whole subtree.
                    tdtCarpetasDocs.ImportRow(item);

                     // Deeper levels are visited only in the all-levels mode or in orphan mode.
                     // Each child's own level is passed down as tnNivel, so the orphan test always
                     // compares a row with its direct parent, never with the starting folder.
                     if (teTipoCarpetasDocumentos == eTipoConsultaCarpetasDocumentos.TodosNiveles || tlOrphan)
                    {

                        nIdCarpeta = Convert.ToInt32(item["id"]);
                        nNivel = Convert.ToInt32(item["nivel"]);

                        _ChildrenCarpetasDocumentos(teTipoCarpetasDocumentos, nIdCarpeta, nNivel, ref tdtCarpetasDocs, ref tdtCarpetas, ref tdtDocumentos, tlOrphan);
                        
                    }
                }
            }
        }

        /// <summary>
        /// Adiere a los datos de entrada los resultados de los documentos
        /// </summary>
        /// <param name="nParentCarpeta"></param>
        /// <param name="dtCarpetasDocs"></param>
        /// <param name="dtDocumentos"></param>
        public static void _ChildrenDocumentos(int tnParentCarpeta, int tnNivel, ref DataTable tdtCarpetasDocs, ref DataTable tdtDocumentos)
        {
            // Document rows are matched to their folder through the id_parent alias of the carpeta
            // column and are listed in name order.
            DataRow[] drSeleccion = tdtDocumentos.Select("id_parent = " + Convert.ToString(tnParentCarpeta).Trim(), "nombre");
            if (drSeleccion != null && drSeleccion.Count() > 0)
            {
                int nIndex;
                foreach (DataRow item in drSeleccion)
                {
                    // Documents follow the same orphan rule as folders: a visible document in a
                    // folder whose level is 0 gets orphan true before it is imported.
                    if (Convert.ToInt32(item["nivel"]) > 0 && tnNivel==0)
                    {
                        item["orphan"] = true;
                    }

                    string cExtension = Convert.ToString(item["extension"]).Trim();
                    
                    
                    // ImportRow appends at the end, so the copy just imported is always the last
                    // row, which is why the index below is Count - 1.
                    tdtCarpetasDocs.ImportRow(item);

                    // Icons are written only on the imported copy, not on the source row;
                    // DataTable column lookup by name falls back to case-insensitive matching, so
                    // "IconSmall" reaches the "iconSmall" column added by
                    // _AddColumnsIconDocumentos.
                    var oFileExensionDocumento = FunctionsGestDoc._FileExtensionDocumento(cExtension);
                    if (oFileExensionDocumento != null)
                    {
                        nIndex = tdtCarpetasDocs.Rows.Count - 1;
                        // The description column is set to an empty string rather than the
                        // extension description held in the cache entry.
                        tdtCarpetasDocs.Rows[nIndex]["description"] = "";
                        tdtCarpetasDocs.Rows[nIndex]["IconSmall"] = oFileExensionDocumento._IconSmall;
                        tdtCarpetasDocs.Rows[nIndex]["IconLarge"] = oFileExensionDocumento._IconLarge;
                        tdtCarpetasDocs.Rows[nIndex]["IconSmallEdition"] = oFileExensionDocumento._IconSmallEdition;
                        tdtCarpetasDocs.Rows[nIndex]["IconLargeEdition"] = oFileExensionDocumento._IconLargeEdition;
                        tdtCarpetasDocs.Rows[nIndex]["IconSmallEditionByOtherUser"] = oFileExensionDocumento._IconSmallEditionByOtherUser;
                        tdtCarpetasDocs.Rows[nIndex]["IconLargeEditionByOtherUser"] =oFileExensionDocumento._IconLargeEditionByOtherUser;
                    }
                }
            }

        }

        
        /// <summary>
        /// Devuelve la descripción de la extension
        /// </summary>
        /// <param name="tcExtension"></param>
        /// <returns></returns>
        public static FileExensionDocumento _FileExtensionDocumento(string tcExtension)
        {
            bool lKeyDictionary = false;

            // The cache is a Dictionary keyed by the lowercase extension and stored in the
            // "wo_FileExensionDocumentoGestdoc" global. It is created on the first call and
            // entries are only ever added, so each extension's registry lookups and overlays run
            // once for as long as the global keeps that dictionary.
            object ooResult = EW_GLOBAL._GetVariable("wo_FileExensionDocumentoGestdoc");
            string cValueExtension = tcExtension.ToLower();
            FileExensionDocumento oCllFileExensionDocumento = null;
            Dictionary<string, FileExensionDocumento> emDictExtensiones = null;

            if (ooResult != null)
            {
                emDictExtensiones = (Dictionary<string, FileExensionDocumento>)ooResult;
                if (emDictExtensiones.ContainsKey(cValueExtension))
                {
                    lKeyDictionary = emDictExtensiones.TryGetValue(cValueExtension, out oCllFileExensionDocumento);
                }
            }
            else
            {
                // On first use the empty dictionary is stored first and then read back, so the
                // entry added below goes into the instance held by the global and later calls find
                // it.
                EW_GLOBAL.ValorEnClave_VarGlob("wo_FileExensionDocumentoGestdoc", new Dictionary<string, FileExensionDocumento>());
                ooResult = EW_GLOBAL._GetVariable("wo_FileExensionDocumentoGestdoc");
                lKeyDictionary = false;
            }

            // On a miss a new entry is built from the extension's registry description and its
            // small and large icons, each also combined with the "being edited" and "edited by
            // another user" overlay images.
            if (!lKeyDictionary)
            {
                oCllFileExensionDocumento = new FileExensionDocumento();
                oCllFileExensionDocumento._Extension = cValueExtension;
                oCllFileExensionDocumento._Description = FunctionsGestDoc._DescriptionExtension(cValueExtension);

                // Icon failures are passed to DB.Registrar_Error and the entry is still cached
                // with whichever icons were set before the exception, so later calls for that
                // extension return the same partial entry and do not retry.
                try
                {
                    oCllFileExensionDocumento._IconSmall = FunctionsGestDoc._IconForExtension(cValueExtension, eIconSize.Small);
                    oCllFileExensionDocumento._IconLarge = FunctionsGestDoc._IconForExtension(cValueExtension, eIconSize.Large);
                    oCllFileExensionDocumento._IconSmallEdition = FunctionsGestDoc._IconOverlay(oCllFileExensionDocumento._IconSmall, brinoria.images.Properties.Resources.Edition16x16);
                    oCllFileExensionDocumento._IconLargeEdition = FunctionsGestDoc._IconOverlay(oCllFileExensionDocumento._IconLarge, brinoria.images.Properties.Resources.Edition32x32);
                    oCllFileExensionDocumento._IconSmallEditionByOtherUser = FunctionsGestDoc._IconOverlay(oCllFileExensionDocumento._IconSmall, brinoria.images.Properties.Resources.EditionByOtherUser16x16);
                    oCllFileExensionDocumento._IconLargeEditionByOtherUser = FunctionsGestDoc._IconOverlay(oCllFileExensionDocumento._IconLarge, brinoria.images.Properties.Resources.EditionByOtherUser32x32);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }

                if (emDictExtensiones == null)
                {
                    emDictExtensiones = (Dictionary<string, FileExensionDocumento>)ooResult;
                }
                emDictExtensiones.Add(cValueExtension, oCllFileExensionDocumento);
            }

            // Either the cached entry or the freshly built one is returned, so this method does
            // not return null.
            return oCllFileExensionDocumento;
        }

        /// <summary>
        /// Follows the class key's CLSID subkey: its default value names the key
        /// HKEY_CLASSES_ROOT\CLSID\{value}\DefaultIcon that is opened here. Returns null when the
        /// class has no CLSID subkey or that path is missing. _IconForExtension uses it when the
        /// class key has no DefaultIcon, and again when a DefaultIcon value has no index part.
        /// </summary>
        public static RegistryKey _RegistryKeyDefaultIcon(RegistryKey keyForClass)
        {
            // Read the default icon from HKEY_CLASSES_ROOT\CLSID\<classname>\DefaultIcon
            var classId = keyForClass.OpenSubKey("CLSID");
            if (classId == null)
            {
                return null;
            }

            string cSubKeyDefaultIcon = "CLSID\\" + Convert.ToString(classId.GetValue(null)) + "\\DefaultIcon";
            RegistryKey rkKey = Registry.ClassesRoot.OpenSubKey(cSubKeyDefaultIcon);

            if (rkKey == null)
            {
                return null;
            }

            return rkKey;
        }

        /// <summary>
        /// Walks the value names listed under the extension's OpenWithProgids key and returns the
        /// DefaultIcon key of the first name whose class key exists, has a DefaultIcon subkey and
        /// has a non-blank default value on the class key itself, not on DefaultIcon. Returns null
        /// when no name qualifies or the list is missing.
        /// </summary>
        public static RegistryKey _RegistryKeyDefaultOpenWithProdids(RegistryKey keyForExt)
        {
            // Obtener OpenWithProgids (permite asociar reproductores para algunas extensiones)
            RegistryKey rkOpenWithProgids = keyForExt.OpenSubKey("OpenWithProgids");
            RegistryKey rkKeyDefaultIcon = null;
            if (rkOpenWithProgids != null)
            {
                // Buscar el app-programId que contiene el icono
                foreach (string cProgIdCandidate in rkOpenWithProgids.GetValueNames())
                {
                    RegistryKey rkProgClass = Registry.ClassesRoot.OpenSubKey(cProgIdCandidate);
                    if (rkProgClass != null)
                    {
                        rkKeyDefaultIcon = rkProgClass.OpenSubKey("DefaultIcon");
                        if (rkKeyDefaultIcon != null)
                        {
                            string cValue = Convert.ToString(rkProgClass.GetValue(null));
                            if (cValue != null && !string.IsNullOrWhiteSpace(cValue))
                            {
                                return rkKeyDefaultIcon;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Follows extension, then the class named by its default value, then shell\open\command
        /// under that class; any missing key along the way gives an empty string. A name without a
        /// leading dot gets one, so "pdf" and ".pdf" look up the same key.
        /// </summary>
        public static string Extension_GetExePath(string strExtension)
        {
            if (!strExtension.StartsWith("."))
            {
                strExtension = "." + strExtension;
            }
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strExtension);
            if (regKey == null) { return string.Empty; }

            // GetValue("") is null when there is no default value, which gives an empty path.
            string strKey = Convert.ToString(regKey.GetValue(""));
            if (string.IsNullOrEmpty(strKey)) { return string.Empty; }
            Microsoft.Win32.RegistryKey regKey2 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(strKey);
            if (regKey2 == null) { return string.Empty; }
            Microsoft.Win32.RegistryKey regKey3 = regKey2.OpenSubKey("shell");
            if (regKey3 == null) { return string.Empty; }
            Microsoft.Win32.RegistryKey regKey4 = regKey3.OpenSubKey("open");
            if (regKey4 == null) { return string.Empty; }
            Microsoft.Win32.RegistryKey regKey5 = regKey4.OpenSubKey("command");
            if (regKey5 == null) { return string.Empty; }
            // Convert.ToString of a missing default value gives an empty string, which the split
            // below turns into an empty path.
            string animatePath = Convert.ToString(regKey5.GetValue(""));

            string real;

            // A quoted command yields the text between the first pair of quotes, so
            // "\"C:\Prog\app.exe\" \"%1\"" gives C:\Prog\app.exe; an unquoted one is cut at the
            // first space, so a path with spaces but no quotes is cut short.
            if (animatePath.StartsWith("\""))
            {
                real = animatePath.Split('"')[1];
            }
            else
            {
                real = animatePath.Split(' ')[0];
            }

            return real;

            
        }

        /// <summary>
        /// Devuelve el icono para la extension que se indica
        /// </summary>
        /// <param name="tcExtension"></param>
        /// <returns></returns>
        public static Icon _IconForExtension(string tcExtension, eIconSize toeIconSize = eIconSize.Large)
        {
            // The extension is lowercased and trimmed, so "  PDF " and "pdf" resolve the same way;
            // a blank one falls back to the txt icon.
            tcExtension = tcExtension.ToLower().Trim();

            string cExtension = tcExtension.Trim();
            if (string.IsNullOrWhiteSpace(cExtension))
            {
                return _IconForExtension("txt", toeIconSize);
            }

            cExtension = "." + cExtension.ToLower();
            var keyForExt = Registry.ClassesRoot.OpenSubKey(cExtension);
            // Any missing step in the chain from extension key to class key falls back to the txt
            // icon; the tcExtension != "txt" guard keeps the txt lookup itself from calling itself
            // again.
            if (keyForExt == null && tcExtension != "txt")
            {
                return _IconForExtension("txt", toeIconSize);
            }
            string cKeyClass = Convert.ToString(keyForExt.GetValue(null));
            var keyForClass = Registry.ClassesRoot.OpenSubKey(cKeyClass);
            
            if (keyForClass == null && tcExtension != "txt")
            {
                return _IconForExtension("txt", toeIconSize);
            }
            // The icon key is searched in order: the class's own DefaultIcon, then the DefaultIcon
            // under its CLSID, then the OpenWithProgids candidates; when none exists the txt icon
            // is used instead.
            var rkKeyDefaultIcon = keyForClass.OpenSubKey("DefaultIcon");

            if (rkKeyDefaultIcon == null)
            {
                var rkDefaultIcon = FunctionsGestDoc._RegistryKeyDefaultIcon(keyForClass);
                
                if (rkDefaultIcon == null)
                {
                    var rkProgClassDefaultIcon = _RegistryKeyDefaultOpenWithProdids(keyForExt);
                    
                    if (rkProgClassDefaultIcon != null)
                    {
                        rkKeyDefaultIcon = rkProgClassDefaultIcon;
                    }

                    if (rkKeyDefaultIcon == null && tcExtension != "txt")
                    {
                        return _IconForExtension("txt", toeIconSize);
                    }
                }
                else
                {
                    rkKeyDefaultIcon = rkDefaultIcon; 
                }
            }

            string[] keyDefaultIcon = null;
            try
            {
                // A DefaultIcon value has the form "path,index", so "lib.dll,3" splits into
                // "lib.dll" and "3". Convert.ToString gives an empty string for a missing value,
                // so the array stays null only when reading the key throws.
                keyDefaultIcon = Convert.ToString(rkKeyDefaultIcon.GetValue(null)).Split(',');
            }
            catch (Exception)
            {
                
            }

            // When the registry value could not be read, the embedded resource icon for the
            // extension is returned, with the txt resource as the last choice.
            if (keyDefaultIcon == null)
            {
                
                var resourcesForExtension = IconForExtensionResources(tcExtension, toeIconSize);
                if (resourcesForExtension==null && tcExtension != "txt" ) 
                {
                    resourcesForExtension = IconForExtensionResources("txt", toeIconSize);
                }

                return resourcesForExtension;
            }

            // A value with no index part is replaced by the CLSID DefaultIcon value when the class
            // has one; otherwise the single path is kept and ExtractIcon uses index 0.
            if (keyDefaultIcon.Count() <= 1)
            {
                var rkDefaultIcon = _RegistryKeyDefaultIcon(keyForClass);
                if (rkDefaultIcon != null)
                {
                    rkKeyDefaultIcon = rkDefaultIcon;
                    keyDefaultIcon = Convert.ToString(rkKeyDefaultIcon.GetValue(null)).Split(',');
                }
            }

            return ExtractIcon(tcExtension, toeIconSize, keyDefaultIcon);
        }

        private static Icon ExtractIcon(string tcExtension, eIconSize toeIconSize, string[] toKeyDefaultIcon)
        {
            Icon result = null;

            // The icon index is the second part of the split value, or 0 when the value holds only
            // a path.
            int nIndex = toKeyDefaultIcon.Length > 1 ? int.Parse(toKeyDefaultIcon[1]) : 0;

            int result2 = 0;
            IntPtr[] largeIcon = { IntPtr.Zero };
            IntPtr[] smallIcon = { IntPtr.Zero };
            try
            {
                // Whichever size is requested, its slot is always the smallIcon array: for Large
                // it is passed in the phIconLarge position, for Small in the phIconSmall position.
                // So smallIcon[0] holds the wanted handle in both branches and largeIcon[0] gets
                // the other size.
                if (toeIconSize == eIconSize.Large)
                {
                    result2 = ExtractIconEx(toKeyDefaultIcon[0], nIndex, smallIcon, largeIcon, 1);
                }
                else
                {
                    result2 = ExtractIconEx(toKeyDefaultIcon[0], nIndex, largeIcon, smallIcon, 1);
                }
                // Only a positive count and a non-zero handle produce an icon. Icon.FromHandle
                // does not take ownership of the handle, so the clone keeps its own copy and stays
                // usable after DestroyIcon runs on both native handles in finally.
                if (result2 > 0 && smallIcon[0] != IntPtr.Zero)
                {
                    result = (Icon)Icon.FromHandle(smallIcon[0]).Clone();
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
            finally
            {
                // Release resources
                foreach (var ptr in smallIcon)
                {
                    if (ptr != IntPtr.Zero)      DestroyIcon(ptr);
                }
                foreach (var ptr in largeIcon)
                {
                    if (ptr != IntPtr.Zero)     DestroyIcon(ptr);
                }
            }

            // When extraction gives nothing, the txt icon is tried through the registry, and if
            // that also fails the embedded resource icon for the extension is used.
            if (result == null && tcExtension!="txt" )
            {
                result = _IconForExtension("txt", toeIconSize);
            }

            if (result == null)
            {
               result = IconForExtensionResources(tcExtension, toeIconSize);
            }

            return result;
        }

        private static Icon IconForExtensionResources(string tcExtension, eIconSize toeIconSize = eIconSize.Large)
        {
            Icon icon;

            // Only pdf, doc/docx and xls/xlsx have their own embedded icons; every other extension
            // gets the txt icon. Large selects the 32-pixel resource and any other size the
            // 16-pixel one, so this method never returns null.
            switch (tcExtension)
            {
                case "pdf":
                    icon = (toeIconSize == eIconSize.Large) ? Resources.icon_pdf_32 : Resources.icon_pdf_16;
                    break;
                case "doc":
                case "docx":
                    icon = (toeIconSize == eIconSize.Large) ? Resources.icon_docx_32 : Resources.icon_docx_16;
                    break;
                case "xls":
                case "xlsx":
                    icon = (toeIconSize == eIconSize.Large) ? Resources.icon_xls_32 : Resources.icon_xls_16;
                    break;
                default:
                    icon= (toeIconSize == eIconSize.Large) ? Resources.icon_txt_32 : Resources.icon_txt_16;
                    break;
            }
             return icon;

        }

        /// <summary>
        /// Devuelve valor de la subclave por defecto
        /// </summary>
        /// <param name="tcRegKey"></param>
        /// <returns></returns>
        public static string _ReadDefaultValueSubkey(string tcRegKey)
        {
            // The key is opened read-only and disposed on exit. The `as string` cast returns null
            // when the default value exists but is not a string, as well as when the key or value
            // is missing.
            using (var regKey = Registry.ClassesRoot.OpenSubKey(tcRegKey, false))
            {
                if (regKey != null) { return (regKey.GetValue(null) as string); }
            }
            return null;
        }

        /// <summary>
        /// Devuelve un icono con la superposión de una imagen.
        /// </summary>
        public static Icon _IconOverlay(Icon toIconBackGround, Image toImageOverlay)
        {
            // A null background returns null, and a null overlay returns the background unchanged,
            // so entries whose base icon failed to load keep null edition icons.
            if (toIconBackGround != null)
            {

                if (toImageOverlay == null)
                {
                    return toIconBackGround;
                }

                

                var imgBackground = toIconBackGround.ToBitmap();
                int nIconBackGroundHeight = toIconBackGround.Height;
                int nIconBackGroundWidth = toIconBackGround.Size.Width;

                // The background is shrunk by nSize and shifted down-right by nSize, leaving room
                // for the overlay in the top-left corner. Example: a 32-pixel icon gives 32 / 12 =
                // 2, so it is scaled to 30 x 30 and drawn at (2, 2); a 16-pixel icon gives 16 / 6
                // = 2, scaled to 14 x 14.
                int nSize;
                if (nIconBackGroundHeight > 16)
                {
                    nSize = nIconBackGroundHeight / 12;
                }
                else
                {
                    nSize = nIconBackGroundHeight / 6;
                }

                imgBackground = new Bitmap(imgBackground, new Size(nIconBackGroundWidth - nSize, nIconBackGroundHeight - nSize));

                Bitmap merge = new Bitmap(nIconBackGroundWidth, nIconBackGroundWidth);
                Graphics g = Graphics.FromImage(merge);
                g.DrawImage(imgBackground, new Point(nSize, nSize));
                // The overlay image is drawn last at the origin, at its own size, so it sits on
                // top of the shrunken background.
                g.DrawImage(toImageOverlay, new Point(0, 0));
                g.Save();
                // The returned icon is built from the native handle of the merged bitmap.
                return (Icon.FromHandle(merge.GetHicon()));

            }
            return null;
        }

        public static string _DescriptionExtension(string tcExtension)
        {
            // The extension is lowercased, trimmed and stripped of one leading dot, so ".PDF"
            // becomes "pdf"; a blank extension gives an empty description.
            string cExtension = tcExtension.ToLower().Trim();
            if (string.IsNullOrWhiteSpace(cExtension))
            {
                return "";
            }

            if (cExtension.StartsWith(".") && cExtension.Length > 1)
            {
                cExtension = cExtension.Substring(1);
            }

            // The first source is the default value of the "<ext>file" class key, for example
            // "pdffile" for "pdf".
            var returnValue = _ReadDefaultValueSubkey(cExtension + "file");
            if (!string.IsNullOrEmpty(returnValue))
            {
                return returnValue;
            }

            // The second source is the extension key's OpenWithProgids list: the first listed
            // class whose key has a non-empty default value supplies the description.
            using (var regKey = Registry.ClassesRoot.OpenSubKey("." + cExtension, false))
            {
                if (regKey == null) { return ""; }
                try
                {
                    // GetValue(null).ToString() throws when the extension key has no default
                    // value; the catch below then turns that into an empty description, so the
                    // OpenWithProgids list is never consulted in that case.
                    var s = regKey.GetValue(null).ToString();
                    using (var openWithList = regKey.OpenSubKey("OpenWithProgids"))
                    {
                        if (openWithList == null) { return ""; }
                        var cSubKeyExtensiones = openWithList.GetValueNames();

                        if (cSubKeyExtensiones == null || cSubKeyExtensiones.Length == 0) { return ""; }

                        foreach (var cSubKeyExtension in cSubKeyExtensiones)
                        {
                            returnValue = _ReadDefaultValueSubkey(cSubKeyExtension);
                            if (!string.IsNullOrEmpty(returnValue)) { return returnValue; }
                        }

                    }


                }
                catch (Exception)
                {
                    // ignored
                }
            }
            return "";
        }

        /// <summary>
        /// Devuelve el codigo de enlace para la tabla indicada. Si no la encuentra, devuelve 0
        /// </summary>
        /// <param name="tcDataBase"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        public static int _EnlaceTabla(string tcDataBase, string tcTabla)
        {
            // A blank database or table name returns 0 without querying.
            if (string.IsNullOrWhiteSpace(tcDataBase) || string.IsNullOrWhiteSpace(tcTabla))
            {
                return 0;
            }

            int nRetVal = 0;

            DataTable dtEnlaceTabla = new DataTable();
            string cSqlEnlaceAsientos = "SELECT ID, LIBRERIA, CLASE "
                    + " FROM " + DB.SQLDatabase("GESTDOC", "ENLACES")
                    + " WHERE DB = " + DB.SQLString(tcDataBase)
                    + " AND TABLA = " + DB.SQLString(tcTabla);


            // Only the first matching ENLACES row is used, and an id of 0 or below is treated as
            // not found, so the caller always sees 0 for a missing link.
            if (DB.SQLExec(cSqlEnlaceAsientos, ref dtEnlaceTabla) && dtEnlaceTabla != null && dtEnlaceTabla.Rows.Count > 0 && Convert.ToInt32(dtEnlaceTabla.Rows[0]["id"])>0)
            {
                nRetVal = Convert.ToInt32(dtEnlaceTabla.Rows[0]["id"]);
            }

            return nRetVal;
        }

        /// <summary>
        /// Añade o devuelve el codigo de enlace. Si no existe lo inserta con el siguiente MAX(id).
        /// 
        /// </summary>
        /// <param name="tcLibreria"></param>
        /// <param name="tcClase"></param>
        /// <returns></returns>
        public static int _Enlace(brinoria.interficies.IGestionDocumental toEnlace, string tcLibreria, string tcClase, string tcCarpeta)
        {
            // A blank library or class name returns 0, which callers can treat as no link.
            if (string.IsNullOrWhiteSpace(tcLibreria) || string.IsNullOrWhiteSpace(tcClase))
            {
                return 0;
            }

            int nRetVal = 0;

            DataTable dtEnlace = new DataTable();
            string cSql = "SELECT ID, LIBRERIA, CLASE "
                    + " FROM " + DB.SQLDatabase("GESTDOC", "ENLACES")
                    + " WHERE LIBRERIA = " + DB.SQLString(tcLibreria)
                    + " AND CLASE = " + DB.SQLString(tcClase);

            // An existing row for this library and class is reused, so repeated calls return the
            // same id instead of inserting duplicates.
            if (DB.SQLExec(cSql, ref dtEnlace) && dtEnlace!=null && dtEnlace.Rows.Count > 0 && Convert.ToInt32(dtEnlace.Rows[0]["id"])>0)
            {
                nRetVal = Convert.ToInt32(dtEnlace.Rows[0]["id"]);
            }
            else
            {
                DataTable dtIdentCurrent = new DataTable();

                // The new id is MAX(id) + 1, or 1 when the table is empty and MAX returns null.
                // Example: a highest id of 7 gives 8. The read and the insert are separate
                // statements.
                DB.SQLExec("SELECT MAX(id) AS maxim FROM " + DB.SQLDatabase("GESTDOC", "ENLACES"), ref dtIdentCurrent);
                if (dtIdentCurrent != null && dtIdentCurrent.Rows.Count>0 && !string.IsNullOrWhiteSpace(Convert.ToString(dtIdentCurrent.Rows[0]["maxim"])))
                {
                    nRetVal = Convert.ToInt32(dtIdentCurrent.Rows[0]["maxim"]) +1;
                }
                else
                {
                    nRetVal = 1;
                }
                
                // The new row also stores the folder name and the database and table reported by
                // toEnlace, which is what _EnlaceTabla later searches by.
                cSql = "INSERT INTO " + DB.SQLDatabase("GESTDOC", "ENLACES")
                    + " (ID, LIBRERIA, CLASE, CARPETA, DB, TABLA) Values("
                    + DB.SQLString(nRetVal)
                    + ", " + DB.SQLString(tcLibreria)
                    + ", " + DB.SQLString(tcClase)
                    + ", " + DB.SQLString(tcCarpeta)
                    + ", " + DB.SQLString(toEnlace._DataBase)
                    + ", " + DB.SQLString(toEnlace._Tabla) + ")";

                // A failed insert resets the result to 0, so callers never receive an id that was
                // not stored.
                if (!DB.SQLExec(cSql))
                {
                    nRetVal = 0;
                }
            }

            return nRetVal;
        }

        /// <summary>
        /// Devuelve true si es una librería de sage50, excluyendo FinTech
        /// </summary>
        /// <param name="cLibreria"></param>
        /// <returns></returns>
        public static bool _Sage50Assembly(string tcLibreria)
        {
            // The list holds library names compared as written.
            var list = new List<string>{
                          "brinoria.empresa",
                          "callabex.s50.comunicados",
                          "callabex.s50.fabricacion",
                          "callabex.S50.fintech",
                          "callabex.s50.modelos",
                          "callabex.s50.nuevoejercicio,",
                          "callabex.s50.s50Update",
                          "brinoria.articulo",
                          "brinoria.botones",
                          "brinoria.cliente",
                          "brinoria.contabilidad",
                          "brinoria.docscompra",
                          "brinoria.docsven",
                          "brinoria.docventatpv",
                          "brinoria.ewbase",
                          "brinoria.formul",
                          "brinoria.functions",
                          "brinoria.global",
                          "brinoria.graficas",
                          "brinoria.listados",
                          "brinoria.lote",
                          "brinoria.o365",
                          "brinoria.objetos",
                          "brinoria.perfiles",
                          "brinoria.sepa",
                          "brinoria.serie",
                          "velnetor",
                          "brinoria.tpv",
                          "brinoria.txtbox",
                          "brinoria.usuario"};

            // Only the argument is lowercased before the exact List.Contains lookup, so a list
            // entry matches only a lowered name equal to its own text character for character.
            return list.Contains(tcLibreria.ToLower());
        }

        public static void _AddColumnDatatable(DataTable tdtDatatable, string tcNameDataColumn, string tcTypeDataColumn)
        {
            // System.Type.GetType resolves the type from its full name; the names used in this
            // class, "System.String" and "System.Object", both resolve from the core library.
            var  dcNoVisibleColumn = new DataColumn(tcNameDataColumn, System.Type.GetType(tcTypeDataColumn));
            tdtDatatable.Columns.Add(dcNoVisibleColumn);
        }

        /// <summary>
        /// Devuelve un datatable con los documentos del enlace solicitado
        /// </summary>
        /// <param name="iEnlace"></param>
        /// <param name="cKeyValue"></param>
        /// <returns></returns>
        public static DataTable _DocumentosEnlace(IGestionDocumental toIGestionDocumental, int tnIdEnlace, string tcValor)
        {
            // An id of 0 or a blank key value returns null rather than an empty table.
            if (tnIdEnlace == 0 || string.IsNullOrWhiteSpace(tcValor))
            {
                return null;
            }

            DataTable dtResul = new DataTable();

            string cSql;
            string cExtension;
            string cSqlInnerDocUser = string.Empty;

            //Comprobar usuario gestor
            string cUsuario;
            // Non-SUPERVISOR users must hold level 1 or more on both the document and its folder;
            // the inner joins drop any document failing either check.
            cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            if (cUsuario != "SUPERVISOR")
            {
                cSqlInnerDocUser = " INNER JOIN " + DB.SQLDatabase("GESTDOC", "DOC_USER") + " D_U ON D_U.IDDOC = D.IDDOC AND D_U.USUARIO = " + DB.SQLString(cUsuario)
                                       + " AND D_U.NIVEL >=1 "
                                       + " INNER JOIN " + DB.SQLDatabase("GESTDOC", "CARP_USER") + " C_U ON C_U.IDCARPETA = D_C.CARPETA AND C_U.USUARIO = " + DB.SQLString(cUsuario)
                                       + " AND C_U.NIVEL >=1 ";
            }


            cSql = "SELECT D.ENLACE, D.IDDOC, D.VALOR, D.EJERCICIO, D_C.TITULO, D_C.NOM_DOC, D_C.EXTENSION, D_D.USERACT "
                + " FROM " + DB.SQLDatabase("GESTDOC", "DOC_ENLACE") + " D "
                + " INNER JOIN " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") + " D_C ON D_C.ID = D.IDDOC "
                + " LEFT JOIN " + DB.SQLDatabase("GESTDOC", "DOCUMENT_D") + " D_D ON D_D.IDDOC = D.IDDOC AND D_C.VERSION = D_D.VERSION "
                + cSqlInnerDocUser
                + " WHERE D.ENLACE = " + DB.SQLString(tnIdEnlace) + " AND D.VALOR = " + DB.SQLString(tcValor);

            // When the object manages years, only links stored for the current "wc_any" year are
            // returned.
            if (toIGestionDocumental._GestEjercicio)
            {
                cSql += " AND D.EJERCICIO = " + Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            }

            cSql += " ORDER BY D_C.TITULO";

            // A failed query or an empty result returns the table as it stands, without the icon
            // columns.
            if (DB.SQLExec(cSql, ref dtResul) && dtResul != null && dtResul.Rows.Count > 0)
            {
                // Only the two plain icon columns are added here; the overlay variants are chosen
                // per row below instead of being stored in separate columns.
                _AddColumnsIconDocumentos(dtResul, false);

                string cUserEdition;
                foreach (DataRow row in dtResul.Rows)
                {
                    cExtension = Convert.ToString(row["extension"]);
                    cUserEdition = Convert.ToString(row["useract"]).Trim();
                    var oFileExensionDocumento = FunctionsGestDoc._FileExtensionDocumento(cExtension);
                    
                    if (oFileExensionDocumento != null)
                    {
                        // The icon depends on who is editing: no editing user gives the plain
                        // icon, the current user gives the edition overlay, and any other user
                        // gives the edited-by-another-user overlay.
                        if (string.IsNullOrWhiteSpace(cUserEdition))
                        {
                            row["IconSmall"] = oFileExensionDocumento._IconSmall;
                            row["IconLarge"] = oFileExensionDocumento._IconLarge;
                        }
                        else if (cUserEdition == cUsuario)
                        {

                            row["IconSmall"] = oFileExensionDocumento._IconSmallEdition;
                            row["IconLarge"] = oFileExensionDocumento._IconLargeEdition;
                        }
                        else
                        {
                            row["IconSmall"] = oFileExensionDocumento._IconSmallEditionByOtherUser;
                            row["IconLarge"] = oFileExensionDocumento._IconLargeEditionByOtherUser;
                        }
                    }
                }
            }

            return dtResul;
        }

        /// <summary>
        /// Obtiene el valor de los keys concatenado con |
        /// </summary>
        /// <param name="oEnlace"></param>
        /// <returns></returns>
        public static string _ValueKeys(IGestionDocumental toEnlace)
        {
            // Values are joined with "|" in the order of _Keys.Values;
            // _SetReflectionPropertyValues walks _Keys in the same order, so the string can be
            // split back onto the same properties. Example: key values "A" and 12 give "A|12".
            string cResult = string.Empty;

            string cValue;

            if (toEnlace._Keys!=null)
            {
                foreach (var cOrden in toEnlace._Keys.Values)
                {
                    var ooValue = _GetReflectionPropertyValue(toEnlace, cOrden);

                    // Keys whose property is missing or whose value is null are skipped entirely
                    // and leave no empty slot in the joined string.
                    if (ooValue != null)
                    {
                        if (ooValue.GetType() == typeof(DateTime))
                        {
                            // Dates are written with the application's custom date format instead
                            // of the current culture's default format, so the stored key text does
                            // not depend on the culture settings.
                            cValue = ((DateTime)ooValue).ToString(EW_GLOBAL._CustomFormatDate);
                        }
                        else
                        {
                            cValue = ooValue.ToString();
                        }
                        // The separator is added only once cResult already holds non-blank text,
                        // so no "|" precedes the first value.
                        if (!string.IsNullOrWhiteSpace(cResult))
                        {
                            cResult += "|";
                        }

                        cResult += cValue;
                    }
                }
            }

            return cResult;
        }

        public static object _GetReflectionPropertyValue(object toObjeto, string tcPropertyName)
        {
            if (toObjeto == null)
            {
                return null;
            }

            PropertyInfo propInfo = null;
            object toRepeat = toObjeto;
            string tcPropertyToRepeat;

            // One level of nesting is supported: "A.B" reads property A and then B on its value, a
            // null A gives null, and three or more parts give null.
            if (tcPropertyName.Contains("."))
            {
                string[] cRepeatProperty = tcPropertyName.Split('.');
                if (cRepeatProperty.Count() == 2)
                {
                    string cFirstRepeat = cRepeatProperty[0];
                    object ooFirstProperty = _GetReflectionPropertyValue(toObjeto, cFirstRepeat);
                    if (ooFirstProperty == null)
                    {
                        return null;
                    }
                    toRepeat = ooFirstProperty;
                    tcPropertyToRepeat = cRepeatProperty[1];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                tcPropertyToRepeat = tcPropertyName;
            }

            try
            {
                // GetProperty throws when the name matches more than one property; that exception
                // is swallowed and treated as a missing property.
                propInfo = toRepeat.GetType().GetProperty(tcPropertyToRepeat);
            }
            catch (global::System.Exception)
            {
            }
            if (propInfo == null)
            {
                return null;
            }
            // GetValue runs the property getter, so any exception thrown by the getter reaches the
            // caller.
            return propInfo.GetValue(toRepeat, null);
        }

        /// <summary>
        /// Asigna a las propiedades de la clase de documentos internos, para documentos externos no hace nada, los datos de la llave de la clase ya estan asigandos.
        /// Las propiedades se obtienen a partir de la _ClavesEnlace separados por | en el mismo orden
        /// </summary>
        /// <param name="cPropertyName"></param>
        /// <param name="oValores"></param>
        /// <returns></returns>
        public static bool _SetReflectionPropertyValues(object toObjeto, string tcValues)
        {
            // Objects that are not IGestionDocumental return false without any change.
            bool lRetVal = toObjeto is brinoria.interficies.IGestionDocumental;

            if (lRetVal)
            {
                string[] cValores = tcValues.Split('|');

                var oDocumento = (brinoria.interficies.IGestionDocumental)toObjeto;

                int Index=0;
                // The values are applied only when their count equals the number of keys; on a
                // mismatch nothing is set and the method still returns true.
                if (oDocumento._Keys.Count == cValores.Count())
                {
                    foreach (var item in oDocumento._Keys)
                    {
                        string cPropertyName = item.Value;
                        object oValue = cValores[Index];
                        Index++;
                        // Each key name and value may be rewritten before assignment, and the loop
                        // stops at the first property that cannot be set, leaving earlier ones
                        // already assigned.
                        ReflectionPropertyValue(oDocumento, ref cPropertyName, ref oValue);
                        lRetVal = _SetReflectionPropertyValue(oDocumento, cPropertyName, oValue);
                        if (!lRetVal)
                        {
                            break;
                        }
                    }
                }
            }

            return lRetVal;
        }

        private static void ReflectionPropertyValue(IGestionDocumental toIGestionDocumental, ref string tcPropertyName, ref object toValue)
        {
            // For accounting entries a stored "_Guid" key is turned into the entry number looked
            // up in ASIENTOS for the same company, and the "_Numero" property is set instead. When
            // no number above 0 is found, the name and value are left as they were.
            if (toIGestionDocumental is IAsientos && tcPropertyName== "_Guid")
            {
                dynamic oAsiento = toIGestionDocumental;
                string cEmpresa = Convert.ToString(oAsiento._Empresa);
                int nNumero = Convert.ToInt32(DB.SQLValor("ASIENTOS", "EMPRESA=" + DB.SQLString(cEmpresa) + " AND GUID", Convert.ToString(toValue), "NUMERO"));

                if (nNumero > 0)
                {
                    toValue = Convert.ToString(nNumero);
                    tcPropertyName = "_Numero";
                }
            }
        }

        public static bool _SetReflectionPropertyValue(object toObjeto, string tcPropertyName, object toValue)
        {
            bool lRetVal = false;
            string tcPropertyToRepeat = tcPropertyName;
            object toRepeat = toObjeto;
            PropertyInfo propInfo = null;
            string cFirstRepeat;

            // Any exception, including a missing first segment of a dotted name or a failed
            // conversion, returns false.
            try
            {
                if (tcPropertyName.Contains("."))
                {
                    string[] cRepeatProperty = tcPropertyName.Split('.');
                    
                    if (cRepeatProperty.Count() == 2)
                    {
                        cFirstRepeat = cRepeatProperty[0];
                        var oFirstProperty = toRepeat.GetType().GetProperty(cFirstRepeat).GetValue(toRepeat);
                        if (oFirstProperty == null)
                        {
                            return false;
                        }
                        toRepeat = oFirstProperty;
                        tcPropertyToRepeat = cRepeatProperty[1];
                    }
                    else
                    {
                        return false;
                    }
                }

                propInfo = toRepeat.GetType().GetProperty(tcPropertyToRepeat);

                if (propInfo != null)
                {

                    var propType = propInfo.PropertyType;
                    object defaultValue = null;
                    // The value goes through the property type's TypeConverter from string, so
                    // "12" can fill an int property. When the type cannot convert from string, or
                    // the conversion gives null, nothing is assigned but the method still returns
                    // true because the property exists.
                    var converter = TypeDescriptor.GetConverter(propType);
                    if (converter.CanConvertFrom(typeof(string)))
                    {
                        defaultValue = converter.ConvertFrom(toValue);
                    }
                    if (defaultValue != null)
                    {
                        propInfo.SetValue(toRepeat, defaultValue, null);
                    }

                    lRetVal = true;

                }
            }
            catch
            {
                // ignored
            }

            return lRetVal;
        }

        /// <summary>
        /// Elimina los documentos que hay enlazados a la tabla y los clave. Si el documento ya no existe en el campo valor, permite añadir la cValueKeys para eliminar los documentos
        /// </summary>
        /// <param name="toIGestionDocumental"></param>
        /// <param name="tcValorValuekeys"></param>
        /// <returns></returns>
        public static bool _DeleteDocumentos(object toDocumento, string tcValueKeys = "")
        {
            // The result starts true, so an object that is not IGestionDocumental, a table without
            // a link, or an empty key string all count as success with nothing deleted.
            var lRetVal = true;
            var lRetValDocumento = false;

            if (toDocumento is IGestionDocumental oDocumento)
            
                {
                int nEnlace = FunctionsGestDoc._EnlaceTabla(oDocumento._DataBase, oDocumento._Tabla);

                if (nEnlace > 0)
                {
                    string cValueKeys;
                    string cWhereEjercicio = string.Empty;

                    // A caller-supplied key string is used when the record's own key properties no
                    // longer give the stored value, as the summary explains.
                    if (string.IsNullOrWhiteSpace(tcValueKeys))
                    {
                        cValueKeys = _ValueKeys(oDocumento);
                    }
                    else
                    {
                        cValueKeys = tcValueKeys;
                    }

                    if (!string.IsNullOrWhiteSpace(cValueKeys))
                    {
                        var dtDocumentos = new DataTable();

                        // With year management only the current "wc_any" year's links are deleted;
                        // links stored for other years are kept.
                        if (oDocumento._GestEjercicio)
                        {
                            cWhereEjercicio = " AND ejercicio = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
                        }

                        lRetVal = DB.SQLExec("SELECT iddoc FROM " + DB.SQLDatabase("GESTDOC", "DOC_ENLACE")
                            + " WHERE enlace = " + DB.SQLString(nEnlace)
                            + " AND valor = " + DB.SQLString(cValueKeys) + cWhereEjercicio, ref dtDocumentos);

                        // Only the first row's iddoc is checked before looping; each document is
                        // then loaded by id and deleted only when loading gave a positive _Id.
                        if (lRetVal && dtDocumentos != null && dtDocumentos.Rows.Count > 0 && Convert.ToInt32(dtDocumentos.Rows[0]["iddoc"]) > 0)
                        {
                            foreach (var dtRow in dtDocumentos.Rows)
                            {
                                IDocumento ofDocument = new Documento(Convert.ToInt32(((DataRow)dtRow)["iddoc"]));

                                if (ofDocument._Id>0)
                                {
                                    lRetValDocumento = ofDocument._Delete();
                                    // The non-short-circuit & keeps deleting the remaining
                                    // documents after one fails, while the overall result still
                                    // ends false.
                                    lRetVal = lRetVal & lRetValDocumento;
                                }
                            }
                        }
                    }
                }
            }

            return lRetVal;
        }

        public static eTipoDocumentoGestDoc _TipoDocumento(object toDocumento)
        {
            // The checks run in order and the first match wins; anything not matched stays Otro.
            // Purchase invoices are checked last and get their own FacturaCompra type, separate
            // from other purchase documents.
            var eTipoDocumento = eTipoDocumentoGestDoc.Otro;
            if (toDocumento is StockAlbRegulari || toDocumento is StockAlbTraspaso || toDocumento is StockINI || toDocumento is StockInventario)
            {
                eTipoDocumento = eTipoDocumentoGestDoc.Stock;
            }
            else if (toDocumento is ewMante)
            {
                eTipoDocumento = eTipoDocumentoGestDoc.Mante;
            }
            else if (toDocumento is IAsientos)
            {
                eTipoDocumento = eTipoDocumentoGestDoc.Asiento;
            }
            else if (toDocumento is obveVanTPV || toDocumento is obveVanPED || toDocumento is obveVanPRESUP || toDocumento is obveVanDEPOSITO || toDocumento is obveVanFRA)
            {
                eTipoDocumento = eTipoDocumentoGestDoc.Venta;
            }
            else if (toDocumento is ewDocCompraALBARAN || toDocumento is ewDocCompraPEDIDO || toDocumento is ewDocCompraPROPUESTA || toDocumento is ewDocCompraDEPOSITO)
            {
                eTipoDocumento = eTipoDocumentoGestDoc.Compra;
            }
            else if (toDocumento is ewDocCompraFACTURA)
            {
                eTipoDocumento = eTipoDocumentoGestDoc.FacturaCompra;
            }

            return eTipoDocumento;
        }

        public static int _NumArchivosYCarpetas(string tcPath)
        {
            // A missing path gives 0 instead of letting Directory.GetFiles throw.
            if (!Directory.Exists(tcPath))
                return 0;
            // Both counts include every subfolder level, so the total covers the whole tree under
            // tcPath, with tcPath itself left out.
            int nArchivos = Directory.GetFiles(tcPath, "*.*", SearchOption.AllDirectories).Count();
            int nCarpetas = Directory.GetDirectories(tcPath, "*", SearchOption.AllDirectories).Count();
            int nTotal = nArchivos + nCarpetas;
            // A sum that wraps to a negative number on overflow is reported as 0.
            nTotal = ((nTotal < 0) ? 0 : nTotal);
            return nTotal;
        }

        public static string _TamanyoDocumentoFormateado(decimal tnBytes)
        {
            double nBase = 1024d;
            double nBytes = Convert.ToDouble(tnBytes);
            string cResult = "";

            // Each range divides by the matching power of 1024 with its own precision: 500 gives
            // "500 bytes"; 1536 gives Math.Ceiling(1.5) = "2 KB", since kilobytes always round up;
            // 1572864 gives "1.5 MB". Number formatting follows the current culture's separators.
            if (tnBytes < 1024m)
            {
                cResult = string.Format("{0:n0}", nBytes) + " bytes";
            }
            else if (tnBytes >= 1024m && tnBytes < 1048576m)
            {
                cResult = string.Format("{0:n0}", Math.Ceiling(nBytes / nBase)) + " KB";
            }
            else if (tnBytes >= 1048576m && tnBytes < 1073741824m)
            {
                cResult = string.Format("{0:n1}", nBytes / Math.Pow(nBase, 2d)) + " MB";
            }
            else if (tnBytes >= 1073741824m && tnBytes < 1099511627776m)
            {
                cResult = string.Format("{0:n1}", nBytes / Math.Pow(nBase, 3d)) + " GB";
            }
            else if (tnBytes >= 1099511627776m)
            {
                cResult = string.Format("{0:n2}", nBytes / Math.Pow(nBase, 4d)) + " TB";
            }

            return cResult;
        }

        public static string _DirectorioGestDoc(string tcCarpeta="")
        {
            // Returns an empty string when "wc_iniservidor" is blank; otherwise builds
            // "<root>\Modulos\GestDoc", plus tcCarpeta when given, for example
            // "<root>\Modulos\GestDoc\Sincro".
            string cIniServidor = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")).ToString().Trim();
            if (string.IsNullOrWhiteSpace(cIniServidor))
            {
                return "";
            }

            cIniServidor = Path.Combine(cIniServidor, "Modulos");
            cIniServidor = Path.Combine(cIniServidor, "GestDoc");
            if (!string.IsNullOrWhiteSpace(tcCarpeta))
            {
                cIniServidor = Path.Combine(cIniServidor, tcCarpeta);
            }

            return cIniServidor;
        }

        public static string _DirectorySeparatorChar(string tcPath)
        {
            string cRetPath = tcPath;
            // Only a backslash counts as an existing ending; any other path gets
            // Path.DirectorySeparatorChar appended, so "X" becomes "X\" on Windows.
            if (!cRetPath.EndsWith("\\"))
            {
                cRetPath = cRetPath + Path.DirectorySeparatorChar;
            }
            return cRetPath;
        }

        public static string _DirectorioSincro()
        {
            // The sync folder is the GestDoc "Sincro" folder plus "Docs" followed by the current
            // group, so each group gets its own folder. When the server root is blank,
            // Path.Combine of an empty first part leaves just the "Docs" folder name.
            return Path.Combine( _DirectorioGestDoc("Sincro"),  "Docs" +  FUNCTIONS._Grupo_Actual());

            
        }

        public static void _SincronizarGestDocUnload()
        {
            // Unloads the cached synchronizer when one exists; the global still holds that
            // instance afterwards.
            object ooResult = EW_GLOBAL._GetVariable("wo_Sincroniza_GestDoc");
            if (ooResult != null)
            {
                ((Sincroniza_GestDoc)ooResult)._Unload();
            }
        }

        public static Sincroniza_GestDoc _SincronizarGestDoc(TipoConexion toTipoConexionServicio)
        {
            bool lNuevoSincro = false;
            // A single synchronizer is cached in "wo_Sincroniza_GestDoc" and reused while both its
            // connection type and its group match the current ones.
            object ooResult = EW_GLOBAL._GetVariable("wo_Sincroniza_GestDoc");
            Sincroniza_GestDoc oSincronizar_GestDoc = null;

            if (ooResult == null)
            {
                lNuevoSincro = true;
            }
            else
            {
                oSincronizar_GestDoc = (Sincroniza_GestDoc)ooResult;
                // A change of connection type or group unloads the old instance before a new one
                // replaces it in the global, so at most one stays active at a time.
                if (oSincronizar_GestDoc._TipoConexionServicio != toTipoConexionServicio || oSincronizar_GestDoc._Grupo != FUNCTIONS._Grupo_Actual())
                {
                    lNuevoSincro = true;
                    oSincronizar_GestDoc._Unload();
                }
            }

            if (lNuevoSincro == true)
            {

                oSincronizar_GestDoc = new Sincroniza_GestDoc(toTipoConexionServicio);
                EW_GLOBAL.ValorEnClave_VarGlob("wo_Sincroniza_GestDoc", oSincronizar_GestDoc);
            }

            return oSincronizar_GestDoc;
        }

        public static void _SincronizarDocumento(eSincronizacionGestDoc teSincronizacionGestDoc, string tcRutaDocsOneDrive, TipoConexion toTipoConexionServicio, int tnId, string tcGuid, string tcFileName, string tcOldName, string tcFilePathUpload, string tcPathSincronizacion)
        {
            // Every call goes through _SincronizarGestDoc, so the cached synchronizer is created
            // or replaced to match toTipoConexionServicio and the current group before the
            // document is handed over.
            Sincroniza_GestDoc oSincronizar_GestDoc = _SincronizarGestDoc(toTipoConexionServicio);

            if (oSincronizar_GestDoc != null)
            {
                oSincronizar_GestDoc._SincronizarDocumento(teSincronizacionGestDoc, tcRutaDocsOneDrive, tnId, tcGuid, tcFileName, tcOldName, tcFilePathUpload, tcPathSincronizacion);
            }
        }

        public static void _SincronizarCarpeta(eSincronizacionGestDoc teSincronizacionGestDoc, string tcRutaDocsOneDrive, TipoConexion toTipoConexionServicio, int tnId, string tcGuid, string tcPath, string tcPathSincro, string tcPathSincronizacion = "")
        {
            // Folder synchronization goes through the same cached instance as documents, so both
            // kinds of change share one synchronizer for the current connection type and group.
            Sincroniza_GestDoc oSincronizar_GestDoc = _SincronizarGestDoc(toTipoConexionServicio);

            if (oSincronizar_GestDoc != null)
            {
                oSincronizar_GestDoc._SincronizarCarpeta(teSincronizacionGestDoc, tcRutaDocsOneDrive, tnId, tcGuid, tcPath, tcPathSincro, tcPathSincronizacion);
            }
        }
    }
    #endregion
}
