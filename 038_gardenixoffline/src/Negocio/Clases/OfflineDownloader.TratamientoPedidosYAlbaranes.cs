/*
 * Copies the extra columns of "special" header and line tables from a temporary offline database
 * into the matching header and line rows of the real database, with one method per document
 * family. Each block first checks that the special table exists in the temporary database. It then
 * rebuilds a scratch table _Especial holding only the special rows whose document appears in
 * _Secundaria with that family's DOC value, runs an UPDATE…FROM joining the real table to
 * _Especial, and drops the scratch table. Rows are only updated, never inserted, and every block
 * reuses the name _Especial, so the blocks must not run at the same time against one temporary
 * database.
 */
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using brinoria.db;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Windows.Threading;

namespace gardenix.offline.Negocio.Clases
{
    internal partial class OfflineDownloader : OfflineUpAndDown
    {
        /// <summary>
        /// Handles the C_PRESUV_ESPECIAL and D_PRESUV_ESPECIAL tables for documents listed in
        /// _Secundaria with DOC = 3. It reads from the temporary database named
        /// _cRaizDataBaseTemporal + lcDb and writes to the database name returned by
        /// ObtenerNombreBdReal(lcDb). If neither special table exists, the method changes nothing.
        /// </summary>
        private static void TratamientoEspecial_PedidosVenta(string lcDb, bool tlSobreescribir)
        {
            // Recoger los campos de las tablas especiales de presupuesto
            string lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(lcDb);

            // Tabla Cabecera C_PRESUV_ESPECIAL, Tabla linea D_PRESUV_ESPECIAL
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PRESUV_ESPECIAL"))
            {
                // SELECT ... INTO fails when the target table already exists, so a _Especial left
                // by an earlier block or an interrupted run has to be dropped before it is
                // rebuilt.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // The subquery turns each _Secundaria row into a document key: characters 1–10 of
                // DOC_NUM become numero and characters 11–12 become letra, so "0000001234AB" gives
                // numero "0000001234" and letra "AB". DISTINCT keeps repeated _Secundaria rows for
                // one document from duplicating the special rows in the join. With tlSobreescribir
                // true, every DOC = 3 document in _Secundaria qualifies. With it false, the
                // document must also appear in _InsertPrin with the same EMPRESA, NUMERO and
                // LETRA.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PRESUV_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 3) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                // The SET list is built by ObtenerCamposSet for C_PRESUV_ESPECIAL, and the join on
                // empresa, numero and letra limits the update to headers that already exist in the
                // real database. Special rows without a real header are ignored. Each key is
                // expected to occur once in _Especial, because SQL Server applies only one of
                // several matching source rows to a target row.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[C_PRESUV] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_PRESUV_ESPECIAL")+
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[C_PRESUV] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");


                // Dropping the scratch table here leaves the temporary database clean for the line
                // block below and for the other methods that reuse the same name.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");
            }


            // The line block selects rows exactly as the header block does, by document only, so
            // every special line of a qualifying document lands in _Especial.
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PRESUV_ESPECIAL"))
            {
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // No LINIA condition appears here on purpose: the whole set of lines for each
                // selected document is copied, and the line number is only used later when
                // matching against the real lines.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PRESUV_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 3) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[D_PRESUV] " +
                    " SET " + ObtenerCamposSet(lcDb, "D_PRESUV_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[D_PRESUV] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra AND A.LINIA = B.LINIA");

                // Removes the line scratch table so the next caller can create _Especial again
                // with SELECT ... INTO.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

            }
        }

        private static void TratamientoEspecial_PedidosCompra(string lcDb, bool tlSobreescribir)
        {

        }

        /// <summary>
        /// Processes two header/line pairs in turn: the C_PEDIVE/D_PEDIVE special tables for
        /// documents with DOC = 1, and the C_ALBDEP/D_ALBDEP special tables for documents with DOC
        /// = 2. Each pair is skipped independently when its special table is absent from the
        /// temporary database.
        /// </summary>
        private static void TratamientoEspecial_DepositosVenta(string lcDb, bool tlSobreescribir)
        {
            // Recoger los campos de las tablas especiales
            string lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(lcDb);

            // Tabla Cabecera C_PEDIVE_ESPECIAL, Tabla linea D_PEDIVE_ESPECIAL
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDIVE_ESPECIAL"))
            {
                // The same drop-then-create sequence is needed in each block, because all four
                // blocks in this method build their rows into the single name _Especial.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Only _Secundaria rows with DOC = 1 contribute keys here. Documents with other
                // DOC values in the same _Secundaria are handled by the other blocks or methods
                // that filter on their own value.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDIVE_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                // Writes the special header columns into C_PEDIVE of the real database, matching
                // on empresa, numero and letra, the key split out of DOC_NUM above.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[C_PEDIVE] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_PEDIVE_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[C_PEDIVE] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");


                // Cleanup before the line table of the same family reuses the scratch name.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");
            }


            // The line table of this family is looked up separately, so a temporary database that
            // holds only the header special table still gets its headers updated.
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDIVE_ESPECIAL"))
            {
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // The selection is identical to the header block's apart from the source table, so
                // headers and lines of the same documents are chosen.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDIVE_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                // Matching on LINIA as well keeps each special line on its own real line. Without
                // it, every real line of a document would be joined to every special line of that
                // document.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[D_PEDIVE] " +
                    " SET " + ObtenerCamposSet(lcDb, "D_PEDIVE_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[D_PEDIVE] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra AND A.LINIA = B.LINIA");

                // Cleanup before the C_ALBDEP block reuses the scratch name.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

            }

            // Tabla Cabecera C_ALBDEP_ESPECIAL, Tabla linea D_ALBDEP_ESPECIAL
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_ALBDEP_ESPECIAL"))
            {
                // Begins the second pair of this method, whose key selection differs only in the
                // DOC value it filters on.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Selects C_ALBDEP_ESPECIAL rows for documents with DOC = 2, using the same
                // 10-character numero and 2-character letra split of DOC_NUM.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_ALBDEP_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 2) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                // Updates only C_ALBDEP headers already present in the real database. The field
                // list comes from ObtenerCamposSet for C_ALBDEP_ESPECIAL.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[C_ALBDEP] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_ALBDEP_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[C_ALBDEP] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");


                // Cleanup before the D_ALBDEP block.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");
            }


            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_ALBDEP_ESPECIAL"))
            {
                // Same reset of the scratch table as every other block.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Picks every special line of the DOC = 2 documents. When tlSobreescribir is
                // false, the _InsertPrin filter narrows the selection exactly as in the header
                // block.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_ALBDEP_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 2) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                // Line-level match on empresa, numero, letra and LINIA against D_ALBDEP.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[D_ALBDEP] " +
                    " SET " + ObtenerCamposSet(lcDb, "D_ALBDEP_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[D_ALBDEP] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra AND A.LINIA = B.LINIA");

                // Final cleanup, so no _Especial remains after this method returns.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

            }
        }

        /// <summary>
        /// Purchase-side counterpart: it processes the C_PEDICO/D_PEDICO special tables for
        /// documents with DOC = 1 and the C_DEPCOM/D_DEPCOM special tables for documents with DOC =
        /// 3. Unlike the sales methods, these blocks do not split DOC_NUM; the whole value is used
        /// as numero and no letra takes part in any join.
        /// </summary>
        private static void TratamientoEspecial_DepositosCompra(string lcDb, bool tlSobreescribir)
        {
            // Recoger los campos de las tablas especiales
            string lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(lcDb);

            // Tabla Cabecera C_PEDICO_ESPECIAL, Tabla linea D_PEDICO_ESPECIAL
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDICO_ESPECIAL"))
            {
                // SELECT ... INTO needs a free name, so any leftover _Especial is removed first.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Here DOC_NUM is taken whole as numero. When tlSobreescribir is false, a document
                // qualifies only if _InsertPrin has a row with the same EMPRESA, NUMERO and
                // PROVEEDOR. The outer match to C_PEDICO_ESPECIAL uses empresa and numero only, so
                // special rows for that number are selected whatever supplier they carry.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDICO_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, a.DOC_NUM as numero " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO AND A.PROVEEDOR = B.PROVEEDOR ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");

                // Updates existing C_PEDICO headers matched on empresa and numero alone. With no
                // letra in this family, those two columns form the whole key used here.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[C_PEDICO] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_PEDICO_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[C_PEDICO] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");


                // Cleanup before the line block reuses the name.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");
            }


            // The line table is checked on its own, so its block runs whether or not the header
            // special table was present.
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDICO_ESPECIAL"))
            {
                // Reset of the scratch table before it is rebuilt from D_PEDICO_ESPECIAL.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // The same document selection as the header block, so the lines of exactly those
                // purchase documents are copied.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDICO_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, a.DOC_NUM as numero " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.PROVEEDOR = B.PROVEEDOR ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");

                // Adds LINIA to the purchase key so each special line updates only the real line
                // with the same number.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[D_PEDICO] " +
                    " SET " + ObtenerCamposSet(lcDb, "D_PEDICO_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[D_PEDICO] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LINIA = B.LINIA");

                // Cleanup before the C_DEPCOM pair.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

            }




            // Tabla Cabecera C_DEPCOM_ESPECIAL, Tabla linea D_DEPCOM_ESPECIAL
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_DEPCOM_ESPECIAL"))
            {
                // Starts the C_DEPCOM/D_DEPCOM pair, which filters _Secundaria on DOC = 3 instead
                // of 1.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Same purchase-style selection: whole DOC_NUM as numero, and a PROVEEDOR match
                // against _InsertPrin only when tlSobreescribir is false.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_DEPCOM_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, a.DOC_NUM as numero " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO AND A.PROVEEDOR = B.PROVEEDOR ") +
                    " WHERE a.DOC = 3) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");

                // Writes the C_DEPCOM_ESPECIAL columns into the existing C_DEPCOM headers matched
                // on empresa and numero.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[C_DEPCOM] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_DEPCOM_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[C_DEPCOM] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");


                // Cleanup before the D_DEPCOM block.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");
            }

            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_DEPCOM_ESPECIAL"))
            {
                // Reset before the D_DEPCOM_ESPECIAL rows are gathered.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Gathers every special line of the DOC = 3 purchase documents selected from
                // _Secundaria.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_DEPCOM_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, a.DOC_NUM as numero " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.PROVEEDOR = B.PROVEEDOR ") +
                    " WHERE a.DOC = 3) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");

                // Line-level update of D_DEPCOM keyed on empresa, numero and LINIA.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[D_DEPCOM] " +
                    " SET " + ObtenerCamposSet(lcDb, "D_DEPCOM_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[D_DEPCOM] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LINIA = B.LINIA");

                // Final cleanup for this method.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

            }
        }
        /// <summary>
        /// Runs the C_PEDIVE/D_PEDIVE special-table statements for documents with DOC = 1. The SQL
        /// is the same as the first pair in TratamientoEspecial_DepositosVenta, so any change to
        /// one should be mirrored in the other.
        /// </summary>
        private static void TratamientoEspecial_AlbaranesVenta(string lcDb, bool tlSobreescribir)
        {
            // Recoger los campos de las tablas especiales
            string lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(lcDb);

            // Tabla Cabecera C_PEDIVE_ESPECIAL, Tabla linea D_PEDIVE_ESPECIAL
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDIVE_ESPECIAL"))
            {
                // Clears the scratch name before the SELECT ... INTO below.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Builds _Especial from C_PEDIVE_ESPECIAL rows whose empresa, numero and letra
                // match a DOC = 1 document in _Secundaria, with the same DOC_NUM split as the
                // other sales blocks.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDIVE_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                // Header update against C_PEDIVE. Headers missing from the real database are left
                // out, and no rows are inserted.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[C_PEDIVE] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_PEDIVE_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[C_PEDIVE] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");


                // Cleanup before the line block.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");
            }


            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDIVE_ESPECIAL"))
            {
                // Clears the scratch name again before the line selection.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Line selection for the same documents, with no LINIA filter, so every special
                // line of each document is taken.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDIVE_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, SUBSTRING(a.DOC_NUM, 1, 10) as numero, SUBSTRING(a.doc_num, 11, 2) as letra " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.LETRA = B.LETRA ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra ");

                // Per-line update of D_PEDIVE using the four-column key that includes LINIA.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[D_PEDIVE] " +
                    " SET " + ObtenerCamposSet(lcDb, "D_PEDIVE_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[D_PEDIVE] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LETRA = B.letra AND A.LINIA = B.LINIA");

                // Leaves no scratch table behind.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

            }
        }

        /// <summary>
        /// Runs the C_PEDICO/D_PEDICO special-table statements for documents with DOC = 1, using
        /// the same SQL as the first pair in TratamientoEspecial_DepositosCompra. Keys use empresa
        /// and the whole DOC_NUM as numero, with no letra.
        /// </summary>
        private static void TratamientoEspecial_AlbaranesCompra(string lcDb, bool tlSobreescribir)
        {
            // Recoger los campos de las tablas especiales
            string lcDbReal = clsOfflineUtils.ObtenerNombreBdReal(lcDb);

            // Tabla Cabecera C_PEDICO_ESPECIAL, Tabla linea D_PEDICO_ESPECIAL
            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDICO_ESPECIAL"))
            {
                // Clears any leftover scratch table before it is recreated.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // When tlSobreescribir is false, the _InsertPrin filter requires EMPRESA, NUMERO
                // and PROVEEDOR to match. The final join to C_PEDICO_ESPECIAL still uses empresa
                // and numero only.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.C_PEDICO_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, a.DOC_NUM as numero " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO AND A.PROVEEDOR = B.PROVEEDOR ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");

                // Header update of C_PEDICO keyed on empresa and numero. The SET list comes from
                // ObtenerCamposSet for C_PEDICO_ESPECIAL.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[C_PEDICO] " +
                    " SET " + ObtenerCamposSet(lcDb, "C_PEDICO_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[C_PEDICO] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");


                // Cleanup before the line block.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");
            }


            if (clsOfflineUtils.ExisteTablaOffline("[" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDICO_ESPECIAL"))
            {
                // Reset before the D_PEDICO_ESPECIAL selection.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

                // Takes every special line of the selected purchase documents into _Especial.
                DB.SQLExec(" SELECT a.* into " +
                    "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]" +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.D_PEDICO_ESPECIAL a " +
                    " INNER JOIN (" +
                    " SELECT DISTINCT a.empresa, a.DOC_NUM as numero " +
                    " FROM [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Secundaria] a " +
                    (tlSobreescribir ? "" : " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_InsertPrin] b ON A.EMPRESA = B.EMPRESA And A.NUMERO = B.NUMERO And A.PROVEEDOR = B.PROVEEDOR ") +
                    " WHERE a.DOC = 1) b ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO ");

                // Per-line update of D_PEDICO matched on empresa, numero and LINIA. Special lines
                // without a real counterpart change nothing.
                DB.SQLExec(" UPDATE " +
                    "[" + lcDbReal + "].dbo.[D_PEDICO] " +
                    " SET " + ObtenerCamposSet(lcDb, "D_PEDICO_ESPECIAL") +
                    " FROM " +
                    " [" + lcDbReal + "].dbo.[D_PEDICO] a " +
                    " INNER JOIN [" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial] b " +
                    " ON A.EMPRESA = B.EMPRESA AND A.NUMERO = B.NUMERO AND A.LINIA = B.LINIA");

                // Final drop, so the temporary database ends without _Especial.
                DB.SQLExec("DROP TABLE IF EXISTS " + "[" + _cRaizDataBaseTemporal + lcDb + "].dbo.[_Especial]");

            }
        }
    }
}
