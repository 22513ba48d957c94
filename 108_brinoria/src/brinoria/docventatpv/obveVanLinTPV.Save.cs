/*
 * Saves a point-of-sale sales line. Read-only or invoiced documents are skipped. Otherwise the
 * base save runs, then the POS columns are written to the TPV D_ALBVEN table: inserted on the
 * first save and updated on later ones. When that row already existed, the gestion d_albven row
 * also gets points, seller, origin document and series data, and the article's last sale date is
 * refreshed if the document date is later. Each step runs only if the one before it returned true,
 * and the method returns the result of the last statement it executed.
 */
using System;
namespace brinoria.docventatpv
{
   public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin
   {
      public override bool _Save()
      {
         string SQL = string.Empty;
         bool llDevolver = false;

         // Read-only documents report success without writing anything.
         if (_oDocVentaRef._Solo_Lectura)
         { return true; }

         // Invoiced documents are also left untouched and report success.
         if (_DocumentoFacturado()) 
         { return true; }

         // The POS rows are written only when the base save succeeds; a false result is returned
         // as is.
         llDevolver = base._Save();

         if (llDevolver)
         { 
            if (!(llExisteTPV))
            {
               SQL = "Insert into " + brinoria.db.DB.SQLDatabase("TPV", "D_ALBVEN") + "(Usuario,Ejercicio,Empresa,Numero,Letra,linea,traspaso,reservado,entregado,invita,consumo) Values( " + brinoria.db.DB.SQLString(_lc_Usuario, 0) + ", " + brinoria.db.DB.SQLString(_lc_Any, 0) + ", " +
                          brinoria.db.DB.SQLString(_oDocVentaRef._Empresa, 0) + ", " + brinoria.db.DB.SQLString(_oDocVentaRef._Numero, 0) + ", " + brinoria.db.DB.SQLString(_oDocVentaRef._Letra, 0) + ", " + brinoria.db.DB.SQLString(_Linea, 0) + ", " + brinoria.db.DB.SQLString(_Traspaso, 0) + ", " + brinoria.db.DB.SQLString(_Reservado, 0) + ", " + brinoria.db.DB.SQLString(_Entregado, 0) + ", " + brinoria.db.DB.SQLString(_Invita, 0) + ", " + brinoria.db.DB.SQLString(_Consumo, 0) + ")";
               llDevolver = brinoria.db.DB.SQLExec(SQL);
               // The TPV row is marked as existing only when the insert succeeded, so the next
               // save takes the update branch instead of inserting again.
               llExisteTPV = llDevolver;
            }
            else
            {

               // For any type other than Update, the TPV row is left as it is and the following
               // steps still run.
               if (_eInsertUpdate == brinoria.enumerations.eTipoActualizacionDocumento.Update)
               {
                  SQL = "Update " + brinoria.db.DB.SQLDatabase("TPV", "D_ALBVEN") + " set usuario = " + brinoria.db.DB.SQLString(_lc_Usuario, 0) + ", traspaso = " + brinoria.db.DB.SQLString(_Traspaso, 0) + ", reservado = " + brinoria.db.DB.SQLString(_Reservado, 0) + ", entregado = " + brinoria.db.DB.SQLString(_Entregado, 0) + ", consumo = " + brinoria.db.DB.SQLString(_Consumo, 0) + ", invita = " + brinoria.db.DB.SQLString(_Invita, 0) + ", MODIFIED = " + brinoria.db.DB.SQLString(System.DateTime.Now, 0) + " where ejercicio=" + brinoria.db.DB.SQLString(_lc_Any, 0) + " and empresa=" + brinoria.db.DB.SQLString(_oDocVentaRef._Empresa, 0) + " and " + "numero=" + brinoria.db.DB.SQLString(_oDocVentaRef._Numero, 0) + " and " + "linea=" + brinoria.db.DB.SQLString(_Linea, 0) + " and " + "letra=" + brinoria.db.DB.SQLString(_oDocVentaRef._Letra, 0);
                  llDevolver = brinoria.db.DB.SQLExec(SQL);
               }

               else { llDevolver = true; }

               if (llDevolver)
               {
                  string llModSerie = string.Empty;

                  // With series enabled and a non-blank article, the gestion update also sets
                  // serie to "C-" plus the article code, so article "A12" gives "C-A12".
                  if (_lSeries)
                  { llModSerie = (!string.IsNullOrWhiteSpace(_Articulo) ? " , serie = " + brinoria.db.DB.SQLString("C-" + _Articulo, 0) + " " : ""); }

                  // When the type is Nothing, the gestion row is skipped, but the last sale date
                  // may still be refreshed.
                  if (_eInsertUpdate != brinoria.enumerations.eTipoActualizacionDocumento.Nothing)
                  {
                     SQL = "Update " + brinoria.db.DB.SQLDatabase("gestion", "d_albven") + " set puntos = " + brinoria.db.DB.SQLString(_Puntos, 0) + ",  vendedor = " + brinoria.db.DB.SQLString(_Vendedor, 0) + ",  tipo = " + brinoria.db.DB.SQLString(_Tipo, 0) + ",  fecha = " + brinoria.db.DB.SQLString(_oDocVentaRef._Cabecera._Fecha, 0) + ",  " + "ejealbori = " + brinoria.db.DB.SQLString(_EjeAlbOri, 0) + ",  letalbori = " + brinoria.db.DB.SQLString(_LetAlbOri, 0) + ",  " + "numalbori = " + brinoria.db.DB.SQLString(_NumAlbOri, 0) + ",  " + "proveedor = " + brinoria.db.DB.SQLString(_Proveedor, 0) + ",  " + "ventaser = " + brinoria.db.DB.SQLString(_UsaSeries, 0) + ",  " + "facturable = " + brinoria.db.DB.SQLString(_LineaFacturable, 0) + ",  " + "MODIFIED = " + brinoria.db.DB.SQLString(System.DateTime.Now, 0) + " " + llModSerie + "where empresa=" + brinoria.db.DB.SQLString(_oDocVentaRef._Empresa, 0) + " and " + "numero=" + brinoria.db.DB.SQLString(_oDocVentaRef._Numero, 0) + " and " + "linia=" + brinoria.db.DB.SQLString(_Linea, 0) + " and " + "letra=" + brinoria.db.DB.SQLString(_oDocVentaRef._Letra, 0);
                     llDevolver = brinoria.db.DB.SQLExec(SQL);
                  }

                  // The article's last sale date is refreshed only if it has none or it is earlier
                  // than the document date; this call does not change the returned value.
                  if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo) && (!_oArticulo._FechaUltimaVenta.HasValue || _oArticulo._FechaUltimaVenta < _oDocVentaRef._Cabecera._Fecha))
                  {
                     _oArticulo._Actualizar_Ultima_Fecha_Venta();
                  }

               }

            }
         }
         return llDevolver;
      }
   }
}
