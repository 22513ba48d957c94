/*
 * Loads one TPV sales line from a data row, first through the base loader and then by copying the
 * TPV-specific columns into fields. A type 1 line holding a real serial that the VFP
 * regularisation accepts is switched to a type 0 serial-sold line in memory, in the row and in
 * D_ALBVEN. When the line uses serials, its VENSER rows are counted to set the units covered by
 * serials.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using brinoria.functions;
using brinoria.db;
using brinoria.serie;

namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : brinoria.docsven.Docsven.obveVanLin
    {
        protected override void _Load_Linea(DataRow tdrLinea)
        {
            DataTable tdtSeries = new DataTable();

            base._Load_Linea(tdrLinea);
            _nPuntos = Convert.ToDecimal(tdrLinea["puntos"]);
            _ewCampoVendedor._NewVal = _ewCampoVendedor._OldVal = tdrLinea["vendLin"].ToString();
            _nTipo = Convert.ToInt32(tdrLinea["tipo"]);
            _cEjeAlbOri = tdrLinea["ejealbori"].ToString();
            _cLetAlbOri = tdrLinea["letalbori"].ToString();
            _cNumAlbOri = tdrLinea["numalbori"].ToString();
            // Serials apply only when both the row flag and _lSeries are true.
            _lUsaSeries = Convert.ToBoolean(tdrLinea["ventaser"]) && _lSeries;
            _cProveedor = tdrLinea["proveedor"].ToString();
            _cTraspaso = Convert.ToString(tdrLinea["traspaso"]);
            _lReservado = Convert.ToBoolean(tdrLinea["reservado"]);
            _lEntregado = Convert.ToBoolean(tdrLinea["entregado"]);
            _Invita = Convert.ToBoolean(tdrLinea["invita"]);
            _Consumo = Convert.ToBoolean(tdrLinea["consumo"]);
            llExisteTPV = Convert.ToBoolean(tdrLinea["ExisteLINTPV"]);
            // A DBNull column becomes null rather than false, so an unset value stays distinct
            // from a false one.
            _LineaFacturable = tdrLinea["lineafacturable"] != DBNull.Value ? Convert.ToBoolean(tdrLinea["lineafacturable"]) : null;
            if (this._Tipo == 1)
            {
                string cNSerie = tdrLinea["serie"].ToString().TrimEnd(Array.Empty<char>());
                // "C-" plus the trimmed article is the value a converted line is given below, so a
                // line that already holds it is not converted again; for article "A12 " that value
                // is "C-A12".
                if (!string.IsNullOrWhiteSpace(cNSerie) && cNSerie != "C-" + _Articulo.Trim())
                {
                    if (ExtensionesSerie.__Regularizar_Venta_VFP(this, cNSerie))
                    {
                        tdrLinea["ventaser"] = _UsaSeries = true;
                        _Tipo = 0;
                        string cFamiliaRealSerie = "C-" + _Articulo.Trim();
                        tdrLinea["tipo"] = _Tipo;
                        tdrLinea["serie"] = cFamiliaRealSerie;
                        // Stores the conversion on the saved line, matched by company, number,
                        // letter and line, and stamps MODIFIED.
                        DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "D_ALBVEN") +
                            " SET TIPO = 0, SERIE = " + DB.SQLString(cFamiliaRealSerie) +
                            ", MODIFIED = " + DB.SQLString(DateTime.Now) + " " + Environment.NewLine +
                            " WHERE empresa = " + DB.SQLString(_oDocVentaRef._Empresa) +
                            " AND numero = " + DB.SQLString(_oDocVentaRef._Numero) +
                            " AND letra = " + DB.SQLString(_oDocVentaRef._Letra) +
                            " AND linia = " + DB.SQLString(this._Linea));
                    }
                }
            }
            if (_UsaSeries)
            {
                if (DB.SQLExec(string.Format("SELECT count(*) FROM {0} WHERE empresa = {1} AND albaran={2} AND letra = {3} AND linea={4} ", DB.SQLDatabase("GESTION", "VENSER"),
                    DB.SQLString(_oDocVentaRef._Empresa), DB.SQLString(_Numero), DB.SQLString(_Letra), DB.SQLString(_Linea))
                    , ref tdtSeries))
                {
                    // count(*) yields one row, and 0 covers an empty result; with 3 serial rows
                    // and _Unidades of -3, the result is -3.
                    _nUnidadesConSerie = tdtSeries.Rows.Count > 0 ? Convert.ToInt32(tdtSeries.Rows[0][0]) : 0;
                    if (base._Unidades < 0) _nUnidadesConSerie = _nUnidadesConSerie * -1;
                }
            }
            // The table is released whether or not the count query ran.
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref tdtSeries);
        }
    }
}
