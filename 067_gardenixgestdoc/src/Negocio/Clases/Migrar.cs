/*
 * Moves a document-management add-on's data from a source database into the GESTDOC tables, then
 * re-uploads its files. The source database is the one named in the module's TABLAS column. A
 * caller first runs Comprobar with an empty working folder: it validates the setup, fills the
 * shared fields _tcRuta, _tcBd and _oUsuario, and takes a connection lock. Proceso then runs the
 * steps in order: an external VFP routine dumps the documents into that folder, the target tables
 * are emptied and refilled with renumbered folders, users, links and properties, and the folder
 * tree is created on disk. After that the configuration row is written, each dumped file is saved
 * through Documento, and the add-on's registration is removed, which also releases the lock. Every
 * step writes its progress and errors to one log file, whose path is chosen on the first write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Windows.Forms;
using gardenix.gestdoc.Visual.Procesos;
using brinoria.cliente;
using brinoria.db;
using brinoria.functions;
using brinoria.global;
using brinoria.netvfp;
using brinoria.usuario;
using Diccionarios = brinoria.@global.Diccionarios;

namespace gardenix.gestdoc.Negocio.Clases
{
    /// <summary>
    /// Comprobar must run on the same instance before Proceso, because every later step reads the
    /// fields it sets. A fresh instance per migration also keeps _lProcesoBajar and the log path
    /// from carrying over, since neither is ever reset.
    /// </summary>
    public class Migrar 
    {
        
        /// <summary>
        /// Created by Comprobar from the wc_usuario global variable. It stays null if Comprobar
        /// returns before that point, and then LockConnect does nothing.
        /// </summary>
        private brinoria.usuario.Usuario _oUsuario;
        
        /// <summary>
        /// Receives progress updates through ActuaBarra while SubirDocumentos walks the dumped
        /// files.
        /// </summary>
        private frmMigrar _oFrmMigrar;
        /// <summary>
        /// Working folder given to Comprobar. It receives the dumped files, the _LOGS subfolder and
        /// the temporary renamed copies, and it is also the default location of the log file.
        /// </summary>
        private string _tcRuta = string.Empty;
        private string _tcRutaBase = string.Empty;
        /// <summary>
        /// Source database name read from MODULOS.TABLAS. TablaOrigen prefixes every source table
        /// with it.
        /// </summary>
        private string _tcBd = string.Empty;
        /// <summary>
        /// Becomes true once WaitDownload sees the marker file. Nothing sets it back to false.
        /// </summary>
        private bool _lProcesoBajar;

        /// <summary>
        /// Builds its own progress form when the caller does not supply one.
        /// </summary>
        public Migrar()
        {
            _oFrmMigrar = new frmMigrar();
        }

        /// <summary>
        /// Reports progress on a form the caller already owns.
        /// </summary>
        public Migrar(frmMigrar loForm)
        {
            _oFrmMigrar = loForm;
        }

        #region Metodos Publicos
        /// <summary>
        /// The order matters. Tables are emptied before they are refilled. CARPETAS must be
        /// migrated before CrearArbolCarpetas reads it, and Configuracion must write GESTDOCCFG
        /// before SubirDocumentosTablas reads TIPOENC. If the dump yields no files, nothing is
        /// deleted; the method only releases the lock.
        /// </summary>
        public void Proceso()
        {
            if (!BajarDocumentos())
            {
                // Releases the lock that Comprobar took, because DesactivarAddon, the step that
                // normally releases it, is not reached on this path.
                LockConnect(false);
                return;
            }
            
            BorrarTablas();
            MigrarTablas();
            CrearArbolCarpetas();
            Configuracion();
            SubirDocumentos();
            DesactivarAddon();

            FUNCTIONS._MessageBox("El proceso de migración de la gestión documental ha finalizado.",
                "Migración gestión documental", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Deletes the module's rows from COMUNES MODULOS and PRGS, clears the wl_ewgestdoc global
        /// flag and releases the connection lock. It is public, so it can also run on its own
        /// without a migration.
        /// </summary>
        public void DesactivarAddon()
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE NOMBRE = 'EWGESTDOC'");
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "PRGS") + " WHERE MODULO = 'EWGESTDOC'");
            EW_GLOBAL.ValorEnClave_VarGlob("wl_ewgestdoc", false);
            LockConnect(false);
        }
        #endregion Metodos Publicos
        /// <summary>
        /// Descarga la tabla GESTDOC en el servidor del software actual
        /// </summary>
        /// <returns></returns>
        private bool BajarDocumentos()
        {
            // Corrects the PATHDOC values before the external routine runs, so the dump reads the
            // folders that actually exist.
            BajarDocumentosTablas();

            string lcFolder = _tcRuta + "\\_LOGS";
            // The external routine writes gestdoc.xml into _LOGS, and WaitDownload polls for that
            // file, so the folder must exist first.
            CrearCarpeta(lcFolder);
            object[] laParamExt;
            laParamExt = new object[]
            {
                _tcRuta,
                "bajar"
            };
            // Passes the working folder and the "bajar" action to EWGESTDOC_MIGRAR_NET. The end of
            // the dump is then detected by polling for gestdoc.xml, not by this call returning.
            NETVFP._Ejecutar_Funcion_VFP("EWGESTDOC_MIGRAR_NET", laParamExt, false);
            string lcFile = _tcRuta + "\\_LOGS\\gestdoc.xml";

            // Blocks the calling thread until gestdoc.xml exists.
            WaitDownload(lcFile);

            // Directory.GetFiles reads only the top level, so the _LOGS subfolder and its marker
            // file do not count as documents.
            if (Directory.GetFiles(_tcRuta).Length == 0)
            {
                FUNCTIONS._MessageBox("No se ha encontrado ningún documento.", "Migración gestión documental",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Actualiza la ruta del documento
        /// </summary>
        private void BajarDocumentosTablas()
        {
            DataTable dtTemp = new DataTable();
            DB.SQLExec("SELECT DISTINCT PATHDOC FROM " + TablaOrigen("TIPO_DOC") + " ORDER BY PATHDOC", ref dtTemp);

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                foreach (DataRow drTemp in dtTemp.Rows)
                {
                    string lcDirGrupo = Convert.ToString(drTemp["pathdoc"]).Trim();

                    if (!Directory.Exists(lcDirGrupo))
                    {
                        // The search runs on an upper-cased copy, so any casing matches, but the
                        // slices come from the original string, so the rest of the path keeps its
                        // casing. lnPos > 0 skips paths that start with the segment.
                        int lnPos = lcDirGrupo.ToUpper().IndexOf("\\GRUPOS\\");
                        if (lnPos > 0)
                        {
                            string lcNewDirGrupo = lcDirGrupo.Substring(0, lnPos) + "\\GRUPOS_OLD\\" + lcDirGrupo.Substring(lnPos + 8);

                            if (Directory.Exists(lcNewDirGrupo))
                            {
                                DB.SQLExec("UPDATE " + TablaOrigen("TIPO_DOC") + " " +
                                    " SET PATHDOC =" + DB.SQLString(lcNewDirGrupo) + 
                                    " WHERE PATHDOC =" + DB.SQLString(lcDirGrupo));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Watcher that CrearWatcher configures for the gestdoc.xml marker file.
        /// </summary>
        FileSystemWatcher _watcher = new FileSystemWatcher();

        /// <summary>
        /// Points the watcher at tcRuta, filtered to gestdoc.xml, and sends both Changed and
        /// Created to OnChanged. EnableRaisingEvents is set last, so events start only after the
        /// path, filter and handlers are in place.
        /// </summary>
        private void CrearWatcher(string tcRuta)
        {
            _watcher.Path = tcRuta;
            _watcher.NotifyFilter = NotifyFilters.LastAccess | NotifyFilters.LastWrite
                                                             | NotifyFilters.FileName | NotifyFilters.DirectoryName;
            _watcher.Filter = "gestdoc.xml";
            _watcher.Changed += new FileSystemEventHandler(OnChanged);
            _watcher.Created += new FileSystemEventHandler(OnChanged);

            _watcher.EnableRaisingEvents = true;
        }

        private void OnChanged(object source, FileSystemEventArgs e)
        {
            
        }
        /// <summary>
        /// Borrar documentos y enlaces
        /// </summary>
        private void BorrarTablas()
        {
            List<string> lcTablas = new List<string>();
            lcTablas.Add("CARPETAS");
            lcTablas.Add("DOC_PROP");
            lcTablas.Add("DOC_USER");
            lcTablas.Add("DOCUMENT_C");
            lcTablas.Add("DOCUMENT_D");
            lcTablas.Add("propiedad");
            lcTablas.Add("propi_lis");
            lcTablas.Add("ENLACES");
            lcTablas.Add("DOC_ENLACE");

            foreach (string lcTabla in lcTablas)
            {
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTDOC", lcTabla));
            }
        }

        /// <summary>
        /// Copies each source table in turn. A failing table is logged and the rest still run.
        /// CARPETAS goes first because the id it returns (tnMaxLinea) is needed to remap old folder
        /// 1 in CARP_USER and DOCUMENT_C.
        /// </summary>
        private void MigrarTablas()
        {
            int tnMaxLinea = 0;
            DataTable dtTemp = new DataTable();
            int lnMaxDoc = 0;

            GuardarLog("Inicio migrar tablas", false);
            GuardarLog("Base de datos origen: " + _tcBd, false);

            #region Migrar tabla carpetas
            tnMaxLinea = MigrarTablasCarpetas();
            #endregion Migrar tabla carpetas

            #region Doc_prop
            GuardarLog("Migrar tabla DOC_PROP", false);
            dtTemp = new DataTable();
            // The rows are sorted by iddoc so that CalcularLinea can number the properties 1, 2,
            // 3… within each document before the bulk insert.
            DB.SQLExec("SELECT DOC as iddoc, PROPIEDAD, VALOR, 0 as linea FROM [" + _tcBd + "].[dbo].prop_doc order by iddoc, propiedad", ref dtTemp);
            CalcularLinea(ref dtTemp);
            if (!DB._SQLVolcadoMasivo(dtTemp, DB.SQLDatabase("GESTDOC", "DOC_PROP"), 2700))
            {
                GuardarLog("Se ha producido un error al migrar la tabla DOC_PROP (" + DB.Error_Message + ")", true);
            }
            #endregion Doc_prop

            #region Doc_user
            GuardarLog("Migrar tabla DOC_USER", false);

            dtTemp = new DataTable();
            // With the left join, the condition u.codigo != 'SUPERVISOR' also drops rows with no
            // matching user, because a comparison with NULL is not true in SQL. Rows with nivel 0
            // are excluded, and the order by iddoc is required by CalcularLinea.
            DB.SQLExec("select doc as iddoc, nivel, 0 as linea, u.codigo as usuario from " + 
                TablaOrigen("niv_user_d") + " n " + 
                " left join " + TablaOrigen("users") + " u on n.USERGES = u.userges " +
                " where u.codigo!='SUPERVISOR' and nivel != 0 order by iddoc", ref dtTemp);
            CalcularLinea(ref dtTemp);
            // Swaps the level values in memory before the insert. A source 2 becomes 1, and any
            // other non-zero value becomes 2.
            MigrarTablasNivel(ref dtTemp);
            if (!DB._SQLVolcadoMasivo(dtTemp, DB.SQLDatabase("GESTDOC", "DOC_USER"), 2700))
            {
                GuardarLog("Se ha producido un error al migrar la tabla DOC_USER (" + DB.Error_Message + ")", true);
            }

            // Folder permissions are migrated here because they need the renumbered id of old
            // folder 1.
            MigrarTablasCarpUser(tnMaxLinea);
            #endregion Doc_user

            #region Document_C
            GuardarLog("Migrar tabla DOCUMENT_C", false);
            // Source document codes become the target IDs, and the owner is resolved from USERGES
            // to the user code. Comprobar has already refused sources that contain documents whose
            // user does not exist.
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") +
                " (ID, NOM_DOC, EXTENSION, TITULO, VERSION, CARPETA, usuario) " +
                " select c.codigo as id, c.nom_doc, c.extension, c.titulo, c.version, c.carpeta, u.codigo " +
                " from " + TablaOrigen("c_document") + " c " +
                " left join " + TablaOrigen("users") + " u on c.USERGES = u.userges"))
            {
                GuardarLog("Se ha producido un error al migrar la tabla DOCUMENT_C (" + DB.Error_Message + ")", true);
            }
            // Every migrated document gets the server date-time as its creation date, formatted by
            // .NET ToString with the current culture.
            if (!DB.SQLExec("update " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") +
                " set DATACREA='" + DB.SQLGetDateTime().ToString() + "'"))
            {
                GuardarLog("Se ha producido un error al migrar la tabla DOCUMENT_C (" + DB.Error_Message + ")", true);
            }
            // Documents that sat in source folder 1 follow that folder to its new id, because id 1
            // now belongs to the added 'Documentos' root. This is skipped when tnMaxLinea is 0,
            // which means CARPETAS had no rows.
            if (tnMaxLinea > 0 && !DB.SQLExec("update " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") +
                " SET CARPETA=" + tnMaxLinea + " WHERE CARPETA = 1"))
            {
                GuardarLog("Se ha producido un error al migrar la tabla DOCUMENT_C (" + DB.Error_Message + ")", true);
            }
            #endregion Document_C

            #region Document_D
            GuardarLog("Migrar tabla DOCUMENT_D", false);
            // Copies only the highest version of each document. The subquery builds
            // STR(doc)+str(max(version)) per doc, and the outer row must match the same
            // concatenation. Example: doc 5 with versions 1, 2 and 3 keeps only the version 3 row.
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTDOC", "DOCUMENT_D") +
                " (iddoc, version, ULTUSERLEC, ULTLECDATE, ULTUSERWRI, ULTWRIDATE, RUTUSERACT, USERACT, observa, bytes, compress)" +
                " select doc as iddoc, version, ULTLECVER as ULTUSERLEC, ULTLECDATE , ULTWRVER as ULTUSERWRI, ULTWRDATE AS ULTWRIDATE, RTUSERACT AS RUTUSERACT , USERACT, OBSERVA_DESC as observa, bytes, COMPRESS" + 
                " from " + TablaOrigen("d_document") + 
                " where STR(doc)+str(version) in (SELECT STR(doc)+str(max(version)) as version" +
                " FROM " + TablaOrigen("d_document") +
                " group by doc)"))
            {
                GuardarLog("Se ha producido un error al migrar la tabla DOCUMENT_D (" + DB.Error_Message + ")", true);
            }
            #endregion Document_D

            #region propiedad
            GuardarLog("Migrar tabla PROPIEDAD", false);
            // Property definitions are copied column for column.
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTDOC", "propiedad") +
                " (codigo,nombre,tipo,mascara) " +
                " SELECT codigo,nombre,tipo,mascara FROM " + TablaOrigen("propiedad")))
            {
                GuardarLog("Se ha producido un error al migrar la tabla PROPIEDAD (" + DB.Error_Message + ")", true);
            }
            #endregion propiedad

            #region propi_list
            GuardarLog("Migrar tabla PROPI_LIS", false);
            // In the source, the property code is in the propiedad column; here it goes into
            // codigo.
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTDOC", "propi_lis") +
                " (codigo,linea,texto) " +
                " SELECT propiedad,linea,texto" +
                " FROM " + TablaOrigen("propi_lis")))
            {
                GuardarLog("Se ha producido un error al migrar la tabla PROPI_LIS (" + DB.Error_Message + ")", true);
            }
            #endregion propi_list

            #region Doc_ENLACE
            GuardarLog("Migrar tabla ENLACES y DOC_ENLACE", false);

            string lcCodigos = string.Empty;
            // Fills _dtEnlaces and returns the quoted code list, for example '01', '02', '03',
            // which the IN filter below uses.
            CrearTabla(ref lcCodigos);

            dtTemp = new DataTable();
            // Keeps only link codes listed in _dtEnlaces and documents that exist in c_document.
            // Sorting by enlacefox keeps each code's rows together, so AgregarEnlace runs once per
            // code. The enlace column starts as 0 and is filled in the loop.
            if (!DB.SQLExec("SELECT doc as iddoc, enlace as enlacefox, numero as valor, ejercicio, 0 as enlace" +
                " FROM " + TablaOrigen("doc_enlace") +
                " where enlace in (" + lcCodigos + ") AND  doc in (select codigo FROM " + TablaOrigen("c_document") + ")" +
                " order by enlacefox", ref dtTemp))
            {
                GuardarLog("Se ha producido un error al migrar la tabla DOC_ENLACE (" + DB.Error_Message + ")", true);
            }
            string lcEnlace = "";
            string lcEnlaceOld = "";
            int nEnlace = 0;
            string lcEjercicio = "";

            foreach (DataRow dataRow in dtTemp.Rows)
            {
                lcEnlace = Convert.ToString(dataRow["enlacefox"]).Trim();

                // Because the rows are sorted, a change of code marks the first row of a new
                // group. That is when the ENLACES row is inserted and nEnlace is updated for the
                // following rows.
                if (lcEnlace != lcEnlaceOld)
                {
                    AgregarEnlace(lcEnlace, ref nEnlace);
                }

                // The exercise is read before ConvertirValor runs, because cases 14 and 19 read it
                // and several other cases overwrite it with "0".
                lcEjercicio = Convert.ToString(dataRow["ejercicio"]);
                dataRow["enlace"] = nEnlace;
                dataRow["valor"] = ConvertirValor(lcEnlace, Convert.ToString(dataRow["valor"]), ref lcEjercicio);
                // A blank exercise becomes "0", so Convert.ToInt32 always receives a number.
                lcEjercicio = string.IsNullOrWhiteSpace(lcEjercicio) ? "0" : lcEjercicio;
                dataRow["ejercicio"] = Convert.ToInt32(lcEjercicio);

                lcEnlaceOld = lcEnlace;
            }

            // The source link code is dropped, so only iddoc, valor, ejercicio and enlace go to
            // the bulk insert.
            dtTemp.Columns.Remove(("enlacefox"));

            if (!DB._SQLVolcadoMasivo(dtTemp, DB.SQLDatabase("GESTDOC", "DOC_ENLACE"), 2700))
            {
                GuardarLog("Error al migrar la tabla 'DOC_ENLACE' (" + DB.Error_Message + ").", false);
            }
            #endregion Doc_ENLACE

            GuardarLog("Fin migrar tablas", false);
        }

        /// <summary>
        /// Migrar tabla carpetas
        /// </summary>
        /// <returns>Devuelve la última línea de la carpeta</returns>
        private int MigrarTablasCarpetas()
        {
            int tnMaxLinea = 0;
            DataTable dtTemp = new DataTable();


            GuardarLog("Migrar tabla CARPETAS", false);

            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTDOC", "CARPETAS") +
                " (ID,NOMBRE,PARENT)" +
            " SELECT CODIGO,NOMBRE,PARENT FROM " + TablaOrigen("CARPETAS")))
            {
                GuardarLog("Se ha producido un error al migrar la tabla CARPETAS (1- " + DB.Error_Message + ")", true);
            }

            // Every migrated folder gets SUPERVISOR as owner and the server date-time as its
            // creation date.
            if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", "CARPETAS") +
                " SET USUARIO='SUPERVISOR', DATACREA='" + DB.SQLGetDateTime().ToString() + "'"))
            {
                GuardarLog("Se ha producido un error al migrar la tabla CARPETAS (2- " + DB.Error_Message + ")", true);
            }

            DB.SQLExec("SELECT MAX(ID) as max FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS"), ref dtTemp);
            if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0]["max"] != DBNull.Value)
            {
                tnMaxLinea = Convert.ToInt32(dtTemp.Rows[0]["max"]);
                tnMaxLinea ++;
                // This must run before the PARENT = 0 to 1 update. Otherwise the old root's new
                // parent 1 would be turned into 8, making the folder its own parent.
                if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " SET PARENT = " + tnMaxLinea + " WHERE PARENT = 1 "))
                {
                    GuardarLog("Se ha producido un error al migrar la tabla CARPETAS (3 - " + DB.Error_Message + ")", true);
                }

                if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " SET ID = " + tnMaxLinea + " WHERE ID = 1 "))
                {
                    GuardarLog("Se ha producido un error al migrar la tabla CARPETAS (4 - " + DB.Error_Message + ")", true);
                }
                if (!DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " SET PARENT = 1 WHERE PARENT = 0 "))
                {
                    GuardarLog("Se ha producido un error al migrar la tabla CARPETAS (5 - " + DB.Error_Message + ")", true);
                }
            }

            // The root is inserted only after the renumbering, so none of the updates above can
            // touch it.
            if (!DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTDOC", "CARPETAS") +
                " (ID, NOMBRE, PARENT, USUARIO)" +
                " values (1, 'Documentos', 0, 'SUPERVISOR')"))
            {
                GuardarLog("Se ha producido un error al migrar la tabla CARPETAS (6 - " + DB.Error_Message + ")", true);
            }
            
            // Each listed character is removed from every folder name with its own UPDATE, because
            // CrearCarpetas uses the names as directory names. The two-backslash entry runs before
            // the single one. A failure here is logged without the error flag.
            List<string> listaCaracteres = new List<string> { @"\\", "/", ":", "*", "?", @"\", "<", ">", "|", "!", "$", "&" };
            foreach (var caracter in listaCaracteres)
            {
                if (!DB.SQLExec("update " + DB.SQLDatabase("GESTDOC", "CARPETAS") + " set nombre = replace(nombre, '" + caracter + "', '')"))
                {
                    GuardarLog("Se ha producido un error al migrar la tabla CARPETAS (7 - " + DB.Error_Message + ")", false);
                }
            }

            return tnMaxLinea;
        }

        /// <summary>
        /// Reads per-folder user access levels, moves old folder 1 to tnMaxLinea, and gives each
        /// distinct user a row with level 2 on the new root 1. It then sorts by folder, numbers the
        /// lines per folder and bulk-inserts into CARP_USER. When the query returns no rows, it
        /// exits without adding any root rows.
        /// </summary>
        private void MigrarTablasCarpUser(int tnMaxLinea)
        {
            DataTable dtTemp = new DataTable();

            GuardarLog("Migrar tabla CARP_USER", false);

            dtTemp = new DataTable();
            DB.SQLExec("select d.carpeta as idcarpeta, d.nivellacces as nivel, 0 as linea, u.codigo as usuario from " +
                TablaOrigen("dest_carp") + " d " +
                " left join " + TablaOrigen("users") + " u on d.USERGES = u.userges" + 
                " where u.codigo!='SUPERVISOR' and nivellacces != 0 order by idcarpeta", ref dtTemp);

            if (dtTemp == null || dtTemp.Rows.Count == 0)
            {
                return;
            }

            if (tnMaxLinea > 0)
            {
                foreach (DataRow dataRow in dtTemp.Rows)
                {
                    // Done only when tnMaxLinea > 0, the same condition under which
                    // MigrarTablasCarpetas moved folder 1.
                    if (Convert.ToInt32(dataRow["idcarpeta"]) == 1)
                    {
                        dataRow["idcarpeta"] = tnMaxLinea;
                    }
                }
            }

            //Carpeta raíz
            DataView dv = new DataView(dtTemp);
            // ToTable(true, "usuario") returns one row per distinct user, including the ones moved
            // from folder 1.
            DataTable dtGroup = dv.ToTable(true, "usuario");

            foreach (DataRow drUser in dtGroup.Rows)
            {
                string lcUsuario = Convert.ToString(drUser["usuario"]).Trim();

                DataRow dataRow = dtTemp.NewRow();
                dataRow["idcarpeta"] = 1;
                dataRow["nivel"] = 2;
                dataRow["usuario"] = lcUsuario;
                dataRow["linea"] = 0;
                dtTemp.Rows.Add(dataRow);
            }

            //OBTENGO tabla ordenada
            dtTemp.DefaultView.Sort = "idcarpeta";
            // DefaultView.ToTable returns a new table in sort order, so dtTemp is reassigned.
            // CalcularLinea then sees each folder's rows together. Example: two users on folder 1
            // get linea 1 and 2.
            dtTemp = dtTemp.DefaultView.ToTable();
            CalcularLinea(ref dtTemp, "idcarpeta");

            if (!DB._SQLVolcadoMasivo(dtTemp, DB.SQLDatabase("GESTDOC", "CARP_USER"), 2700))
            {
                GuardarLog("Se ha producido un error al migrar la tabla CARP_USER (" + DB.Error_Message + ")", true);
            }
        }

        /// <summary>
        /// In place, level 2 becomes 1 and every other value becomes 2. Rows with level 0 are
        /// already excluded by the caller's query.
        /// </summary>
        private void MigrarTablasNivel(ref DataTable dtTemp)
        {
            foreach (DataRow dataRow in dtTemp.Rows)
            {
                if (Convert.ToInt32(dataRow["nivel"]) == 2)
                {
                    dataRow["nivel"] = 1;
                }
                else
                {
                    dataRow["nivel"] = 2;
                }
            }
        }

        /// <summary>
        /// Acts only when GESTDOCCFG is empty; an existing configuration row is left alone. It
        /// inserts tipoenc 0 when the source CONFIGDOC has a row with TIPOENC=2, and 1 otherwise.
        /// SubirDocumentosTablas later turns tipoenc 0 into ENCRIPTA true.
        /// </summary>
        private void Configuracion()
        {
            DataTable dtTemp = new DataTable();

            DB.SQLExec("select * from " + DB.SQLDatabase("GESTDOC", "GESTDOCCFG"), ref dtTemp);
            if (dtTemp == null || dtTemp.Rows.Count == 0)
            {
                DB.SQLExec("SELECT * FROM " + TablaOrigen("CONFIGDOC") + " WHERE TIPOENC=2", ref dtTemp);
                // Example: one CONFIGDOC row with TIPOENC=2 gives i = 0. No such row gives i = 1.
                int i = dtTemp != null && dtTemp.Rows.Count > 0 ? 0 : 1;
                DB.SQLExec("insert into " + DB.SQLDatabase("GESTDOC", "GESTDOCCFG") + " (tipoenc) values (" + i + ")");
            }
        }

        /// <summary>
        /// Looks the code up in _dtEnlaces, so CrearTabla must have run first. It returns that
        /// row's id through tnCodEnlace and inserts the id, libreria, clase, db and tabla values
        /// into ENLACES. The query in MigrarTablas only returns codes that are in _dtEnlaces.
        /// </summary>
        private void AgregarEnlace(string lcEnlace, ref int tnCodEnlace)
        {
            DataRow[] drEnlace = _dtEnlaces.Select("codigo='" + lcEnlace + "'");
            DataRow drTemp = drEnlace[0];
            tnCodEnlace = Convert.ToInt32(drEnlace[0]["id"]);

            if (!DB.SQLExec("insert into " + DB.SQLDatabase("GESTDOC", "ENLACES") +
                " (id, libreria, clase, db, tabla) values (" +
                Convert.ToInt32(drTemp["id"]).ToString() + ",'" +
                Convert.ToString(drTemp["libreria"]) + "','" +
                Convert.ToString(drTemp["clase"]) + "','" +
                Convert.ToString(drTemp["db"]) + "','" +
                Convert.ToString(drTemp["tabla"]) + "')"))
            {
                GuardarLog("Se ha producido un error al migrar la tabla ENLACES (" + DB.Error_Message + ")", true);
            }
        }

        /// <summary>
        /// Rewrites a fixed-width source key as a pipe-separated key for its link type. Blank
        /// values, and codes with no case, return an empty string. The field widths come from the
        /// length settings read at construction. Some cases also reset tcEjercicio to "0".
        /// </summary>
        private string ConvertirValor(string tcEnlace, string tcValor, ref string tcEjercicio)
        {
            string lcRetorno = string.Empty;

            if (string.IsNullOrWhiteSpace(tcValor)) return lcRetorno;

            switch (tcEnlace)
            {
                case "01":  //cliente
                case "02":  //proveedor
                case "12":  //vendedor
                case "03":  //articulo
                case "13":  //cuenta
                    // Master-data links keep the value unchanged and have no exercise.
                    lcRetorno = tcValor;
                    tcEjercicio = "0";
                    break;
                case "04":  //PRESUPUESTO DE CLIENTE
                case "05":  //ALBARAN TPV
                case "06":  //PEDIDO DE CLIENTE
                case "07":  //ALBARAN DE CLIENTE
                    // This layout expects at least 14 characters. The first two characters, then
                    // characters 12–13, then the 10 characters at 2–11. Example: EM + 10-character
                    // number + SE gives EM|SE|number.
                    lcRetorno = tcValor.Substring(0, 2) + "|" + tcValor.Substring(12, 2) + "|" + tcValor.Substring(2, 10);
                    break;
                case "26":  //TRASPASO VENTA
                case "27":  //REGULARIZACION VENTA
                case "08":  //PEDIDO DE COMPRA
                case "10":  //PROPUESTA DE COMPRA
                case "20":  //DEPOSITO COMPRA
                    // The first two characters, then the 10 characters that follow them.
                    lcRetorno = tcValor.Substring(0, 2) + "|" + tcValor.Substring(2, 10);
                    break;
                case "09":  //ALBARAN DE PROVEEDOR
                    // A third part of _nDigitos characters is taken from position 12.
                    lcRetorno = tcValor.Substring(0, 2)
                        + "|" + tcValor.Substring(2, 10)
                        + "|" + tcValor.Substring(12, _nDigitos);
                    break;
                case "14":  //ASIENTO
                    // The second part is the entry's GUID, looked up in the exercise that
                    // tcEjercicio still holds. It is empty when ObtenerGuidAsiento finds nothing.
                    lcRetorno = tcValor.Substring(0, 2) + "|" +
                        ObtenerGuidAsiento(tcEjercicio, tcValor.Substring(0, 2), tcValor.Substring(2, 10));
                    break;
                case "18":  //PREVISION COBRO
                    // This layout expects at least 34 characters. It joins characters 0–1, the
                    // trimmed 10 at 24, the 10 at 2 and the trimmed 10 at 13, then appends the
                    // fixed fields |0|0.
                    lcRetorno = tcValor.Substring(0, 2)
                        + "|" + tcValor.Substring(24, 10).Trim()
                        + "|" + tcValor.Substring(2, 10)
                        + "|" + tcValor.Substring(13, 10).Trim()
                        + "|0" //Posicion
                        + "|0"; //Vto
                    tcEjercicio = "0";
                    break;
                case "19":  //PREVISION PAGO
                    // The exercise is used here before being reset to "0". Example with _nDigitos
                    // 2 and _nLongFactCompra 10: the series is at 2–3, the invoice at 4–13 and the
                    // trimmed provider at 14–23.
                    lcRetorno = tcValor.Substring(0, 2)
                        + "|" + tcEjercicio //Ejercicio
                        + "|" + tcValor.Substring(2, _nDigitos) //serie
                        + "|" + tcValor.Substring(2 + _nDigitos, _nLongFactCompra) //fact
                        + "|" + tcValor.Substring(2 + _nDigitos + _nLongFactCompra, 10).Trim() //prov
                        + "|0"; //correlativo
                    tcEjercicio = "0";
                    break;
                case "22":  //FACTURA VENTA
                    // With series enabled, the 2 characters after the first two are the series and
                    // the number follows. Without series, the middle field is left empty, which
                    // produces ||.
                    lcRetorno = _SeriesFac ? 
                        tcValor.Substring(0, 2) + "|" + tcValor.Substring(2, 2) + "|" + tcValor.Substring(4, 10) : 
                        tcValor.Substring(0, 2) + "||" + tcValor.Substring(2, 10);
                    break;
                case "23":  //FACTURA COMPRA
                    // The output order is company, invoice, series, the reverse of the source,
                    // where the series comes before the invoice.
                    lcRetorno = tcValor.Substring(0, 2)
                        + "|" + tcValor.Substring(2 + _nDigitos, _nLongFactCompra)
                        + "|" + tcValor.Substring(2, _nDigitos);
                    break;
                case "28":  //REGULARIZACION STOCKS
                    // Example with _nLenAlmacen 2: characters 2–3, then 8 characters at 4–11, then
                    // 15 characters at 12–26.
                    lcRetorno = tcValor.Substring(0, 2)
                        + "|" + tcValor.Substring(2, _nLenAlmacen)
                        + "|" + tcValor.Substring(2 + _nLenAlmacen, 8)
                        + "|" + tcValor.Substring(2 + _nLenAlmacen + 8, 15);
                    break;
            }

            return lcRetorno;

        }

        /// <summary>
        /// Builds the fixed table of link codes that are migrated. Each id equals the numeric value
        /// of its code. The same rows supply the ENLACES inserts, and tcCodigos returns them as a
        /// comma-separated quoted list. Codes that are not listed, such as 11 or 21, are filtered
        /// out by the DOC_ENLACE query.
        /// </summary>
        private void CrearTabla(ref string tcCodigos)
        {
            tcCodigos = "";
            _dtEnlaces = new DataTable();
            _dtEnlaces.Columns.Add("codigo", System.Type.GetType("System.String"));
            _dtEnlaces.Columns.Add("id", System.Type.GetType("System.Int32"));
            _dtEnlaces.Columns.Add("libreria", System.Type.GetType("System.String"));
            _dtEnlaces.Columns.Add("clase", System.Type.GetType("System.String"));
            _dtEnlaces.Columns.Add("db", System.Type.GetType("System.String"));
            _dtEnlaces.Columns.Add("tabla", System.Type.GetType("System.String"));

            _dtEnlaces.Rows.Add(new object[] { "01", 1, "brinoria.cliente", "Cliente", "GESTION", "CLIENTES" });
            _dtEnlaces.Rows.Add(new object[] { "02", 2, "brinoria.docscompra", "Proveedor", "GESTION", "PROVEED" });
            _dtEnlaces.Rows.Add(new object[] { "03", 3, "brinoria.articulo", "Articulo", "GESTION", "ARTICULO" });
            _dtEnlaces.Rows.Add(new object[] { "04", 4, "brinoria.docsven", "obveVanPRESUP", "GESTION", "C_PRESUV" });
            _dtEnlaces.Rows.Add(new object[] { "05", 5, "brinoria.docventatpv", "obveVanTPV", "GESTION", "C_ALBVEN" });
            _dtEnlaces.Rows.Add(new object[] { "06", 6, "brinoria.docsven", "obveVanPED", "GESTION", "C_PEDIVE" });
            _dtEnlaces.Rows.Add(new object[] { "07", 7, "brinoria.docsven", "obveVanDEPOSITO", "GESTION", "C_ALBDEP" });
            _dtEnlaces.Rows.Add(new object[] { "08", 8, "brinoria.docscompra", "ewDocCompraPEDIDO", "GESTION", "C_PEDICO" });
            _dtEnlaces.Rows.Add(new object[] { "09", 9, "brinoria.docscompra", "ewDocCompraALBARAN", "GESTION", "C_ALBCOM" });
            _dtEnlaces.Rows.Add(new object[] { "10", 10, "brinoria.docscompra", "ewDocCompraPROPUESTA", "GESTION", "C_PRECOM" });
            _dtEnlaces.Rows.Add(new object[] { "12", 12, "brinoria.cliente", "Vendedor", "GESTION", "VENDEDOR" });
            _dtEnlaces.Rows.Add(new object[] { "13", 13, "brinoria.contabilidad", "Cuenta", "GESTION", "CUENTAS" });
            _dtEnlaces.Rows.Add(new object[] { "14", 14, "brinoria.contabilidad", "Asientos", "GESTION", "ASIENTOS" });
            _dtEnlaces.Rows.Add(new object[] { "18", 18, "brinoria.cliente", "PrevisionCobro", "COMUNES", "PREVI_CL" });
            _dtEnlaces.Rows.Add(new object[] { "19", 19, "brinoria.docscompra", "PrevisionPago", "COMUNES", "PREVIS" });
            _dtEnlaces.Rows.Add(new object[] { "20", 20, "brinoria.docscompra", "ewDocCompraDEPOSITO", "GESTION", "C_DEPCOM" });
            _dtEnlaces.Rows.Add(new object[] { "22", 22, "brinoria.docsven", "obveVanFRA", "GESTION", "FACTURAVENTA" });
            _dtEnlaces.Rows.Add(new object[] { "23", 23, "brinoria.docscompra", "ewDocCompraFACTURA", "GESTION", "FACTURACOMPRA" });
            _dtEnlaces.Rows.Add(new object[] { "26", 26, "velnetor", "StockAlbTraspaso", "GESTION", "C_ALBATR" });
            _dtEnlaces.Rows.Add(new object[] { "27", 27, "velnetor", "StockAlbRegulari", "GESTION", "C_ALBARE" });
            _dtEnlaces.Rows.Add(new object[] { "28", 28, "velnetor", "StockInventario", "GESTION", "REGULARI" });

            foreach (DataRow dataRow in _dtEnlaces.Rows)
            {
                tcCodigos += (!string.IsNullOrWhiteSpace(tcCodigos) ? ", " : "");
                tcCodigos += "'" + Convert.ToString(dataRow["codigo"]) + "'";
            }
        }

        private void CalcularLinea(ref DataTable dtTemp, string tcCampo = "")
        {
            int tnLinea = 0;
            int tnLineaOld = 0;

            tcCampo = string.IsNullOrWhiteSpace(tcCampo) ? "iddoc" : tcCampo;
            foreach (DataRow dataRow in dtTemp.Rows)
            {  // Loop over the rows.
                int lnDato = Convert.ToInt32(dataRow[tcCampo]);

                if (lnDato != tnLineaOld)
                {
                    tnLinea = 1;
                }

                dataRow["linea"] = tnLinea;

                tnLineaOld = lnDato;
                tnLinea++;
            }
        }
        /// <summary>
        /// Builds a three-part name. Example: _tcBd ORIG and users give [ORIG].[dbo].[users].
        /// </summary>
        private string TablaOrigen(string tcTabla)
        {
            return "[" + _tcBd + "].[dbo].[" + tcTabla + "]";
        }

        /// <summary>
        /// Looks up an entry only when the trimmed exercise is a key of DB._oAliasDBEjer. It
        /// returns the trimmed GUID of the ASIENTOS row matching the company and number, or an
        /// empty string.
        /// </summary>
        private string ObtenerGuidAsiento(string lcEjer, string tcEmpresa, string tcAsiento)
        {
            string lcGuid = "";
            if (DB._oAliasDBEjer.ContainsKey(lcEjer.Trim()))
            {
                lcGuid = Convert.ToString(DB.SQLValor("ASIENTOS", "EMPRESA=" + DB.SQLString(tcEmpresa) + " and numero",
                    tcAsiento, "GUID", lcEjer)).Trim();
            }

            return lcGuid;
        }

        /// <summary>
        /// Crea la estructura de carpetas y subcarpetas
        /// </summary>
        private void CrearArbolCarpetas()
        {
            // Path.Combine with one argument returns it unchanged, so this is simply the trimmed
            // server path.
            string lcRuta = Path.Combine(Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim());
            lcRuta = Path.Combine(lcRuta, "Modulos");
            lcRuta = Path.Combine(lcRuta, "GestDoc");
            lcRuta = Path.Combine(lcRuta, "Docs" + FUNCTIONS._Grupo_Actual().ToString());
            CrearCarpeta(lcRuta);

            lcRuta = Path.Combine(lcRuta, "Documentos");
            CrearCarpeta(lcRuta);

            string lcSql = @"SELECT * FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS");
            DataTable dtTemp = new DataTable();
            DB.SQLExec(lcSql, ref dtTemp);

            CrearCarpetas(1, lcRuta, dtTemp);
        }

        /// <summary>
        /// Depth-first: for each row whose parent is tnParent, it creates a directory named by the
        /// trimmed nombre and then recurses with that row's id. The recursion relies on the parent
        /// links forming a tree. Two siblings with the same name map to one directory, which
        /// CrearCarpeta tolerates.
        /// </summary>
        private void CrearCarpetas(int tnParent, string tcRuta, DataTable dtCarpetas)
        {
            string lcRuta;
            DataRow[] drSub = dtCarpetas.Select("[parent]=" + tnParent);

            foreach (var row in drSub)
            {
                lcRuta = Path.Combine(tcRuta, Convert.ToString(row["nombre"]).Trim());
                CrearCarpeta(lcRuta);
                CrearCarpetas(Convert.ToInt32(row["id"]), lcRuta, dtCarpetas);

            }
        }

        /// <summary>
        /// Prepares the document tables, then treats each top-level file in _tcRuta, named
        /// &lt;id&gt;_&lt;name&gt;. Each file is copied to &lt;name&gt;, loaded as Documento(id),
        /// saved through _SaveDoc, and the copy is deleted. Any failure is logged and the loop
        /// moves to the next file. The wl_gestdoc_proceso global is true for the duration of the
        /// loop.
        /// </summary>
        private void SubirDocumentos()
        {
            SubirDocumentosTablas();

            EW_GLOBAL.ValorEnClave_VarGlob("wl_gestdoc_proceso", true);

            GuardarLog("Inicio proceso subir documentos", false);

            DirectoryInfo source = new DirectoryInfo(_tcRuta);
            // The total comes from the same top-level folder the loop walks, so the progress bar's
            // maximum matches the number of iterations.
            int lnTotal = Directory.GetFiles(_tcRuta, "*.*").Length;
            GuardarLog("Número de documentos: " + lnTotal, false);
            _oFrmMigrar.ActuaBarra("", 0, lnTotal);
            
            int tnDoc = 0;
            int lnContador = 0;
            string tcNameFile = string.Empty;
            string lcNomFile = string.Empty;
            foreach (FileInfo fileInfo in source.GetFiles())
            {
                lcNomFile = fileInfo.Name.Trim();
                GuardarLog("Documento: " + lcNomFile, false);
                lnContador ++;
                _oFrmMigrar.ActuaBarra(lcNomFile, lnContador, 0);

                // Splits the dumped name into the document id and the original file name.
                if (!ObtenerFichero(lcNomFile, ref tnDoc, ref tcNameFile))
                {
                    GuardarLog("No se ha podido obtener el fichero: " + lcNomFile, false);
                    continue;
                }

                // The copy gets the original name in the same folder and has read-only cleared, so
                // it can be deleted after the save.
                if (!CopiarFichero(lcNomFile, tcNameFile))
                {
                    GuardarLog("No se ha podido copiar el fichero: " + lcNomFile, false);
                    continue;
                }

                Negocio.Interfices.IDocumento loDoc = null;
                bool llError = false;
                string lcError = string.Empty;
                try
                {
                    loDoc = new Documento(tnDoc);
                }
                catch (Exception e)
                {
                    lcError = "Error al cargar el documento  " + e.Message;
                    if (loDoc != null && !string.IsNullOrWhiteSpace(loDoc._Error_message))
                    {
                        lcError += " (Mensaje:  " + loDoc._Error_message + ")";
                    }

                    GuardarLog(lcError, false);
                    llError = true;
                }

                // A document that could not be built is skipped, after its temporary copy is
                // removed.
                if (llError || loDoc == null)
                {
                    BorrarFichero(Path.Combine(_tcRuta, tcNameFile));
                    GuardarLog("No se ha podido cargar el documento", false);
                    continue;
                }


                // An _Id of 0 or less means the document did not load. Its own error message is
                // logged instead of saving.
                if (loDoc._Id > 0)
                {
                    try
                    {
                        if (!loDoc._SaveDoc())
                        {
                            GuardarLog(loDoc._Error_message, true);
                        }
                    }
                    catch (Exception e)
                    {
                        lcError = "Error al guardar el documento  " + e.Message;
                        if (loDoc != null && !string.IsNullOrWhiteSpace(loDoc._Error_message))
                        {
                            lcError += " (Mensaje:  " + loDoc._Error_message + ")";
                        }

                        GuardarLog(lcError, false);
                        llError = true;
                    }
                }
                else
                {
                    GuardarLog(loDoc._Error_message, true);
                }


                // Every file that gets this far has its temporary copy removed, whether the save
                // succeeded or not.
                BorrarFichero(Path.Combine(_tcRuta, tcNameFile));
                    
            }

            EW_GLOBAL.ValorEnClave_VarGlob("wl_gestdoc_proceso", false);

            GuardarLog("Fin proceso subir documentos", false);
            _oFrmMigrar.ActuaBarra("", 0, 0);
        }

        /// <summary>
        /// Encryption is switched on for all documents when GESTDOCCFG.TIPOENC is 0, and off
        /// otherwise. Every document header and detail is reset to version 1, and each detail row
        /// gets the working folder and the current user as its active path and user.
        /// </summary>
        private void SubirDocumentosTablas()
        {
            object tipoEnc = DB.SQLValor("GESTDOCCFG","","","TIPOENC","GESTDOC");
            string lcEncripta = Convert.ToInt16(tipoEnc) == 0 ? DB.SQLTrue() : DB.SQLFalse();
            DB.SQLExec("update " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C") +
                    " set VERSION=1, ENCRIPTA=" + lcEncripta);

            DB.SQLExec("update " + DB.SQLDatabase("GESTDOC", "DOCUMENT_D") +
                " set VERSION=1, RUTUSERACT=" + DB.SQLString(_tcRuta) + ", useract=" + DB.SQLString(_oUsuario._Codigo));
        }

        /// <summary>
        /// Splits a dumped file name at the first underscore. Example: 123_informe.pdf gives tnDoc
        /// 123 and tcNameFile informe.pdf. A leading underscore is rejected. With no underscore,
        /// IndexOf returns -1, Substring throws, and the error is caught. In that case, and for a
        /// non-numeric or zero prefix, tnDoc stays 0 and the method returns false.
        /// </summary>
        private bool ObtenerFichero(
            string tcFile,
            ref int tnDoc,
            ref string tcNameFile)
        {
            bool tlContinue = true;
            int tnPos = 0;
            tnPos = tcFile.IndexOf("_", 0);
            if (tnPos == 0)
            {
                GuardarLog("El fichero no tiene el formato correcto", true);
                return false;
            }

            tnDoc = 0;
            try
            {
                tnDoc = Convert.ToInt32(tcFile.Substring(0, tnPos));
            }
            catch (Exception e)
            {
                GuardarLog("Error al obtener código " + e.Message, true);
                tlContinue = false;
            }

            if (tnDoc == 0) return false;

            try
            {
                tcNameFile = Convert.ToString(tcFile.Substring(tnPos + 1)).Trim();
            }
            catch (Exception e)
            {
                GuardarLog("Error al obtener nombre del documento " + e.Message, true);
                tlContinue = false;
            }

            return tlContinue;
        }

        /// <summary>
        /// Returns an empty string when every check passes, otherwise the first failing message.
        /// _tcRuta is set before any check. The checks are: the source database exists, the user is
        /// SUPERVISOR, the folder is given and is empty, CARPETAS has at most one row, DOCUMENT_C
        /// is empty, no document links to the same type more than once, and no document has an
        /// unknown user.
        /// </summary>
        public string Comprobar(string tcCarpeta)
        {
            _tcRuta = tcCarpeta;

            string lcMensaje = string.Empty;
            _tcBd = Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", "EWGESTDOC", "TABLAS", "COMUNES")).Trim();
            if (string.IsNullOrWhiteSpace(_tcBd))
            {
                lcMensaje = "No existe la base de datos origen.";
                return lcMensaje;
            }

            _oUsuario = new brinoria.usuario.Usuario(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")));
            if (_oUsuario._Codigo != "SUPERVISOR")
            {
                lcMensaje = "Solamente el usuario 'SUPERVISOR' puede ejecutar este proceso.";
                return lcMensaje;
            }


            if (string.IsNullOrWhiteSpace(_tcRuta))
            {
                lcMensaje = "Es necesario introducir una carpeta donde se copiarán los ficheros";
                return lcMensaje;
            }

            // The folder is created before the check, so a new path passes while an existing
            // non-empty one fails.
            CrearCarpeta(_tcRuta);

            if (!Directory.Exists(_tcRuta) || Directory.GetFiles(_tcRuta).Length > 0 || Directory.GetDirectories(_tcRuta).Length > 0)
            {
                lcMensaje = "La carpeta introducida no es válida";
                return lcMensaje;
            }

            DataTable dtTemp = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTDOC", "CARPETAS"), ref dtTemp);
            // More than one row is refused, so a single pre-existing root row is allowed;
            // BorrarTablas removes it later.
            if (dtTemp != null && dtTemp.Rows.Count > 1)
            {
                lcMensaje = "Se han encontrado registros en la tabla 'CARPETAS'.";
                return lcMensaje;
            }

            dtTemp = new DataTable();

            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("GESTDOC", "DOCUMENT_C"), ref dtTemp);
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                lcMensaje = "Se han encontrado registros en la tabla 'DOCUMENT_C'.";
                return lcMensaje;
            }

            dtTemp = new DataTable();
            // Finds documents with more than one row for the same link code. The offending pairs
            // are written to a file whose path is added to the message.
            DB.SQLExec("SELECT doc as documento, enlace as enlace , count(*) as contador" +
                " FROM " + TablaOrigen("doc_enlace") +
                " WHERE doc in (select codigo FROM " + TablaOrigen("c_document") + ") group by doc, enlace" +
                " having count(*) > 1", ref dtTemp);

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                string lcFile = ExportarDatatable(dtTemp);
                lcMensaje = "Se han localizado documentos que actualmente apuntan a diferentes pantallas de Sage 50. " +
                    "Actualmente la gestión documental de Sage 50 no tiene esta característica." +
                    Environment.NewLine + Environment.NewLine + "No se puede traspasar los documentos de Zallavia a Sage 50.";
                lcMensaje += string.IsNullOrWhiteSpace(lcFile) ? string.Empty : Environment.NewLine + Environment.NewLine + 
                    "Fichero con los documentos: " + Environment.NewLine + lcFile;
                return lcMensaje;
            }

            dtTemp = new DataTable();
            // The left join leaves u.codigo NULL for documents whose USERGES has no user. Those
            // documents are exported and the migration is refused.
            DB.SQLExec(@"
                    SELECT c.codigo as documento, c.USERGES as usuario from " + TablaOrigen("c_document") + @" c 
                           left join " + TablaOrigen("users") + @" u on c.USERGES = u.userges
                    WHERE u.codigo is null", ref dtTemp);

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                string lcFile = ExportarDatatable(dtTemp);
                lcMensaje = "Se han localizado documentos asignados a usuarios inexistentes. Es necesario que existan todos los usuarios asignados a los documentos." +
                    Environment.NewLine + Environment.NewLine + "No se puede traspasar los documentos de Zallavia a Sage 50.";
                lcMensaje += string.IsNullOrWhiteSpace(lcFile) ? string.Empty : Environment.NewLine + Environment.NewLine + 
                    "Fichero con los documentos: " + Environment.NewLine + lcFile;
                return lcMensaje;
            }

            // The lock is taken only after every check passes. Proceso's early exit or
            // DesactivarAddon releases it.
            LockConnect(true);

            return lcMensaje;
        }

        /// <summary>
        /// true locks the connection under the name Migrar_GestDoc, false unlocks it. Nothing
        /// happens when Comprobar never created the user.
        /// </summary>
        private void LockConnect(bool tlLock)
        {
            if (_oUsuario != null)
            {
                if (tlLock)
                {
                    _oUsuario._LockConnect("Migrar_GestDoc");
                }
                else
                {
                    _oUsuario._UnLockConnect();
                }
            }
        }

        /// <summary>
        /// Creates the whole path when it is missing and leaves an existing folder as it is.
        /// </summary>
        public void CrearCarpeta(string tcCarpeta)
        {
            if (!Directory.Exists(tcCarpeta))
            {
                Directory.CreateDirectory(tcCarpeta);
            }
        }

        /// <summary>
        /// Both names are relative to _tcRuta. Any existing destination is deleted first, and a
        /// failed delete is ignored because the copy overwrites anyway. By default the copy's
        /// read-only attribute is cleared, which lets BorrarFichero remove it later. Returns false
        /// and logs when the copy fails.
        /// </summary>
        private bool CopiarFichero(string tcFileOrigen, string tcFileDestino, bool tlReadOnly = false)
        {
            bool tlContinue = true;
            string lcFilePathOrigen = Path.Combine(_tcRuta, tcFileOrigen);
            string lcFilePathDestino = Path.Combine(_tcRuta, tcFileDestino);
            try
            {
                if (File.Exists(lcFilePathDestino))
                {
                    File.Delete(lcFilePathDestino);
                }
            }
            catch
            {
                //Error al borrar
            }

            try
            {
                File.Copy(lcFilePathOrigen, lcFilePathDestino, true);
                FileAtributesReadOnly(lcFilePathDestino, tlReadOnly);
                tlContinue = true;
            }
            catch (Exception e)
            {
                GuardarLog("No se ha podido copiar el fichero " + lcFilePathDestino + ", " + e.Message, true);
                tlContinue = false;
            }

            return tlContinue;
        }

        /// <summary>
        /// Errors while deleting are swallowed, and the result is true in every case.
        /// </summary>
        private bool BorrarFichero(string tcFile)
        {
            try
            {
                if (File.Exists(tcFile))
                {
                    File.Delete(tcFile);
                }
            }
            catch
            {
                //Error al borrar
            }

            return true;
        }

        /// <summary>
        /// Comprueba si el fichero tiene el ReadOnly a true. Si es necesario lo modifica
        /// </summary>
        /// <param name="tcFilePathDestino"></param>
        /// <param name="tlReadOnly"></param>
        private void FileAtributesReadOnly(string tcFilePathDestino, bool tlReadOnly)
        {
            FileAttributes fileAttributes = System.IO.File.GetAttributes(tcFilePathDestino);
            bool llReadOnlyOrigen = (fileAttributes & FileAttributes.ReadOnly) ==
                FileAttributes.ReadOnly;
            if (tlReadOnly)
            {
                if (!llReadOnlyOrigen)
                {
                    System.IO.File.SetAttributes(tcFilePathDestino, fileAttributes | FileAttributes.ReadOnly);
                }
            }
            else
            {
                if (llReadOnlyOrigen)
                {
                    System.IO.File.SetAttributes(tcFilePathDestino,
                        fileAttributes & ~FileAttributes.ReadOnly);
                }
            }

        }
        
        /// <summary>
        /// Chosen on the first GuardarLog call and reused for the rest of the instance's life.
        /// </summary>
        private string _ficheroLog = string.Empty;

        /// <summary>
        /// Appends one line, "dd/MM/yyyy HH:mm:ss : message", in ISO-8859-1 encoding, with
        /// "(ERROR)" in front when tlError is true. A failure to write is passed to
        /// DB.Registrar_Error instead of being thrown, so logging never stops the migration.
        /// </summary>
        private void GuardarLog(string tcMsg, bool tlError = false)
        {
            if (string.IsNullOrEmpty(_ficheroLog))
            {
                _ficheroLog = EstructuraFicheroLog();
            }

            tcMsg = (tlError ? "(ERROR)" : "") + tcMsg;

            FileStream fs = null;

            StreamWriter sw = null;
            try
            {
                fs = File.Open(_ficheroLog, FileMode.Append);
                sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("iso-8859-1"), 65535);
                sw.WriteLine("{0} : {1}", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), tcMsg);
                sw.Close();
            }
            catch (Exception e)
            {
                DB.Registrar_Error(new Exception(e.Message));
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Uses _tcRuta, or the system temp folder when _tcRuta is empty or missing. It makes sure
        /// the path ends in a backslash, appends the _LOGS subfolder and creates it if needed. The
        /// file name is migrar_&lt;yyyyMMdd&gt;_&lt;long time without colons&gt;.txt, and the
        /// long-time format follows the current culture.
        /// </summary>
        private string EstructuraFicheroLog()
        {
            string lcRuta = _tcRuta;
            if (string.IsNullOrEmpty(lcRuta) || !Directory.Exists(lcRuta))
            {
                lcRuta = Path.GetTempPath();
            }

            if (!lcRuta.EndsWith("\\")) { lcRuta += "\\"; }
            lcRuta += "\\_LOGS";


            if (!Directory.Exists(lcRuta))
            {
                Directory.CreateDirectory(lcRuta);
            }

            string lcFecha = DateTime.Now.Date.ToString("yyyyMMdd");
            string lcHora = DateTime.Now.ToLongTimeString().Replace(":", "");

            lcRuta = lcRuta + "\\" + "migrar" + "_" + lcFecha + "_" + lcHora + ".txt";

            return lcRuta;
        }

        /// <summary>
        /// Reads the texto, valor, maximo and mensaje elements of a gestdoc element that is a
        /// direct child of the document's root. valor and maximo must hold integers, because
        /// Convert.ToInt32 runs on them even when they are missing.
        /// </summary>
        private void LeerFicheroXml(string tcRuta, ref string tcTexto, ref int tnValor, ref int tnMax, ref string tcMsg)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            xmlDoc.Load(tcRuta);
            string lcTexto = "";
            string lcValor = "";
            string lcMax = "";
            string lcMsg = "";

            foreach (System.Xml.XmlNode childNode in xmlDoc.ChildNodes)
            {
                foreach (System.Xml.XmlNode node in childNode.ChildNodes)
                {
                    if (node.Name == "gestdoc")
                    {
                        foreach (System.Xml.XmlNode subNode in node.ChildNodes)
                        {
                            if (subNode.Name == "texto") lcTexto = subNode.InnerText;
                            if (subNode.Name == "valor") lcValor = subNode.InnerText;
                            if (subNode.Name == "maximo") lcMax = subNode.InnerText;
                            if (subNode.Name == "mensaje") lcMsg = subNode.InnerText;

                        }
                    }
                }
            }

            tcTexto = lcTexto;
            tnValor = Convert.ToInt32(lcValor);
            tnMax = Convert.ToInt32(lcMax);
            tcMsg = lcMsg;
        }

        /// <summary>
        /// Sleeps 5 seconds before each check and returns only once the file exists. Because the
        /// flag is never reset, a second call on the same instance returns at once.
        /// </summary>
        private void WaitDownload(string lcFile)
        {
            while (!_lProcesoBajar)
            {
                System.Threading.Thread.Sleep(5000);
                _lProcesoBajar = File.Exists(lcFile);
            }
        }



        /// <summary>
        /// Lookup of the migrated link codes. CrearTabla fills it and AgregarEnlace reads it.
        /// </summary>
        private DataTable _dtEnlaces = new DataTable();
        private DataTable _dtDocEnlaces = new DataTable();

        /// <summary>
        /// Field lengths are read once when the instance is created. ConvertirValor uses them to
        /// slice invoice, series and warehouse keys.
        /// </summary>
        private int _nLongFactCompra = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
        private int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
        private int _nLenAlmacen = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
        /// <summary>
        /// Chooses between the two invoice-sale key layouts in ConvertirValor.
        /// </summary>
        private bool _SeriesFac = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact"));

        /// <summary>
        /// Appends to &lt;wc_iniservidor&gt;\Modulos\GestDoc\migrar_doc_enlace.txt. It writes a
        /// timestamp, a blank line, a header of column names each followed by " | ", and one line
        /// per row with the values joined by " | ". It returns the file path, or an empty string
        /// when writing fails, in which case Comprobar leaves the path out of its message.
        /// </summary>
        private string ExportarDatatable(DataTable dtTemp)
        {
            var lcFile = Path.Combine(Convert.ToString(DB._GetVariable("wc_iniservidor")).Trim());
            lcFile = Path.Combine(lcFile, "Modulos", "GestDoc", "migrar_doc_enlace.txt");
            try
            {
                StreamWriter sw = new StreamWriter(lcFile, true);


                //Fechas para identificar la salida en el txt cuando se ejecute en varios momentos sin borrar.
                sw.WriteLine(DateTime.Now.ToString());
                sw.Write(Environment.NewLine);

                //Cabeceras
                foreach (DataColumn dc in dtTemp.Columns)
                {
                    sw.Write(dc.ColumnName.ToString() + " | ");
                }

                //Salto de línea tras las cabeceras
                sw.Write(System.Environment.NewLine);

                //recorremos el datatable rellenado las filas
                foreach (DataRow dr in dtTemp.Rows)
                {
                    object[] fields = dr.ItemArray;
                    // Stops one field before the end so the last field is written by WriteLine,
                    // with no trailing separator.
                    for (var i = 0; i < fields.Length - 1; i++)
                    {
                        // Escribimos la columna 
                        sw.Write(fields[i] + " | ");
                    }

                    //Escribimos la última columna y hacemos el salto de línea
                    sw.WriteLine(fields[fields.Length - 1]);
                }

                sw.Flush();
                sw.Close();
            }
            catch (Exception e)
            {
                DB.Registrar_Error(new Exception(e.Message));
                lcFile = string.Empty;
            }

            return lcFile;
        }


    }
}
