/*
 * Implements the lot-handling hooks for a production document's header lines against the LOTES
 * database tables LTCPROD and COSTELOT. _Delete reads a line's lot rows before deleting them, so
 * it still knows which lots, additional fields and stock combinations to clean up and refresh
 * afterwards. _Show and _Operacion_Permitida decide whether lot fields can be edited and whether
 * the header article, size or colour may change. _Update and _Obtener_Detalle write and read the
 * same LTCPROD rows, keyed by company, number and this object's period. The remaining interface
 * members accept every request by returning true.
 */
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.lote.Clases;
using System.Data;
using System;
using CallaBex.S50.Fabricacion;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.lote.Clases
{
    public partial class LoteDocProduccionCabecera : Lote, brinoria.interficies.IFabricacionExtendidas
    {
        /// <summary>
        /// Returns false only if the lot query or the LTCPROD delete fails; the cost,
        /// additional-field and stock steps after that do not change the result.
        /// </summary>
        public bool _Delete(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            var ldtLotes = new DataTable();
            // The wl_mcampos2 global turns on extended lot fields: it adds LOTE to the query and
            // enables the additional-field cleanup, which reads that column.
            bool lLote_Campos_adicionales = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_mcampos2"));

            #region "Buscamos los lotes que se han utilizado en dicha linea"

            //creamos el comando de SQL
            if (!DB.SQLExec("SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR "
                                                                          + (lLote_Campos_adicionales ? ", LOTE" : "")
                                                                          + " FROM " + DB.SQLDatabase("LOTES", "LTCPROD")
                                                                          + "   WHERE PERIODO = " + DB.SQLString((object)this._cPeriodo)
                                                                          + "  AND EMPRESA = " + DB.SQLString(toLinea._Empresa)
                                                                          + "  AND NUMERO = " + DB.SQLString(toLinea._Numero), ref ldtLotes))
            {
                // The lot query runs before the delete because it is the only record of which lots
                // the line used.
                return false;
            }
            #endregion

            #region "Eliminamos los lotes de las lineas del documento"
            // Removes every lot row of the line for this period; from here on the line's
            // consumption no longer counts towards lot stock.
            if (!DB.SQLExec("Delete From " + DB.SQLDatabase("LOTES", "LTCPROD") +
                                                                  " Where empresa = " + DB.SQLString(toLinea._Empresa) +
                                                                  " And numero = " + DB.SQLString(toLinea._Numero) +
                                                                  " And periodo = " + DB.SQLString((object)this._cPeriodo)))
                return false;
            #endregion

            #region "Eliminamos los Campos Adicionales, que si los hay, pero que no tiene sentido que estén más usados"
            // These are declared outside the loop so that afterwards they still hold the last
            // row's article, warehouse, size and colour for the check below.
            string lcArticulo = string.Empty;
            string lcAlmacen = string.Empty;
            string lcTalla = string.Empty;
            string lcColor = string.Empty;
            #endregion

            #region "Ya podemos eliminar los datos utilizados en lineas"

            // With no lot rows the loop is skipped, the four values stay empty, and the check
            // below refreshes the line's own stock unless all its fields are blank.
            if (ldtLotes.Rows.Count > 0)
            {
                foreach (DataRow row in ldtLotes.Rows) 
                {
                    //guardamos los datos del artículo, almacén, talla y color del lote
                    lcArticulo = row["ARTICULO"].ToString().Trim();
                    lcAlmacen = row["ALMACEN"].ToString().Trim();
                    lcTalla = row["TALLA"].ToString().Trim();
                    lcColor = row["COLOR"].ToString().Trim();

                    //si está activo el coste por lote, borramos primero los costes de los lotes si los hay
                    if (_oLotesConfig._Coste_Lote)
                        DB.SQLExec("DELETE " + DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE ASI = " + DB.SQLString(row["asi"]) + " ");


                    //borramos los campos adicionales de los registros que NO se esté utilizando en otras lineas de documentos
                    if (lLote_Campos_adicionales && Lote._Stocklote_Tabla(lcArticulo, row["LOTE"].ToString().Trim(), "", lcTalla, lcColor, "").Rows.Count == 0)
                    {
                        //borramos primero los campos adictonales si los tiene
                        string lcKeyReg = lcArticulo.PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo))) + row["LOTE"].ToString().Trim(); 

                        // The key built above is the article padded to the configured article
                        // length followed by the lot code; for a length of 15, "ART1" and lot
                        // "L01" give "ART1", eleven spaces, then "L01".
                        ListCamposAdicionales oCampos2 = new ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Lotes, lcKeyReg);
                        oCampos2._Load();
                        oCampos2._Delete();
                    }
                        // Runs for every lot row, whether or not fields were deleted, so each
                        // article, warehouse, size and colour combination that was touched gets
                        // its stock recalculated.
                        _Refrescar_Stocks(lcArticulo, lcAlmacen, lcTalla, lcColor);  //refrescamos el stock
                }
            }

            // Refreshes the line's own stock only if it differs from the last processed row, so
            // the common single-combination case is not refreshed twice.
            if (lcArticulo != toLinea._Articulo.Trim() || lcAlmacen != toLinea._Almacen.Trim() || lcTalla != toLinea._Talla.Trim() || lcColor != toLinea._Color.Trim())
                _Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);  //refrescamos el stock
            #endregion

            return true;
        }

        public bool _Delete(string tcLote, brinoria.interficies.IDocumentLinea toLinea)
        {
            return true;
        }

        public bool _Show(object toPadre, brinoria.interficies.IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        public bool _Show(brinoria.interficies.IDocLineaFabricacion toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            // Only the five lot-related fields are handled; any other field returns false.
            switch (teCampo)
            {
                case brinoria.interficies.eCampoDocumentLinea.FechaCaducidad:
                case brinoria.interficies.eCampoDocumentLinea.FechaConsumo:
                case brinoria.interficies.eCampoDocumentLinea.Lote:
                case brinoria.interficies.eCampoDocumentLinea.Unidades:
                case brinoria.interficies.eCampoDocumentLinea.Peso:
                    // A null value forces read-only, and nothing here sets _ReadOnly back to
                    // false.
                    if (toValue == null)
                        base._ReadOnly = true;
                    // toLinea must be an AlbaranProduccion here or the cast throws.
                    if(!base._ReadOnly && ((AlbaranProduccion)toLinea)._Validar_Solo_Lectura())
                        base._ReadOnly = true;
                    // && binds tighter than ||, so assignment is editable only when the value is
                    // not a false bool and the object is not read-only; for example, true and not
                    // read-only passes true.
                    if (toValue is bool && !(bool)toValue || base._ReadOnly)
                        base._Iniciar_Asignacion_Lotes(toLinea, false, false);
                    else
                        base._Iniciar_Asignacion_Lotes(toLinea, true, false);
                    tcMensajeError = base._Error_Message;
                    return true;
            }

            return false;
        }

        public bool _Update(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            // When finished, the row date becomes the finish date, otherwise the line date; every
            // lot row of the line gets the same values.
            string lcSet = " Set acabado = " + DB.SQLString(toLinea._Acabado);
            if (toLinea._Acabado)
                lcSet = lcSet + ", fecha = " + DB.SQLString(toLinea._Fecha_Acabado);
            else
                lcSet = lcSet + ", fecha = " + DB.SQLString(toLinea._Fecha);

            // The result of this update is not used; true is returned in any case.
            DB.SQLExec("Update " + DB.SQLDatabase("LOTES", "LTCPROD") + lcSet
                                                      + " Where empresa = " + DB.SQLString(toLinea._Empresa)
                                                      + " And numero = " + DB.SQLString(toLinea._Numero)
                                                      + " And periodo = " + DB.SQLString((object)this._cPeriodo));

            //refrescamos el stock
            this._Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
            return true;
        }

        public bool _Obtener_Detalle(brinoria.interficies.IDocLineaFabricacion toLinea, ref DataTable tdtResultados)
        {
            var lcSql = string.Empty;

            //SQL para sacar los lotes que tienen unidades amortizadas para el documento.
            lcSql = "SELECT LOTE AS CODIGO, UNIDADES, PESO FROM " + DB.SQLDatabase("LOTES", "LTCPROD") + " WHERE EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                    " AND NUMERO  = " + DB.SQLString(toLinea._Numero) +
                    " AND PERIODO = " + DB.SQLString(_cPeriodo);

            
            // Fills the caller's table with one row per lot (CODIGO, UNIDADES, PESO) and returns
            // whether the query succeeded.
            return DB.SQLExec(lcSql, ref tdtResultados);
        }

        public bool _Operacion_Permitida(brinoria.interficies.IDocLineaFabricacion toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta)
        {

            // A change is allowed if it does not affect article, size or colour, if the current
            // value is blank, if the new value is equal under string.Compare, or if the line has
            // no units; toValue is cast to string only in those three cases.
            if (((teCampo != eCampoDocumentLinea.Articulo || string.IsNullOrWhiteSpace(toLinea._Articulo) || string.Compare(toLinea._Articulo, (string)toValue) == 0) &&
                (teCampo != eCampoDocumentLinea.Talla || string.IsNullOrWhiteSpace(toLinea._Talla) || string.Compare(toLinea._Talla, (string)toValue) == 0) &&
                (teCampo != eCampoDocumentLinea.Color || string.IsNullOrWhiteSpace(toLinea._Color) || string.Compare(toLinea._Color, (string)toValue) == 0)) ||
                toLinea._Unidades <= 0)
                return true;

            // For example, article "A1" changed to "B2" with 5 units reaches this message.
            tcMensajeRespuesta = "No se puede modificar el artículo de la cabecera, porque existen unidades asignadas.";
            return false;
        }

        public bool _Se_Puede_Borrar(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            return true;
        }

        public bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            return true;
        }
    }
    
}
