/*
 * Builds the SQL batch that credits a sale deposit for the current document line, and runs the
 * batch that cancels that credit. The build concatenates query fragments for purchases, series
 * history and deposit records into one string.
 */
#define _5270
#define _5280
#define _5294
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.images;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;
using brinoria.serie;

namespace brinoria.serie
{
    public partial class Serie : ewMante
		, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// A non-null toLinea replaces the stored _oDocLin, so later calls on this instance use it
        /// too. The result is empty when TengoLineaySerie fails.
        /// </summary>
        internal string ObtenerQuery_Abono_Deposito_Venta(IDocumentLinea toLinea = null)
        {
            var lstrSQL = "";
            if (toLinea != null)
                _oDocLin = toLinea;
            if (TengoLineaySerie())
            {
                // Fragments are appended in this order: purchase, history, deposit insert, then
                // transfer marking.
                lstrSQL += ObtenerQueryCompras(brinoria.serie.eOperacionesCompras.DEPOVEN_Abonar);
                lstrSQL += ObtenerQueryHisserie(brinoria.serie.eOperacionesHisserie.DEPOVEN_Abonar, 0);
                lstrSQL += ObtenerQueryDepser(brinoria.serie.eOperacionesDepser.Insertar);
                lstrSQL += ObtenerQueryDepser(brinoria.serie.eOperacionesDepser.Marcar_Traspaso);
                // A second transfer marking is added only when the line's runtime type has _Doc
                // and it equals 2.
                if(_oDocLin.GetType().GetProperty("_Doc") != null)//dynamic nos facilita el acceso a algunas propiedades, como _Doc de esta interface
                    if(_oDocLin._Doc == 2)
                    {
                        // Keys are property names, with values taken from the line's company,
                        // document number and line.
                        Dictionary<string,string> Propiedades = new Dictionary<string, string>();
                        Propiedades.Add("_Empresa",_oDocLin._Empresa);
                        Propiedades.Add("_Numero",_oDocLin._Doc_Num);
                        Propiedades.Add("_LineaReal",_oDocLin._Doc_Lin.ToString());
                        lstrSQL += ObtenerQueryDepser(brinoria.serie.eOperacionesDepser.Marcar_Traspaso,Propiedades);
                    }
            }
            return lstrSQL;
        }
        public bool _Cancelar_Abono_Deposito_Venta(IDocumentLinea toLinea = null)
        {
            // Returns whatever DB.SQLExec reports for the cancel batch built from toLinea.
            return DB.SQLExec(ObtenerQuery_Cancelar_Abono_Deposito_Venta(toLinea));
        }
    }
}
