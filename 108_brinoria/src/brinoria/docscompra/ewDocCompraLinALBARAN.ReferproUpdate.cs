// Written from its callers (the line's _Delete_After and its _Articulo, _Talla and _Color setters,
// the note's supplier change in ewDocCompraALBARAN and its date change in ewDocCompraCabALBARAN)
// and from the helpers nothing else calls, Mensaje_Borrar_Articulo (ewDocCompraLinALBARAN.MensajeBorrarYReferpro.cs)
// and ReferproFiltroFechaMax (ewDocCompraLinALBARAN_CLASS.cs): when this line stops standing as
// the supplier's last purchase of an item, the supplier price record (referpro) that this note
// wrote through _Referpro_Documento_Insert is moved to the supplier's latest other delivery note of
// that item, or, when there is none, removed if the user agrees; then the item's last cost is
// worked out again.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinALBARAN
    {
        /// <summary>
        /// Actualiza la tarifa de proveedor que apunta a este albarán. toProveedor is the supplier
        /// whose record is revised; a blank tcArticulo takes this line's item, size and colour.
        /// teBorradoDocumento says what is going away: Nada (nothing, the note changed), Linia,
        /// TotalLin or TotalLinSinMensaje (this line) or Todo (the whole note). tlActual lets this
        /// line's own price count for the last cost while the line stays.
        /// </summary>
        protected internal void _Referpro_Documento_Update(Proveedor toProveedor, string tcArticulo = "", bool tlActual = true,
                                                          eBorrarDocumento teBorradoDocumento = eBorrarDocumento.Nada, string tcTalla = "", string tcColor = "")
        {
            string lcArticulo = tcArticulo, lcTalla = tcTalla, lcColor = tcColor;
            if (string.IsNullOrWhiteSpace(lcArticulo))
            {
                lcArticulo = _Articulo;
                lcTalla = _Talla;
                lcColor = _Color;
            }
            if (toProveedor == null || string.IsNullOrWhiteSpace(toProveedor._Codigo) || string.IsNullOrWhiteSpace(lcArticulo)) return;

            var loClave = new List<KeyValuePair<string, DB.QueryParams>>
            {
                _SaveParam("proveedor", toProveedor._Codigo, SqlDbType.NVarChar),
                _SaveParam("articulo", lcArticulo, SqlDbType.NVarChar),
                _SaveParam("talla", lcTalla ?? "", SqlDbType.NVarChar),
                _SaveParam("color", lcColor ?? "", SqlDbType.NVarChar),
                _SaveParam("moneda", _oDocumentoRef._Cabecera._Divisa, SqlDbType.NVarChar)
            };
            string lcWhere = " WHERE " + string.Join(" AND ", loClave.Select(p => p.Key + " = " + p.Value.NameParam));

            DataTable ldtReferpro = new DataTable();
            if (!DB.SQLExecParams("SELECT albnum, empresa, albejer FROM " + DB.SQLDatabase("gestion", "referpro") + lcWhere, ref ldtReferpro,
                                  loClave.Select(p => p.Value).ToList()))
                return;

            if (ldtReferpro.Rows.Count > 0)
            {
                // The latest other purchase of the item from the supplier in the note's currency:
                // the going line (or, for Todo, the whole note) is left out.
                var loParams = loClave.Select(p => p.Value).ToList();
                loParams.Add(_SaveParam("empresadoc", _Empresa, SqlDbType.NVarChar).Value);
                loParams.Add(_SaveParam("numerodoc", _Numero, SqlDbType.NVarChar).Value);
                loParams.Add(_SaveParam("liniadoc", _Linea, SqlDbType.Int).Value);
                loParams.Add(_SaveParam("ejercicio", Convert.ToString(EW_GLOBAL._GetVariable("wc_any")), SqlDbType.NVarChar).Value);
                string lcExcluir = teBorradoDocumento == eBorrarDocumento.Nada ? ""
                                 : teBorradoDocumento == eBorrarDocumento.Todo ? " AND NOT (c.empresa = @empresadoc AND c.numero = @numerodoc)"
                                 : " AND NOT (c.empresa = @empresadoc AND c.numero = @numerodoc AND d.linia = @liniadoc)";
                DataTable ldtUltima = new DataTable();
                DB.SQLExecParams("SELECT TOP 1 c.empresa, c.numero, @ejercicio AS ejercicio, c.fecha, c.cambio, d.preciodiv, d.dto1, d.dto2, d.dto4, d.dto5, d.dto6, d.dto7 FROM " +
                                 DB.SQLDatabase("GESTION", "C_ALBCOM") + " c INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " d " +
                                 "ON c.empresa = d.empresa AND c.numero = d.numero AND c.proveedor = d.proveedor " +
                                 "WHERE c.proveedor = @proveedor AND d.articulo = @articulo AND d.talla = @talla AND d.color = @color AND c.divisa = @moneda " +
                                 "AND d.preciodiv != 0" + lcExcluir + " ORDER BY c.fecha DESC, c.created DESC", ref ldtUltima, loParams);

                // Only a record written by this note is revised, and only when the latest purchase
                // is another note or there is none.
                if (ReferproFiltroFechaMax(ldtReferpro, ldtUltima))
                {
                    if (ldtUltima.Rows.Count > 0)
                    {
                        DataRow ldrUltima = ldtUltima.Rows[0];
                        var loCampos = new List<KeyValuePair<string, DB.QueryParams>>
                        {
                            _SaveParam("pcompra", ldrUltima["preciodiv"], SqlDbType.Decimal),
                            _SaveParam("dto1", ldrUltima["dto1"], SqlDbType.Decimal),
                            _SaveParam("dto2", ldrUltima["dto2"], SqlDbType.Decimal),
                            _SaveParam("dto4", ldrUltima["dto4"], SqlDbType.Decimal),
                            _SaveParam("dto5", ldrUltima["dto5"], SqlDbType.Decimal),
                            _SaveParam("dto6", ldrUltima["dto6"], SqlDbType.Decimal),
                            _SaveParam("dto7", ldrUltima["dto7"], SqlDbType.Decimal),
                            _SaveParam("fecha_ult", ldrUltima["fecha"], SqlDbType.DateTime),
                            _SaveParam("cambio", ldrUltima["cambio"], SqlDbType.Decimal),
                            _SaveParam("albnum", ldrUltima["numero"], SqlDbType.NVarChar),
                            _SaveParam("albejer", ldrUltima["ejercicio"], SqlDbType.NVarChar),
                            _SaveParam("empresa", ldrUltima["empresa"], SqlDbType.NVarChar),
                            _SaveParam("modified", DateTime.Now, SqlDbType.DateTime)
                        };
                        DB.SQLExecParams("UPDATE " + DB.SQLDatabase("gestion", "referpro") + " SET " +
                                         string.Join(", ", loCampos.Select(p => p.Key + " = " + p.Value.NameParam)) + lcWhere,
                                         loCampos.Concat(loClave).Select(p => p.Value).ToList());
                    }
                    else
                    {
                        // Nothing else was bought: the record goes only if the user agrees; a
                        // line deleted without messages, or a note that only changed, keeps it.
                        eBorrarDocumento leMensaje = teBorradoDocumento == eBorrarDocumento.TotalLin ? eBorrarDocumento.Linia
                                                   : teBorradoDocumento == eBorrarDocumento.TotalLinSinMensaje ? eBorrarDocumento.Nada
                                                   : teBorradoDocumento;
                        if (Mensaje_Borrar_Articulo(lcArticulo, lcTalla, lcColor, false, leMensaje) == DialogResult.Yes)
                        {
                            DB.SQLExecParams("DELETE FROM " + DB.SQLDatabase("gestion", "referpro") + lcWhere, loClave.Select(p => p.Value).ToList());
                        }
                    }
                }
            }

            // As the insert does, a size and colour line also works out the item's own last cost.
            if (!string.IsNullOrWhiteSpace(lcTalla) && !string.IsNullOrWhiteSpace(lcColor))
                Actualizar_Ultimo_Coste(tlActual && teBorradoDocumento == eBorrarDocumento.Nada, lcArticulo, "", "");
            Actualizar_Ultimo_Coste(tlActual && teBorradoDocumento == eBorrarDocumento.Nada, lcArticulo, lcTalla, lcColor);
        }
    }
}
