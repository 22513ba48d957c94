using System;
using System.Linq;
using brinoria.ewbase;
using brinoria.db;
using System.Data;
using brinoria.interficies;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.docventatpv;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Gestión de lotes
    /// </summary>


    public partial class Lote : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {


        /// <summary>
        /// Returns the result of DB.SQLExec, so false means the update failed, not that no row
        /// matched.
        /// </summary>
        public bool _Traspasar_Empresa(obveVanLinTPV toDocumentoLinea)
        {
            // Rewrites the key of the LTALBVE link in place, so the batch row points at the target
            // line instead of keeping a copy. The WHERE includes LOTE, so only this batch's link
            // on the source line moves; other batches on the same line stay.
            string siSql = " Update " + DB.SQLDatabase("LOTES", "LTALBVE") + " Set EMPRESA = " + DB.SQLString(toDocumentoLinea._Empresa) + ", NUMERO = "
                            + DB.SQLString(toDocumentoLinea._Numero) + ", LETRA = " + DB.SQLString(toDocumentoLinea._Letra) +
                            ", LINIA = " + DB.SQLString(toDocumentoLinea._LineaReal) + " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa) +
                            " AND NUMERO = " + DB.SQLString(_oDocLin._Numero) + " AND LETRA = " + DB.SQLString(_oDocLin._Letra) + " AND LINIA = " + DB.SQLString(_oDocLin._LineaReal) + " AND LOTE = " + DB.SQLString(_Lote);
            return (DB.SQLExec(siSql));
        }
        /// <summary>
        /// Obtener el total de unidades y de peso de las notas de pesaje.
        /// </summary>
        /// <param name="tcAsi">Fecha y hora de creación de las pesadas (yyyyMMddHHmmssfffffff).</param>
        /// <param name="tnUni">Total de unidades de las pesadas.</param>
        /// <param name="tnPeso">Total de peso de las pesadas.</param>
        /// <returns>Devuelve "true" si la operación finalizó correctamente.</returns>
        /// <fecha>09/06/2021</fecha>
        /// <version>3.50A</version>
        public bool _Consultar_Pesadas(string tcAsi, ref decimal tnUni, ref decimal tnPeso)
        {
            bool bActualizado;
            string siSql = "select sum(unidades) as uni,sum(peso) as peso from " + DB.SQLDatabase("LOTES", "PESADAS") + " where asi = " + DB.SQLString(tcAsi) + " ";
            DataTable oTabla = new DataTable();
            bActualizado = DB.SQLExec(siSql, ref oTabla);

            // The totals are only written when the query returned exactly one row; otherwise tnUni
            // and tnPeso keep the values the caller passed in.
            if (bActualizado == true && oTabla.Rows.Count == 1)
            {
                // SUM returns NULL when no weighing matches tcAsi, so an empty set gives 0 rather
                // than a conversion error.
                if (oTabla.Rows[0]["uni"] != System.DBNull.Value)
                {
                    tnUni = Convert.ToDecimal(oTabla.Rows[0]["uni"]);
                }
                else
                {
                    tnUni = 0;
                }

                if (oTabla.Rows[0]["peso"] != System.DBNull.Value)
                {
                    tnPeso = Convert.ToDecimal(oTabla.Rows[0]["peso"]);
                }
                else
                {
                    tnPeso = 0;
                }
            }

            return bActualizado;
        }


        /// <summary>
        /// Cargar una lista con notas de pesaje.
        /// </summary>
        /// <param name="tcAsi">Fecha y hora de creación de las pesadas (yyyyMMddHHmmssfffffff).</param>
        /// <param name="tlCajas">Indica si se cargarán por cajas o por unidades.</param>
        /// <param name="tliLotePesadas">Lista sobre la que se guardará el resultado de la lectura en base de datos.</param>
        /// <returns>Devuelve "true" si la operación finalizó correctamente.</returns>
        /// <fecha>09/06/2021</fecha>
        /// <version>3.50A</version>
        public bool _Cargar_Pesadas(string tcAsi, bool tlCajas, ref BindingList<LotePesadas> tliLotePesadas)
        {
            bool bActualizado = false;
            string siSql = "select unidades, bruto, tara1, tara2, peso, cajas, linia from " + DB.SQLDatabase("LOTES", "PESADAS") + " where asi = " + DB.SQLString(tcAsi) + " ";
            DataTable oTabla = new DataTable();
            bActualizado = DB.SQLExec(siSql, ref oTabla);

            // Rows are appended to the caller's list without clearing it first, so calling twice
            // with the same tcAsi duplicates the entries.
            foreach (DataRow oRow in oTabla.Rows)
            {
                // Each new entry is filled through the last index, which is the item just added.
                // The peso column is read but not copied here.
                tliLotePesadas.Add(new LotePesadas(tcAsi, tlCajas));
                tliLotePesadas[tliLotePesadas.Count - 1]._Linia = Convert.ToInt32(oRow["linia"]);
                tliLotePesadas[tliLotePesadas.Count - 1]._Unidades = Convert.ToDecimal(oRow["unidades"]);
                tliLotePesadas[tliLotePesadas.Count - 1]._PesoBruto = Convert.ToDecimal(oRow["bruto"]);
                tliLotePesadas[tliLotePesadas.Count - 1]._TaraPalet = Convert.ToDecimal(oRow["tara1"]);
                tliLotePesadas[tliLotePesadas.Count - 1]._TaraUnitario = Convert.ToDecimal(oRow["tara2"]);
                tliLotePesadas[tliLotePesadas.Count - 1]._Cajas = Convert.ToDecimal(oRow["cajas"]);
            }

            return bActualizado;
        }


        /// <summary>
        /// Borrar notas de pesaje.
        /// </summary>
        /// <param name="tcAsi">Fecha y hora de creación de las pesadas (yyyyMMddHHmmssfffffff).</param>
        /// <returns>Devuelve "true" si la operación finalizó correctamente.</returns>
        /// <fecha>14/04/2021</fecha>
        /// <version>3.50A</version>
        public bool _Borrar_Pesadas(string tcAsi)
        {
            // The filter starts with " AND " because both the lookup and the delete prefix it with
            // "1=1 ", so one fragment serves both statements.
            string siWhere = " AND ASI = " + DB.SQLString(tcAsi) + " ";

            // Datetime del documento original
            _dOldCreated = Convert.ToDateTime(DB.SQLValor("PESADAS", "1=1 " + siWhere + " AND '' ", "", "CREATED", "LOTES"));

            // Borramos pesadas
            siWhere = "DELETE FROM " + DB.SQLDatabase("LOTES", "PESADAS") + " WHERE 1=1 " + siWhere;
            // The result of the delete is not checked; the method returns true even when no rows
            // match or the statement fails.
            DB.SQLExec(siWhere);

            return true;
        }
    }
}
