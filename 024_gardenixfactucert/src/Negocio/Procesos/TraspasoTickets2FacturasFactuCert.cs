/*
 * Runs the tickets-to-invoices transfer with FACTUCERT._EjecutandoProceso set to true between the
 * process start and end hooks. It keeps only the rows whose letter FACTUCERT.SerieNoCertificada
 * reports as not certified.
 */
using System.Windows.Forms;
using brinoria;
using gardenix.factucert.Negocio.Procesos;
using gardenix.factucert.Negocio.Clases;
using System.Data;
using Microsoft.CSharp.RuntimeBinder;


namespace gardenix.factucert.Negocio.Procesos
{
    public class TraspasoTickets2FacturasFactuCert : brinoria.listados.Procesos.TraspasoTickets2Facturas
    {
        public TraspasoTickets2FacturasFactuCert()
        {
        }

        protected override void OnProcessStart()
        {
            base.OnExecuteStart();
            FACTUCERT._EjecutandoProceso = true;

        }
        protected override void OnProcessEnd()
        {
            base.OnExecuteEnd();
            FACTUCERT._EjecutandoProceso = false;
        }

        #region Métodos sobrecargados
        public override DataTable _DataTable()
        {
            DataTable _DataTable = base._DataTable();

            foreach (DataRow dr in _DataTable.Rows)
            {
                if (!FACTUCERT.SerieNoCertificada(dr["letra"].ToString()))
                {
                    dr.Delete();
                }
            }
            // Rows removed with Delete stay in Rows, marked as deleted, until AcceptChanges drops
            // them, so the returned table holds only the kept rows.
            _DataTable.AcceptChanges();
            return _DataTable;
        }
        #endregion
    }


}
