/*
 * Saves the prices of an article per tariff, size and colour, and defines the price row type and
 * the key helpers that match rows in memory against rows in the database. DoSave_Impl either
 * updates in place through _Actualizar_Registros_Tabla, or deletes every stored row and inserts
 * the current ones again. The in-place path sends updates and inserts as one batch. It then
 * deletes stored rows whose key is no longer among the items, and finally deletes rows whose
 * tariff, size or colour no longer belongs to the article. Setting a row's _Pvp while the parent
 * is saving logs the change in CMBPVP, and outside loading rounds the price to the currency mask.
 * The Referencias constructors all chain to one two-argument constructor with a default
 * data-access object.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo, IMante, IGestionTipoIVA, IDisposable
    {
        public partial class PreciosTyC : ewManteTRel<PreciosTyC.PrecioTyC, PreciosTyC.Clave>
        {
            /// <summary>
            /// Outside Update mode, the existing rows are deleted before anything is inserted. If
            /// that deletion returns false, nothing is inserted and the save reports failure.
            /// </summary>
            protected override bool DoSave_Impl()
            {
                bool result = true;
                if (_TipoUpdate == TiposUpdate.Update)
                {
                    result = _Actualizar_Registros_Tabla();
                }
                else if (_BorrarTodosRegistros())
                {
                    StringBuilder stringBuilder = new StringBuilder();
                    // Only rows with a non-blank tariff are inserted, so rows without one are
                    // dropped from the table on this path.
                    foreach (PrecioTyC item in _Items.Where((PrecioTyC i) => i.Fila_Plena()))
                    {
                        stringBuilder.Append(GetQuery_SaveItem(item));
                    }

                    // All inserts are joined into one string and sent in a single SQLExec call,
                    // whose result becomes the save result.
                    result = DB.SQLExec(stringBuilder.ToString());
                }
                else
                {
                    result = false;
                }

                return result;
            }

            /// <summary>
            /// Each row with a tariff becomes an UPDATE if it is already stored, or an INSERT
            /// otherwise, and all of them run in one batch. Stored rows that are missing from the
            /// items are then deleted one by one. The return value reflects only the batch, not the
            /// later deletions.
            /// </summary>
            protected override bool _Actualizar_Registros_Tabla()
            {
                StringBuilder stringBuilder = new StringBuilder();
                int lnQuitadas = 0;
                foreach (PrecioTyC _Item in _Items)
                {
                    if (_Item.Fila_Plena())
                    {
                        // A row counts as stored if it is in updatedItems or if the WHERE-style
                        // key from _ClaveRegistro matches at least one row of _ConsultaInicial.
                        if (updatedItems.Contains(_Item) || _ConsultaInicial.Select(_ClaveRegistro(_Item)).Count() > 0)
                        {
                            stringBuilder.Append(GetQuery_ActualizarRegistroTabla(_Item));
                            continue;
                        }

                        stringBuilder.Append(GetQuery_SaveItem(_Item));
                    }
                    else
                    {
                        // Rows without a price list are not saved, and the matching row is removed
                        // from each addon list so addon rows stay aligned with the items.
                        foreach (KeyValuePair<string, object> _Addon in _Addons)
                        {
                            // The items list is not changed inside this loop, but each addon list is
                            // already short by the rows removed before, so its row sits that many
                            // places before the item's index.
                            int index = _Items.IndexOf(_Item) - lnQuitadas;
                            ((dynamic)_Addon.Value)._Items.RemoveAt(index);
                        }
                        // Example: with items A, B and C, where B and C have no tariff, B removes
                        // addon index 1. The counter then becomes 1, so C removes index 2 − 1 = 1.
                        lnQuitadas++;
                    }
                }

                // Updates and inserts run before any deletion, so a failing batch still lets the
                // deletion of removed rows go ahead.
                bool result = DB.SQLExec(stringBuilder.ToString());
                if (_ConsultaInicial != null)
                {
                    // Each loaded row is turned into a compact key, for example article A1, tariff
                    // T1, size M, colour R gives 'A1''T1''M''R', and is paired with its DataRow so
                    // it can be deleted later.
                    OrderedEnumerableRowCollection<RowId> source = from c in _ConsultaInicial.AsEnumerable().Cast<DataRow>().Select((DataRow r) => new RowId(_ClaveRegistro(r, solovalores: true), r))
                                                       orderby c.Clave
                                                       select c;
                    // Both key forms trim the values, so padded database columns still match the
                    // trimmed item values.
                    List<string> clavesItems = _Items.Select((PrecioTyC i) => _ClaveRegistro(i, solovalores: true)).OrderBy((string i) => i).ToList();
                    // A loaded row whose key no longer appears among the current items is treated
                    // as removed by the user.
                    List<RowId> list = (from c in source
                                        where !clavesItems.AsParallel().Contains(c.Clave)
                                        select c).ToList();
                    if (list.Any())
                    {
                        foreach (RowId item in list)
                        {
                            _BorrarRegistro(item.Row);
                        }
                    }

                    // This cleanup runs only when an initial query exists, right after the
                    // deletion of single removed rows.
                    BorrarRegistrosSobrantes();
                }

                return result;
            }

            /// <summary>
            /// Acts only when _PreciosDistintos is 2 and the article has at least one colour and at
            /// least one size. It then deletes every row of the article whose tariff, size or
            /// colour is not in the current lists.
            /// </summary>
            private void BorrarRegistrosSobrantes()
            {
                if (_Articulo._PreciosDistintos != 2 || _Articulo._ArticuloColores._Items.Count <= 0 || _Articulo._ArticuloTallas._Items.Count <= 0)
                {
                    return;
                }

                // Every value in the DELETE is quoted through DB.SQLString. The article code is
                // trimmed at the end first.
                string arg = DB.SQLString(_Articulo._Codigo.TrimEnd());
                string arg2 = string.Join(", ", from loEle in _Articulo._ArticuloTallas._Items
                                                select DB.SQLString(loEle._Talla));
                string arg3 = string.Join(", ", from loEle in _Articulo._ArticuloColores._Items
                                                select DB.SQLString(loEle._Color));
                string arg4 = ObtenerCodigosDeTarifas();
                DB.SQLExec("DELETE FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " WHERE ARTICULO = " + arg + "  AND ( TARIFA NOT IN(" + arg4 + ") OR TALLA NOT IN (" + arg2 + ") OR COLOR NOT IN(" + arg3 + ") ); ");
            }

            /// <summary>
            /// Reads the codigo column of each row from _GetTarifas, trims its end, quotes it, and
            /// returns a comma-separated list for an IN clause.
            /// </summary>
            private string ObtenerCodigosDeTarifas()
            {
                List<string> list = new List<string>();
                foreach (DataRow row in _Articulo._GetTarifas().Rows)
                {
                    list.Add(Convert.ToString(row["codigo"]).TrimEnd());
                }

                return string.Join(", ", from t in list
                                         select DB.SQLString(t));
            }

            /// <summary>
            /// With solovalores false it returns a filter such as  Articulo = 'A1' and Tarifa =
            /// 'T1' and Talla = 'M' and Color = 'R' , used with Select. With true it returns the
            /// compact 'A1''T1''M''R' used for comparing keys. The values are inserted as they are,
            /// without DB.SQLString.
            /// </summary>
            public override string _ClaveRegistro(PrecioTyC toItem, bool solovalores = false)
            {
                string text = (!solovalores) ? (" Articulo = '" + toItem._Articulo + "' and Tarifa = '" + toItem._Tarifa + "' and Talla = '" + toItem._Talla + "' and Color = '" + toItem._Color + "' ") : ("'" + toItem._Articulo + "'" + "'" + toItem._Tarifa + "'" + "'" + toItem._Talla + "'" + "'" + toItem._Color + "'");
                return text;
            }

            /// <summary>
            /// Builds the same two key forms from a database row, trimming each column at the end
            /// so they match the item getters.
            /// </summary>
            public override string _ClaveRegistro(DataRow toItem, bool solovalores = false)
            {
                string text2 = Convert.ToString(toItem["Articulo"]).TrimEnd();
                string text3 = Convert.ToString(toItem["Tarifa"]).TrimEnd();
                string text4 = Convert.ToString(toItem["Talla"]).TrimEnd();
                string text5 = Convert.ToString(toItem["Color"]).TrimEnd();
                return (!solovalores) ? (" Articulo = '" + text2 + "' and Tarifa = '" + text3 + "' and Talla = '" + text4 + "' and Color = '" + text5 + "' ") : ("'" + text2 + "'" + "'" + text3 + "'" + "'" + text4 + "'" + "'" + text5 + "'");
            }

            /// <summary>
            /// Tariff is the main filter. Colour and size narrow the match only when a tariff is
            /// given. A blank tariff sets the price on every row. Example: tarifa T1, color empty,
            /// talla M changes rows of tariff T1 and size M in any colour.
            /// </summary>
            public void _SetPrecio(decimal precio, string tarifa, string color = "", string talla = "")
            {
                IEnumerable<PrecioTyC> enumerable = null;
                bool flag = !string.IsNullOrWhiteSpace(tarifa);
                bool flag2 = !string.IsNullOrWhiteSpace(color);
                bool flag3 = !string.IsNullOrWhiteSpace(talla);
                if (flag && flag2 && flag3)
                {
                    enumerable = _Items.Where((PrecioTyC item) => item._Talla == talla && item._Color == color && item._Tarifa == tarifa);
                }
                else if (flag && flag2)
                {
                    enumerable = _Items.Where((PrecioTyC item) => item._Color == color && item._Tarifa == tarifa);
                }
                else if (flag && flag3)
                {
                    enumerable = _Items.Where((PrecioTyC item) => item._Talla == talla && item._Tarifa == tarifa);
                }
                else if (flag)
                {
                    enumerable = _Items.Where((PrecioTyC item) => item._Tarifa == tarifa);
                }
                else
                {
                    enumerable = _Items;
                }

                // Each assignment goes through the _Pvp setter, so rounding, state marking and
                // CMBPVP logging apply to every matched row.
                foreach (PrecioTyC item in enumerable)
                {
                    item._Pvp = precio;
                }
            }

            /// <summary>
            /// Pairs a compact key string with a price row.
            /// </summary>
            private struct ItemId
            {
                public string Clave
                {
                    get;
                    set;
                }

                public PrecioTyC Precio
                {
                    get;
                    set;
                }

                public ItemId(string clave, PrecioTyC precio)
                {
                    Clave = clave;
                    Precio = precio;
                }
            }

            /// <summary>
            /// Holds one tariff row: the codigo, nombre and moneda text columns trimmed at the end,
            /// and tipocalc converted to an int.
            /// </summary>
            private struct TarifaDTO
            {
                public string Tarifa
                {
                    get;
                    private set;
                }

                public string Nombre
                {
                    get;
                    private set;
                }

                public string Moneda
                {
                    get;
                    private set;
                }

                public int TipoCalc
                {
                    get;
                    private set;
                }

                public TarifaDTO(DataRow row)
                {
                    Tarifa = Convert.ToString(row["codigo"]).TrimEnd();
                    Nombre = Convert.ToString(row["nombre"]).TrimEnd();
                    Moneda = Convert.ToString(row["moneda"]).TrimEnd();
                    TipoCalc = Convert.ToInt32(row["tipocalc"]);
                }
            }

            /// <summary>
            /// Combines a tariff with a size, colour and article. Its Clave is built in the same
            /// compact form as _ClaveRegistro with solovalores, so it can be compared with item and
            /// row keys.
            /// </summary>
            private struct TarifaTallaColorDTO
            {
                public string Tarifa
                {
                    get;
                    private set;
                }

                public string Nombre
                {
                    get;
                    private set;
                }

                public string Talla
                {
                    get;
                    private set;
                }

                public string Color
                {
                    get;
                    private set;
                }

                public string Articulo
                {
                    get;
                    private set;
                }

                public string Moneda
                {
                    get;
                    private set;
                }

                public int TipoCalc
                {
                    get;
                    private set;
                }

                public string Clave
                {
                    get;
                    private set;
                }

                public TarifaTallaColorDTO(TarifaDTO tarifa, string talla, string color, string articulo)
                {
                    Tarifa = tarifa.Tarifa;
                    Nombre = tarifa.Nombre;
                    Talla = talla;
                    Color = color;
                    Articulo = articulo;
                    Moneda = tarifa.Moneda;
                    TipoCalc = tarifa.TipoCalc;
                    Clave = "'" + Articulo + "'" + "'" + Tarifa + "'" + "'" + Talla + "'" + "'" + Color + "'";
                }
            }

            /// <summary>
            /// Pairs the compact key of a loaded row with the DataRow itself, so the row can still
            /// be deleted after sorting and filtering by key.
            /// </summary>
            private struct RowId
            {
                public string Clave
                {
                    get;
                    set;
                }

                public DataRow Row
                {
                    get;
                    set;
                }

                public RowId(string clave, DataRow row)
                {
                    Clave = clave;
                    Row = row;
                }
            }

            /// <summary>
            /// The four key parts of a price row. Only _Articulo is flagged as a filter, and all
            /// four start with an empty value.
            /// </summary>
            public class Clave : IClaves
            {
                public ClaveTRel _Articulo
                {
                    get;
                    set;
                }

                public ClaveTRel _Tarifa
                {
                    get;
                    set;
                }

                public ClaveTRel _Talla
                {
                    get;
                    set;
                }

                public ClaveTRel _Color
                {
                    get;
                    set;
                }

                public Clave()
                {
                    _Articulo = new ClaveTRel
                    {
                        _EsFiltro = true,
                        _Valor = ""
                    };
                    _Tarifa = new ClaveTRel
                    {
                        _EsFiltro = false,
                        _Valor = ""
                    };
                    _Talla = new ClaveTRel
                    {
                        _EsFiltro = false,
                        _Valor = ""
                    };
                    _Color = new ClaveTRel
                    {
                        _EsFiltro = false,
                        _Valor = ""
                    };
                }
            }

            /// <summary>
            /// One price for an article, tariff, size and colour. Its setters check with the parent
            /// collection and update the sync state.
            /// </summary>
            public class PrecioTyC : ILinTRel, ICloneable
            {
                /// <summary>
                /// The backing fields keep values untrimmed, and the getters trim them.
                /// _Actualizar_CMBPVP uses the untrimmed fields for the lookup and the log.
                /// </summary>
                private string _cArticulo = "";

                private string _cTarifa = "";

                private string _cNombre = "";

                private string _cTalla = "";

                private string _cColor = "";

                private decimal _nPvp;

                private decimal _nPvpIVA;

                private int _nTipoCalc;

                /// <summary>
                /// Stays null until _Parent is set, and while it is null the setters skip
                /// validation and state marking.
                /// </summary>
                private PreciosTyC loParent = null;

                public string _Guid
                {
                    get;
                    set;
                } = "";

                public string _Articulo
                {
                    get
                    {
                        return _cArticulo.TrimEnd();
                    }
                    set
                    {
                        if (_cArticulo != value)
                        {
                            // When the parent's CamposTRel_Validar_Valor returns true, the new
                            // value is replaced by the old one, so the change is rejected.
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Articulo", value, this))
                            {
                                value = _cArticulo;
                            }

                            _cArticulo = value;
                        }
                    }
                }

                public string _Tarifa
                {
                    get
                    {
                        return _cTarifa.TrimEnd();
                    }
                    set
                    {
                        if (_cTarifa != value)
                        {
                            // Same rejection rule as _Articulo: a true result from the parent
                            // keeps the previous tariff.
                            if (loParent != null && loParent.CamposTRel_Validar_Valor("_Tarifa", value, this))
                            {
                                value = _cTarifa;
                            }

                            _cTarifa = value;
                        }
                    }
                }

                /// <summary>
                /// _Nombre, _Talla and _Color are trimmed at both ends, while _Articulo and _Tarifa
                /// are trimmed only at the end.
                /// </summary>
                public string _Nombre
                {
                    get
                    {
                        return _cNombre.Trim();
                    }
                    set
                    {
                        _cNombre = value;
                    }
                }

                public string _Talla
                {
                    get
                    {
                        return _cTalla.Trim();
                    }
                    set
                    {
                        _cTalla = value;
                    }
                }

                public string _Color
                {
                    get
                    {
                        return _cColor.Trim();
                    }
                    set
                    {
                        _cColor = value;
                    }
                }

                /// <summary>
                /// In order: log the change in CMBPVP if saving, mark the sync state, store the
                /// value, then, when a parent exists and is not loading, reformat it to the
                /// currency mask and optionally round it to _Decimales.
                /// </summary>
                public decimal _Pvp
                {
                    get
                    {
                        return _nPvp;
                    }
                    set
                    {
                        _Actualizar_CMBPVP(value);
                        // This check runs before _nPvp is overwritten, so it compares against the
                        // old price. During loading no state change is recorded.
                        if (loParent != null && !loParent._bIsLoading && _nPvp != value)
                        {
                            _Offline_Update_Estado_Fecha();
                        }

                        _nPvp = value;
                        if (_Parent == null || (_Parent as PreciosTyC)._bIsLoading)
                        {
                            return;
                        }

                        string valor = ((dynamic)@global.EW_GLOBAL._Moneda)._Codigo;
                        ewMascara ewMascara2 = ((dynamic)@global.EW_GLOBAL._Moneda)._MascaraDivisa("preuventa");
                        // A row whose currency differs from the global currency is formatted with
                        // that currency's "preuventa" mask instead.
                        if (_Moneda != valor)
                        {
                            ewMascara2 = Divisa._MascaraDivisa(_Moneda, "preuventa");
                        }

                        // Formatting with the mask and parsing back leaves the stored price at the
                        // precision of the mask.
                        string text = value.ToString(ewMascara2._Mascara_Net);
                        _nPvp = Convert.ToDecimal(text);
                        // A _Decimales of -1 keeps the mask's precision. Any other value that
                        // differs from the mask's decimals rounds again to that count.
                        if (_Decimales >= 0 && ewMascara2._Num_Decimales != _Decimales)
                        {
                            _nPvp = functions.FUNCTIONS._Round(_nPvp, _Decimales);
                        }
                    }
                }

                /// <summary>
                /// Unlike _Pvp, this setter does no rounding and no logging. It only marks the sync
                /// state when the value changes outside loading.
                /// </summary>
                public decimal _PvpIVA
                {
                    get
                    {
                        return _nPvpIVA;
                    }
                    set
                    {
                        if (loParent != null && !loParent._bIsLoading && _nPvpIVA != value)
                        {
                            _Offline_Update_Estado_Fecha();
                        }

                        _nPvpIVA = value;
                    }
                }

                public DateTime? _Importar
                {
                    get;
                    set;
                }

                public string _Moneda
                {
                    get
                    {
                        // A blank currency is filled once from the global variable wc_Moneda and
                        // kept for later reads.
                        if (string.IsNullOrWhiteSpace(_cMoneda))
                        {
                            _cMoneda = Convert.ToString(@global.EW_GLOBAL._GetVariable("wc_Moneda"));
                        }

                        return _cMoneda;
                    }
                    set
                    {
                        _cMoneda = value;
                    }
                }

                public int _Com_estado
                {
                    get;
                    set;
                }

                public DateTime _Com_ini
                {
                    get;
                    set;
                }

                public int _TipoCalc
                {
                    get
                    {
                        return _nTipoCalc;
                    }
                    set
                    {
                        // Only 0, 1 and 2 have a description. Any other value leaves the previous
                        // _DesTipoCalc in place.
                        switch (value)
                        {
                            case 0:
                                _DesTipoCalc = "Manual";
                                break;
                            case 1:
                                _DesTipoCalc = "Semi automático";
                                break;
                            case 2:
                                _DesTipoCalc = "Automático";
                                break;
                        }

                        _nTipoCalc = value;
                    }
                }

                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        // The cast makes a non-null object of any other type throw. A null simply
                        // clears the parent.
                        loParent = (PreciosTyC)value;
                    }
                }

                private string _cMoneda = "";

                public DateTime _Com_fecha
                {
                    get;
                    set;
                } = DateTime.Today;


                public string _Sucursal
                {
                    get;
                    set;
                } = "";


                public string _DesTipoCalc
                {
                    get;
                    set;
                } = "";


                /// <summary>
                /// -1 means the mask decides the number of decimals.
                /// </summary>
                public int _Decimales
                {
                    get;
                    set;
                } = -1;


                /// <summary>
                /// A row counts as filled when it has a non-blank tariff. Size and colour may be
                /// blank.
                /// </summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Tarifa);
                }

                /// <summary>
                /// Only state 1 moves to 2, with today's date stamped. Any other state is left
                /// unchanged.
                /// </summary>
                private void _Offline_Update_Estado_Fecha()
                {
                    if (_Com_estado == 1)
                    {
                        _Com_estado = 2;
                        _Com_fecha = DateTime.Today;
                    }
                }

                /// <summary>
                /// Works only while the parent is saving. The previous price comes from
                /// _dtPreciosAnt, found by article, size, colour and tariff in that order, and is 0
                /// if there is no such row. An unchanged price logs nothing and returns false.
                /// </summary>
                private bool _Actualizar_CMBPVP(decimal tnPvpNuevo)
                {
                    // The same formatted timestamp is used in both the DELETE and the INSERT, so
                    // they refer to the same entry.
                    string arg = DateTime.Now.ToString(@global.EW_GLOBAL._CustomFormatDate);
                    decimal pvpAnter = 0m;
                    if (loParent == null || !loParent._lSaving)
                    {
                        return false;
                    }

                    DataRow dataRow = loParent._dtPreciosAnt.Rows.Find(new object[4]
                    {
                    _cArticulo,
                    _cTalla,
                    _cColor,
                    _cTarifa
                    });
                    if (dataRow != null)
                    {
                        pvpAnter = Convert.ToDecimal(dataRow["pvp"]);
                    }

                    if (pvpAnter == tnPvpNuevo)
                    {
                        return false;
                    }

                    // Deleting an identical entry first keeps repeated logs with the same values
                    // and timestamp from creating duplicate rows.
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "CMBPVP") + " WHERE articulo = " + DB.SQLString(_cArticulo) + " AND talla = " + DB.SQLString(_cTalla) + " AND color = " + DB.SQLString(_cColor) + " AND tarifa = " + DB.SQLString(_cTarifa) + " AND pvpanter = " + DB.SQLString(pvpAnter) + " AND pvpnuevo = " + DB.SQLString(tnPvpNuevo) + " AND fecha = " + DB.SQLString(arg) + "; INSERT INTO " + DB.SQLDatabase("GESTION", "CMBPVP") + "(articulo,talla,color,fecha,pvpanter,pvpnuevo,tarifa) VALUES(" + DB.SQLString(_cArticulo) + ", " + DB.SQLString(_cTalla) + ", " + DB.SQLString(_cColor) + ", " + DB.SQLString(arg) + ", " + DB.SQLString(pvpAnter) + ", " + DB.SQLString(tnPvpNuevo) + ", " + DB.SQLString(_cTarifa) + ")");
                    ((Articulo)loParent._ewMantePrincipal)._ActualizarModifPvp(_cTarifa, _cTalla, _cColor, tnPvpNuevo);
                    return true;
                }

                /// <summary>
                /// Copies go through the setters in the order listed. _Articulo is set while the
                /// parent is still null, so it skips validation. _Tarifa and _Pvp run with the
                /// parent set. _Guid, _Importar, _Com_estado, _Com_ini and _Com_fecha are not
                /// copied, and _Com_fecha starts as today.
                /// </summary>
                public object Clone()
                {
                    return new PrecioTyC
                    {
                        _Articulo = _Articulo,
                        _Color = _Color,
                        _Decimales = _Decimales,
                        _DesTipoCalc = _DesTipoCalc,
                        _Moneda = _Moneda,
                        _Nombre = _Nombre,
                        _Parent = _Parent,
                        _Pvp = _Pvp,
                        _PvpIVA = _PvpIVA,
                        _Sucursal = _Sucursal,
                        _Talla = _Talla,
                        _Tarifa = _Tarifa,
                        _TipoCalc = _TipoCalc
                    };
                }
            }
        }

        public partial class Referencias : ewManteTRel<Referencias.Referencia, Referencias.Clave>
        {
            /// <summary>
            /// Data-access object for supplier references, passed in through the constructors.
            /// </summary>
            private brinoria.articulo.DataAccess.Interfaz.IReferenciasProveedorDA _referenciasProveedorDA;

            private readonly Articulo _oArticulo = null;

            public Articulo _Articulo
            {
                get
                {
                    return _oArticulo;
                }
            }

            /// <summary>
            /// Creates a collection with no article and a new ReferenciasProveedorDA.
            /// </summary>
            public Referencias()
                : this(null, new brinoria.articulo.DataAccess.Clases.ReferenciasProveedorDA())
            {
            }

            /// <summary>
            /// Ties the collection to an article and uses a new ReferenciasProveedorDA.
            /// </summary>
            public Referencias(Articulo toArticulo)
                : this(toArticulo, new brinoria.articulo.DataAccess.Clases.ReferenciasProveedorDA())
            {
            }

            /// <summary>
            /// Takes the data-access object from the caller and leaves the article null.
            /// </summary>
            public Referencias(brinoria.articulo.DataAccess.Interfaz.IReferenciasProveedorDA referenciasProveedorDA)
                : this(null, referenciasProveedorDA)
            {
            }
        }
    }
}
