/*
 * Supplies a report listing with no signature, the fixed report file name
 * listadopersonalizablebase.report, and a data table with no columns or rows, so a report built on
 * it starts without data.
 */
using System.Data;

namespace brinoria.listados.Clases
{
    public class ListadoPersonalizableBase : Listados
    {
        #region Propiedades
        public override string Firma
        {
            get
            {
                return string.Empty;
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "listadopersonalizablebase.report";
            }
        }
        #endregion
        #region Metodos
        public override DataTable _DataTable()
        {
            DataTable data = new DataTable();
            
            return data;
        }

        #endregion
    }
}
