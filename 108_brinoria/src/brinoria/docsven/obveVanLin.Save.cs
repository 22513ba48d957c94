// Written from its callers (obveVanLinPED._Save and obveVanLinTPV._Save call base._Save();
// Docsven.59, Docsven.68, docsven.37 and obveVanLin.24 call _Save()): saving one sales document
// line to the document's line table (_cTablaDatos). The columns are the ones _Load_Linea
// (Docsven.LineaCargaYAmpliacion.cs) reads that the table has, the key the one the line delete (Docsven.LineaDelete.cs) uses; the checks are
// those of the invoice line's _Save (obveVanLinFRA.Save.cs). _InsertUpdateLinea (Docsven.LineaUnidadesServidasYOrigen.cs)
// decides between insert, update or nothing, which the PED/TPV overrides read afterwards.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using brinoria.db;
using brinoria.enumerations;
using brinoria.interficies;
using static brinoria.db.DB;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Guardar la línea. False when the document has no number or the SQL fails; a
            /// read-only or invoiced document, or a line without changes, counts as saved.
            /// </summary>
            public virtual bool _Save()
            {
                if (string.IsNullOrWhiteSpace(_oDocVentaRef._Numero))
                    return false;
                if (_oDocVentaRef._Solo_Lectura && !_oDocVentaRef._Solo_Lectura_disabled)
                    return true;
                if (_DocumentoFacturado())
                    return true;

                if (!_Addons_Save(TipoExecute.Before))
                    return false;

                _InsertUpdateLinea();
                if (_eInsertUpdate == eTipoActualizacionDocumento.Nothing)
                    return true;

                var loCampos = new List<KeyValuePair<string, QueryParams>>
                {
                    _SaveParam("articulo", Convert.ToString(_ewCampoArticulo._NewVal), SqlDbType.NVarChar),
                    _SaveParam("cajas", _nCajas._NewVal, SqlDbType.Decimal),
                    _SaveParam("color", Convert.ToString(_cColor._NewVal), SqlDbType.NVarChar),
                    _SaveParam("coste", _nCoste, SqlDbType.Decimal),
                    _SaveParam("cuenta", _cCuenta, SqlDbType.NVarChar),
                    _SaveParam("definicion", _cDefinicion, SqlDbType.NVarChar),
                    _SaveParam("dto1", _nDto1._NewVal, SqlDbType.Decimal),
                    _SaveParam("dto2", _nDto2._NewVal, SqlDbType.Decimal),
                    _SaveParam("familia", _cFamilia, SqlDbType.NVarChar),
                    _SaveParam("comision", _nComision, SqlDbType.Decimal),
                    _SaveParam("imp_com", _nImpCom, SqlDbType.Decimal),
                    _SaveParam("peso", _nPeso._NewVal, SqlDbType.Decimal),
                    _SaveParam("precio", _nPrecio._NewVal, SqlDbType.Decimal),
                    _SaveParam("preciodiv", _nPrecioDivisa._NewVal, SqlDbType.Decimal),
                    _SaveParam("prediviva", _nPrecioDivisaIva._NewVal, SqlDbType.Decimal),
                    _SaveParam("precioiva", _nPrecioIva._NewVal, SqlDbType.Decimal),
                    _SaveParam("pverde", _nPVerde._NewVal, SqlDbType.Decimal),
                    _SaveParam("talla", Convert.ToString(_cTalla._NewVal), SqlDbType.NVarChar),
                    _SaveParam("tipo_iva", _cTipoIva, SqlDbType.NVarChar),
                    _SaveParam("unidades", _nUnidades._NewVal, SqlDbType.Decimal),
                    _SaveParam("escandal", _cEscandal, SqlDbType.NVarChar),
                    _SaveParam("tipoprec", _nTipoPrec, SqlDbType.Int),
                    _SaveParam("doc", _nDoc, SqlDbType.Int),
                    _SaveParam("doc_lin", _nDoc_Lin, SqlDbType.Int),
                    _SaveParam("doc_num", _cDoc_Num, SqlDbType.NVarChar),
                    _SaveParam("doc_unid", _nDoc_Unid, SqlDbType.Decimal),
                    _SaveParam("doc_caja", _nDoc_Caja, SqlDbType.Decimal),
                    _SaveParam("codagrup", Convert.ToString(_cAgrupacion._NewVal), SqlDbType.NVarChar),
                    _SaveParam("uniagrup", _nUnidAgrup, SqlDbType.Decimal),
                    _SaveParam("lote", _lLoteNavidad, SqlDbType.Bit),
                    _SaveParam("tipo_ivav", _cTipoIvaPV, SqlDbType.NVarChar),
                    _SaveParam("suplido", _lSuplido, SqlDbType.Bit),
                    _SaveParam("importe", _nImporte._NewVal, SqlDbType.Decimal),
                    _SaveParam("importediv", _nImporteDivisa._NewVal, SqlDbType.Decimal),
                    _SaveParam("impdiviva", _nImporteDivisaIva._NewVal, SqlDbType.Decimal),
                    _SaveParam("importeiva", _nImporteIva._NewVal, SqlDbType.Decimal),
                    _SaveParam("modified", DateTime.Now, SqlDbType.DateTime)
                };
                // Quotes' and deposits' line tables lack some of these (comision, imp_com, lote,
                // doc...): only the table's own columns are written, as Docsven.11 checks COM_ESTADO.
                loCampos.RemoveAll(p => !DB.SQLExisteCampo("GESTION", _oDocVentaRef._cTablaDatos, p.Key));
                var loClave = new List<KeyValuePair<string, QueryParams>>
                {
                    _SaveParam("empresa", _oDocVentaRef._Empresa, SqlDbType.NVarChar),
                    _SaveParam("numero", Convert.ToString(_oDocVentaRef._Numero).Trim().PadLeft(10), SqlDbType.NVarChar),
                    _SaveParam("letra", Convert.ToString(_oDocVentaRef._Letra).PadRight(2), SqlDbType.NVarChar),
                    _SaveParam("linia", _Linea, SqlDbType.Int)
                };

                string lcTabla = DB.SQLDatabase("GESTION", _oDocVentaRef._cTablaDatos);
                string lcSql;
                if (_eInsertUpdate == eTipoActualizacionDocumento.Insert)
                {
                    // As the header insert: the line's id and creation date, and its check column.
                    loCampos.Add(_SaveParam("guid_id", _Guid_Id, SqlDbType.NVarChar));
                    loCampos.Add(_SaveParam("created", _Created, SqlDbType.DateTime));
                    // A delivery note's line carries the note's date, which obveVanLinTPV writes
                    // only for a line that exists and its readers (obveVanLinPED, lots) look up.
                    if (_oDocVentaRef._cTablaDatos == "D_ALBVEN")
                        loCampos.Add(_SaveParam("fecha", _oDocVentaRef._Cabecera._Fecha, SqlDbType.DateTime));
                    string lcCampoValidCheck = "", lcValorValidCheck = "";
                    _CalcularValidCheckLinea(ref lcCampoValidCheck, ref lcValorValidCheck);
                    var loTodos = loClave.Concat(loCampos).ToList();
                    lcSql = "INSERT INTO " + lcTabla + " (" + string.Join(", ", loTodos.Select(p => p.Key)) + lcCampoValidCheck + ") VALUES (" +
                            string.Join(", ", loTodos.Select(p => p.Value.NameParam)) + (!string.IsNullOrWhiteSpace(lcValorValidCheck) ? ", " + lcValorValidCheck : "") + ")";
                }
                else
                {
                    lcSql = "UPDATE " + lcTabla + " SET " + string.Join(", ", loCampos.Select(p => p.Key + " = " + p.Value.NameParam)) +
                            " WHERE " + string.Join(" AND ", loClave.Select(p => p.Key + " = " + p.Value.NameParam));
                }

                bool llOk = DB.SQLExecParams(lcSql, loClave.Concat(loCampos).Select(p => p.Value).ToList());
                if (llOk)
                    _Addons_Save(TipoExecute.After);
                return llOk;
            }

            private static KeyValuePair<string, QueryParams> _SaveParam(string tcColumna, object toValor, SqlDbType teTipo)
            {
                string lcValor = toValor is DateTime ldFecha ? ldFecha.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                               : Convert.ToString(toValor, CultureInfo.InvariantCulture);
                return new KeyValuePair<string, QueryParams>(tcColumna, new QueryParams("@" + tcColumna, lcValor ?? "", teTipo));
            }
        }
    }
}
