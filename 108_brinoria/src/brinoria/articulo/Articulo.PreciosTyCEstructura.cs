/*
 * Keeps an article's price rows per tariff, size and colour, stored in the Pvpcol table of the
 * Gestion database, in step with the article's sizes, colours and tariffs. CrearEstructura
 * declares the bound columns: a tariff lookup that fills name, calculation type, currency and
 * decimals, plus columns added only when the table has them. _Load and _Recalcular act only when
 * the article's _PreciosDistintos is 2; in any other mode the collection ends up empty.
 * _Recalcular builds the full tariff × size × colour product, stops early when a count-based check
 * matches, and otherwise removes, adds and refreshes rows by key. _Save snapshots the initially
 * loaded rows around the base save.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;
using brinoria.global.Diccionarios;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo, IGestionTipoIVA
    {
        #region CLASES ANIDADAS
        public partial class PreciosTyC : ewManteTRel<PreciosTyC.PrecioTyC, PreciosTyC.Clave>
        {
            /// <summary>
            /// Chains to the constructor that takes the article code, then keeps the owning article
            /// itself.
            /// </summary>
            public PreciosTyC(Articulo toArticulo) : this(toArticulo._Codigo)
            {
                _oArticulo = toArticulo;
            }

            private void CrearEstructura()
            {
                // Rows are read from and written to Pvpcol in the Gestion database; the empty
                // condition adds no extra filter here.
                _DataBase = "Gestion";
                _Tabla = "Pvpcol";

                _Condicion = "";

                //campos colecciones interrelacionadas
                _AddCampoTRel("_Articulo", "Articulo", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Artículo");

                ewCampoTRel oCampo;
                // When wl_torbetro is set, the price column becomes read-only.
                ewCampoTRel.Editable editable = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? ewCampoTRel.Editable.No : ewCampoTRel.Editable.Si;

                // The tariff code is visible but not editable. It is checked against
                // Tarifas.Codigo, and the four fetched columns Nombre, Tipocalc, Moneda and Numdec
                // are assigned by position to _Nombre, _TipoCalc, _Moneda and _Decimales.
                oCampo = _AddCampoTRel("_Tarifa", "Tarifa", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Tarifa");
                oCampo._PermiteDuplicados = false;
                oCampo._Validar_Dato_BaseDatos = "Gestion";
                oCampo._Validar_Dato_Tabla = "Tarifas";
                oCampo._Validar_Dato_Clave = "Codigo";
                oCampo._Validar_Dato_Campos = "Nombre,Tipocalc,Moneda,Numdec";
                oCampo._Validar_Asignar_Cargando = true;
                oCampo._Validar_Dato_CampoTRel_Asignar = "_Nombre,_TipoCalc,_Moneda,_Decimales";

                _AddCampoTRel("_Color", "Color", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Color");
                _AddCampoTRel("_Talla", "Talla", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "Talla");
                // Columns with an empty database name and Updatable.No are display values. Four of
                // them are filled from the tariff lookup, not written back to Pvpcol.
                _AddCampoTRel("_Nombre", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Nombre");
                _AddCampoTRel("_TipoCalc", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Tipocal");
                _AddCampoTRel("_DesTipoCalc", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Cálculo precios");
                _AddCampoTRel("_Decimales", "", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "Decimales");
                // The currency column gets the article's currency table when an article is
                // present, and null otherwise.
                if (this._Articulo != null)
                {
                    _AddCampoTRelMoneda("_Moneda", "", DataGridViewAutoSizeColumnMode.Fill, true, false, false, Translate._This._Get("divisa"), this._Articulo._DtMonedas);
                }
                else
                {
                    _AddCampoTRelMoneda("_Moneda", "", DataGridViewAutoSizeColumnMode.Fill, true, false, false, Translate._This._Get("divisa"), null);
                }
                // These columns are declared only if the table actually has them, so the same code
                // works against schemas with or without them.
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_estado"))
                    _AddCampoTRel("_Com_estado", "Com_estado", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_fecha"))
                    _AddCampoTRel("_Com_fecha", "Com_fecha", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Com_ini"))
                    _AddCampoTRel("_Com_ini", "Com_ini", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "");
                if (DB.SQLExisteCampo(_DataBase, _Tabla, "Sucursal"))
                    _AddCampoTRel("_Sucursal", "Sucursal", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);

                //Es cierto que en tonto cambiar la máscara por defecto, a pesar de ser un valor propio para la gestión de precios, el problema es que el bigdecimal hace una inicialización de los
                //decimales que se tienen que aplicar a Pvp y Pvpiva por lo que si se deja el de artículos siempre sería de 4
                _AddCampoTRel("_Pvp", "Pvp", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.Si, editable, "Precio", gridColumnsTypes.Número, new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven).ToString()));
                // The price with VAT is kept and written back, but it is hidden and not editable.
                _AddCampoTRel("_PvpIVA", "Pvpiva", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Guid", "Guid", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
                _AddCampoTRel("_Importar", "Importar", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No);
            }
            public override void _Load()
            {
                // The base load fills _Items first; the list is then rebuilt from it.
                base._Load();
                var pvpcol = new BindingList<PrecioTyC>();
                // When _PreciosDistintos is not 2, nothing is copied and _Items becomes an empty
                // list. In mode 2, rows whose colour or size is null or blank are dropped.
                if (_Articulo._PreciosDistintos == 2)
                {
                    foreach (var pvp in _Items)
                    {
                        if (!string.IsNullOrWhiteSpace(pvp._Color) && !string.IsNullOrWhiteSpace(pvp._Talla))
                        {
                            pvpcol.Add(pvp);
                        }
                    }
                }
                _Items = pvpcol;
            }
            public override bool _Save()
            {
                // _lSaving is true only while the base save runs and is reset after it returns.
                this._lSaving = true;
                // Copies the rows as first loaded, before the base save changes anything.
                this._dtPreciosAnt = this._ConsultaInicial.Copy();
                this._dtPreciosAnt.CaseSensitive = true;
                // The key on articulo, talla, color and tarifa, with case-sensitive comparison,
                // lets old prices be found per combination. The copied rows must be unique on
                // these four columns, or assigning the key throws.
                this._dtPreciosAnt.PrimaryKey = new DataColumn[] { this._dtPreciosAnt.Columns["articulo"], this._dtPreciosAnt.Columns["talla"], this._dtPreciosAnt.Columns["color"], this._dtPreciosAnt.Columns["tarifa"]};
                bool result = base._Save();
                this._lSaving = false;
                return result;
            }
            public void _Recalcular()
            {

                // Without mode 2, or without at least one colour and one size, there are no
                // combinations, so every row is cleared in the else branch.
                if (_Articulo._PreciosDistintos == 2 && _Articulo._ArticuloColores._Items.Count > 0 && _Articulo._ArticuloTallas._Items.Count > 0)
                {
                    var combinaciones = CrearCombinacionesTarifaTallaColor();
                    // If the current rows match the combinations by the count check, the rows are
                    // left untouched.
                    if (ValidacionEstimativaPorVolumen(combinaciones))
                        return;


                    var clavesCombinaciones = combinaciones.Select(c => c.Clave).ToList();
                    // Pairs each row with its key and orders by key, so existing rows can be
                    // matched to combinations.
                    var itemsId = _Items.Select(i => new ItemId(_ClaveRegistro(i, true), i))
                                        .OrderBy(i => i.Clave)
                                        .ToList();
                    var clavesItems = itemsId.Select(i => _ClaveRegistro(i.Precio, true)).OrderBy(i => i).ToList();

                    // Removes rows whose key is not in the new product. For example, if size L was
                    // removed, the row A/L/R goes. The loop runs over the itemsId snapshot, not
                    // over _Items, so removing from _Items does not disturb it.
                    itemsId.Where(p => !clavesCombinaciones.AsParallel().Contains(p.Clave))
                           .Select(p => p.Precio)
                           .ToList()
                           .ForEach(s => _Items.Remove(s));

                    // Combinations with no existing row get a new row with the combination's
                    // fields copied. Its price fields are left at their defaults.
                    List<TarifaTallaColorDTO> filtrado = combinaciones.Where(c => !clavesItems.AsParallel().Contains(c.Clave)).ToList();
                    if (filtrado.Any())
                        filtrado.ForEach(i =>
                        {
                            PrecioTyC pvp = _Items.AddNew();
                            pvp._Nombre = i.Nombre;
                            pvp._Tarifa = i.Tarifa;
                            pvp._Color = i.Color;
                            pvp._Talla = i.Talla;
                            pvp._Articulo = i.Articulo;
                            pvp._Moneda = i.Moneda;
                            pvp._TipoCalc = i.TipoCalc;
                        });

                    // Combinations that already had a row only get their name and currency
                    // refreshed from the tariff; price and calculation type are kept. Example:
                    // tariffs A and B, sizes S and M, colour R give 4 combinations; if only A/S/R
                    // existed, three rows are added and A/S/R is refreshed here.
                    foreach (TarifaTallaColorDTO combinacion in combinaciones.Except(filtrado).ToList())
                    {
                        ItemId itemId = itemsId.FirstOrDefault(p => p.Clave.Equals(combinacion.Clave));
                        itemId.Precio._Nombre = combinacion.Nombre;
                        itemId.Precio._Moneda = combinacion.Moneda;
                    }
                }
                else
                {
                    _Items.Clear();
                }
            }

            /// <summary>
            /// Returns true when the rows look like the combinations by counting alone. It compares
            /// the total, then for tariff, size, colour, name and currency both the number of
            /// distinct values and how many rows carry each value.
            /// </summary>
            private bool ValidacionEstimativaPorVolumen(IEnumerable<TarifaTallaColorDTO> combinaciones)
            {
                var total = combinaciones.Count();
                // A different total, for example 11 rows against 2 tariffs × 3 sizes × 2 colours =
                // 12, fails at once.
                if (_Items.Count != total)
                    return false;
                var tCT = combinaciones.Select(c => c.Tarifa).Distinct().Count();
                var tIT = _Items.Select(c => c._Tarifa).Distinct().Count();
                if (tCT != tIT)
                    return false;
                foreach (var valor in combinaciones.Select(c => c.Tarifa).Distinct())
                {
                    var tCmb = combinaciones.Where(c => c.Tarifa == valor).Count();
                    var tItm = _Items.Where(c => c._Tarifa == valor).Count();
                    if (tItm != tCmb)
                        return false;
                }
                // Keys are never compared. Combinations A-S-R, A-S-B, A-M-R and A-M-B pass against
                // rows A-S-R, A-S-R, A-M-B and A-M-B, because every per-value count matches.
                var tlsCT = combinaciones.Select(c => c.Talla).Distinct().Count();
                var tlsIT = _Items.Select(c => c._Talla).Distinct().Count();
                if (tlsCT != tlsIT)
                    return false;
                foreach (var valor in combinaciones.Select(c => c.Talla).Distinct())
                {
                    var tCmb = combinaciones.Where(c => c.Talla == valor).Count();
                    var tItm = _Items.Where(c => c._Talla == valor).Count();
                    if (tItm != tCmb)
                        return false;
                }
                var clrCT = combinaciones.Select(c => c.Color).Distinct().Count();
                var clrIT = _Items.Select(c => c._Color).Distinct().Count();
                if (clrCT != clrIT)
                    return false;
                foreach (var valor in combinaciones.Select(c => c.Color).Distinct())
                {
                    var tCmb = combinaciones.Where(c => c.Color == valor).Count();
                    var tItm = _Items.Where(c => c._Color == valor).Count();
                    if (tItm != tCmb)
                        return false;
                }
                var nmbCT = combinaciones.Select(c => c.Nombre).Distinct().Count();
                var nmbIT = _Items.Select(c => c._Nombre).Distinct().Count();
                if (nmbCT != nmbIT)
                    return false;
                foreach (var valor in combinaciones.Select(c => c.Nombre).Distinct())
                {
                    var tCmb = combinaciones.Where(c => c.Nombre == valor).Count();
                    var tItm = _Items.Where(c => c._Nombre == valor).Count();
                    if (tItm != tCmb)
                        return false;
                }
                var mndCT = combinaciones.Select(c => c.Moneda).Distinct().Count();
                var mndIT = _Items.Select(c => c._Moneda).Distinct().Count();
                if (mndCT != mndIT)
                    return false;
                foreach (var valor in combinaciones.Select(c => c.Moneda).Distinct())
                {
                    var tCmb = combinaciones.Where(c => c.Moneda == valor).Count();
                    var tItm = _Items.Where(c => c._Moneda == valor).Count();
                    if (tItm != tCmb)
                        return false;
                }
                // Reached only when every count matched, and also when there are no combinations
                // and no rows.
                return true;
            }

            private IEnumerable<TarifaTallaColorDTO> CrearCombinacionesTarifaTallaColor()
            {
                var combinaciones = new List<TarifaTallaColorDTO>();
                var tallasArticulo = _Articulo._ArticuloTallas._Items.Select(t => t._Talla).ToList();
                var coloresArticulo = _Articulo._ArticuloColores._Items.Select(c => c._Color).ToList();
                // Trailing spaces are trimmed from the code before it enters each combination.
                var codigoArticulo = _Articulo._Codigo.TrimEnd();
                var tarifas = _Articulo._GetTarifas();
                // With null or empty tariffs there are no combinations, so _Recalcular removes
                // every existing row.
                if (tarifas != null && tarifas.Rows.Count > 0)
                    foreach (DataRow tarifa in tarifas.Rows)
                        foreach (var talla in tallasArticulo)
                            foreach (string color in coloresArticulo)
                            {
                                combinaciones.Add(new TarifaTallaColorDTO(new TarifaDTO(tarifa), talla, color, codigoArticulo));
                            }
                // Ordered by key and materialized, so the count check, Except and the key lookups
                // enumerate the same list without rebuilding it.
                return combinaciones.OrderBy(i => i.Clave).ToList();
            }
        }

        #endregion
    }
}
