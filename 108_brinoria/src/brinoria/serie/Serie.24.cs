using System.Windows.Forms;
//para usar ficheros
using brinoria.interficies;
using System.Xml.Schema;
//para usar Lotes
using HPGENLib;
using brinoria.tipos;
using brinoria.databasemanager;
using brinoria.clases;
using System.Data.OleDb;
using System.Data.Common;
using brinoria.msgBox;
using brinoria.xmlUtilidades;
using brinoria.reports.Serie;
using brinoria.reports.Serie.SerieR;
using brinoria.reports.Serie.SerieRSR;
using brinoria.SerieCl;
using brinoria.reports.Serie.SerieRR.PEDIDOS;
using SAGE.BusinessLogic;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.Hosting;
using brinoria.serie.validadores;
using brinoria.serie.acciones;
using brinoria.serie.Validacion_emisorB2B;
using brinoria.serie.objetos_api;
using System.Linq.Expressions;
using log4net.Repository.Hierarchy;
using brinoria.forms;
using brinoria.reports.sage50.Recibos.Formularios;
using brinoria.reports.sage50.Recibos;
using log4net;


using static brinoria.db.DB;
using static brinoria.reports.Serie.SerieRSR.InterfazLibreria;
using brinoria.serie.datos_etiquetas_full;
using brinoria.serie.objetos_etiquetas_full;
using System.Web.Script.Serialization;
using brinoria.serie.objetos_etiquetas_reduc;

namespace brinoria.serie
{
    public partial class Serie : brinoria.ewbase.ewMante, IArticulosExtendidos, IOperacionesExtendidas
    {
        #region Obtener datos precio
        /// <summary>
        /// Builds a parenthesised scalar subquery, not a value, so the number is worked out by the
        /// database when the enclosing statement runs. The caller must embed it where a single
        /// value is expected.
        /// </summary>
        private string ObtenerQuery_Numero_Traspser()
        {
            // With no rows for this company, delivery note and line, MAX is NULL and COALESCE
            // gives 1; otherwise max plus one, e.g. 7 becomes 8. STR pads it right-aligned to five
            // characters, "    8".
            return "(SELECT STR(COALESCE(MAX(TRASPSERNUM.NUMERO) + 1,1),5) AS NUMERO " + "FROM " + brinoria.db.DB.SQLDatabase("GESTION", "TRASPSER") + " TRASPSERNUM " + "WHERE TRASPSERNUM.EMPRESA = "
                + brinoria.db.DB.SQLString(_oDocLin._Empresa) + " AND TRASPSERNUM.ALBARAN  = " + brinoria.db.DB.SQLString(_oDocLin._Numero) + " AND TRASPSERNUM.LINEA   = " + brinoria.db.DB.SQLString(_oDocLin._LineaReal) + ") ";
        }
        #endregion
    }
}
