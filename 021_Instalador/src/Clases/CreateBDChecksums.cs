/*
 * Computes a checksum for each row of a fixed set of tables in one database and writes it back
 * into that row's checksum column. _CalcularChecksums stores the alias, the database name and an
 * optional table list in fields. CalcularChecksums then resolves the table list, reading
 * sys.tables when none was given. For each target table, CalcularChecksumsComprobar loads all rows
 * and checks the needed columns, and CalcularChecksumsTabla sends one batch of UPDATE statements.
 * Unlisted, empty or malformed tables are skipped without failing, so only a failed UPDATE batch
 * makes the result false.
 */
using Criptografia;
using static Instalador.Clases.Functions;
using Newtonsoft.Json;
using static Instalador.Clases.Params;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using static Instalador.Clases.DB;
using System.Text;

namespace Instalador.Clases
{
    public class CreateBDChecksums : VerificarBase
    {
        private string _NombreBd = string.Empty;
        private string _NombreAlias = string.Empty;
        /// <summary>
        /// Tables known to exist in the target database, matched by case-insensitive name in
        /// CalcularChecksumsComprobar; when the caller passes none, ObtenerTablas fills it from
        /// sys.tables.
        /// </summary>
        private List<Tabla> _lstTablas = new List<Tabla>();

        /// <summary>
        /// The private steps read these fields, so they are always set here before
        /// CalcularChecksums runs; a null or empty table list leads to a lookup instead of being
        /// used.
        /// </summary>
        public bool _CalcularChecksums(string tcAlias, string tcNombreBd, List<Tabla> tclstTablas = null)
        {
            _NombreAlias = tcAlias;
            _NombreBd = tcNombreBd;
            _lstTablas = tclstTablas;

            return CalcularChecksums();
        }

        private bool CalcularChecksums()
        {
            // A missing alias or database name means there is nothing to do, and that counts as
            // success rather than an error.
            if (string.IsNullOrWhiteSpace(_NombreAlias) || string.IsNullOrWhiteSpace(_NombreBd))
            {
                return true;
            }

            // If the database does not exist or has no tables, the whole step is skipped and still
            // reported as success.
            if (!ObtenerTablas())
            {
                return true;
            }

            // The alias gestion, in any case, is accepted without computing checksums, but only
            // after the table list has been resolved.
            if (_NombreAlias.ToLower() == "gestion")
            {
                return true;
            }

            bool llResul = true;

            NotificarProgreso("Calcular los checksums en la base de datos " + _NombreAlias + " (" + _NombreBd + ")");

            // Each later table's result is ANDed after its call, so every table is still attempted
            // even when an earlier one failed.
            llResul = CalcularChecksumsTabla("menu50", "id", new List<string>()
            {
                "nombre"
            });

            llResul = CalcularChecksumsTabla("listados", "pantalla", new List<string>() 
            {
                "pantalla"
            }) && llResul;

            // The three extra tables are processed only for the comunes alias, compared in any
            // case.
            if (_NombreAlias.ToLower() == "comunes")
            {
                llResul = CalcularChecksumsTabla("opcflag", "codigo", new List<string>() 
                {
                    "variable" 
                }) && llResul;

                llResul = CalcularChecksumsTabla("opcesp", "codigo",    new List<string>() 
                {
                    "codigo" 
                }) && llResul;

                llResul = CalcularChecksumsTabla("configini", "id",     new List<string>() 
                {
                    "etiqueta"      , 
                    "requerida"     , 
                    "visible"       ,
                    "novisif4"      
                }) && llResul;
            }

            NotificarProgreso("Se han calculado los checksums en la base de datos " + _NombreAlias + " (" + _NombreBd + ")");

            return llResul;
        }

        /// <summary>
        /// Each row gets its own UPDATE, keyed by tcClave, and all of them run as one batch; the
        /// fields in lstCampo feed the checksum.
        /// </summary>
        private bool CalcularChecksumsTabla(string tcTabla, string tcClave, List<string> lstCampo)
        {
            bool llResul = true;
            string lcMsgErr = "";
            DataTable dtTemp = new DataTable();

            // A failed check is not an error for the caller: the table is skipped with true, and
            // only a non-empty message is reported, so unlisted or empty tables stay silent.
            if (!CalcularChecksumsComprobar(tcTabla, tcClave, lstCampo, ref dtTemp, ref lcMsgErr))
            {
                Functions._DisposeDatatable(dtTemp);

                if (!string.IsNullOrWhiteSpace(lcMsgErr))
                {
                    NotificarError(lcMsgErr);
                }

                return true;
            }

            // When a condicion column exists, its trimmed value is the second input to the
            // checksum; otherwise an empty string is passed.
            bool llCondic = dtTemp.Columns.Contains("condicion");

            StringBuilder loSql = new StringBuilder();

            foreach (DataRow loReg in dtTemp.Rows)
            {
                string lcClave = Convert.ToString(loReg[tcClave]).Trim();
                string lcValorConcat = string.Empty;

                // Fields are trimmed and joined without a separator in list order; for configini
                // with etiqueta Nombre, requerida 1, visible 0 and an empty novisif4, the input is
                // Nombre10.
                foreach (string lcCampo in lstCampo)
                {
                    lcValorConcat = lcValorConcat + Convert.ToString(loReg[lcCampo]).Trim();
                }

                string lcCondic = llCondic ? Convert.ToString(loReg["condicion"]).Trim() : "";

                string lcChecksum = Criptografia.Criptografia.GenerarChecksumOpciones(lcValorConcat, lcCondic).ToLower();

                loSql.AppendLine();
                loSql.Append(@"UPDATE " + DB.SQLDatabaseReal(_NombreBd, tcTabla) + @" SET checksum = " + DB.SQLString(lcChecksum) + @"
                                    WHERE " + tcClave + " = " + DB.SQLString(lcClave));
            }

            // No rows would leave an empty batch, which is never executed;
            // CalcularChecksumsComprobar already rejects empty tables before this point.
            if (!string.IsNullOrWhiteSpace(loSql.ToString()))
            {
                llResul = DB.SQLExec(loSql.ToString());

                if (!llResul)
                {
                    NotificarError("Se ha producido un error al actualizar los checksums "
                        + "en la tabla " + tcTabla + " de la base de datos " + _NombreBd + " (" + DB.Error_Message + ")");
                }
            }

            return llResul;
        }

        /// <summary>
        /// Returns false to skip the table. tcMsgError stays empty when the table is not listed or
        /// has no rows, and is set for a failed query or missing columns. ldTemp is replaced with
        /// the loaded rows, which the caller then iterates.
        /// </summary>
        private bool CalcularChecksumsComprobar(string tcTabla, string tcClave, List<string> lstCampo, ref DataTable ldTemp, ref string tcMsgError)
        {
            tcMsgError = string.Empty;

            if (_lstTablas.AsEnumerable().Where(x => x._Tabla.ToLower() == tcTabla.ToLower()).ToList().Count() == 0)
            {
                return false;
            }

            // Comprobar tabla y campos
            string lcSql = "select * from " + DB.SQLDatabaseReal(_NombreBd, tcTabla);

            ldTemp = new DataTable();

            if (!DB.SQLExec(lcSql, ref ldTemp) || ldTemp == null)
            {
                tcMsgError = "No existe la tabla " + tcTabla + " en " + _NombreBd;
                return false;
            }

            if (ldTemp.Rows.Count == 0)
            {
                return false;
            }

            string lcNoExiste = string.Empty;

            // All missing listed fields are gathered into one space-separated message before the
            // key and checksum columns are checked.
            foreach (string lcCampo in lstCampo)
            {
                if (!ldTemp.Columns.Contains(lcCampo))
                {
                    lcNoExiste = lcNoExiste + lcCampo + " ";
                }
            }

            if (!string.IsNullOrWhiteSpace(lcNoExiste))
            {
                tcMsgError = "En la tabla " + tcTabla + " de la base de datos "
                    + _NombreBd + " no existen los campos " + lcNoExiste;

                return false;
            }

            if (!ldTemp.Columns.Contains(tcClave))
            {
                tcMsgError = "En la tabla " + tcTabla + " de la base de datos " + _NombreBd + " no existe el campo " + tcClave + ".";

                return false;
            }

            if (!ldTemp.Columns.Contains("checksum"))
            {
                tcMsgError = "En la tabla " + tcTabla + " de la base de datos "
                    + _NombreBd + " no existe el campo checksum.";

                return false;
            }

            return true;
        }

        /// <summary>
        /// A non-empty list passed by the caller is used as is; otherwise the database must exist
        /// and its table names are read from sys.tables.
        /// </summary>
        private bool ObtenerTablas()
        {
            if (_lstTablas != null && _lstTablas.Count > 0)
            {
                return true;
            }

            if (!DB._SQLDatabaseExist(_NombreBd))
            {
                return false;
            }

            DataTable ldtResul = new DataTable();
            // A fresh list is built here; the query below doubles any ] in the database name so
            // that the name stays inside the bracketed identifier.
            _lstTablas = new List<Tabla>();

            // Tablas de BD          
            DB.SQLExec(
                @"SELECT t.Name as tabla from [" + _NombreBd.Replace("]", "]]") + @"].sys.tables t 
                              ORDER BY t.Name", ref ldtResul);

            // The query result itself is not checked; a null or empty result leaves the list
            // empty, so the method returns false.
            if (ldtResul != null && ldtResul.Rows.Count > 0)
            {
                foreach (DataRow dr in ldtResul.Rows)
                {
                    Tabla loT = new Tabla();
                    loT._Tabla = Convert.ToString(dr["tabla"]);

                    _lstTablas.Add(loT);
                }
            }

            return _lstTablas != null && _lstTablas.Any();
        }
    }
}
