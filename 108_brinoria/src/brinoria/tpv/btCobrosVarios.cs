/*
 * Opens the till's miscellaneous collections: each click builds a new CobrosVarios from the global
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
    public class btCobrosVarios : ewbutton, IObjetoDocumento
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private Clases.CobrosVarios loCobrosVarios = new Clases.CobrosVarios();

        public btCobrosVarios() : base()
		{
            base.Text = "Cobros varios de caja";
			base.Image = Resources.some_receipts;

            this.Click += new System.EventHandler(btCobrosVarios_Click);
        }

        public void btCobrosVarios_Click(object sender, EventArgs e)
        {
            int tnOpcion = 1;


            // wc_cajatpv and wc_operariotpv must be set, because ToString() throws on null; year
            // and company go through Convert.ToString, which turns null into an empty string.
            Clases.CobrosVarios loCobrosVarios_ = new Clases.CobrosVarios()
            {
                _Caja = EW_GLOBAL._GetVariable("wc_cajatpv").ToString().Trim(),
                _Fecha = DateTime.Today,
                _Operario = EW_GLOBAL._GetVariable("wc_operariotpv").ToString().Trim(),
                _Ejercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")),
                _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))
            };

            loCobrosVarios_._Load();

            if (tnOpcion != 0)
            {
                loCobrosVarios_._Show();
            }
        }
    }
}
