/*
 * Stops tickets that carry loyalty-point accumulation from being selected for conversion to
 * invoices. _BindForm must run first: it finds the results grid, subscribes to its cell changes,
 * and prepares a view over CAB_AV filtered by the current year and company. Each time a row's SEL
 * cell becomes true, the handler sets the view's NUMERO and LETRA filters from that row and
 * requeries. If the ticket header has a non-blank TARJETAFID, it warns the user and unticks the
 * row. If the grid is not found, nothing is subscribed and the view stays null.
 */
using System;
using brinoria.objetos;
using brinoria.formul;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;

namespace gardenix.fideliza.Negocio.Clases
{
    public class TraspasoTickets2Facturas
    {
        /// <summary>
        /// These values are read once, when the object is created, so later changes to year or
        /// company are not seen.
        /// </summary>
        private gardenix.fideliza.fideliza _oFideliza = FIDELIZA._Get_Objeto_Fideliza();
        string _cAny = EW_GLOBAL._GetVariable("wc_any").ToString();
        string _cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
        FormBase _oForm;
        ewgrid _ewgridResultados;
        brinoria.db._Vista V_CAB_AV;
        public void _BindForm(FormBase toForm)
        {
            _oForm = toForm;
            //Pasa de Ticket a Factura: no permitimos pasar si tiene acumulación de puntos.
            Control oControlresultados = toForm._FindControl("ewgridResultados");
            if (oControlresultados != null)
            {
                _ewgridResultados = (ewgrid)oControlresultados;
                _ewgridResultados.CellValueChanged += new DataGridViewCellEventHandler(_ewgridResultados_CellValueChanged);
                // The view is created once and reused. NUMERO and LETRA start empty and are
                // overwritten before every requery.
                V_CAB_AV = new brinoria.db._Vista(_oFideliza._AliasDB, "CAB_AV");
                V_CAB_AV._Filter.Add("EJERCICIO", _cAny);
                V_CAB_AV._Filter.Add("EMPRESA", _cEmpresa);
                V_CAB_AV._Filter.Add("NUMERO", "");
                V_CAB_AV._Filter.Add("LETRA", "");
            }
        }

        void _ewgridResultados_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // This guard covers a handler call made while the view has not been set up.
            if (V_CAB_AV == null)
                return;

            // Only a SEL cell turning true triggers the check. Resetting it to false further down
            // raises the event again, but fails this test, so it does not loop.
            if (_ewgridResultados.Columns[e.ColumnIndex].Name == "SEL" && Convert.ToBoolean(_ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value) == true)
            {
                V_CAB_AV._Filter["NUMERO"] = _ewgridResultados.Rows[e.RowIndex].Cells["NUMERO"].Value.ToString();
                V_CAB_AV._Filter["LETRA"] = _ewgridResultados.Rows[e.RowIndex].Cells["LETRA"].Value.ToString();
                V_CAB_AV._Requery();
                if (V_CAB_AV._Reccount > 0)
                {
                    V_CAB_AV._GoTop();
                    // The first matching header decides the outcome; any non-blank TARJETAFID
                    // counts as accumulated points.
                    if (!string.IsNullOrWhiteSpace(V_CAB_AV._Value("TARJETAFID","")))
                    {
                        _oForm._MessageBox("No se permite convertir el ticket a factura debido a que se han acumulado puntos en el ticket."+Environment.NewLine+"Debe cancelar la acumulación de puntos del ticket seleccionado para poder realizar la conversión.", "Fidelización de clientes", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        _ewgridResultados.Rows[e.RowIndex].Cells["SEL"].Value = false;
                    }
                }
            }

        }
    }
}
