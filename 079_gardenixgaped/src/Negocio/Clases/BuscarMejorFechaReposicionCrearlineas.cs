/*
 * Builds the supplier query used when creating new lines: suppliers with referencias that have
 * open supplier orders for the same company, warehouse and obra, delivering no later than the
 * sales order's delivery date.
 */
using static brinoria.docsven.Docsven;
using brinoria.docsven;
using System;
using brinoria.db;

namespace gardenix.gaped.Negocio.Clases
{
   public class BuscarMejorFechaReposicionCrearlineas : BuscarMejorFechaReposicionBase
   {
      protected override string _GetSql()
      {
         string sObraCab; // Obra en la cabecera del documento
         DateTime? dFEntregaMinima; // fecha de entrega mínima


         // The hard cast requires the document line to be a sales-order line; its DocVenta
         // supplies the header fields.
         obveVanLinPED loLineaComanda = (obveVanLinPED)base._LineaDocumento;
         obveVanPED loPedido = loLineaComanda == null ? null : loLineaComanda.DocVenta as obveVanPED;

         sObraCab = loPedido._Cabecera._Obra;
         // The order's Entrega is the date limit, falling back to the order's Fecha when Entrega
         // is null.
         dFEntregaMinima = loPedido._Cabecera._Entrega == null ? loPedido._Cabecera._Fecha : loPedido._Cabecera._Entrega;

         string sSql = string.Empty;
         sSql = string.Format("SELECT re.PROVEEDOR, ca.ENTREGA FROM {0} re ", DB.SQLDatabase("GESTION", "REFERPRO"));
      
         // Joins REFERPRO to supplier order headers by supplier alone, with no filter on article,
         // size or colour.
         sSql += string.Format(" INNER JOIN {0} ca ON re.PROVEEDOR = ca.PROVEEDOR ", DB.SQLDatabase("GESTION", "C_PEDICO"));
         //se comprueban los sin imprimir , sin traspasar y sin cancelar
         sSql += string.Format(" WHERE ca.TRASPASADO = 0 AND ca.IMPRESO = 0 AND ca.CANCELADO = 0  ");
        
         sSql += string.Format(" AND ca.EMPRESA = {0} ", DB.SQLString(loPedido._Empresa));
         sSql += string.Format(" AND ca.ALMACEN = {0} ", DB.SQLString(loPedido._Cabecera._Almacen));
         sSql += string.Format(" AND ca.ENTREGA <= {0} ", DB.SQLString(dFEntregaMinima));
         //Se comprueba que la obra sea la misma
         sSql += " AND ca.OBRA = " + brinoria.db.DB.SQLString(sObraCab.Trim()) + " ";
        // One row per supplier and delivery date, earliest first, which the base method groups by
        // ENTREGA.
        sSql += " GROUP BY re.PROVEEDOR, ca.ENTREGA ORDER BY ca.ENTREGA asc  ";
         return sSql;

      }


      public BuscarMejorFechaReposicionCrearlineas(brinoria.interficies.IDocumentLinea toLineaDocumento)
        : base(toLineaDocumento) { }
   }
}
