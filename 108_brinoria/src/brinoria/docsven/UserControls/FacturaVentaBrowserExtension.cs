/*
 * Shows, in a sales-invoice browser, how much of the selected invoice is still pending and its
 * latest due date. The constructor sets up the currency used to format amounts, clears the two
 * value labels and registers the columns the row handler reads. Each time _CurrentCellChanged runs
 * with a row, it queries PREVI_CL for that company, invoice and period and writes the summed
 * amount and the latest due date into the labels. With no current row, it blanks them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.objetos;
using brinoria.formul.UserControls;
using brinoria.@global;
using brinoria.ewbase;

namespace brinoria.docsven.UserControls
{
    public partial class FacturaVentaBrowserExtension : BrowserPropiedadesExtendidas
    {
        private DataRow previousRow;
        private DataTable datosfactura;
        private Divisa divisa;
        public FacturaVentaBrowserExtension()
        {
            // The currency is built only when _EsEjecutable is true; otherwise divisa stays null.
            if (EW_GLOBAL._EsEjecutable)
            {
                divisa = new Divisa(EW_GLOBAL._GetVariable("wc_moneda").ToString());
            }
            InitializeComponent();

            // Clears the designer's placeholder texts, such as "PendienteCobro", so the labels
            // start empty.
            VaciarControles();

            // _CurrentCellChanged reads these three columns from _CurrentRow.
            _RequiredFields.Add("cliente");
            _RequiredFields.Add("documento");
            _RequiredFields.Add("fecha_fac");
        }

        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (_CurrentRow != null)
                {
                    if (previousRow == null || previousRow != _CurrentRow)
                    {
                        decimal importe = 0;
                        DateTime vencimiento = DateTime.Today;
                        string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        string mascara = divisa._MascaraImporte._Mascara_Net;
                        string factura = _CurrentRow["documento"].ToString();
                        string cliente = _CurrentRow["cliente"].ToString();
                        // Stays null when fecha_fac is DBNull and is passed to _PeriodoPrevision
                        // as null.
                        DateTime? fecha_fac = null;
                        
                        if (_CurrentRow["fecha_fac"] != DBNull.Value)
                        {
                            fecha_fac = Convert.ToDateTime(_CurrentRow["fecha_fac"]);
                        }
                                                
                        // The GROUP BY columns are all fixed by the WHERE clause, so the query
                        // returns at most one row. The values go through DB.SQLString.
                        string consulta = "Select sum(importe) as importe, max(vencim) as vencim  From " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " WHERE periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(fecha_fac)) + " AND empresa = " + DB.SQLString(empresa) +" AND factura = " + DB.SQLString(factura)+ " AND impagado = 0 AND banco = ''  GROUP BY periodo,empresa,factura,impagado,banco ";            

                        // Clearing first means that if a later step throws, the labels stay blank.
                        VaciarControles();

                        datosfactura = new System.Data.DataTable();

                        // Covers a failed query as well as an empty result.
                        if (DB.SQLExec(consulta, ref datosfactura, 0, false) && datosfactura != null && datosfactura.Rows.Count > 0)
                        {
                            importe = Convert.ToDecimal(datosfactura.Rows[0]["importe"]);
                            vencimiento = Convert.ToDateTime(datosfactura.Rows[0]["vencim"]);

                            ewlabelPendienteCobro.Text = importe.ToString(mascara);
                            ewlabelUltimoVencimiento.Text = vencimiento.ToString(EW_GLOBAL._CustomFormatDate);
                        }
                        else
                        {
                            // Shows zero formatted with the currency mask, for example "0,00" if
                            // the mask gives two decimals.
                            ewlabelPendienteCobro.Text = (0).ToString(mascara);
                            ewlabelUltimoVencimiento.Text = "";
                        }
                    }
                }
                else
                {
                    VaciarControles();
                }
            }
            catch(Exception ex)
            {
                // Errors are logged and not rethrown, so the browser keeps working.
                DB.Registrar_Error(ex);
            }
        }

        private void VaciarControles()        
        {

            ewlabelPendienteCobro.Text = "";
            ewlabelUltimoVencimiento.Text = "";
        }

        private objetos.ewRecuadro ewRecuadroCobros;
        private objetos.ewlabel ewlabelUltimoVencimiento;
        private objetos.ewlabel ewlabelPendienteCobro;
        private objetos.ewlabel lblVencimiento;
        private objetos.ewlabel lblPendiente;
    }
}
