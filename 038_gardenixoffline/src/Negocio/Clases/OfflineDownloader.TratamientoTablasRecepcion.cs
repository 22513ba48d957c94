/*
 * Applies the data received in an offline communication to the local databases. Received images
 * are copied into the server's shared photo folder, and stored paths in colour and seller tables
 * are pointed at them. Client risk totals are merged as differences into a central risk table, and
 * created or modified records in temporary-database tables are upserted into the real tables.
 * Everything keys off files under TempFolderName and databases prefixed with
 * _cRaizDataBaseTemporal, and each step reports through the shared progress fields.
 * ComprobarFicheros builds the RegistroTabRel records that TratarTablasRecepcion takes, and the
 * static _tablaOld carries state between successive TratarTablasRecepcion calls.
 */
using Newtonsoft.Json;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Data.Entity.Core.Objects;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline;



namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineDownloader : OfflineUpAndDown
    {
        private static void ProcesarImagenesRecibidas(OfflineDatosComunicaciones datos, ILog_comoffRepository logRepository)
        {
            // IMAGENES.xml is the manifest of received images; when it is absent, no images were
            // sent and the method does nothing.
            string lcRutaImagenes = Path.Combine(TempFolderName, "IMAGENES", "IMAGENES.xml");
            if (!File.Exists(lcRutaImagenes))
                return;

            // Every processing step sets the detail and progress text to the same message and
            // advances the shared progress bar before doing any work.
            _TextStepDetalle = "Procesando imagenes recibidas";
            _TextStepProgreso = _TextStepDetalle;
            _PorcenProgreso = IncrementarBarraProgreso();

            DataTable datosImagenes = OfflineUpAndDown.ConvertFileToDatatable(lcRutaImagenes, OfflineUpAndDown.FormatoExportacion.XML);

            foreach (DataRow imagen in datosImagenes.Rows)
            {
                // Trailing spaces are trimmed so the name matches the file on disk and builds a
                // clean destination path.
                string lcNombre = imagen["nombre"].ToString().TrimEnd();
                string lcPath = Path.Combine(TempFolderName, "IMAGENES", lcNombre);
                string pathStr = Path.Combine(datos._IniServidor, "COMUNES", "FOTOS", lcNombre);
                // Both the received file and its destination must resolve inside their own
                // folders. A name such as "..\a.jpg" resolves beside the IMAGENES folder rather
                // than inside it, so the row is rejected.
                bool llRutaValida = RutaDentroDeCarpeta(Path.Combine(TempFolderName, "IMAGENES"), lcPath) &&
                                    RutaDentroDeCarpeta(Path.Combine(datos._IniServidor, "COMUNES", "FOTOS"), pathStr);
                string lcRutaTabla = imagen["ruta"].ToString();
                // The type chooses both the log category and whether a table path is rewritten
                // after the copy.
                int tipo = Convert.ToInt32(imagen["tipo"]);

                //Obtener el dto del log Offline
                var dtoLogComoff = logRepository.GetDto(datos);

                //Actualizamos los datos del log
                switch (tipo)
                {
                    // Types 1, 2, 3, 4, 7 and 9 are logged as articles. Any type not listed, for
                    // example 0 or 10, falls to the literal "01" in the default branch.
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 7:
                    case 9:
                        dtoLogComoff.TipoDato = clsOfflineUtils.ObtenerTipoDato("ARTICULO");
                        break;
                    case 5:
                        dtoLogComoff.TipoDato = clsOfflineUtils.ObtenerTipoDato("_DATOSEMP");
                        break;
                    case 6:
                        dtoLogComoff.TipoDato = clsOfflineUtils.ObtenerTipoDato("USUARIO");
                        break;
                    case 8:
                        dtoLogComoff.TipoDato = clsOfflineUtils.ObtenerTipoDato("MANTENIMIENTOS");
                        break;
                    default:
                        dtoLogComoff.TipoDato = "01";
                        break;
                }

                // The success text is written first and is replaced below when the path is
                // rejected, the file is missing or the copy fails. Resultado is only set on those
                // failure paths.
                dtoLogComoff.Detalle = $"La imagen {lcNombre} se ha copiado en la carpeta {Path.Combine(datos._IniServidor, "COMUNES", "FOTOS")}";

                // Result 2 marks a rejected path or a failed copy, and result 3 marks an image
                // listed in the manifest but absent from the package.
                if (!llRutaValida)
                {
                    dtoLogComoff.Resultado = 2;
                    dtoLogComoff.Detalle = $"No se ha podido realizar la copia de la imagen {lcNombre}, el nombre no corresponde a un fichero de la carpeta {Path.Combine(datos._IniServidor, "COMUNES", "FOTOS")}";
                }
                else if (!File.Exists(lcPath))
                {
                    dtoLogComoff.Resultado = 3;
                    dtoLogComoff.Detalle = $"La imagen {lcNombre} no se ha recibido en el fichero de comunicaciones.";
                }
                else
                {
                    try
                    {
                        // Overwrite is on, so an existing photo with the same name in the shared
                        // folder is replaced.
                        File.Copy(lcPath, pathStr, true);
                    }
                    catch (Exception)
                    {
                        dtoLogComoff.Resultado = 2;
                        dtoLogComoff.Detalle = $"No se ha podido realizar la copia de la imagen {lcNombre}, revise si existe la ruta indicada en la configuración o si el usuario de Windows tiene permisos para acceder a dicha carpeta {Path.Combine(datos._IniServidor, "COMUNES", "FOTOS")}";
                    }
                }

                // The log row is inserted whatever the outcome, giving one entry per manifest row.
                logRepository.Insert(dtoLogComoff);

                // Only rows whose paths failed validation skip the table update. Missing files and
                // failed copies still reach the switch below.
                if (!llRutaValida)
                    continue;

                switch (tipo)
                {
                    // For type 4, the old colour image path is rebuilt as ruta plus nombre and
                    // replaced with the shared-folder path. For example, ruta "C:\Img" and nombre
                    // "rojo.jpg" match rows whose IMAGEN is "C:\Img\rojo.jpg". Paths that already
                    // contain COMUNES\FOTOS\ (case-sensitive test) are left untouched.
                    case 4:
                        if (!lcRutaTabla.Contains("COMUNES\\FOTOS\\"))
                        {
                            lcRutaTabla = Path.Combine(lcRutaTabla, lcNombre);
                            DB.SQLExec($"UPDATE {DB.SQLDatabase("COMUNES", "COLORES")} SET IMAGEN = {DB.SQLString(pathStr)} WHERE IMAGEN = {DB.SQLString(lcRutaTabla)}");
                        }
                        break;
                    // Type 8 applies the same rewrite to the seller photo column.
                    case 8:
                        if (!lcRutaTabla.Contains("COMUNES\\FOTOS\\"))
                        {
                            lcRutaTabla = Path.Combine(lcRutaTabla, lcNombre);
                            DB.SQLExec($"UPDATE {DB.SQLDatabase("GESTION", "VENDEDOR")} SET FOTO = {DB.SQLString(pathStr)} WHERE FOTO = {DB.SQLString(lcRutaTabla)}");
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Both paths are normalised with GetFullPath. The folder gets exactly one trailing
        /// separator, so "C:\FOTOS" does not accept "C:\FOTOS2\a.jpg" and does not accept the
        /// folder itself. The comparison ignores case, and any exception from an invalid path
        /// yields false.
        /// </summary>
        private static bool RutaDentroDeCarpeta(string tcCarpeta, string tcRuta)
        {
            try
            {
                string lcBase = Path.GetFullPath(tcCarpeta).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                return Path.GetFullPath(tcRuta).StartsWith(lcBase, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Metodo para tratar registros con cantidades
        /// </summary>
        private static void TratarRegistrosRiesgoCliente()
        {
            // Each client's risk difference is computed as received risk minus current real risk.
            // Both tables are stacked with UNION ALL, the real values are negated, and the result
            // is summed per EMPRESA and CODIGO. For example, a received TOT_PEND of 150 against a
            // real 100 gives 50, and a client present only in the real table gives -100.
            DataTable registros = new DataTable();

            // Nothing happens unless the temporary GESTION database actually holds a RIESGO table.
            if (DB._SQLExisteTablaBBDD(_cRaizDataBaseTemporal + "GESTION", "RIESGO"))
            {
                //Unión de la tabla temporal con la de riesgos en uso
                DB.SQLExec(" SELECT EMPRESA,CODIGO,PED_PEND,ALB_PEND,FAC_PEND,FAC_NEG,FAC_REMPAG,NUM_IMPAGO,IMPAGOS,IMPAG4315,TOT_PEND,MED_DIAS,FAC_NOCONT, PED_PENDIV,ALB_PENDIV,FAC_PENDIV,FAC_NEGDIV,FAC_REMDIV,IMPAGOSDIV,IMP4315DIV,TOT_PENDIV,FAC_NOCDIV " +
                    $" FROM [{_cRaizDataBaseTemporal}GESTION].dbo.[RIESGO] " +
                    " UNION ALL " +
                    " SELECT EMPRESA,CODIGO,PED_PEND*(-1) AS PED_PEND,ALB_PEND*(-1) AS ALB_PEND,FAC_PEND*(-1) AS FAC_PEND,FAC_NEG*(-1) AS FAC_NEG,FAC_REMPAG*(-1) AS FAC_REMPAG, " +
                    " NUM_IMPAGO*(-1) AS NUM_IMPAGO,IMPAGOS*(-1) AS IMPAGOS,IMPAG4315*(-1) AS IMPAG4315,TOT_PEND*(-1) AS TOT_PEND,MED_DIAS*(-1) AS MED_DIAS,FAC_NOCONT*(-1) AS FAC_NOCONT, " +
                    " PED_PENDIV*(-1) AS PED_PENDIV,ALB_PENDIV*(-1) AS ALB_PENDIV,FAC_PENDIV*(-1) AS FAC_PENDIV,FAC_NEGDIV*(-1) AS FAC_NEGDIV, " +
                    " FAC_REMDIV*(-1) AS FAC_REMDIV,IMPAGOSDIV*(-1) AS IMPAGOSDIV,IMP4315DIV*(-1) AS IMP4315DIV,TOT_PENDIV*(-1) AS TOT_PENDIV,FAC_NOCDIV *(-1) AS FACNOCDIV " +
                    $" FROM [{clsOfflineUtils.ObtenerNombreBdReal("GESTION")}].dbo.[RIESGO]", ref registros);

                if (registros.Rows.Count > 0)
                {
                    // The grouping key is company plus client code. Field<decimal> and Field<int>
                    // need non-null values of exactly those types, and NUM_IMPAGO is the only
                    // integer column.
                    var consolidados = registros.AsEnumerable().GroupBy(item => new { empresa = item.Field<string>("empresa"), codigo = item.Field<string>("codigo") }).Select(g => new
                    {
                        empresa = g.Key.empresa,
                        codigo = g.Key.codigo,
                        ped_pend = g.Sum(y => y.Field<decimal>("ped_pend")),
                        alb_pend = g.Sum(y => y.Field<decimal>("alb_pend")),
                        fac_pend = g.Sum(y => y.Field<decimal>("fac_pend")),
                        fac_neg = g.Sum(y => y.Field<decimal>("fac_neg")),
                        fac_rempag = g.Sum(y => y.Field<decimal>("fac_rempag")),
                        num_impago = g.Sum(y => y.Field<int>("num_impago")),
                        impagos = g.Sum(y => y.Field<decimal>("impagos")),
                        impag4315 = g.Sum(y => y.Field<decimal>("impag4315")),
                        tot_pend = g.Sum(y => y.Field<decimal>("tot_pend")),
                        med_dias = g.Sum(y => y.Field<decimal>("med_dias")),
                        fac_nocont = g.Sum(y => y.Field<decimal>("fac_nocont")),
                        ped_pendiv = g.Sum(y => y.Field<decimal>("ped_pendiv")),
                        alb_pendiv = g.Sum(y => y.Field<decimal>("alb_pendiv")),
                        fac_pendiv = g.Sum(y => y.Field<decimal>("fac_pendiv")),
                        fac_negdiv = g.Sum(y => y.Field<decimal>("fac_negdiv")),
                        fac_remdiv = g.Sum(y => y.Field<decimal>("fac_remdiv")),
                        impagosdiv = g.Sum(y => y.Field<decimal>("impagosdiv")),
                        imp4315div = g.Sum(y => y.Field<decimal>("imp4315div")),
                        tot_pendiv = g.Sum(y => y.Field<decimal>("tot_pendiv")),
                        fac_nocdiv = g.Sum(y => y.Field<decimal>("fac_nocdiv")),
                    }).__CopyToDataTable();

                    string lcWhereInsert = string.Empty;

                    // Each consolidated difference is upserted into OFFLINE RIESGOCEN. An existing
                    // row has its columns overwritten with the new difference, not added to, and a
                    // missing row is inserted.
                    foreach (DataRow row in consolidados.Rows)
                    {
                        // The same company and code filter serves both the existence test and the
                        // UPDATE.
                        lcWhereInsert = $" WHERE EMPRESA = {DB.SQLString(row["EMPRESA"])} AND CODIGO = {DB.SQLString(row["CODIGO"])}";

                        // IF EXISTS, UPDATE and INSERT run as one SQL batch, so each client needs
                        // only one round trip. Every value, numbers included, goes through
                        // DB.SQLString.
                        DB.SQLExec($" IF EXISTS {Environment.NewLine} ( SELECT * FROM {DB.SQLDatabase("OFFLINE", "RIESGOCEN")}{lcWhereInsert} ) {Environment.NewLine} BEGIN {Environment.NewLine}" +
                            $" Update {DB.SQLDatabase("OFFLINE", "RIESGOCEN")} Set PED_PEND = {DB.SQLString(row["PED_PEND"])},  ALB_PEND = {DB.SQLString(row["ALB_PEND"])},  FAC_PEND = {DB.SQLString(row["FAC_PEND"])},  FAC_NEG = {DB.SQLString(row["FAC_NEG"])}," +
                            $" FAC_REMPAG = {DB.SQLString(row["FAC_REMPAG"])},  NUM_IMPAGO = {DB.SQLString(row["NUM_IMPAGO"])},  IMPAGOS = {DB.SQLString(row["IMPAGOS"])},  IMPAG4315 = {DB.SQLString(row["IMPAG4315"])}," +
                            $" TOT_PEND = {DB.SQLString(row["TOT_PEND"])},  MED_DIAS = {DB.SQLString(row["MED_DIAS"])},  FAC_NOCONT = {DB.SQLString(row["FAC_NOCONT"])},  PED_PENDIV = {DB.SQLString(row["PED_PENDIV"])}," +
                            $" ALB_PENDIV = {DB.SQLString(row["ALB_PENDIV"])},  FAC_PENDIV = {DB.SQLString(row["FAC_PENDIV"])},  FAC_NEGDIV = {DB.SQLString(row["FAC_NEGDIV"])},  FAC_REMDIV = {DB.SQLString(row["FAC_REMDIV"])}," +
                            $" IMPAGOSDIV = {DB.SQLString(row["IMPAGOSDIV"])},  IMP4315DIV = {DB.SQLString(row["IMP4315DIV"])},  TOT_PENDIV = {DB.SQLString(row["TOT_PENDIV"])},  FAC_NOCDIV = {DB.SQLString(row["FAC_NOCDIV"])}{lcWhereInsert} {Environment.NewLine} END {Environment.NewLine} ELSE {Environment.NewLine} BEGIN {Environment.NewLine}" +
                            $" INSERT INTO {DB.SQLDatabase("OFFLINE", "RIESGOCEN")}  " +
                            $" (EMPRESA,CODIGO,PED_PEND,ALB_PEND,FAC_PEND,FAC_NEG,FAC_REMPAG,NUM_IMPAGO,IMPAGOS,IMPAG4315,TOT_PEND,MED_DIAS,FAC_NOCONT, PED_PENDIV,ALB_PENDIV,FAC_PENDIV,FAC_NEGDIV,FAC_REMDIV,IMPAGOSDIV,IMP4315DIV,TOT_PENDIV,FAC_NOCDIV) " +
                            $" VALUES ({DB.SQLString(row["EMPRESA"])},{DB.SQLString(row["CODIGO"])},{DB.SQLString(row["PED_PEND"])},{DB.SQLString(row["ALB_PEND"])},{DB.SQLString(row["FAC_PEND"])},{DB.SQLString(row["FAC_NEG"])},{DB.SQLString(row["FAC_REMPAG"])}," +
                            $"{DB.SQLString(row["NUM_IMPAGO"])},{DB.SQLString(row["IMPAGOS"])},{DB.SQLString(row["IMPAG4315"])},{DB.SQLString(row["TOT_PEND"])},{DB.SQLString(row["MED_DIAS"])},{DB.SQLString(row["FAC_NOCONT"])},{DB.SQLString(row["PED_PENDIV"])},{DB.SQLString(row["ALB_PENDIV"])},{DB.SQLString(row["FAC_PENDIV"])}," +
                            $"{DB.SQLString(row["FAC_NEGDIV"])},{DB.SQLString(row["FAC_REMDIV"])},{DB.SQLString(row["IMPAGOSDIV"])},{DB.SQLString(row["IMP4315DIV"])},{DB.SQLString(row["TOT_PENDIV"])},{DB.SQLString(row["FAC_NOCDIV"])})" +
                            $" {Environment.NewLine} END ");
                    }
                }
            }
        }

        /// <summary>
        /// Metodo para tratar registros de partes y costes
        /// </summary>
        private static void TratarRegistrosPartesCostes()
        {
            // All created files are applied before any modified ones. Within each pass, C_PARTES
            // comes before D_PARTES and CTRL_PARCO.
            TratarRegistrosEspeciales("GESTION", "C_PARTES", "_CREATED");
            TratarRegistrosEspeciales("GESTION", "D_PARTES", "_CREATED");
            TratarRegistrosEspeciales("OFFLINE", "CTRL_PARCO", "_CREATED");

            TratarRegistrosEspeciales("GESTION", "C_PARTES", "_MODIFIED");
            TratarRegistrosEspeciales("GESTION", "D_PARTES", "_MODIFIED");
            TratarRegistrosEspeciales("OFFLINE", "CTRL_PARCO", "_MODIFIED");
        }

        /// <summary>
        /// Metodo para tratar registros de anulación de facturas verifactu
        /// </summary>
        private static void TratarRegistrosAnualacionFacturasVerifactu()
        {
            // Cancellation records follow the same created-then-modified order as the other
            // special tables.
            TratarRegistrosEspeciales("FACTUCERT", "ANFACTUVEN", "_CREATED");
            TratarRegistrosEspeciales("FACTUCERT", "ANFACTUVEN", "_MODIFIED");
        }

        /// <summary>
        /// Metodo generico para tratar registros de afectan a mas de una tabla;
        /// </summary>
        private static void TratarRegistrosEspeciales(string tcDatabase, string tcTabla, string tcSufijo)
        {

            string lcFldSelect = string.Empty;
            string lcFldSet = string.Empty;
            string lcFldWhere = string.Empty;

            // The XML file acts only as a signal that the suffixed table was received. The rows
            // themselves are read from the table of the same name in the temporary database, for
            // example TempFolderName\GESTION\C_PARTES_CREATED.xml and the GESTION temp table
            // C_PARTES_CREATED.
            string lcRutaJson = Path.Combine(TempFolderName, $"{tcDatabase}", $"{tcTabla}{tcSufijo}") + ".xml";

            bool existe = File.Exists(lcRutaJson);

            if (!existe)
                return;
            
            _TextStepDetalle = $"Procesando registros {tcTabla}";
            _TextStepProgreso = _TextStepDetalle;
            _PorcenProgreso = IncrementarBarraProgreso();

            // The column list, SET list and key join condition come from the table definitions.
            // The SET and SELECT lists use the suffixed table, and the key condition uses the real
            // table with aliases a and b.
            lcFldSelect = ObtenerCamposSelect(tcDatabase, tcTabla + tcSufijo, "", false);
            lcFldSet = ObtenerCamposSet(tcDatabase,  tcTabla + tcSufijo);
            lcFldWhere = ObtenerCamposIndices(tcDatabase, tcTabla, false, true);

            //UPDATE de los registros que existan
            DB.SQLExec($" UPDATE [{clsOfflineUtils.ObtenerNombreBdReal(tcDatabase)}].dbo.[{tcTabla}] " +
                $" SET {lcFldSet}" +
                $" FROM  [{clsOfflineUtils.ObtenerNombreBdReal(tcDatabase)}].dbo.[{tcTabla}] a " +
                $" INNER JOIN [{_cRaizDataBaseTemporal}{tcDatabase}].dbo.[{tcTabla}{tcSufijo}] b " +
                $" ON {lcFldWhere}");

            //Borrado de las tablas de temporales y pasarles los registros nuevos que aun no existen
            //En la tabla _especial se cargan los registros a insertar
            DB.SQLExec($" DROP TABLE IF EXISTS [{_cRaizDataBaseTemporal}{tcDatabase}].dbo.[_Especial] ");
            // The null test uses the left side of the first equality in the join condition. For
            // "a.EMPRESA=b.EMPRESA AND ..." it takes "a.EMPRESA", which the RIGHT JOIN leaves null
            // for received rows with no real match. The condition must contain '=', because
            // otherwise Substring receives -1 and throws.
            var lcIndice = lcFldWhere.Trim();
            lcIndice = lcIndice.Substring(0, lcIndice.IndexOf('='));
            DB.SQLExec($"SELECT b.* into [{_cRaizDataBaseTemporal}{tcDatabase}].dbo.[_Especial] " +
                $" FROM [{clsOfflineUtils.ObtenerNombreBdReal(tcDatabase)}].dbo.[{tcTabla}] a " +
                $" RIGHT JOIN [{_cRaizDataBaseTemporal}{tcDatabase}].dbo.[{tcTabla}{tcSufijo}] b" +
                $" ON {lcFldWhere}" +
                $" WHERE {lcIndice} is null ");

            //Se hace el isert de la tabla _especial en la real
            DB.SQLExec($"INSERT INTO [{clsOfflineUtils.ObtenerNombreBdReal(tcDatabase)}].dbo.[{tcTabla}] ({lcFldSelect})" +
                $" SELECT {lcFldSelect}" +
                $" FROM [{_cRaizDataBaseTemporal}{tcDatabase}].dbo.[_Especial] ");

        }

        /// <summary>
        /// Metodo que carga los datos de la relación de tablas y comprueba si se han recibido sus ficheros
        /// </summary>
        /// <param name="item"></param>
        /// <param name="tcSufijo"></param>
        /// <returns></returns>
        private static RegistroTabRel ComprobarFicheros(DataRow item, string tcSufijo)
        {
            // The relation row's principal and secundaria columns hold "DB!TABLE" pairs. Each pair
            // is kept only when TempFolderName\DB\TABLE plus the suffix and ".xml" exists, for
            // example "GESTION!CLIENTES" with "_CREATED" needs GESTION\CLIENTES_CREATED.xml.
            // String columns read with TrimEnd must not be null, since TrimEnd on a null string
            // throws.
            var registro = new RegistroTabRel();

            registro._DBPrincipal = string.Empty;
            registro._TablaPrincipal = string.Empty;
            registro._DBSecundaria = string.Empty;
            registro._TablaSecundaria = string.Empty;
            registro._Empresa = item.Field<string>("empresa").TrimEnd();
            registro._EmpresaSecundaria = item.Field<string>("empresecun").TrimEnd();
            registro._Sufijo = string.Empty;
            registro._Prioridad = 0;
            registro._ID = item.Field<int>("ID");
            registro._Clave = item.Field<string>("clave").TrimEnd();
            registro._Nombre = item.Field<string>("nombre").TrimEnd();
            registro._Visible = item.Field<bool>("visible");

            if (!string.IsNullOrWhiteSpace(item.Field<string>("principal")))
            {
                // A value that does not split into exactly two parts leaves the database and table
                // empty, and the suffix is not set from it.
                string[] lcTablaPrincipal = item.Field<string>("principal").TrimEnd().Split('!');
                if (lcTablaPrincipal.Length == 2)
                {
                    registro._DBPrincipal = lcTablaPrincipal[0].TrimEnd();
                    registro._TablaPrincipal = lcTablaPrincipal[1].TrimEnd();
                    // Either pair can set the suffix, so a record with a valid secondary and an
                    // invalid principal still carries it.
                    registro._Sufijo = tcSufijo;
                }

                // When the principal file is missing, its names are cleared, and later code treats
                // the principal as absent.
                if (!File.Exists(Path.Combine(TempFolderName, $"{registro._DBPrincipal}", $"{registro._TablaPrincipal}{registro._Sufijo}") + ".xml"))
                {
                    registro._DBPrincipal = string.Empty;
                    registro._TablaPrincipal = string.Empty;
                }
            }

            if (!string.IsNullOrWhiteSpace(item.Field<string>("secundaria")))
            {
                string[] lcTablaSecundaria = item.Field<string>("secundaria").TrimEnd().Split('!');
                if (lcTablaSecundaria.Length == 2)
                {
                    registro._DBSecundaria = lcTablaSecundaria[0].TrimEnd();
                    registro._TablaSecundaria = lcTablaSecundaria[1].TrimEnd();
                    registro._Sufijo = tcSufijo;
                }
                // The relation is read only when a secondary table is configured, and it is
                // cleared along with the secondary names when its file is missing.
                registro._Relacion = item.Field<string>("relacion");

                if (!File.Exists(Path.Combine(TempFolderName, $"{registro._DBSecundaria}", $"{registro._TablaSecundaria}{registro._Sufijo}") + ".xml"))
                {
                    registro._DBSecundaria = string.Empty;
                    registro._TablaSecundaria = string.Empty;
                    registro._Relacion = string.Empty;
                }
            }

            // This replaces the zero priority set above with the configured value that
            // TratarTablasRecepcion uses to decide overwriting.
            registro._Prioridad = item.Field<int>("prioridad");
            registro._Otrasien = item.Field<string>("otrasien").TrimEnd();
            registro._Asientos = item.Field<string>("asientos").TrimEnd();
            registro._Ivareper = item.Field<string>("ivareper").TrimEnd();
            registro._Ivasopor = item.Field<string>("ivasopor").TrimEnd();
            registro._Iva_exen = item.Field<string>("iva_exen").TrimEnd();
            registro._Retreper = item.Field<string>("retreper").TrimEnd();
            registro._Retsopor = item.Field<string>("retsopor").TrimEnd();
            registro._Eos = item.Field<string>("eos").TrimEnd();
            registro._Compras = item.Field<string>("compras").TrimEnd();

            return registro;
        }

        /// <summary>
        /// Metodo que tratar las tablas recibidas, se llama una vez proesadas y se realizan diferentes comprobaciones en los ficheros
        /// </summary>
        private static string TratarTablasRecepcion(OfflineDatosComunicaciones datos, RegistroTabRel registro, ILog_comoffRepository logRepository)
        {
            // The method returns the control table linked to the principal table, or an empty
            // string when the principal was not processed.
            string lcTablaSec = string.Empty;
            bool newTable = true;

            // The special treatment runs first and receives the record by ref, so anything it sets
            // is seen by the overwrite rule and the checks below.
            TratamientoEspecialRecepcion(datos, ref registro, logRepository);
            // A central installation overwrites for priority 2 and any other installation for
            // priority 1. For example, priority 2 on a non-central installation gives no
            // overwrite.
            registro._Sobreescribir = datos._IsCentral ? registro._Prioridad == 2 : registro._Prioridad == 1;

            if (!string.IsNullOrWhiteSpace(registro._DBPrincipal) && !string.IsNullOrWhiteSpace(registro._TablaPrincipal))
            {
                //Uso este campo para no procesar dos veces seguidas la misma tabla, salvo las tablas de control
                if (!registro._TablaPrincipal.Contains("CTRL_"))
                {
                    // _tablaOld keeps its value across calls, so only back-to-back repeats are
                    // skipped. The key joins clave, database, table, suffix and S/N; calls for
                    // tables A, B, A all run, but A, A runs once. CTRL_ tables never compare
                    // against or update the key, so newTable stays true for them.
                    newTable = _tablaOld != (registro._Clave + registro._DBPrincipal + registro._TablaPrincipal + registro._Sufijo + (registro._Sobreescribir ? "S" : "N"));
                    _tablaOld = registro._Clave + registro._DBPrincipal + registro._TablaPrincipal + registro._Sufijo + (registro._Sobreescribir ? "S" : "N");
                }

                if (newTable)
                {
                    // The related control table is looked up only when the principal was actually
                    // updated in this call.
                    registro._Actualizado = ActualizarDatosRecepcion(datos, registro, logRepository, false);
                    lcTablaSec = _offlineConfig.ObtenerTablaControlRelacionada(registro._DBPrincipal + "!" + registro._TablaPrincipal);
                }
            }
            //Actualización de la tabla secundaria
            if (!string.IsNullOrWhiteSpace(registro._DBSecundaria) && !string.IsNullOrWhiteSpace(registro._TablaSecundaria))
            {
                // The secondary table is updated even when the principal was skipped as a repeat,
                // and its result is not stored.
                ActualizarDatosRecepcion(datos, registro, logRepository, true);
            }
            //Tratamiento especial de compras
            if (!string.IsNullOrWhiteSpace(registro._Compras))
            {
                // Purchase handling depends only on the compras value read in ComprobarFicheros,
                // not on which tables were present.
                TratamientoEspecial_Compras(registro);
            }

            return lcTablaSec;
        }
    }
}
