using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.db;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.lote.Clases
{
    public partial class LoteDocStockRegulari : Lote, IStockExt, ILinVenDetOperable
    {
        /// <summary>
        /// Reads the article name from the document line through dynamic binding, so a missing
        /// member only fails at run time.
        /// </summary>
        protected override string _Obtener_Nombre_Articulo()
        {
            return ((dynamic)_oDocLin)._NombreArticulo;
        }

        #region IStockExt Members

        /// <summary>
        /// Deletes this line's lot assignments for the current period, then refreshes stock.
        /// Returns false if either the select or the delete fails.
        /// </summary>
        public bool _Delete(IDocStockLinea toLinea)
        {
            DataTable ldtRelations = new DataTable();

            // The select covers every line of the document number, not just this one. It must run
            // before the delete, while the removed line's rows still exist, so that each article,
            // warehouse, size and colour combination it finds gets its stock refreshed.
            if (!DB.SQLExec("SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR, LOTE, LINIA " +
                            "  FROM " + DB.SQLDatabase("LOTES", "LTALBRE") +
                            "   WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                            "  AND EMPRESA = " + DB.SQLString(toLinea._Empresa) +
                            "  AND NUMERO = " + DB.SQLString(toLinea._Numero), ref ldtRelations, 0, false))
                return false;

            if (!DB.SQLExec("Delete From "
                                + DB.SQLDatabase("LOTES", "LTALBRE")
                                + " Where empresa = " + DB.SQLString(toLinea._Empresa)
                                + " And numero = " + DB.SQLString(toLinea._Numero)
                                + " And linia = " + DB.SQLString(toLinea._LineaReal)
                                + " And periodo = " + DB.SQLString(_cPeriodo)))
            {
                return false;
            }
            else
            {
                string lcArticulo = string.Empty,
                       lcAlmacen = string.Empty,
                       lcTalla = string.Empty,
                       lcColor = string.Empty;

                if (ldtRelations.Rows.Count > 0)
                {
                    foreach (DataRow ldrRow in ldtRelations.Rows)
                    {
                        lcArticulo = ldrRow["ARTICULO"].ToString().Trim();
                        lcAlmacen = ldrRow["ALMACEN"].ToString().Trim();
                        lcTalla = ldrRow["TALLA"].ToString().Trim();
                        lcColor = ldrRow["COLOR"].ToString().Trim();

                        //Si esta activo los costes por lote i la linea es igual que el registro borrado...
                        if (_oLotesConfig._Coste_Lote && Convert.ToInt32(ldrRow["LINIA"]) == toLinea._LineaReal)
                        {
                            DB.SQLExec("DELETE " +
                                       DB.SQLDatabase("LOTES", "COSTELOT") +
                                       " WHERE ASI = " + DB.SQLString(ldrRow["asi"]) + " ");
                        }

                        _Refrescar_Stocks(lcArticulo, lcAlmacen, lcTalla, lcColor);
                    }
                }

                // The four variables still hold the last row processed, or are empty if there were
                // none. The line's own combination is refreshed unless it matches that last row.
                // For example, with no relations all four are empty, so the line's stock is always
                // refreshed.
                if (lcArticulo != toLinea._Articulo.Trim() ||
                    lcAlmacen != toLinea._Almacen.Trim() ||
                    lcTalla != toLinea._Talla.Trim() ||
                    lcColor != toLinea._Color.Trim())
                {
                    _Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
                }
            }

            return true;
        }

        /// <summary>
        /// Takes no action and always reports success.
        /// </summary>
        public bool _Delete(string tcLote, IDocumentLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Takes no action and always reports success, whatever the read-only flag.
        /// </summary>
        public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        /// <summary>
        /// Only the quantity-type fields start lot assignment and return true, with any error text
        /// copied to tcMensajeError. Coste recalculates the line cost but returns false. Any other
        /// field does nothing and returns false.
        /// </summary>
        public bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError)
        {
            bool lbRetorno = false;

            switch (teCampo)
            {
                case eCampoDocumentLinea.Cantidad:
                case eCampoDocumentLinea.Comentario:
                case eCampoDocumentLinea.Fecha:
                case eCampoDocumentLinea.TipoMov:
                case eCampoDocumentLinea.Unidades:

                    // A null value switches the instance to read-only. Nothing here resets it, so
                    // later calls stay read-only.
                    if (toValue == null) _ReadOnly = true;
                    // An explicit false, or read-only mode, starts assignment with both flags
                    // false. Otherwise the method's default arguments apply.
                    if ((toValue is bool && !(bool)toValue) || _ReadOnly)
                    {
                        _Iniciar_Asignacion_Lotes(toLinea, false, false);
                    }
                    else
                    {
                        _Iniciar_Asignacion_Lotes(toLinea);
                    }

                    tcMensajeError = _Error_Message;

                    lbRetorno = true;
                    break;

                case eCampoDocumentLinea.Coste:
                    _Coste_Actualizar_Linea(toLinea);
                    break;
            }

            return lbRetorno;
        }

        /// <summary>
        /// Takes no action and always reports success.
        /// </summary>
        public bool _Update(IDocStockLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Sets the line cost to the unit-weighted average of its lots' costs. For example, lot A
        /// with 2 units at 10 and lot B with 3 units at 20 gives 80 / 5 = 16. It returns false and
        /// leaves _Coste unchanged when lot costing is off, the detail cannot be read, no row has a
        /// lot code, or the total cost is zero.
        /// </summary>
        public bool _ObtenerCosteLinea(brinoria.interficies.IDocStockLinea toLinea)
        {
            if (_oLotesConfig._Coste_Lote)
            {
                DataTable ldtTable = new DataTable();
                if (_Obtener_Detalle(toLinea, ref ldtTable))
                {
                    if (ldtTable.Rows.Count > 0)
                    {
                        Decimal ldCosteTotalLotes = 0.0M;

                        // Detail rows with a blank CODIGO have no lot and are left out of the
                        // average.
                        List<DataRow> rows = ldtTable.AsEnumerable().Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("CODIGO"))).ToList();
                        if (rows.Any())
                        {
                            Decimal lnUnidades = 0.0M;
                            foreach (DataRow ldrEachRow in rows)
                            {
                                string lcLote = ldrEachRow.Field<string>("CODIGO").TrimEnd();
                                Decimal lnCantLote = ldrEachRow.Field<Decimal>("UNIDADES");
                                Decimal lnCosteLote = Lote._Coste_Articulo_Lote(toLinea._Articulo, lcLote, toLinea._Fecha,toLinea._Talla,toLinea._Color);
                                lnUnidades += lnCantLote;
                                ldCosteTotalLotes += (lnCosteLote * lnCantLote);
                            }

                            if (ldCosteTotalLotes != 0.0M)
                            {
                                // If the units add up to zero, for example when quantities cancel
                                // out, the total is divided by 1 instead of by zero.
                                toLinea._Coste = ldCosteTotalLotes / (lnUnidades != 0.0M ? lnUnidades : 1.0M);
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// lcConsulta is inserted right after LOTE in the column list, so it must be empty or begin
        /// with a comma. Rows with an empty LOTE are excluded. The SQLExec result is ignored, so a
        /// failed query returns an empty table.
        /// </summary>
        protected override System.Data.DataTable _Coste_Obtener_Datos(string lcConsulta)
        {
            System.Data.DataTable ldtDatos = new System.Data.DataTable();
            DB.SQLExec("SELECT ARTICULO,LOTE" + lcConsulta +
                       " FROM " + DB.SQLDatabase("LOTES", "LTALBRE") +
                       " WHERE PERIODO = " + DB.SQLString(this._cPeriodo) +
                       "  AND EMPRESA   = " + DB.SQLString(((dynamic)_oDocLin)._Empresa) +
                       " AND NUMERO    = " + DB.SQLString(((dynamic)_oDocLin)._Numero) +
                       " AND LINIA = " + DB.SQLString(((dynamic)_oDocLin)._LineaReal) +
                       " AND LOTE!='' ", ref ldtDatos);
            return ldtDatos;
        }
    }
}
