/*
 * Reads and updates rows of the GESTION TIPO_IVA table and finds which codes are used in MODTIPO.
 * ObtenerTiposIvaIgic lists rows with TIPO 0 or 1 under display headings. TiposIVAenModelos
 * reports which of the given codes appear in MODTIPO.TIPO_IVA, and ConvertirTiposIva sets TIPO to
 * 2 for the given codes. Both list-taking methods build one numbered parameter per code. The
 * disposal members only mark the instance as disposed.
 */
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.db;
using brinoria.interficies;
using brinoria.ewbase.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace brinoria.articulo.DataAccess.Clases
{
    internal class TiposIvaDA : BaseDA, ITiposIvaDA,IDisposable
    {
        /// <summary>
        /// Set by the first Dispose call so that later calls, including the one from the finalizer,
        /// return at once.
        /// </summary>
        private bool isDisposed;
        
        /// <summary>
        /// Destructor de la clase
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        ~TiposIvaDA()
        {
            Dispose(false);
        }

        /// <summary>
        /// Destructor de la clase
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public void Dispose()
        {
            Dispose(true);
            // Disposal has already run, so the finalizer is skipped.
            GC.SuppressFinalize(this);
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private void Dispose(bool isFinalizing)
        {
            if (isDisposed)
                return;
            isDisposed = true;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public DataTable ObtenerTiposIvaIgic()
        {
            DataTable loDataTable = new DataTable();
           
            // The CASE maps TIPO 0, 1 and 2 to labels, but the WHERE keeps only 0 and 1, so the
            // IPSI and empty labels never appear here.
            DB.SQLExec("SELECT codigo, nombre as Nombre, " +
                       "CASE WHEN TIPO=0 THEN 'IVA' WHEN TIPO=1 THEN 'IGIC' WHEN TIPO=2 THEN 'IPSI' ELSE '' END AS Tipo, " +
                       "iva AS '% IVA', " +
                       "cta_iv_sop AS 'IVA Sopor.', " +
                       "cta_iv_rep AS 'IVA Reper.', " +
                       "cta_re_sop AS 'Recargo sopor.', " +
                       "cta_re_rep AS 'Recargo reper.' " +
                       $"FROM {DB.SQLDatabase("GESTION", "TIPO_IVA")} WHERE TIPO IN (0, 1)",
                       ref loDataTable);

            return loDataTable;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public DataTable TiposIVAenModelos(List<string> codigos)
        {
            DataTable loDataTable = new DataTable();

            // For three codes this gives "@codigo0,@codigo1,@codigo2", matching by index the names
            // added in the loop below.
            string lsParams = string.Join(",", codigos.Select((_, index) => $"@codigo{index}"));
            // DISTINCT returns each used code once, however many MODTIPO rows use it; codes not
            // found in MODTIPO do not appear.
            string lsSQL = $"SELECT DISTINCT TIPO_IVA AS codigo FROM {DB.SQLDatabase("GESTION", "MODTIPO")} WHERE TIPO_IVA IN ({lsParams})";
            

            var loParams = new List<DB.QueryParams>();

            for (int liIndex = 0; liIndex < codigos.Count; liIndex++)
            {
                loParams.Add(new DB.QueryParams($"@codigo{liIndex}", codigos[liIndex], SqlDbType.NVarChar));
            }

            DB.SQLExecParams(lsSQL, ref loDataTable, loParams);

            return loDataTable;
        }

        public void ConvertirTiposIva(List<string> codigos)
        {
            string lssqlParams = string.Join(",", codigos.Select((_, index) => $"@codigo{index}"));
            string lsSQL = $"UPDATE {DB.SQLDatabase("GESTION", "TIPO_IVA")} SET TIPO = @tipoIpsi " +
                           $" WHERE codigo IN ({lssqlParams})";
            var loParams = new List<DB.QueryParams>();
            // The value 2 is the one the listing query labels IPSI; it is passed as a string with
            // an Int parameter type.
            loParams.Add(new DB.QueryParams("@tipoIpsi", "2", SqlDbType.Int));

            for (int liIndex = 0; liIndex < codigos.Count; liIndex++)
            {
                loParams.Add(new DB.QueryParams($"@codigo{liIndex}", codigos[liIndex], SqlDbType.NVarChar));
            }

            // This overload takes no DataTable, because an UPDATE returns no rows.
            DB.SQLExecParams(lsSQL, loParams);
        }
    }
}
