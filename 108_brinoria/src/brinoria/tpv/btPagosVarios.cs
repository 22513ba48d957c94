/*
 * Opens the till's miscellaneous payments: each click builds a new PagosVarios from the global
 * till, operator, year and company with today's date, then loads it and shows it.
 */
using System;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.images.Properties;
using brinoria.@global;
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.tpv
{
    public class btPagosVarios : ewbutton, IObjetoDocumento
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private Clases.PagosVarios loPagosVarios = new Clases.PagosVarios();

        public btPagosVarios() : base()
		{
            base.Text = "Pagos varios de caja";
			base.Image = Resources.some_payments;

            this.Click += new System.EventHandler(btPagosVarios_Click);
        }

        public void btPagosVarios_Click(object sender, EventArgs e)
        {
            // wc_cajatpv and wc_operariotpv must be set, because ToString() throws on null; year
            // and company go through Convert.ToString, which turns null into an empty string.
            Clases.PagosVarios loPagosVarios_ = new Clases.PagosVarios()
            {
                _Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim(),
                _Fecha = DateTime.Today,
                _Operario = EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim(),
                _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")),
                _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
            };

            loPagosVarios_._Load();

            loPagosVarios_._Show();
        }
    }
}
