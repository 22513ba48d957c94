/*
 * Marks a source document header as fully transferred once none of its detail lines remain
 * pending. It counts the pending lines with a join query, then writes the result back to the
 * header's traspasado flag together with a fresh modified timestamp.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin: Docsven.IDocVentaLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            /// <summary>
            /// Returns false if the count query fails; otherwise returns whether the header update
            /// succeeded.
            /// </summary>
            private bool _Gestion_Servidas_UpdateDocumento(string tcTablaCabecera, string tcTablaDetalle)
            {
                DataTable loDt = new DataTable();
                bool llOk = false;
                // Lines of d_albcom are keyed by provider rather than series letter, and a line
                // counts as pending while its albven field is empty.
                if (tcTablaDetalle == "d_albcom")
                {
                    // The document number is taken as the first 10 characters of _Doc_Num, so a
                    // shorter _Doc_Num makes Substring throw.
                    llOk = brinoria.db.DB.SQLExec("SELECT COUNT(articulo) as total From " + brinoria.db.DB.SQLDatabase("gestion", tcTablaCabecera) + " c  Inner Join " + brinoria.db.DB.SQLDatabase("gestion", tcTablaDetalle) + " d On d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor Where c.empresa = " + brinoria.db.DB.SQLString(_Empresa) + " and   c.numero = " + brinoria.db.DB.SQLString(_Doc_Num.Substring(0, 10)) + " and c.proveedor = " + brinoria.db.DB.SQLString(_Proveedor) + " and d.albven =''", ref loDt);
                    if (llOk && loDt.Rows.Count > 0)
                    {
                        // A total of 0 means no line is pending, so traspasado becomes true; a
                        // total of 3 sets it to false.
                        bool llPendientes = (Convert.ToInt16(loDt.Rows[0]["total"]) == 0);
                        llOk = brinoria.db.DB.SQLExec((string)("Update " + brinoria.db.DB.SQLDatabase("gestion", tcTablaCabecera) + " set traspasado = " +
                            brinoria.db.DB.SQLString(llPendientes) + ", modified = " + brinoria.db.DB.SQLString(DateTime.Now) + " where empresa=" + brinoria.db.DB.SQLString(_oDocVentaRef._Empresa) + " and " + "numero=" + brinoria.db.DB.SQLString(_Doc_Num.Substring(0, 10)) + " and " + "proveedor = " + brinoria.db.DB.SQLString(_Proveedor)));
                    }
                }
                else
                {
                    // Characters 10 and 11 of _Doc_Num give the letra, so _Doc_Num needs at least
                    // 12 characters; a line is pending while its unidades differ from its
                    // servidas.
                    llOk = brinoria.db.DB.SQLExec("SELECT COUNT(articulo) as total From " + brinoria.db.DB.SQLDatabase("gestion", tcTablaCabecera) + " c  Inner Join " + brinoria.db.DB.SQLDatabase("gestion", tcTablaDetalle) + " d On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra Where c.empresa = " + brinoria.db.DB.SQLString(_Empresa) + " and   c.numero = " + brinoria.db.DB.SQLString(_Doc_Num.Substring(0, 10)) + " and c.letra = " + brinoria.db.DB.SQLString(_Doc_Num.Substring(10, 2)) + " and d.unidades != d.servidas", ref loDt);
                    if (llOk && loDt.Rows.Count > 0)
                    {
                        bool llPendientes = (Convert.ToInt16(loDt.Rows[0]["total"]) == 0);
                        // Only for c_presuv is aceptado also set, with the same value as
                        // traspasado.
                        llOk = brinoria.db.DB.SQLExec((string)("Update " + brinoria.db.DB.SQLDatabase("gestion", tcTablaCabecera) + " set traspasado = " +
                            brinoria.db.DB.SQLString(llPendientes) + ", modified = " + brinoria.db.DB.SQLString(DateTime.Now) + " " + (tcTablaCabecera == "c_presuv" ? (", aceptado=" + brinoria.db.DB.SQLString(llPendientes) + " ") : (" ")) + "where empresa=" + brinoria.db.DB.SQLString(_oDocVentaRef._Empresa) + " and " + "numero=" + brinoria.db.DB.SQLString(_Doc_Num.Substring(0, 10)) + " and " + "letra=" + brinoria.db.DB.SQLString(_Doc_Num.Substring(10, 2))));
                    }
                }
                // The table is released on every path, including after a failed query.
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref loDt);
                return llOk;
            }
        }
    }
}
