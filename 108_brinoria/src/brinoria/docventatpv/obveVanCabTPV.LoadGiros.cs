/*
 * Loads payment installment rows for the referenced sales document, either by querying alb_fpag on
 * its empresa, numero and letra or from a table the caller passes in. It then rebuilds _blGiros
 * with each row's giro and _blGirosPrc with a numbered LineaGiro carrying giro and prcreparto.
 */
#region Importaciones y Declaraciones
using Newtonsoft.Json.Linq;
using brinoria;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.tools;
using brinoria.tools;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

#endregion




namespace brinoria.docventatpv
{
    /// <summary>
    /// Representa una venta completa con sus detalles asociados.
    /// </summary>
    public partial class obveVanCabTPV : obveVanCab, brinoria.interficies.IMarcaFacturable
    {
        #region Variables Protegidas y Públicas
        #endregion
        #region Métodos de Carga de Datos


        protected internal void _Load_Giros(DataTable tdGiros = null)
        {
            DataTable tdtExec = new DataTable();
            // Starts true so that a caller-supplied table is processed without running a query.
            bool blnCargado = true;

            if (tdGiros == null)
            {
                blnCargado = DB.SQLExec("select * from " + DB.SQLDatabase("gestion", "alb_fpag") + " where empresa=" + DB.SQLString(_oDocVentaRef._Empresa) + " " +
                                                                       "and numero=" + DB.SQLString(_oDocVentaRef._Numero) + " " +
                                                                       "and letra=" + DB.SQLString(_oDocVentaRef._Letra), ref tdtExec);
            }
            else if (tdGiros != null)
            {
                // The method now refers to the caller's table, so the disposal call at the end
                // receives that same table.
                tdtExec = tdGiros;
            }

            // If the query fails, both lists keep their previous contents.
            if (blnCargado)
            {
                
                _blGiros.Clear();
                _blGirosPrc.Clear();
                int recuento = 0;
                foreach (DataRow tdrRow in tdtExec.Rows)
                {
                    // This gives 1-based numbering in row order: three rows get _NumGiro 1, 2 and
                    // 3.
                    recuento = recuento + 1;
                    _blGiros.Add(Convert.ToInt32(tdrRow["giro"]));
                    _blGirosPrc.Add(new brinoria.ewbase.Clases.LineaGiro() { _NumGiro = recuento, _Giro = Convert.ToInt32(tdrRow["giro"]), _Porcentaje = Convert.ToDecimal(tdrRow["prcreparto"]) });
                }
            }

            // Liberar el DataTable
            FUNCTIONS._DisposeDatatable(ref tdtExec);
        }

        #endregion
    }
}
