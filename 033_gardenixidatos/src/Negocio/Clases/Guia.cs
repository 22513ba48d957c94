/*
 * Imports a data guide packed in a ZIP into the IDATOS tables PLINTER_C, PLINTER_D, PLINTER_D1 and
 * PLINTER_D2. DescomprimirZip extracts the archive into a per-run folder under c:\tmp, and
 * DeleteTmp removes that folder afterwards. Each import method reads one serialized stream.
 * ImportarGuiaProcesoPlinter_c decides the target code (reuse, new or cancel), and that code must
 * then be passed to the d, d1 and d2 methods, which replace all rows for it. Identifiers in the
 * files are swapped for fresh GUIDs through a shared static map, so d must run before d1, and both
 * must run before d2, for references to be remapped.
 */
using Ionic.Zip;
using gardenix.idatos.Negocio.Interficies;
using brinoria;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace gardenix.idatos.Negocio.Clases
{
    public class Guia : IGuia
    {
        private txtSelFichero _oSelFichero = new txtSelFichero();
        /// <summary>
        /// Maps ID_RELA values read from the guide files to the GUIDs generated for them on insert.
        /// Because it is static, every Guia instance shares it and its entries persist between
        /// imports. Entries are only ever added or overwritten here.
        /// </summary>
        private static Dictionary<string, string> _cacheId_rela = new Dictionary<string, string>();

        public Guia()
        {
        }

        public Guia(string tcCodigo)
        {
        }

        public string ImportarFicherosGuia(string guiaFile, string lcCarpetaAleatoria)
        {
            return "";
        }

        /// <summary>
        /// Builds the out path c:\tmp\&lt;lcCarpetaAleatoria&gt;\Idatos\Guiasdedatos\ and extracts
        /// the archive into it. The out value is set before the try block, so callers get it even
        /// when extraction fails. Any exception inside the try is logged through DB.Registrar_Error
        /// and is not rethrown.
        /// </summary>
        public void DescomprimirZip(string tcPath, out string tcRutaTemporal, string lcCarpetaAleatoria)
        {
            tcRutaTemporal = @"c:\tmp\" + lcCarpetaAleatoria + @"\Idatos\Guiasdedatos\";
            if (!Directory.Exists(tcRutaTemporal)) Directory.CreateDirectory(tcRutaTemporal);

            Path.GetFileNameWithoutExtension(tcPath);

            try
            {
                // Extraer los archivos del ZIP
                using (ZipFile loZip = new ZipFile(tcPath))
                {
                    // The full base path serves both as the prefix for the containment check and
                    // as the extraction root.
                    string lcBase = Path.GetFullPath(tcRutaTemporal);
                    foreach (ZipEntry loEntry in loZip)
                    {
                        string lcDestino = Path.GetFullPath(Path.Combine(lcBase, loEntry.FileName));
                        // Entries whose resolved destination does not start with the base folder
                        // are skipped. For example, with base c:\tmp\x\Idatos\Guiasdedatos\, an
                        // entry named ..\a.xml resolves to c:\tmp\x\Idatos\a.xml and is not
                        // extracted.
                        if (!lcDestino.StartsWith(lcBase, StringComparison.OrdinalIgnoreCase)) continue;
                        loEntry.Extract(lcBase);
                    }
                }
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
            }
        }

        /// <summary>
        /// Writes a guide's header row and picks the code under which its detail rows must be
        /// stored. lcCodigo starts as the code from the file and llActualizar as false. If that
        /// code already exists in PLINTER_C, the user chooses to update it (same code, llActualizar
        /// true), create a new one (code from _ObtenerNumeroStatic) or cancel (returns false with
        /// nothing written). Otherwise the result is whatever DB.SQLExec returns for the INSERT.
        /// </summary>
        public bool ImportarGuiaProcesoPlinter_c(StreamReader srPlinter_c, out string lcCodigo, out bool llActualizar)
        {
            DataTable ldt = new DataTable();
            string lcSql = string.Empty;

            Plinter_c_Config plinterCGuia = idatosConfig._DeserializePlinter_c(srPlinter_c.ReadToEnd());

            lcCodigo = plinterCGuia._Codigo;
            llActualizar = false;

            lcSql = "SELECT codigo" +
                " FROM " + DB.SQLDatabase("IDATOS", "PLINTER_C") + " WHERE codigo = " + DB.SQLString(lcCodigo);
            DB.SQLExec(lcSql, ref ldt);
            if (ldt != null && ldt.Rows.Count > 0)
            {
                var laBotones = new Dictionary<eBotonesMessagebox, string>
                {
                    { eBotonesMessagebox.Yes, "Actualizar" },
                    { eBotonesMessagebox.No, "Crear" },
                    { eBotonesMessagebox.Cancel, "Cancelar" }
                };
                DialogResult loThreeState = FUNCTIONS._MessageBox("El código de guía ya existe. ¿Desea actualizar la guía ya existente, crear una nueva o cancelar el proceso de importación?", "Importar guías", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, laBotones, null);
                // Any dialog result other than these three leaves the file's code in place and
                // llActualizar false, so the existing row is replaced below.
                switch (loThreeState)
                {
                    case DialogResult.Yes:
                        lcCodigo = plinterCGuia._Codigo;
                        llActualizar = true;
                        break;
                    case DialogResult.No:
                        lcCodigo = _ObtenerNumeroStatic();
                        llActualizar = false;
                        break;
                    case DialogResult.Cancel:
                        return false;
                }
            }


            // En caso de existencia lo borrará para hacer el insert
            lcSql = "DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_C") + " WHERE codigo = " + DB.SQLString(lcCodigo);
            // With a new code from the No branch this DELETE matches no row; with the update
            // choice it removes the old header before the insert.
            DB.SQLExec(lcSql);

            lcSql = "INSERT INTO " + DB.SQLDatabase("IDATOS", "PLINTER_C") +
                " (codigo, nombre, modo, tipo, formato, solucion)" +
                " VALUES (" +
                DB.SQLString(lcCodigo) + ", " +
                DB.SQLString(plinterCGuia._Nombre) + ", " +
                DB.SQLString(plinterCGuia._Modo) + ", " +
                DB.SQLString(plinterCGuia._Tipo) + ", " +
                DB.SQLString(plinterCGuia._Formato) + ", " +
                DB.SQLString(plinterCGuia._Solucion) + ") ";
            return DB.SQLExec(lcSql);
        }

        /// <summary>
        /// Replaces every PLINTER_D row for lcCodigo with the lines in the stream. Each line gets a
        /// new uppercase GUID as ID_RELA, and the file's own _Id_rela is mapped to that GUID in
        /// _cacheId_rela so the later d1 and d2 imports can rewrite their references.
        /// </summary>
        public void ImportarGuiaProcesoPlinter_d(StreamReader srPlinter_d, string lcCodigo)
        {
            List<Plinter_d_Config> lotList;
            string lcSql = string.Empty;
            string lcIdRela = string.Empty;

            lotList = idatosConfig._DeserializePlinter_d(srPlinter_d.ReadToEnd());

            //En caso de existencia lo borrará para hacer el insert
            lcSql = "DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D") + " WHERE codigo = " + DB.SQLString(lcCodigo);
            DB.SQLExec(lcSql);

            foreach (Plinter_d_Config prod in lotList)
            {
                lcIdRela = Guid.NewGuid().ToString().ToUpper();
                _cacheId_rela[prod._Id_rela] = lcIdRela;

                lcSql = "INSERT INTO " + DB.SQLDatabase("IDATOS", "PLINTER_D") +
                " (codigo, linea, columna, titulo, idtabla, idcampo, auto, detalle, inf_adi, val_def, ID_RELA)" +
                " VALUES (" +
                DB.SQLString(lcCodigo) + ", " +
                DB.SQLString(prod._Linea) + ", " +
                DB.SQLString(prod._Columna) + ", " +
                DB.SQLString(prod._Titulo) + ", " +
                DB.SQLString(prod._IdTabla) + ", " +
                DB.SQLString(prod._IdCampo) + ", " +
                DB.SQLString(prod._Auto) + ", " +
                DB.SQLString(prod._Detalle) + ", " +
                DB.SQLString(prod._Inf_Adi) + ", " +
                DB.SQLString(prod._Val_Def) + "," +
                DB.SQLString(lcIdRela) +
                ")";
                DB.SQLExec(lcSql);
            }
        }

        /// <summary>
        /// Replaces every PLINTER_D1 row for lcCodigo. Each entry gets its own new GUID, which is
        /// recorded in the cache under its file id when it has one. Its _Id_d is translated through
        /// the cache to the GUID assigned by ImportarGuiaProcesoPlinter_d; an _Id_d not found in
        /// the cache is stored as an empty string.
        /// </summary>
        public void ImportarGuiaProcesoPlinter_d1(StreamReader srPlinter_d1, string lcCodigo)
        {
            List<Plinter_d1_Config> lotList;
            string lcSql = string.Empty;
            string lcId_Rela = string.Empty;
            string lcId_rela_d = string.Empty;

            lotList = idatosConfig._DeserializePlinter_d1(srPlinter_d1.ReadToEnd());

            //En caso de existencia lo borrará para hacer el insert
            lcSql = "DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D1") + " WHERE codigo = " + DB.SQLString(lcCodigo);
            DB.SQLExec(lcSql);

            foreach (Plinter_d1_Config prod in lotList)
            {
                lcId_Rela = Guid.NewGuid().ToString().ToUpper();
                //Guardamos en el cach el nuevo id_rela para usarlo más adelante con el campo 'id_d' del plinter_d2
                if (!string.IsNullOrEmpty(prod._Id_rela)) _cacheId_rela[prod._Id_rela] = lcId_Rela;

                //En caso de que tenga gia el cifrado id_rela, reemplazarlo con el nuevo
                lcId_rela_d = string.Empty;
                // For example, if the d import mapped file id 7 to GUID G, an entry with _Id_d 7
                // is written with id_d G.
                if (_cacheId_rela.ContainsKey(prod._Id_d)) lcId_rela_d = _cacheId_rela[prod._Id_d];

                lcSql = "INSERT INTO " + DB.SQLDatabase("IDATOS", "PLINTER_D1") +
                " (codigo, id_d, idtabla, idcampo, inf_adi, val_def, id_rela)" +
                " VALUES (" +
                DB.SQLString(lcCodigo) + ", " +
                DB.SQLString(lcId_rela_d) + ", " +
                DB.SQLString(prod._IdTabla) + ", " +
                DB.SQLString(prod._IdCampo) + ", " +
                DB.SQLString(prod._Inf_Adi) + ", " +
                DB.SQLString(prod._Val_Def) + ", " +
                DB.SQLString(lcId_Rela) +
                ")";
                DB.SQLExec(lcSql);
            }
        }

        /// <summary>
        /// Replaces every PLINTER_D2 row for lcCodigo. Unlike d and d1, it generates no new ids. It
        /// only translates _Id_d and _Id_d1 through the cache filled by the two earlier imports,
        /// and writes an empty string for any id the cache does not hold.
        /// </summary>
        public void ImportarGuiaProcesoPlinter_d2(StreamReader srPlinter_d2, string lcCodigo)
        {
            List<Plinter_d2_Config> lotList;
            string lcSql = string.Empty;
            string lcId_rela_d = string.Empty;
            string lcId_rela_d1 = string.Empty;

            lotList = idatosConfig._DeserializePlinter_d2(srPlinter_d2.ReadToEnd());

            //En caso de existencia lo borrará para hacer el insert
            lcSql = "DELETE FROM " + DB.SQLDatabase("IDATOS", "PLINTER_D2") + " WHERE codigo = " + DB.SQLString(lcCodigo);
            DB.SQLExec(lcSql);

            foreach (Plinter_d2_Config prod in lotList)
            {
                //En caso de que tenga gia el cifrado id_rela, reemplazarlo con el nuevo
                lcId_rela_d = string.Empty;
                if (_cacheId_rela.ContainsKey(prod._Id_d)) lcId_rela_d = _cacheId_rela[prod._Id_d];

                //En caso de que tenga gia el cifrado id_rela, reemplazarlo con el nuevo
                lcId_rela_d1 = string.Empty;
                if (_cacheId_rela.ContainsKey(prod._Id_d1)) lcId_rela_d1 = _cacheId_rela[prod._Id_d1];

                lcSql = "INSERT INTO " + DB.SQLDatabase("IDATOS", "PLINTER_D2") +
                " (codigo, id_d, id_d1, idtabla, idcampo, val_def)" +
                " VALUES (" +
                DB.SQLString(lcCodigo) + ", " +
                DB.SQLString(lcId_rela_d) + ", " +
                DB.SQLString(lcId_rela_d1) + ", " +
                DB.SQLString(prod._IdTabla) + ", " +
                DB.SQLString(prod._IdCampo) + ", " +
                DB.SQLString(prod._Val_Def) +
                ") ";
                DB.SQLExec(lcSql);
            }
        }

        /// <summary>
        /// Reads the TIPO column of the PLINTER_C row whose CODIGO matches the guide code and
        /// converts it to int with Convert.ToInt32.
        /// </summary>
        public int tipoPlantilla(string codigoGuia)
        {
            return Convert.ToInt32(DB.SQLValor("PLINTER_C", "CODIGO", codigoGuia, "TIPO", "IDATOS"));
        }

        /// <summary>
        /// Recursively deletes c:\tmp\&lt;lcCarpetaAleatoria&gt;, the parent of the extraction
        /// folder that DescomprimirZip creates, so the same folder name must be passed to both.
        /// Path.Combine with a single argument returns that argument unchanged.
        /// </summary>
        public void DeleteTmp(string lcCarpetaAleatoria)
        {
            string lcCarpeta = Path.Combine(@"c:\tmp\" + lcCarpetaAleatoria);
            if (Directory.Exists(lcCarpeta)) Directory.Delete(lcCarpeta, true);
        }

        /// <summary>
        /// Proposes a new guide code. It takes the last non-BASE code in ascending CODIGO order,
        /// trims it, and advances it with NextCode until _ExisteNumeroStatic reports it free or
        /// eleven attempts have been made. For example, if the highest code is 00041 and 00042 is
        /// unused, it returns 00042.
        /// </summary>
        public static string _ObtenerNumeroStatic()
        {
            string loCode = string.Empty;
            DataTable ldtCodes = new DataTable();
            bool llExisteCode = false;
            int lnContador = 0;

            // The column width of CODIGO is used to pad the first code and to enforce the length
            // limit below. For example, a width of 5 gives 00001 when no codes exist.
            int lnAnchoCampo = DB.SQLAnchuraCampo("IDATOS", "PLINTER_C", "CODIGO");

            DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("IDATOS", "PLINTER_C") + " WHERE LEFT(CODIGO,4) != 'BASE' ORDER BY CODIGO ASC", ref ldtCodes);

            // With no such code, the code falls back to the padded "1".
            if (ldtCodes != null && ldtCodes.Rows.Count > 0)
            {
                loCode = Convert.ToString(ldtCodes.Rows[ldtCodes.Rows.Count - 1]["CODIGO"]).Trim();
                do
                {
                    loCode = NextCode(loCode);
                    // llExisteCode is true when the candidate is absent from the table, and that
                    // ends the loop.
                    llExisteCode = !_ExisteNumeroStatic(loCode);
                    lnContador++;
                } while (llExisteCode == false && lnContador <= 10);

                // A candidate longer than the column cannot be stored, so the method throws
                // instead of returning it.
                if (loCode.Length > lnAnchoCampo)
                {
                    throw new Exception("No hay códigos de guía libres");
                }
            }
            else
            {
                loCode = "1".PadLeft(lnAnchoCampo, '0');
            }

            return loCode;
        }

        /// <summary>
        /// Adds one to a digit string from its right end with carry, keeping its length: 0199 gives
        /// 0200, and 999 wraps to 000. A non-digit has index -1, so it becomes 0 and the loop
        /// stops; for example, 12X gives 120.
        /// </summary>
        public static string NextCode(string value)
        {
            char[] chars = "0123456789".ToCharArray();
            char[] characters = value.ToCharArray();
            for (int i = characters.Length - 1; i >= 0; i--)
            {
                int p = Array.IndexOf(chars, characters[i]);

                if (p == (chars.Length - 1))
                {
                    characters[i] = chars[0];
                    continue;
                }

                characters[i] = chars[p + 1];
                break;
            }

            return new string(characters);
        }

        /// <summary>
        /// Returns true when PLINTER_C has at least one row whose codigo equals tcCodigo.
        /// </summary>
        public static bool _ExisteNumeroStatic(string tcCodigo)
        {
            bool llExiste = false;
            DataTable ldt = new DataTable();
            string lcSql = " SELECT codigo FROM " + DB.SQLDatabase("IDATOS", "PLINTER_C") +
                " WHERE codigo = " + DB.SQLString(tcCodigo) + " ";
            DB.SQLExec(lcSql, ref ldt);
            if (ldt.Rows.Count != 0) llExiste = true;
            return llExiste;
        }
    }
}
