/*
 * A button that, on click, opens a ConsultasBrowsers form as a dialog, taking its database, table,
 * title and code from _Parametres split on '|'.
 */
using System;
using brinoria.formul;
using brinoria.objetos;

namespace brinoria.botones
{
    public class btConsultasBrowsersDesdeFox : ewbutton
    {
        public string _Parametres
        {
            get => _cParametres;
            set => _cParametres = value;
        }

        private string _cParametres = "";

        public btConsultasBrowsersDesdeFox()
        {
            Click += btConsultasBrowsers_Click;
        }

        private void btConsultasBrowsers_Click(object sender, EventArgs e)
        {
            ConsultasBrowsers frmConsultasBrowsers = new ConsultasBrowsers();
            // At least four fields are needed, e.g. "BD|TABLA|Título|001"; fewer make the indexing
            // throw.
            string[] data = _Parametres.Split('|');
            frmConsultasBrowsers._DataBaseConsulta = data[0];
            frmConsultasBrowsers._TablaConsulta = data[1];
            frmConsultasBrowsers._TituloBrowser = data[2];
            frmConsultasBrowsers._Codigo = data[3];
            frmConsultasBrowsers._ForzarShowDialog = true;
            frmConsultasBrowsers._Show();
        }
    }
}
