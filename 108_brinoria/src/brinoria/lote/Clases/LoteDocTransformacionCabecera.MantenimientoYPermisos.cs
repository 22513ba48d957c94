/*
 * Keeps the LTCTRAN lot-assignment rows of a transformation document header in step with its
 * document line. It deletes them, together with lot cost rows and additional-field records for
 * lots left with no stock, updates their finish flag and date, reads them back as a detail table,
 * and decides whether edits are allowed. Every query filters by the line's company and number and
 * this instance's _cPeriodo. After a delete or update, _Refrescar_Stocks runs for each affected
 * article, warehouse, size and colour so stock figures follow the change. _Show hands edits of key
 * fields to _Iniciar_Asignacion_Lotes in editable or non-editable mode.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.lote.Clases
{
    public partial class LoteDocTransformacionCabecera : Lote, brinoria.interficies.IFabricacionExtendidas
    {
        public bool _Delete(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            System.Data.DataTable dtCompleta = new System.Data.DataTable();
            // The global flag wl_mcampos2 both adds the LOTE column to the query and enables the
            // additional-field cleanup in the loop below.
            bool lCamposAdicionales = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_mcampos2"));
            // The rows are read before they are deleted, because once the delete runs their
            // article, lot and ASI values can no longer be looked up.
            if (!brinoria.db.DB.SQLExec(string.Concat(new string[]
            {
                "SELECT DISTINCT ASI, ARTICULO, ALMACEN, TALLA, COLOR ",
                lCamposAdicionales ? ", LOTE" : "",
                " FROM ",
                DB.SQLDatabase("LOTES", "LTCTRAN"),
                "   WHERE PERIODO = ",
                DB.SQLString((object)this._cPeriodo),
                "  AND EMPRESA = ",
                DB.SQLString(toLinea._Empresa),
                "  AND NUMERO = ",
                DB.SQLString(toLinea._Numero)
            }), ref dtCompleta, 0, false))
            {
                // A failed read returns false before anything has been deleted.
                return false;
            }
            // Removes every lot row of this document number in the current period in one
            // statement.
            if (!brinoria.db.DB.SQLExec(string.Concat(new string[]
            {
                "Delete From ",
                brinoria.db.DB.SQLDatabase("LOTES", "LTCTRAN"),
                " Where empresa = ",
                brinoria.db.DB.SQLString(toLinea._Empresa),
                " And numero = ",
                brinoria.db.DB.SQLString(toLinea._Numero),
                " And periodo = ",
                brinoria.db.DB.SQLString((object)this._cPeriodo)
            })))
            {
                return false;
            }

            // These keep the last processed row's values after the loop ends and feed the
            // comparison with the line further down.
            string articulo = string.Empty;
            string almacen = string.Empty;
            string talla = string.Empty;
            string color = string.Empty;
            if (dtCompleta.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dataRow in dtCompleta.Rows)
                {
                    articulo = dataRow["ARTICULO"].ToString().Trim();
                    almacen = dataRow["ALMACEN"].ToString().Trim();
                    talla = dataRow["TALLA"].ToString().Trim();
                    color = dataRow["COLOR"].ToString().Trim();
                    if (this._oLotesConfig._Coste_Lote)
                    {
                        // Runs only when lot costing is configured, and its result is ignored, so
                        // a failure here does not stop the loop.
                        brinoria.db.DB.SQLExec("DELETE " + brinoria.db.DB.SQLDatabase("LOTES", "COSTELOT") + " WHERE ASI = " + brinoria.db.DB.SQLString(dataRow["asi"], 0, ' ', false) + " ");
                    }

                    // The additional-field record is removed only when the stock query for this
                    // article and lot returns no rows. Its key is the article padded to the
                    // article field length plus the lot: with length 15, article "A1" and lot "L7"
                    // give "A1", 13 spaces, then "L7".
                    if (lCamposAdicionales && global::brinoria.lote.Clases.Lote._Stocklote_Tabla(articulo, dataRow["LOTE"].ToString().Trim(), "", talla, color, "").Rows.Count == 0)
                    {
                        string tcCodigo = articulo.PadRight(System.Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_articulo))) + dataRow["LOTE"].ToString().Trim();
                        ListCamposAdicionales listCamposAdicionales = new ListCamposAdicionales(ListCamposAdicionales.TipoDocumento.Lotes, tcCodigo);
                        listCamposAdicionales._Load();
                        listCamposAdicionales._Delete();
                    }

                    // Refreshes once per row, so a combination repeated across rows is refreshed
                    // repeatedly.
                    this._Refrescar_Stocks(articulo, almacen, talla, color);
                }
            }

            // After the loop these variables hold the last row's values, or stay empty when no
            // rows existed. If the line's current key differs, for example after its article
            // changed, that combination is refreshed as well.
            if (articulo != toLinea._Articulo.Trim() || almacen != toLinea._Almacen.Trim() || talla != toLinea._Talla.Trim() || color != toLinea._Color.Trim())
            {
                this._Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
            }

            return true;
        }

        /// <summary>
        /// Always reports success without deleting anything.
        /// </summary>
        public bool _Delete(string tcLote, brinoria.interficies.IDocumentLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// Always reports success without showing anything.
        /// </summary>
        public bool _Show(dynamic toPadre, brinoria.interficies.IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        public bool _Show(brinoria.interficies.IDocLineaFabricacion toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, dynamic toValue, ref string tcMensajeError)
        {
            bool result = false;
            if (teCampo == brinoria.interficies.eCampoDocumentLinea.Articulo || teCampo == brinoria.interficies.eCampoDocumentLinea.CantidadArticulo || teCampo == brinoria.interficies.eCampoDocumentLinea.Almacen || teCampo == brinoria.interficies.eCampoDocumentLinea.Talla || teCampo == brinoria.interficies.eCampoDocumentLinea.Color)
            {
                // A null value forces read-only mode. This method only ever sets _ReadOnly to
                // true, never back to false.
                if (toValue == null)
                {
                    this._ReadOnly = true;
                }

                // The cast requires the line to be an AlbaranTransformacion, or it throws.
                if (!this._ReadOnly && ((AlbaranTransformacion)toLinea)._Validar_Solo_Lectura())
                {
                    this._ReadOnly = true;
                }

                // A boolean false value or read-only mode starts lot assignment with its second
                // argument false; any other value passes true.
                if ((toValue is bool && !(bool)toValue) || this._ReadOnly)
                {
                    this._Iniciar_Asignacion_Lotes(toLinea, false, false);
                }
                else
                {
                    this._Iniciar_Asignacion_Lotes(toLinea, true, false);
                }

                // The error text is copied from _Error_Message after the assignment call so the
                // caller receives it.
                tcMensajeError = this._Error_Message;
                result = true;
            }

            // For fields other than article, quantity, warehouse, size and colour, nothing is
            // started and false is returned.
            return result;
        }

        public bool _Update(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            // The SQL result is not checked, so the method returns true even when the update
            // fails.
            brinoria.db.DB.SQLExec(string.Concat(new string[]
            {
                "Update ",
                brinoria.db.DB.SQLDatabase("LOTES", "LTCTRAN"),
                " Set acabado = ",
                brinoria.db.DB.SQLString(toLinea._Acabado),
                ", fecha = ",
                brinoria.db.DB.SQLString(toLinea._Fecha),
                " Where empresa = ",
                brinoria.db.DB.SQLString(toLinea._Empresa),
                " And numero = ",
                brinoria.db.DB.SQLString(toLinea._Numero),
                " And periodo = ",
                brinoria.db.DB.SQLString((object)this._cPeriodo)
            }));
            this._Refrescar_Stocks(toLinea._Articulo, toLinea._Almacen, toLinea._Talla, toLinea._Color);
            return true;
        }

        protected override void _Preparar_UpdateSilent_Coste(decimal tnValor, ref Dictionary<string, dynamic> toDic)
        {
            // Dictionary.Add throws if COSTEUNIT is already present in toDic.
            toDic.Add("COSTEUNIT", tnValor);
        }

        public bool _Obtener_Detalle(brinoria.interficies.IDocLineaFabricacion toLinea, ref System.Data.DataTable tdtResultados)
        {
            // LOTE is aliased to CODIGO. The return value is the query's success flag, and the
            // rows arrive in tdtResultados.
            return brinoria.db.DB.SQLExec(string.Concat(new string[]
            {
                "SELECT LOTE AS CODIGO, UNIDADES, PESO FROM ",
                brinoria.db.DB.SQLDatabase("LOTES", "LTCTRAN"),
                " WHERE EMPRESA = ",
                brinoria.db.DB.SQLString(toLinea._Empresa),
                " AND NUMERO  = ",
                brinoria.db.DB.SQLString(toLinea._Numero),
                " AND PERIODO = ",
                brinoria.db.DB.SQLString((object)this._cPeriodo)
            }), ref tdtResultados, 0, false);
        }

        public bool _Operacion_Permitida(brinoria.interficies.IDocLineaFabricacion toLinea, brinoria.interficies.eCampoDocumentLinea teCampo, dynamic toValue, ref string tcMensajeRespuesta)
        {
            // A change counts only when the current article, size or colour is non-blank and
            // differs from the new value under a case-sensitive comparison. Setting a blank field
            // is always allowed.
            if ((teCampo == brinoria.interficies.eCampoDocumentLinea.Articulo && !string.IsNullOrWhiteSpace(toLinea._Articulo) && string.Compare(toLinea._Articulo, (string)toValue) != 0) || (teCampo == brinoria.interficies.eCampoDocumentLinea.Talla && !string.IsNullOrWhiteSpace(toLinea._Talla) && string.Compare(toLinea._Talla, (string)toValue) != 0) || (teCampo == brinoria.interficies.eCampoDocumentLinea.Color && !string.IsNullOrWhiteSpace(toLinea._Color) && string.Compare(toLinea._Color, (string)toValue) != 0))
            {
                // The change is refused only when the line already has units assigned. With zero
                // units it is allowed.
                if (toLinea._Unidades > 0m)
                {
                    System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_deflote"));
                    tcMensajeRespuesta = "No se puede modificar el artículo de la cabecera, porque existen unidades asignadas.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Deleting is always allowed.
        /// </summary>
        public bool _Se_Puede_Borrar(brinoria.interficies.IDocLineaFabricacion toLinea)
        {
            return true;
        }

        /// <summary>
        /// Opening is always allowed, whatever hayFormulario is.
        /// </summary>
        public bool _SePuedeAbrir(brinoria.interficies.IDocLineaFabricacion toLinea, bool hayFormulario = false)
        {
            return true;
        }
    }
}
