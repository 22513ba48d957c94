/*
 * Removes the lot records that a purchase document line left in the LTDEPCO table and brings the
 * related stock figures back in line. It first calls the deposit check, then reads the line's
 * LTDEPCO rows before changing them, because those rows feed the later clean-up. Lines carried
 * over from the previous exercise are moved back one period rather than deleted. For each row
 * read, lot costs and, when the wl_mcampos2 setting is on, the additional fields of lots left
 * without stock are removed, and stocks are refreshed. It returns false as soon as the select or
 * the main update/delete fails.
 */
using System;
using System.Data;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Classe Lote utilitzable en les compres amb aquesta classe heredida.
    /// </summary>
    public partial class LoteDocCompraDeposito : Lote, brinoria.interficies.IComprasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// Delete de la linea del document de compra
        /// </summary>
        /// <param name="toDocumentoLinea">La linia del document</param>
        /// <returns>Cert si correcte</returns>        
        public override bool _Delete_Linial(dynamic toDocumentoLinea)
        {
            // Filled by the select below before the rows are removed or moved, so the loop further
            // down still knows which article, warehouse, size, colour and lot each row had.
            System.Data.DataTable iotLineasTabla = new System.Data.DataTable();
            string iccQuery = string.Empty;
            // This setting controls two things below: whether LOTE is added to the select, and
            // whether lot additional fields are cleaned up. The loop reads the LOTE column only
            // when it is on.
            bool ilbPreciosMargen = System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_mcampos2"));

            // Runs before any LTDEPCO change; its result is not checked, so it cannot stop the
            // delete.
            this._Delete_Linial_Revisar_Depositos(toDocumentoLinea);      
     
            //Mira si existeix a LTDEPCO
            iccQuery = " SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR " + (ilbPreciosMargen ? ", LOTE" : "") + " FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") +
                       "   WHERE PERIODO = " + brinoria.db.DB.SQLString(_cPeriodo, 0, ' ', false) + "  AND EMPRESA = " + brinoria.db.DB.SQLString(toDocumentoLinea._Empresa, 0, ' ', false) + " " +
                       " AND NUMERO = " + brinoria.db.DB.SQLString(toDocumentoLinea._Numero, 0, ' ', false) + " AND PROVEEDOR = " + brinoria.db.DB.SQLString(toDocumentoLinea._Proveedor, 0, ' ', false) + " " +
                       " AND LINIA = " + brinoria.db.DB.SQLString(toDocumentoLinea._LineaReal, 0, ' ', false);
            // Failing here returns before anything in LTDEPCO has been touched.
            if (!brinoria.db.DB.SQLExec(iccQuery, ref iotLineasTabla))
            {
                return false;
            }

            // Both branches match rows with the same period, company, number, supplier and line
            // filter as the select, so they affect exactly the rows just read.
            if (this._Viene_Ejercicio_Anterior(toDocumentoLinea))
            {
                // The period is parsed as a whole number, so a value like "5" becomes 4; a
                // non-numeric period makes Convert.ToInt32 throw.
                int period = (Convert.ToInt32(this._cPeriodo) - 1);
                // Es tornen els registres al periode anterior
                iccQuery = " UPDATE " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") +
                           " SET PERIODO = " + brinoria.db.DB.SQLString(period, 0, ' ', false) +
                           " WHERE PERIODO = " + brinoria.db.DB.SQLString(this._cPeriodo, 0, ' ', false) + "  AND EMPRESA = " + brinoria.db.DB.SQLString(toDocumentoLinea._Empresa, 0, ' ', false) + " " +
                           " AND NUMERO = " + brinoria.db.DB.SQLString(toDocumentoLinea._Numero, 0, ' ', false) + " AND PROVEEDOR = " + brinoria.db.DB.SQLString(toDocumentoLinea._Proveedor, 0, ' ', false) + " " +
                           " AND LINIA = " + brinoria.db.DB.SQLString(toDocumentoLinea._LineaReal, 0, ' ', false);
            }
            else
            {
                // S'esborren les imputacions de lots
                iccQuery = " DELETE FROM " + brinoria.db.DB.SQLDatabase("LOTES", "LTDEPCO") +
                           "   WHERE PERIODO = " + brinoria.db.DB.SQLString(this._cPeriodo, 0, ' ', false) + "  AND EMPRESA = " + brinoria.db.DB.SQLString(toDocumentoLinea._Empresa, 0, ' ', false) + " " +
                           " AND NUMERO = " + brinoria.db.DB.SQLString(toDocumentoLinea._Numero, 0, ' ', false) + " AND PROVEEDOR = " + brinoria.db.DB.SQLString(toDocumentoLinea._Proveedor, 0, ' ', false) + " " +
                           " AND LINIA = " + brinoria.db.DB.SQLString(toDocumentoLinea._LineaReal, 0, ' ', false);
            }

            // Failing returns false with no cost, additional-field or stock clean-up done.
            if (!brinoria.db.DB.SQLExec(iccQuery))
            {
                return false;
            }

            // These hold the values of the last row processed and stay empty when the select found
            // no rows; the final comparison relies on that.
            string lcCodigo_Articulo = "";
            string lcCodigo_Almacen = "";
            string lcCodigoTalla = "";
            string lcCodigoColor = "";

            if (iotLineasTabla.Rows.Count > 0)
            {
                /* recorrem els registres borrats */
                foreach (DataRow iolLinea in iotLineasTabla.Rows)
                {
                    /* Comprobar si existe alogn lote que se haya borrado **/
                    lcCodigo_Articulo = iolLinea["ARTICULO"].ToString().Trim();
                    lcCodigo_Almacen = iolLinea["ALMACEN"].ToString().Trim();
                    lcCodigoTalla = iolLinea["TALLA"].ToString().Trim();
                    lcCodigoColor = iolLinea["COLOR"].ToString().Trim();

                    // Lot costs are keyed by the ASI value of each LTDEPCO row, and the outcome of
                    // this delete does not affect the return value.
                    if (this._oLotesConfig._Coste_Lote)
                    {
                        //Esborrar els costos de lots
                        iccQuery = "DELETE " + brinoria.db.DB.SQLDatabase("LOTES", "COSTELOT") +
                                    " WHERE ASI = " + brinoria.db.DB.SQLString(iolLinea["asi"], 0, ' ', false) + " ";
                        brinoria.db.DB.SQLExec(iccQuery);
                    }

                    if (ilbPreciosMargen)
                    {
                        // Additional fields are only deleted when the lot no longer has any stock
                        // record for this article, size and colour.
                        if (Lote._Stocklote_Tabla(lcCodigo_Articulo,
                                                           iolLinea["LOTE"].ToString().Trim(),
                                                           "",
                                                           lcCodigoTalla,
                                                           lcCodigoColor,
                                                           "").Rows.Count == 0)
                        {
                            // The key is the article padded to the configured article length
                            // followed by the lot, e.g. length 10, article "AB", lot "L1" gives
                            // "AB        L1".
                            string lcCampoClave = lcCodigo_Articulo.PadRight(Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo))) + iolLinea["LOTE"].ToString().Trim();
                            brinoria.ewbase.ListCamposAdicionales oListCampos = new brinoria.ewbase.ListCamposAdicionales(brinoria.ewbase.ListCamposAdicionales.TipoDocumento.Lotes, lcCampoClave);                           
                            oListCampos._Load();
                            // Loading first fills the list for this key so the delete acts on the
                            // stored fields.
                            oListCampos._Delete();
                        }
                    }
                   
                }
                //Refresca els stocks
                _Refrescar_Stocks(lcCodigo_Articulo, lcCodigo_Almacen, lcCodigoTalla, lcCodigoColor);
            }

            // Si la linia té altres valors, es refresquen també els seus stocks
            if (lcCodigo_Articulo != toDocumentoLinea._Articulo.Trim() ||
                lcCodigo_Almacen != toDocumentoLinea._Almacen.Trim() ||
                lcCodigoTalla != toDocumentoLinea._Talla.Trim() ||
                lcCodigoColor != toDocumentoLinea._Color.Trim())
            {
                // Also runs when no LTDEPCO rows existed, since the empty values then differ from
                // any non-empty article on the line.
                _Refrescar_Stocks(toDocumentoLinea._Articulo, toDocumentoLinea._Almacen, toDocumentoLinea._Talla, toDocumentoLinea._Color);
            }
            return true;
        }      
    }
}
