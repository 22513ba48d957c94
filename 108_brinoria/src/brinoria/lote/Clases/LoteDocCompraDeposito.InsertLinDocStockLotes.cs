/*
 * Records one lot detail of a purchase deposit document line in the LOTES LTDEPCO table, either as
 * a plain insert or as a transfer against pending stock of the same combination. When the
 * restrictions object is a string dictionary with four entries, the code narrows LTDEPCO rows by
 * period, the restriction values, size, colour, lot and location, takes the highest TRASPAS
 * number, and then looks for rows whose TRASPAS is still 0. Those pending rows are stamped with
 * the next transfer number and a fresh ASI value, any surplus quantity is split off into a new
 * pending row, and the detail is inserted carrying the same number and ASI. Otherwise the detail
 * is inserted directly with its own ASI and no TRASPAS value. All other inputs come from the
 * inherited fields _oRestricciones, _cPeriodo, _oDocLin and _dOldCreated.
 */
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.lote;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.lote.Clases
{
    public partial class LoteDocCompraDeposito : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        /// <summary>
        /// Quantities from toDetCodigo are compared and written to pending rows through Math.Abs,
        /// so negative detail units and weights are handled the same as positive ones, while the
        /// inserted detail row keeps the signed _Unidades and _Peso.
        /// </summary>
        protected override void _InsertLinDocStockLotes(LinVenDetLotes toDetCodigo)
        {
            //Actualizamos la combinación o insertamos un nuevo registro en la tabla LTDEPCO
            if (_oRestricciones is IDictionary<string, string> && ((IDictionary<string, string>)_oRestricciones).Count == 4)
            {
                // Each restriction key is optional, and a missing key adds no condition; both
                // Empresa and Numero append to _WhereEmpresa. The Count == 4 check looks only at
                // the size, so a four-entry dictionary with other key names filters on period,
                // size, colour, lot and location alone.
                string _WhereEmpresa = string.Empty;
                string _WhereProveedor = string.Empty;
                string _WhereLinia = string.Empty;
                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Empresa"))
                {
                    // Every fragment starts with " AND " because it is appended after the PERIODO
                    // condition of the queries below.
                    _WhereEmpresa = _WhereEmpresa + " AND EMPRESA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Empresa"]);
                }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Numero"))
                {
                    _WhereEmpresa = _WhereEmpresa + " AND NUMERO = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Numero"]);
                }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Proveedor"))
                {
                    _WhereProveedor = _WhereProveedor + " AND PROVEEDOR = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Proveedor"]);
                }

                if (((IDictionary<string, string>)_oRestricciones).ContainsKey("Linia"))
                {
                    _WhereLinia = _WhereLinia + " AND LINIA = " + DB.SQLString(((IDictionary<string, string>)_oRestricciones)["Linia"]);
                }

                // This first query ignores TRASPAS, so it sees every row of the combination,
                // including those already assigned to earlier transfers, in order to find the
                // highest transfer number.
                DataTable dtlTemp = new DataTable();
                DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                    "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                        _WhereEmpresa +
                        _WhereProveedor +
                        _WhereLinia +
                        " AND TALLA     = " + DB.SQLString(_oDocLin._Talla) +
                        " AND COLOR     = " + DB.SQLString(_oDocLin._Color) +
                        " AND LOTE      = " + DB.SQLString(toDetCodigo._Codigo) +
                        " AND UBICA     = " + DB.SQLString(toDetCodigo._Ubicacion), ref dtlTemp);
                // LINQ Max on an empty sequence throws InvalidOperationException and Field<int>
                // throws on a null TRASPAS, so at least one matching row with a number must
                // already exist here.
                int _iTRaspas = dtlTemp.AsEnumerable().Max(lin => lin.Field<int>("traspas"));

                // Same filter restricted to TRASPAS = 0, meaning rows not yet assigned to any
                // transfer; the totals and the loop below work on this result.
                DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                    "  WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                        _WhereEmpresa +
                        _WhereProveedor +
                        _WhereLinia +
                        " AND TALLA     = " + DB.SQLString(_oDocLin._Talla) +
                        " AND COLOR     = " + DB.SQLString(_oDocLin._Color) +
                        " AND LOTE      = " + DB.SQLString(toDetCodigo._Codigo) +
                        " AND UBICA     = " + DB.SQLString(toDetCodigo._Ubicacion) +
                        " AND TRASPAS   = " + DB.SQLString(0), ref dtlTemp);

                string _Unidades = string.Empty;
                string _Asignado = string.Empty;
                // Totals over all pending rows, e.g. two pending rows of 6 and 4 units give
                // _Tot_Un = 10.
                decimal _Tot_Un = dtlTemp.AsEnumerable().Sum(lin => lin.Field<decimal>("unidades"));
                decimal _Tot_Peso = dtlTemp.AsEnumerable().Sum(lin => lin.Field<decimal>("peso"));
                //Actualizamos la combinación o insertamos un nuevo registro en la tabla LTDEPCO
                if (dtlTemp.Rows.Count > 0)
                {
                    // Each pass takes the next transfer number and a new ASI value. The UPDATE
                    // below hits every pending row of the combination at once, so a single
                    // pass is enough.
                    foreach (DataRow row in dtlTemp.Rows)
                    {
                        // The next transfer number follows the highest one found, e.g. a maximum
                        // of 3 gives 4, and is shared by the UPDATE and the detail insert.
                        _iTRaspas++;
                        _Unidades = string.Empty;
                        // The new ASI value is written both to the updated pending rows and to the
                        // inserted detail row.
                        _Asignado = FUNCTIONS._Random_Asi();
                        
                        // Only when pending stock exceeds the detail quantity are units and weight
                        // overwritten. An equal or smaller pending total keeps the rows' own
                        // quantities and consumes them whole.
                        if (_Tot_Un > Math.Abs(toDetCodigo._Unidades))
                        {
                            _Unidades = "" +
                                ", unidades = " + DB.SQLString(Math.Abs(toDetCodigo._Unidades)) +
                                ", peso = " + DB.SQLString(Math.Abs(toDetCodigo._Peso)) + " ";
                        }
                        // TFECHA is cleared on every updated row, whether or not the quantities
                        // change.
                        _Unidades += " ,tfecha = null ";

                        // Unlike the two SELECTs, this WHERE takes TALLA and COLOR from
                        // toDetCodigo instead of _oDocLin. It updates every pending row of the
                        // combination, not only the current DataRow.
                        DB.SQLExec(" UPDATE " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                            "  SET TRASPAS = " + DB.SQLString(_iTRaspas) +
                                " , ASI = " + DB.SQLString(_Asignado) +
                                _Unidades +
                            " WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                                _WhereEmpresa +
                                _WhereProveedor +
                                _WhereLinia +
                                " AND TALLA     = " + DB.SQLString(toDetCodigo._Talla) +
                                " AND COLOR     = " + DB.SQLString(toDetCodigo._Color) +
                                " AND LOTE      = " + DB.SQLString(toDetCodigo._Codigo) +
                                " AND UBICA     = " + DB.SQLString(toDetCodigo._Ubicacion) +
                                " AND TRASPAS   = " + DB.SQLString(0));

                        // Example: pending totals of 10 units and 25 weight against a detail of -4
                        // units and 8 weight leave the updated rows at 4 and 8. This row is then
                        // set to 6 and 17 and inserted as the remaining pending stock.
                        if (_Tot_Un > Math.Abs(toDetCodigo._Unidades))
                        {
                            row["unidades"] = (_Tot_Un - Math.Abs(toDetCodigo._Unidades));
                            row["peso"] = (_Tot_Peso - Math.Abs(toDetCodigo._Peso));
                            // The remainder row copies its other columns from the first pending
                            // row, omits TRASPAS and has an empty ASI, so it stays out of this
                            // transfer.
                            DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                                "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI) " +
                                " VALUES (" +
                                DB.SQLString(row["Empresa"]) + ", " +
                                DB.SQLString(row["Proveedor"]) + ", " +
                                DB.SQLString(row["Numero"]) + ", " +
                                DB.SQLString(row["Fecha"]) + ", " +
                                DB.SQLString(row["Articulo"]) + ", " +
                                DB.SQLString(row["Linia"]) + ", " +
                                DB.SQLString(row["Lote"]) + ", " +
                                DB.SQLString(row["Unidades"]) + ", " +
                                DB.SQLString(row["Periodo"]) + ", " +
                                DB.SQLString(row["Almacen"]) + ", " +
                                DB.SQLString(row["Caducidad"]) + ", " +
                                DB.SQLString(row["Ubica"]) + ", " +
                                DB.SQLString(row["Fecha2"]) + ", " +
                                DB.SQLString(row["Peso"]) + ", " +
                                DB.SQLString(row["Talla"]) + ", " +
                                DB.SQLString(row["Color"]) + ", " +
                                DB.SQLString(string.Empty) +
                                ") ");
                        }

                        //Insertamos el detalle de lotes en la tabla LTDEPCO
                        DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                            "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI,TRASPAS"+(_dOldCreated== DateTime.MinValue?"":",CREATED")+") " +
                            " VALUES (" +
                            DB.SQLString(_oDocLin._Empresa) + ", " +
                            DB.SQLString(_oDocLin._Proveedor) + ", " +
                            DB.SQLString(_oDocLin._Numero) + ", " +
                            DB.SQLString(_oDocLin._Fecha) + ", " +
                            DB.SQLString(_oDocLin._Articulo) + ", " +
                            DB.SQLString(_oDocLin._LineaReal) + ", " +
                            DB.SQLString(toDetCodigo._Codigo) + ", " +
                            DB.SQLString(toDetCodigo._Unidades) + ", " +
                            DB.SQLString(_cPeriodo) + ", " +
                            DB.SQLString(_oDocLin._Almacen) + ", " +
                            DB.SQLString(toDetCodigo._Caducidad) + ", " +
                            DB.SQLString(toDetCodigo._Ubicacion) + ", " +
                            DB.SQLString(DateTime.Now) + ", " +
                            DB.SQLString(toDetCodigo._Peso) + ", " +
                            DB.SQLString(_oDocLin._Talla) + ", " +
                            DB.SQLString(_oDocLin._Color) + ", " +
                            DB.SQLString(_Asignado) + ", " +
                            DB.SQLString(_iTRaspas)+ ((_dOldCreated == DateTime.MinValue) ? "" : ", " + DB.SQLString(_dOldCreated))+
                            ") ");
                        // The detail insert above stores the signed detail quantities, FECHA2 as
                        // the current time, and CREATED only when _dOldCreated is not
                        // DateTime.MinValue. When the pending query returns no rows the loop never
                        // runs, and nothing is written for this detail.
                        break;
                    }
                }
            }
            else
            {
                //Insertamos el detalle de lotes en la tabla LTDEPCO
                DB.SQLExec("INSERT INTO " + DB.SQLDatabase("LOTES", "LTDEPCO") +
                    "  (EMPRESA,PROVEEDOR,NUMERO,FECHA,ARTICULO,LINIA,LOTE,UNIDADES,PERIODO,ALMACEN,CADUCIDAD,UBICA,FECHA2,PESO,TALLA,COLOR,ASI"+(_dOldCreated== DateTime.MinValue?"":",CREATED")+") " +
                    " VALUES (" +
                    DB.SQLString(_oDocLin._Empresa) + ", " +
                    DB.SQLString(_oDocLin._Proveedor) + ", " +
                    DB.SQLString(_oDocLin._Numero) + ", " +
                    DB.SQLString(_oDocLin._Fecha) + ", " +
                    DB.SQLString(_oDocLin._Articulo) + ", " +
                    DB.SQLString(_oDocLin._LineaReal) + ", " +
                    DB.SQLString(toDetCodigo._Codigo) + ", " +
                    DB.SQLString(toDetCodigo._Unidades) + ", " +
                    DB.SQLString(_cPeriodo) + ", " +
                    DB.SQLString(_oDocLin._Almacen) + ", " +
                    DB.SQLString(toDetCodigo._Caducidad) + ", " +
                    DB.SQLString(toDetCodigo._Ubicacion) + ", " +
                    DB.SQLString(DateTime.Now) + ", " +
                    DB.SQLString(toDetCodigo._Peso) + ", " +
                    DB.SQLString(_oDocLin._Talla) + ", " +
                    DB.SQLString(_oDocLin._Color) + ", " +
                    DB.SQLString(toDetCodigo._Asi) + ((_dOldCreated == DateTime.MinValue) ? "" : ", " + DB.SQLString(_dOldCreated))+
                    ") ");
            }
        }
    }
}
