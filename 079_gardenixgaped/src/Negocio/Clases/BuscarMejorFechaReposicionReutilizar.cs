/*
 * Builds the supplier query used when reusing existing purchase-order lines: pending lines for the
 * same article, size and colour, quantity sign and obra, with enough units left, for the same
 * client or no client, not yet related to any purchase, and delivering by the sales order's date.
 * The base class then keeps the suppliers with the earliest ENTREGA.
 */
using static brinoria.docsven.Docsven;
using brinoria.docsven;
using System;
using brinoria.db;

namespace gardenix.gaped.Negocio.Clases
{
   public class BuscarMejorFechaReposicionReutilizar : BuscarMejorFechaReposicionBase
   {
      protected override string _GetSql()
      {
         string 
          sArticulo = base._LineaDocumento._Articulo, //Codigo de articulo
          sTalla=base._LineaDocumento._Talla, //Talla del articulo
          sColor = base._LineaDocumento._Color, // Color del articulo

          sObraCab, // Obra en la cabecera del documento
           
          sClienteCab // Cliente en la cabecera del documento
             ;
         DateTime? dFEntregaMinima; // fecha de entrega mínima


         obveVanLinPED loLineaComanda = (obveVanLinPED)base._LineaDocumento;
         obveVanPED loPedido = loLineaComanda == null ? null : loLineaComanda.DocVenta as obveVanPED;

         sObraCab=loPedido._Cabecera._Obra;
         dFEntregaMinima= loPedido._Cabecera._Entrega == null ? loPedido._Cabecera._Fecha : loPedido._Cabecera._Entrega;
         sClienteCab = loPedido._Cabecera._Cliente;

         string sSql = string.Empty;
         sSql = string.Format("SELECT ca.OBRA, lc.CLIENTE, re.PROVEEDOR, ca.ENTREGA FROM {0} re ", DB.SQLDatabase("GESTION", "REFERPRO"));
         // Joins pending order lines to referencias on supplier, article, size and colour.
         sSql += string.Format(" INNER JOIN {0} lc ON lc.PROVEEDOR = re.PROVEEDOR AND lc.ARTICULO = re.ARTICULO AND lc.TALLA = re.TALLA AND lc.COLOR = re.COLOR ", DB.SQLDatabase("GESTION", "D_PEDICO"));
         // The left join keeps lines that have no D_PEDICOES record; those count as unrelated in
         // the RELACION test below.
         sSql += string.Format(" LEFT JOIN {0} co ON co.EMPRESA = lc.EMPRESA AND co.ARTICULO = lc.ARTICULO AND lc.NUMERO = co.NUMERO AND lc.LINIA = co.LINIA ",DB.SQLDatabase("GAPED","D_PEDICOES"));
         sSql += string.Format(" INNER JOIN {0} ca ON lc.NUMERO = ca.NUMERO AND lc.PROVEEDOR = ca.PROVEEDOR AND lc.EMPRESA = ca.EMPRESA ", DB.SQLDatabase("GESTION", "C_PEDICO"));
         //se comprueban los sin imprimir , sin traspasar y sin cancelar
         sSql += string.Format(" WHERE ca.TRASPASADO = 0 AND ca.IMPRESO = 0 AND ca.CANCELADO = 0 AND ABS(lc.UNIDADES) > ABS(lc.SERVIDAS) ");
         //condiciones del articulo
         sSql += string.Format(" AND re.ARTICULO = {0} ", DB.SQLString(sArticulo.Trim()));
         // The sign of the order line must match the document line, and the pending amount must
         // cover it. Example: for 4 units, a line of 10 with 7 served leaves 3 and is excluded;
         // for -2, only negative lines qualify.
         sSql += string.Format(" AND (({0} > 0 AND lc.UNIDADES > 0) OR ({0} < 0 AND lc.UNIDADES < 0))  AND (ABS(lc.UNIDADES) - ABS(lc.SERVIDAS)) >= ABS({0})", DB.SQLString(base._LineaDocumento._Unidades));
        
         // Colour and size are compared trimmed on both sides.
         sSql += string.Format(" AND LTRIM(RTRIM(re.COLOR)) = {0} ", DB.SQLString(sColor.Trim()));
         sSql += string.Format(" AND LTRIM(RTRIM(re.TALLA)) = {0} ", DB.SQLString(sTalla.Trim()));
         sSql += string.Format(" AND ca.EMPRESA = {0} ", DB.SQLString(base._LineaDocumento._Empresa));
         sSql += string.Format(" AND ca.ALMACEN = {0} ", DB.SQLString(loPedido._Cabecera._Almacen));
         sSql += string.Format(" AND ca.ENTREGA <= {0} ", DB.SQLString(dFEntregaMinima));
         //Se comprueba que la obra sea la misma
         sSql += " AND ca.OBRA = " + brinoria.db.DB.SQLString(sObraCab.Trim()) + " ";
         //Se comprueba el cliente : igual o en blanco
         sSql += string.Format(" AND ( lc.CLIENTE = {0} OR lc.CLIENTE = '') ",DB.SQLString(sClienteCab.Trim()));
         //Que no esté relacionada con ningún compra
         sSql += " AND (co.RELACION is null OR LTRIM(co.RELACION) = '' ) ";


        // The base method re-sorts by ENTREGA and takes the earliest date group, so this ORDER BY
        // only affects row order within ties.
        sSql += " GROUP BY ca.OBRA, lc.CLIENTE, re.PROVEEDOR, ca.ENTREGA ORDER BY ca.OBRA DESC, lc.CLIENTE DESC, ca.ENTREGA ASC  ";
         return sSql;

      }


      public BuscarMejorFechaReposicionReutilizar(brinoria.interficies.IDocumentLinea toLineaDocumento)
        : base(toLineaDocumento) { }
   }
}
