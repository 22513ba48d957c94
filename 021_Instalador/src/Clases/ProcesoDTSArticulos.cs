/*
 * Runs a pass over the article data of the current exercise database. First it makes sure the
 * server photo folder exists. It then copies into ART_FOTO each ARTICULO image that ART_FOTO
 * lacks, copies each ART_FOTO image stored with a directory into the photo folder, and rewrites
 * that row to hold only the file name. Last, it cuts ARTICULO image paths down to file names and
 * sets weights that read as zero to '1'. Updates build up as SQL text passed by reference, and are
 * sent in batches together with a list of article codes for error messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

namespace Instalador.Clases
{
    public class ProcesoDTSArticulos : ProcesoDTSPostBase
    {

        #region Declaraciones

        InfoGrupo _oInfoGrupo;

        /// <summary>
        /// Name of the database every query here targets; it reads through _oInfoGrupo, so it
        /// throws NullReferenceException until _Execute has stored the group info.
        /// </summary>
        private string _cDataBaseGestion { get { return _oInfoGrupo._EjercicioActual._bd; } }

        /// <summary>
        /// Keys are upper-case extensions with their leading dot, the form Path.GetExtension gives
        /// for an upper-cased name; the constructor fills it once.
        /// </summary>
        private Dictionary<string, string> _dictExtensionesImagen = new Dictionary<string, string>();


        #endregion

        #region Constructores

        public ProcesoDTSArticulos()
        {
            PopulateExtensiones();
        }
        #endregion
        #region Propiedades
        public override TipoProcesoAdicional _TipoProceso
        {
            get { return TipoProcesoAdicional.PostProceso; }
        }
        /// <summary>
        /// A new list is built on each read, holding only the management action.
        /// </summary>
        public override List<AccionProcesoAdicional> _AccionProcesoAdicional
        {
            get
            {
                List<AccionProcesoAdicional> list = new List<AccionProcesoAdicional>();
                list.Add(AccionProcesoAdicional.Gestion);
                return list;
            }
        }
        public override string _Descripcion
        {
            get
            {
                return "Actualizar información de los artículos"; 
            }
        }
        public override bool _EjecutarSiempre
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region Ejecución del proceso
        /// <summary>
        /// The action argument is not checked; the whole article pass runs whatever action is
        /// passed.
        /// </summary>
        public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
        {
            _oInfoGrupo = toInfoGrupo;
            return ActualizarArticulos();
        }

        #endregion

        #region Privados

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a repeated key, so each extension listed here
        /// must be unique.
        /// </summary>
        private void PopulateExtensiones()
        {
            _dictExtensionesImagen.Add(".ANI", "ANI");
            _dictExtensionesImagen.Add(".BMP", "BMP");
            _dictExtensionesImagen.Add(".CUR", "CUR");
            _dictExtensionesImagen.Add(".DIB", "DIB"); 
            _dictExtensionesImagen.Add(".EXIF", "EXIF");
            _dictExtensionesImagen.Add(".GIF", "GIF"); 
            _dictExtensionesImagen.Add(".GFA", "GFA"); 
            _dictExtensionesImagen.Add(".JPG", "JPG");
            _dictExtensionesImagen.Add(".JPEG", "JPEG");
            _dictExtensionesImagen.Add(".JPE", "JPE");
            _dictExtensionesImagen.Add(".JFIF", "JFIF");
            _dictExtensionesImagen.Add(".ICO", "ICO");
            _dictExtensionesImagen.Add(".PNG", "PNG"); 
            _dictExtensionesImagen.Add(".TIF", "TIF");
            _dictExtensionesImagen.Add(".TIIF", "TIIF");
            _dictExtensionesImagen.Add(".EMF", "EMF"); 
        }

        /// <summary>
        /// The order matters: ART_FOTO has to receive the full image path from ARTICULO before
        /// ARTICULO is cut down to file names, because the file copy reads its source path from
        /// ART_FOTO. A missing folder or a failed insert into ART_FOTO stops the pass with false.
        /// Later steps report each failed batch and carry on.
        /// </summary>
        private bool ActualizarArticulos()
        {
            if (!ValidatePathFotos())
                return false;

            DataTable loTable = new DataTable();
            string lcUpdate = string.Empty;
            int lnRegArticulo = 1;
            bool lnCorreco = true;
            List<string> lstArticulos = new List<string>();

            // Actualiza el campo imagen de ARTICULO a ART_FOTO
            if (!ActualizarArt_Imagen())
                return false;
            // Actualiza Fichero foto
            lnCorreco = ActualizarArt_Foto();

            // The result stored from ActualizarArt_Foto is replaced here, so the value returned
            // depends on this select and the batches below. A row comes back when either column is
            // nonblank, and each pass below filters on its own column.
            lnCorreco = DB.SQLExec("SELECT codigo, imagen, peso " + Environment.NewLine
                                    + " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "ARTICULO") + Environment.NewLine
                                    + " WHERE imagen != '' or peso != '' ", ref loTable);

            if (lnCorreco && loTable != null)
            {
                // Rows picked only for their weight have a blank image and are skipped here.
                loTable.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["imagen"]).Trim())).ToList().ForEach(row =>
                {
                    UpdateArticuloFoto(row, ref lcUpdate, ref lstArticulos, ref lnRegArticulo);
                });

                // Sends the statements still queued after the loop; on error the message lists the
                // codes gathered so far.
                if (!string.IsNullOrEmpty(lcUpdate))
                {
                    lnCorreco = UpdateRows(lcUpdate);
                    lcUpdate = string.Empty;
                    if (!lnCorreco)
                        MensajeErrorFotos("ARTICULO", lstArticulos);
                }
                // The weight pass reuses the same SQL text (emptied above), counter and code list.
                loTable.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["peso"]).Trim())).ToList().ForEach(row =>
                {
                    UpdateArticuloPeso(row, ref lcUpdate, ref lstArticulos, ref lnRegArticulo);
                });

                // Final flush of the weight statements; an error is reported through the photo
                // message with PESO as the table name.
                if (!string.IsNullOrEmpty(lcUpdate))
                {
                    lnCorreco = UpdateRows(lcUpdate);
                    if (!lnCorreco)
                        MensajeErrorFotos("PESO", lstArticulos);
                }
            }
            Functions._DisposeDatatable(loTable);
            return lnCorreco;
        }

        /// <summary>
        /// With an empty name RutaFotosImagen gives the folder itself. The folder is created when
        /// missing and checked again, and the pass gets false with a progress message if it still
        /// does not exist. Directory.CreateDirectory throws, rather than returning, on an invalid
        /// path or missing permission.
        /// </summary>
        private bool ValidatePathFotos()
        {
            string path = RutaFotosImagen("");
            bool lnExists = false;

            lnExists = Directory.Exists(path);
            if (!lnExists)
            {
                Directory.CreateDirectory(path);
                lnExists = Directory.Exists(path);
            }
            if (!lnExists)
                NotificarProgreso("ERROR No se ha podido crear la carpeta FOTOS en el servidor (" + path + "). ");
            return lnExists;
        }

        /// <summary>
        /// Walks the ART_FOTO rows that have an image, letting UpdateArticuloArt_Foto copy files
        /// and queue statements. It then sends the remainder and returns the result of the last
        /// batch, or of the select when nothing was queued.
        /// </summary>
        private bool ActualizarArt_Foto()
        {
            DataTable loTable = new DataTable();
            string lcUpdate = string.Empty;
            int lnRegArticulo = 1;
            List<string> lstArticulos = new List<string>();

            bool lnCorreco = DB.SQLExec("SELECT articulo, imagen, linea " + Environment.NewLine
                            + " FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "ART_FOTO") + Environment.NewLine
                            + " WHERE imagen != '' ", ref loTable);

            if (lnCorreco && loTable != null)
            {
                loTable.AsEnumerable().ToList().ForEach(row =>
                {
                    UpdateArticuloArt_Foto(row, ref lcUpdate, ref lstArticulos, ref lnRegArticulo);
                });
            }

            if (!string.IsNullOrEmpty(lcUpdate))
            {
                lnCorreco = UpdateRows(lcUpdate);
                if (!lnCorreco)
                    MensajeErrorFotos("ART_FOTO", lstArticulos);
            }
            Functions._DisposeDatatable(loTable);
            return lnCorreco;
        }

        //Actualiza el campo imagen de ARTICULO cuando el nombre del fichero no coincide
        private bool UpdateArticuloFoto(DataRow tdrArticulo, ref string tcUpdate, ref List<string> tlstArticulos, ref int tnRegArticulo)
        {
            // A statement is queued only when the stored image has a directory part, so it differs
            // from its file name even ignoring case. For example "C:\Img\A1.jpg" becomes "A1.jpg"
            // and "A1.jpg" stays as it is. No file is copied here, because the copy was made from
            // ART_FOTO. Each code enters the list once.
            string lcImagen = Convert.ToString(tdrArticulo["imagen"]).Trim();
            string lcFileName = Path.GetFileName(lcImagen);
            string lcArticulo = Convert.ToString(tdrArticulo["codigo"]).Trim();
            bool lnCorreco = true;

            if (lcImagen.ToUpper() != lcFileName.ToUpper())
            {
                RutaFotosImagen(lcFileName);

                tcUpdate = tcUpdate + Environment.NewLine + " UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "ARTICULO") + Environment.NewLine
                                                     + " SET imagen = " + DB.SQLString(lcFileName) + Environment.NewLine
                                                     + " WHERE codigo = " + DB.SQLString(lcArticulo);
                if (!tlstArticulos.Contains(lcArticulo))
                    tlstArticulos.Add(lcArticulo);

                // When the shared counter reaches a multiple of 100, the queued text is run and
                // emptied, the counter goes back to 1 and the code list is cleared.
                if (tnRegArticulo % 100 == 0)
                {
                    tnRegArticulo = 1;
                    lnCorreco = UpdateRows(tcUpdate);
                    tcUpdate = string.Empty;
                    if (!lnCorreco)
                        MensajeErrorFotos("ARTICULO", tlstArticulos);

                    tlstArticulos.Clear();
                }
            }
            
            return lnCorreco;
        }

        private bool UpdateArticuloArt_Foto(DataRow tdrArticulo, ref string tcUpdate, ref List<string> tlstArticulos, ref int tnRegArticulo)
        {
            string lcImagen = Convert.ToString(tdrArticulo["imagen"]).Trim();
            string lcFileName = Path.GetFileName(lcImagen);
            string lcArticulo = Convert.ToString(tdrArticulo["articulo"]).Trim();
            int lnLinia = Convert.ToInt32(tdrArticulo["linea"]);
            bool lnCorreco = true;
            if (lcImagen.ToUpper() != lcFileName.ToUpper())
            {
                string lcRutaDestinoFotos = RutaFotosImagen(lcFileName);

                // A failed copy leaves the row with its full path so a later run can retry it. The
                // return value is ignored by the caller, so a failed copy only shows through the
                // copy function's own handling.
                lnCorreco = CopyFoto(lcArticulo, lcImagen, lcRutaDestinoFotos, lcFileName);
                if (!lnCorreco)
                    return lnCorreco;

                // The counter starts at 1, becomes 2 with the first queued statement and reaches
                // 100 with the 99th. So each batch sent inside the loop holds 99 statements, and
                // the caller sends the rest.
                tnRegArticulo++;
                tcUpdate = tcUpdate + Environment.NewLine + " UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "ART_FOTO") + Environment.NewLine
                                                     + " SET imagen = " + DB.SQLString(lcFileName) + Environment.NewLine
                                                     + " WHERE articulo = " + DB.SQLString(lcArticulo) + Environment.NewLine
                                                     + " AND imagen = " + DB.SQLString(lcImagen) + Environment.NewLine
                                                     + " AND linea = " + DB.SQLString(lnLinia);
                if (!tlstArticulos.Contains(lcArticulo))
                    tlstArticulos.Add(lcArticulo);

                if (tnRegArticulo % 100 == 0)
                {
                    tnRegArticulo = 1;
                    lnCorreco = UpdateRows(tcUpdate);
                    tcUpdate = string.Empty;
                    if (!lnCorreco)
                        MensajeErrorFotos("ART_FOTO", tlstArticulos);

                    // Clearing the list after each batch keeps error messages to the articles of
                    // the batch that failed.
                    tlstArticulos.Clear();
                }
            }
            return lnCorreco;
        }

        private bool ActualizarArt_Imagen()
        {
            string lcSql = @"
                            INSERT INTO " + DB.SQLDatabaseReal(_cDataBaseGestion, "ART_FOTO") + @" (articulo, imagen, linea, orden)
                            SELECT a.codigo, a.imagen, case when B.LINEA IS NULL then cast(0 as int) else B.LINEA + 1 end as linea, 
                            case when c.orden IS null then cast(1 as bit) else cast(0 as bit) end as orden from
                            (
                            (SELECT art.codigo, art.imagen FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "ARTICULO") + @"  art
                            LEFT JOIN " + DB.SQLDatabaseReal(_cDataBaseGestion, "ART_FOTO") + @" foto ON art.codigo = foto.articulo AND 
                                UPPER(LTRIM(RTRIM(ART.IMAGEN))) = UPPER(LTRIM(RTRIM(FOTO.IMAGEN)))
                            WHERE art.imagen != '' AND foto.articulo is null) as a
                            left join
                            (SELECT articulo, max(linea) as linea FROM " + DB.SQLDatabaseReal(_cDataBaseGestion, "ART_FOTO") + @" foto
                            group by articulo)  as b on a.codigo = b.articulo)
                            left join
                            (select articulo, orden from  " + DB.SQLDatabaseReal(_cDataBaseGestion, "ART_FOTO") + " where orden = 1) as c on a.codigo = c.articulo";
            // On failure the caller stops the whole pass and returns false.
            bool lnCorreco = UpdateRows(lcSql);
            if (!lnCorreco)
                NotificarError("ERROR Se ha producido un error al actualizar las fotos de la tabla ARTICULO a la tabla ART_FOTO de la base de datos " + _cDataBaseGestion + "." + DB.Error_Message);
            return lnCorreco;
        }

        private bool UpdateArticuloPeso(DataRow tdrArticulo, ref string tcUpdate, ref List<string> tlstArticulos, ref int tnRegArticulo)
        {
            // Only a weight that reads as zero is changed. Commas and dots are removed, and the
            // rest is parsed when it is all digits: "0,000" gives "0000", which is 0, so peso
            // becomes '1'. "1.5" gives 15 and "abc" stays -1, so both are left as they are. A
            // digit string beyond Int32 range makes Convert.ToInt32 throw OverflowException.
            string lcPeso = Convert.ToString(tdrArticulo["peso"]).Trim();
            string lcArticulo = Convert.ToString(tdrArticulo["codigo"]).Trim();
            int lnPesoArticulo = -1;
            bool lnCorreco = true;

            lcPeso = lcPeso.Replace(",", "").Replace(".", "");

            if (Regex.IsMatch(lcPeso, "^\\d+$"))
                lnPesoArticulo = Convert.ToInt32(lcPeso);

            if (lnPesoArticulo == 0)
            {
                // The counter is advanced before queueing, so weight batches also hold 99
                // statements.
                tnRegArticulo++;

                tcUpdate = tcUpdate + Environment.NewLine + " UPDATE " + DB.SQLDatabaseReal(_cDataBaseGestion, "ARTICULO") + Environment.NewLine
                                                     + " SET peso = '1'" + Environment.NewLine
                                                     + " WHERE codigo = " + DB.SQLString(lcArticulo);
                if (!tlstArticulos.Contains(lcArticulo))
                    tlstArticulos.Add(lcArticulo);

                if (tnRegArticulo % 100 == 0)
                {
                    tnRegArticulo = 1;
                    lnCorreco = UpdateRows(tcUpdate);
                    tcUpdate = string.Empty;
                    if (!lnCorreco)
                        MensajeErrorPeso(tlstArticulos);

                    tlstArticulos.Clear();
                }
            }

            return lnCorreco;
        }

        /// <summary>
        /// Path.GetExtension keeps the dot, so "foto.jpg" gives ".JPG" and matches; a name with no
        /// extension gives "" and does not.
        /// </summary>
        private bool EsExtensionImagen(string tcImagen)
        {
            return _dictExtensionesImagen.ContainsKey(Path.GetExtension(tcImagen.ToUpper()));
        }

        /// <summary>
        /// The copy result decides whether a progress line is written and is returned as it is; a
        /// failed copy writes no message here.
        /// </summary>
        private bool CopyFoto(string tcArticulo, string tcRutaOrigenFoto, string tcRutaDestinoFotos, string tcFilaNameImagen)
        {
            bool lnCorrecto = true;
            lnCorrecto = Functions._CopyFile(tcRutaOrigenFoto, tcRutaDestinoFotos, true, false);

            if (lnCorrecto)
                NotificarProgreso("Se ha copiado el fichero " + tcFilaNameImagen.ToUpper() + " del artículo " + tcArticulo + " en la carpeta COMUNES\\FOTOS del servidor.");

            return lnCorrecto;
        }

        /// <summary>
        /// Builds &lt;server root&gt;\COMUNES\FOTOS\&lt;name&gt;; with an empty name Path.Combine
        /// returns the folder path itself.
        /// </summary>
        private string RutaFotosImagen(string tcImagen)
        {
            return Path.Combine(Path.Combine(Params._Rutaservidor, "COMUNES\\FOTOS"), tcImagen);
        }


        /// <summary>
        /// Only success is passed back; the count of affected rows is dropped.
        /// </summary>
        private bool UpdateRows(string tcSql)
        {
            int lnRetiroArt = 0;
            return DB.SQLExec(tcSql, out lnRetiroArt);
        }

        /// <summary>
        /// One code gives "del artículo" and more give "de los artículos". The codes are joined by
        /// commas and the database error text is added at the end.
        /// </summary>
        private void MensajeErrorFotos(string tcTabla, List<string> tlstArticulos)
        {
            string lcMsgArticulos = ListToString(tlstArticulos);
            string lcEspArticulos = tlstArticulos.Count > 1 ? "de los artículos" : "del artículo";

            NotificarError("ERROR Se ha producido un error al actualizar las fotos de la tabla " 
                                + tcTabla + " " + lcEspArticulos + ": " + lcMsgArticulos + "." + DB.Error_Message);
        }

        private void MensajeErrorPeso(List<string> tlstArticulos)
        {
            string lcMsgArticulos = ListToString(tlstArticulos);

            NotificarError("ERROR Se ha producido un error al actualizar el peso " 
                                + lcMsgArticulos + "." + DB.Error_Message);
        }

        private string ListToString(List<string> tlstArticulos)
        {
            // An empty list gives an empty string.
            return string.Join(",", tlstArticulos);

        }


        #endregion

    }

}
