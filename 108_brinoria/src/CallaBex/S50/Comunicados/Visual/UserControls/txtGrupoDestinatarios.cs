/*
 * Code-and-name lookup for recipient groups in the gestion table c_grude. _Cargar_Propiedades sets
 * the key, length, maintenance screen and browser. It also builds a custom query that lists each
 * group with its name, recipient count and recipient-type label. After a maintenance click the
 * query runs again, so the browser shows current rows. The label beside the code is read straight
 * from c_grude's nombre column.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.txtbox.UserControls;
using CallaBex.S50.Comunicados.Negocio.Clases;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public class txtGrupoDestinatarios : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components = null;

        public txtGrupoDestinatarios()
        {
            _Mante_Click_After += txtGrupoDestinatarios__Mante_Click_After;
        }

        private void txtGrupoDestinatarios__Mante_Click_After()
        {
            // Skipped in design mode and when no custom query was built; the result feeds both the
            // control's table and the browser.
            if (_SQL_Personalizado != null && !string.IsNullOrWhiteSpace(_SQL_Personalizado) && !_Modo_Diseño)
            {
                DataTable loDatatable = new DataTable();
                DB.SQLExec(_SQL_Personalizado, ref loDatatable);

                _DataTable = loDatatable;
                _Browser_Datatable_Personalizado = loDatatable;
            }
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            // The code length follows the width of the codigo column in c_grude.
            int loLen = DB.SQLAnchuraCampo("gestion", "c_grude", "codigo");

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = loLen;
            _Expandir = false;

            _Database = "gestion";
            _Tabla = "c_grude";
            _Nombre = "nombre";
            _Mante = "GRUPODESTCOM";
            _Mensaje_No_Existe = "El código del grupo de destinatarios no existe";

            _Browser_Clave = "Codigo";
            _Browser_Database = "gestion";
            _Browser_Tabla = "c_grude";
            _Browser_Titulo = "Listado de grupos de destinatarios";

            string lcCampos = "";
            int lnContaCondiciones = 1;
            int lnTotalCondiciones = Enum.GetValues(typeof(TipoDestinatarios)).Length;
            string lcValorEnum = "";

            // Builds nested conditionals from the highest enum value down, each wrapping the
            // previous one, so the lowest value is tested first. With, say, values 1, 2 and 3 this
            // gives in effect IIF(tipo=1,d1,IIF(tipo=2,d2,IIF(tipo=3,d3,SPACE(30)))), where dN is
            // that value's description and SPACE(30) covers any other type.
            foreach (TipoDestinatarios lnEnumValue in ((IEnumerable<TipoDestinatarios>)Enum.GetValues(typeof(TipoDestinatarios))).Cast<TipoDestinatarios>().OrderByDescending(x => (int)x).ToList())
            {
                lcValorEnum = lnEnumValue._GetEnumDescription();

                if (lnContaCondiciones == 1)
                {
                    lcCampos = DB.SQLIif("c.tipo=" + Convert.ToString((int)lnEnumValue), "'" + lcValorEnum + "'", "SPACE(30)");
                }
                else
                {
                    lcCampos = DB.SQLIif("c.tipo=" + Convert.ToString((int)lnEnumValue), "'" + lcValorEnum + "'", lcCampos);
                }

                lnContaCondiciones++;
            }


            // One row per group code. When neither the d_grude nor the c_grudei join matched, both
            // maxima are null and the count is 0, not the 1 that count(*) would give for the
            // single unmatched row. _Browser_Condicion is read when this runs.
            _SQL_Personalizado = "select c.codigo , max(c.nombre) as nombre, "
                                    + DB.SQLIif("max(d.codigo)!='' or max(i.codigo)!=''", "count(*)", "0") + " as numdestinatarios, max("
                                    + lcCampos + ") as tipodestinatarios"
                                    + " from " + DB.SQLDatabase("gestion", "c_grude") + " c"
                                    + " left join " + DB.SQLDatabase("gestion", "d_grude") + " d on c.codigo = d.codigo"
                                    + " left join " + DB.SQLDatabase("gestion", "c_grudei") + " i on c.codigo = i.codigo"
                                    + (!string.IsNullOrWhiteSpace(_Browser_Condicion) ? " where " + _Browser_Condicion : " ")
                                    + " group by c.codigo";

            _TooltipBrowser = "Consultar grupos de destinatarios";
            _TooltipMante = "Mantenimiento de grupos de destinatarios";
            _Browser_Titulos_Campos = "Código, Nombre, Nº destinatarios, Tipo destinatarios";
        }

        public override bool _Refrescar_Descripcion_Datatable_Personalizado(out string tcTextoLabel)
        {
            // Looks up the name by _Codigo in GESTION and returns true whatever the lookup finds.
            tcTextoLabel = Convert.ToString(DB.SQLValor("c_grude", "codigo", _Codigo, "nombre", "GESTION"));
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    }
}
