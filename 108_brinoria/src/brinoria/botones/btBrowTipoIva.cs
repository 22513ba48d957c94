/*
 * Sets up the VAT type browser on the TIPO_IVA table and loads its rows at once into a custom
 * DataTable. The wl_recc and wl_prorrata_aplicar flags each add the same extra account columns to
 * the field list, the titles and the query.
 */
using System;
using brinoria.@global;

namespace brinoria.botones
{
    public partial class btBrowTipoIva : btBrowser
    {
        protected internal override void _PopulateBrowser()
        {
            Boolean vlRecEq = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
            Boolean wlProrrataAplica = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            _Campo_Predet = "CODIGO";
            _Campos = "codigo,nombre,TIPO_IMP_STR,iva,recarg, CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP " + (vlRecEq ? ", PENDEDSOP, PENDEVREP, RECSOPCDEV, RECREPCDEV " : "") + (wlProrrataAplica ? ", PRTIVSOPND, PRTIVSNDPD" : "");
            _Clave = "CODIGO";
            _Condicion = "";
            _DataBase = "GESTION";
            _Tabla = "TIPO_IVA";
            _Titulo = "Listado de tipos de IVA";
            // Titles are matched to fields by position, so any column added to _Campos needs a
            // title in the same place here.
            _Titulos_Campos = "Código,Nombre,Tipo,Iva,Recargo, IVA sopor., IVA reper., Recargo sopor., Recargo reper. " + (vlRecEq ? ", IVA Sopor. pdte. dev., IVA Reper. pdte. dev., Recargo sopor. pdte. dev., Recargo reper. pdte. dev. " : "") + (wlProrrataAplica ? ", IVA sopor. no deduc., IVA sopor. no deduc. pdte. dev. " : "");
            NombreMantenimiento = "TIPO_IVA";

            // The query returns TIPO_IMP_STR and a RECARG column, so every field has a
            // column in the custom table. Tax types other than 0, 1 and 2 show an empty tax name.
            string ConsultaSql = "SELECT CODIGO, NOMBRE,  CASE WHEN TIPO=0 THEN 'IVA' WHEN TIPO=1 THEN 'IGIC' WHEN TIPO=2 THEN 'IPSI' ELSE '' END AS TIPO_IMP_STR, IVA, RECARG, CTA_IV_SOP, CTA_IV_REP, CTA_RE_SOP, CTA_RE_REP " + (vlRecEq ? ", PENDEDSOP, PENDEVREP, RECSOPCDEV, RECREPCDEV " : "") + (wlProrrataAplica ? ", PRTIVSOPND, PRTIVSNDPD" : "") + " FROM " + brinoria.db.DB.SQLDatabase(_DataBase, _Tabla) + " ";
 
            System.Data.DataTable tabla = new System.Data.DataTable();
            // The query runs each time the browser is populated, and its table name is built from
            // _DataBase and _Tabla, so those must be assigned before it is built.
            brinoria.db.DB.SQLExec(ConsultaSql, ref tabla);

            // Se asigna a DatatablePersonalizado para que se muestre
            _DatatablePersonalizado = tabla;

            _Codigo = "";

        }
    }
}
