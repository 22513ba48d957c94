using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.docscompra;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;
using brinoria.formul;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.docsven
{
internal partial class PreciosZallavia : IPrecios
{
#region Metodes Calculo del precio de compra
// Retorna el Precio de Compra de un Artículo y un Proveedor.

public int _PrecioCompra(Proveedor toProveedor, Articulo toArticulo, DateTime tdFecha, String tcMoneda, ref DataTable ldtRetorno, String tcTalla = "", String tcColor = "", Decimal tnUnidades = 0)
{
// PARÁMETROS:
// toProveedor  (INPUT)    -> Class Proveedor (con los datos correspondientes rellenados)
// toArticulo   (INPUT)    -> Class Articulo (con los datos correspondientes rellenados)
// tdFecha      (INPUT)    -> Fecha de cálculo
// tnUnidades   (INPUT)    -> Unidades en el que se calculará el precio
// tcMoneda     (INPUT)    -> Divisa para el cálculo
// ldtRetorno   (OUTPUT)   ->  DataTable con los campos [precio, dto1, dto2, dto3, dto4, dto5, dto6] :: decimal.
// retorna      (OUTPUT)   ->  1, Si se ha calculado el precio. 0, Si no se ha calculado el precio por ser un servicio.

var ln_ArtLenCampo = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_articulo));
var ln_variable_dtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_calbdtos"));
var lc_usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

String lc_ART_CODIGO = toArticulo._Codigo;

// An article code that is blank after trimming returns 0 with ldtRetorno left untouched, so the
// caller must not read that table.
if (String.IsNullOrWhiteSpace(lc_ART_CODIGO.Trim().PadRight(ln_ArtLenCampo)))
{
return 0;
}

Boolean lb_articulo_baja = toArticulo._Baja;
DateTime ld_articulo_baja = toArticulo._Fechabaja;
String lc_articulo_nombre = toArticulo._Nombre;

// dtRetorno:   [precio, dto1, dto2, dto3, dto4, dto5, dto6] :: decimal
object[,] lobj_dtRetorno = new object[,] { { "precio", "decimal", 0, "y" }, { "dto1", "decimal", 0, "y" }, { "dto2", "decimal", 0, "Y" }, { "dto3", "decimal", 0, "Y" }, { "dto4", "decimal", 0, "y" }, { "dto5", "decimal", 0, "Y" }, { "dto6", "decimal", 0, "Y" } };
ldtRetorno = DBfunctions._Crear_DtTable(lobj_dtRetorno);

var ldti_propTarifaCompra = new Dictionary<string, decimal>();
ldti_propTarifaCompra = toProveedor._Dtos(toArticulo, tdFecha, tnUnidades, tcMoneda);

// Copiamos el registro en el DataTable a retornar
var row = ldtRetorno.NewRow();

Boolean lb_regExiste = false;
Decimal ln_dto1 = 0.0m, ln_dto2 = 0.0m, ln_dto3 = 0.0m, ln_dto4 = 0.0m, ln_dto5 = 0.0m, ln_dto6 = 0.0m, ln_pvp = 0.0m;

// The dictionary returned by _Dtos must always contain "regexiste". Otherwise the indexer throws
// KeyNotFoundException.
if (Convert.ToDecimal(ldti_propTarifaCompra["regexiste"]) == 1.0m)
{
ln_dto1 = Convert.ToDecimal(ldti_propTarifaCompra["dto1"]);
ln_dto2 = Convert.ToDecimal(ldti_propTarifaCompra["dto2"]);
ln_dto3 = Convert.ToDecimal(ldti_propTarifaCompra["dto3"]);
ln_dto4 = Convert.ToDecimal(ldti_propTarifaCompra["dto4"]);
ln_dto5 = Convert.ToDecimal(ldti_propTarifaCompra["dto5"]);
ln_dto6 = Convert.ToDecimal(ldti_propTarifaCompra["dto6"]);
ln_pvp = Convert.ToDecimal(ldti_propTarifaCompra["pvp"]);

row["precio"] = ln_pvp;
// Si el número de descuentos activado(Envia A Clientes) es menor, esos descuentos mueren
row["dto1"] = (ln_variable_dtos > 0 ? ln_dto1 : 0.0m);
row["dto2"] = (ln_variable_dtos > 1 ? ln_dto2 : 0.0m);
row["dto3"] = (ln_variable_dtos > 2 ? ln_dto3 : 0.0m);
row["dto4"] = (ln_variable_dtos > 3 ? ln_dto4 : 0.0m);
row["dto5"] = (ln_variable_dtos > 4 ? ln_dto5 : 0.0m);
row["dto6"] = (ln_variable_dtos > 5 ? ln_dto6 : 0.0m);

lb_regExiste = true;
}
else // No existía ninguna tarifa
{
row["precio"] = 0.0m;
row["dto1"] = 0.0m;
row["dto2"] = 0.0m;
row["dto3"] = 0.0m;
row["dto4"] = 0.0m;
row["dto5"] = 0.0m;
row["dto6"] = 0.0m;
}
// Only one row is ever added. The code below always addresses it as Rows[0].
ldtRetorno.Rows.Add(row);

var ldti_propPrecioCompraArtProv = new Dictionary<string, decimal>();
ldti_propPrecioCompraArtProv = toArticulo._Precio_Compra(toProveedor._Codigo, tcMoneda, tcTalla, tcColor, false);

// Si existía tarifa de venta y no existía el precio de compra se carga los datos de la tarifa.
if ((Convert.ToDecimal(ldti_propTarifaCompra["regexiste"]) == 1) && (Convert.ToDecimal(ldti_propPrecioCompraArtProv["regexiste"]) == 0))
{
if (Convert.ToDecimal(row["precio"]) == 0 && Convert.ToDecimal(row["dto1"]) == 0 &&
Convert.ToDecimal(row["dto2"]) == 0 && Convert.ToDecimal(row["dto3"]) == 0 &&
Convert.ToDecimal(row["dto4"]) == 0 && Convert.ToDecimal(row["dto5"]) == 0 &&
Convert.ToDecimal(row["dto6"]) == 0)
{
// Si el número de descuentos actividados es menor, esos descuentos mueren.
row["dto1"] = (ln_variable_dtos > 0 ? toProveedor._Dto1 : 0.0m);
row["dto2"] = (ln_variable_dtos > 1 ? toProveedor._Dto2 : 0.0m);
}
return 2;
}

Decimal ln_precomdtos = 0.0m, ln_precomdto1 = 0.0m, ln_precomdto2 = 0.0m, ln_precomdto3 = 0.0m, ln_precomdto4 = 0.0m, ln_precomdto5 = 0.0m, ln_precomdto6 = 0.0m, ln_pvp_art_prov = 0.0m;

ln_pvp_art_prov = Convert.ToDecimal(ldti_propPrecioCompraArtProv["pcompra"]);
ln_precomdto1 = (ln_variable_dtos > 0 ? Convert.ToDecimal(ldti_propPrecioCompraArtProv["dto1"]) : 0.0m);
ln_precomdto2 = (ln_variable_dtos > 1 ? Convert.ToDecimal(ldti_propPrecioCompraArtProv["dto2"]) : 0.0m);
ln_precomdto3 = (ln_variable_dtos > 2 ? Convert.ToDecimal(ldti_propPrecioCompraArtProv["dto3"]) : 0.0m);
ln_precomdto4 = (ln_variable_dtos > 3 ? Convert.ToDecimal(ldti_propPrecioCompraArtProv["dto4"]) : 0.0m);
ln_precomdto5 = (ln_variable_dtos > 4 ? Convert.ToDecimal(ldti_propPrecioCompraArtProv["dto5"]) : 0.0m);
ln_precomdto6 = (ln_variable_dtos > 5 ? Convert.ToDecimal(ldti_propPrecioCompraArtProv["dto6"]) : 0.0m);


// En caso de existir se enva el PVP de compra
ldtRetorno.Rows[0]["precio"] = (lb_regExiste && ln_pvp != 0 ? ln_pvp : ln_pvp_art_prov);

// Hemos considerado que si existe una tarifa de venta, le damos prioridad sobre la tarifa de compra.
if (lb_regExiste && (ln_pvp != 0 || //->Si tiene un pvp distinto que cero, cojo la tarifa(ven/art/div) de venta del articulo.
// tarifa de venta con descuetos distintos que cero
(ln_variable_dtos > 0 && ln_dto1 != 0) ||
(ln_variable_dtos > 1 && ln_dto2 != 0) ||
(ln_variable_dtos > 2 && ln_dto3 != 0) ||
(ln_variable_dtos > 3 && ln_dto4 != 0) ||
(ln_variable_dtos > 4 && ln_dto5 != 0) ||
(ln_variable_dtos > 5 && ln_dto6 != 0)))
{
ldtRetorno.Rows[0]["dto1"] = ln_dto1;
ldtRetorno.Rows[0]["dto2"] = ln_dto2;
ldtRetorno.Rows[0]["dto3"] = ln_dto3;
ldtRetorno.Rows[0]["dto4"] = ln_dto4;
ldtRetorno.Rows[0]["dto5"] = ln_dto5;
ldtRetorno.Rows[0]["dto6"] = ln_dto6;
}
else // sino es asi, calculo precio compra en si.
{
ldtRetorno.Rows[0]["dto1"] = ln_precomdto1;
ldtRetorno.Rows[0]["dto2"] = ln_precomdto2;
ldtRetorno.Rows[0]["dto3"] = ln_precomdto3;
ldtRetorno.Rows[0]["dto4"] = ln_precomdto4;
ldtRetorno.Rows[0]["dto5"] = ln_precomdto5;
ldtRetorno.Rows[0]["dto6"] = ln_precomdto6;

var ln_preprimer_desc = Convert.ToDecimal(ldtRetorno.Rows[0]["precio"]);
// Para evitar el problema de los artículos con precio cero (importados con Convert), lo dejo en base 100
if (ln_preprimer_desc == 0)
ln_preprimer_desc = 100;

var ln_precostdtos = ln_preprimer_desc * (1 - ln_precomdto1 / 100.0m) * (1.0m - ln_precomdto2 / 100.0m) *
(1.0m - ln_precomdto3 / 100.0m) * (1.0m - ln_precomdto4 / 100.0m) * (1.0m - ln_precomdto5 / 100.0m) *
(1.0m - ln_precomdto6 / 100.0m);

// The supplier's two general discounts replace the article-supplier discounts only when they give
// a strictly lower net. For example 100*0.80*1 = 80 < 85.5, so dto1=20 and dto2=0 are used. A tie
// keeps the article-supplier discounts.
if ((ln_preprimer_desc * (1.0m - toProveedor._Dto1 / 100.0m) * (1 - toProveedor._Dto2 / 100.0m)) < ln_precostdtos)
{
// Si el número de descuentos actividados es menor, esos descuentos mueren.
ldtRetorno.Rows[0]["dto1"] = (ln_variable_dtos > 0 ? toProveedor._Dto1 : 0.0m);
ldtRetorno.Rows[0]["dto2"] = (ln_variable_dtos > 1 ? toProveedor._Dto2 : 0.0m);
ldtRetorno.Rows[0]["dto3"] = 0;
ldtRetorno.Rows[0]["dto4"] = 0;
ldtRetorno.Rows[0]["dto5"] = 0;
ldtRetorno.Rows[0]["dto6"] = 0;
}
}

return 1;
}

public int _PrecioCompra(String tcProveedor, String tcArticulo, DateTime tdFecha, String tcMoneda, ref DataTable ldtRetorno, String tcTalla = "", String tcColor = "", Decimal tnUnidades = 0)
{
int ln_resultado = 0;
using (Proveedor proveedor = new Proveedor(tcProveedor))
using (Articulo articulo = new Articulo(tcArticulo, "", ""))
ln_resultado = _PrecioCompra(proveedor, articulo, tdFecha, tcMoneda, ref ldtRetorno, tcTalla, tcColor, tnUnidades);
return ln_resultado;
}
#endregion



private Boolean _Tarifa_Cliente_Obra(String tcObra, Decimal tnTarifa, int tnMultiTc, DataTable tdtCurPreu, DataTable tdtCurTc)
{
Boolean lbRetorno = false;
var ln_ObraLenCampo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_obra);

// Buscamos descuento en obra.
Decimal ln_Descuento = 0.0m;
// The project discount applies only when wl_obra is enabled and a project code is given. A
// discount of 0 returns false and leaves tdtCurPreu unchanged.
if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra")) && !String.IsNullOrWhiteSpace(tcObra))
{
ln_Descuento = Convert.ToDecimal(DB.SQLValor("OBRA", "CODIGO", tcObra, "DESCUENTO"));
// Si el Descuento es diferente de cero
if (ln_Descuento != 0.0m)
{
// Calculo del Precio teniendo en cuenta el descuento de la obra.
// Ojo, solo se tiene en cuenta en el precio.
// Eliminamos tarifa  y descuentos anteriores....
tdtCurPreu.Clear();

// Calculo de nuevo para ver si le sumamos el Descuento.
lbRetorno = true;

Decimal ln_Auxi1 = 0;

// EXISTE MULTITC Y PRECIO X COLOR
// UTILIZAMOS EL FICHERO GENERICO DE TALLAS Y COLORES
if (tnMultiTc != 0)
{
// With a project discount, only the price is reduced. For example, tariff 50 with a discount of 10
// gives preutotal 45. dto1 records the rate and dto2 is forced to 0.
ln_Auxi1 = tnTarifa * (1 - ln_Descuento / 100);
// NewRow, the row's values and Rows.Add are not thread-safe on a DataTable, so they are locked
// together on tdtCurPreu. The order of the rows follows thread timing, not the order of tdtCurTc.
Parallel.ForEach(tdtCurTc.AsEnumerable(), r1 =>
{
// Copiamos el registro en el DataTable a retornar
DataRow row;
lock (tdtCurPreu)
{
row = tdtCurPreu.NewRow();

row["orden"] = tnMultiTc;
row["talla"] = r1["talla"].ToString();
row["color"] = r1["color"].ToString();
row["dto1"] = Convert.ToDecimal(ln_Descuento);
row["dto2"] = 0.0m;
row["tarifa"] = Convert.ToDecimal(tnTarifa);
row["preutotal"] = ln_Auxi1;

//Entrego cabecera Precio Oferta
row["oferta"] = false;
row["descuen"] = 0;

lock (tdtCurPreu)
tdtCurPreu.Rows.Add(row);
}
});
}
else
{
// Copiamos el registro en el DataTable a retornar
DataRow row;
lock (tdtCurPreu)
row = tdtCurPreu.NewRow();

row["dto1"] = Convert.ToDecimal(ln_Descuento);
row["dto2"] = 0.0m;
row["tarifa"] = tnTarifa;

ln_Auxi1 = tnTarifa * (1 - ln_Descuento / 100);
row["preutotal"] = ln_Auxi1;

//Entrego cabecera Precio Oferta
row["oferta"] = false;
row["descuen"] = 0;

lock (tdtCurPreu)
tdtCurPreu.Rows.Add(row);
}
}
}
return lbRetorno;
}

// Tarifa Cliente.                                                                                             
// F.ult.act. 25/10/2017
private Boolean _Tarifa_Cliente_Articulo(String tcCliente, String tcArticulo, String tcDivisa, Decimal tnTarifa, String tcTalla, String tcColor, Decimal tnUnidades, DateTime tdFecha, int tnMultiTc, ref DataTable tdtCurPreu, DataTable tdtCurTc)
{
DataTable ldt_CurDto;
Boolean lbRetorno = false;

var ln_TallasLenCampo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
var ln_ColorLenCampo = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);
var ln_error = 0;
var ldt_ColTall = new DataTable();

tcTalla = tcTalla.PadRight(ln_TallasLenCampo);
tcColor = tcColor.PadRight(ln_ColorLenCampo);

// Buscamos primero la configuración artículo-talla-color
ldt_ColTall.Reset();
DB.SQLExec("SELECT ACTUA_COLO,LCOLOR FROM " + DB.SQLDatabase("gestion", "articulo") + " WHERE CODIGO=" + DB.SQLString(tcArticulo), ref ldt_ColTall, 0, false);
if (ldt_ColTall.Rows.Count > 0)
if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color")) && Convert.ToInt32(ldt_ColTall.Rows[0]["actua_colo"]) == 1 && !Convert.ToBoolean(ldt_ColTall.Rows[0]["lcolor"]))
{
tcTalla = "";
tcColor = "";
}

ln_error = 0;
// Negative quantities, such as returns, are priced as if positive, so they fall into the same
// uni_min and uni_max band.
tnUnidades = Math.Abs(tnUnidades);

// EXISTE MULTITC Y PRECIO X COLOR
// UTILIZAMOS EL FICHERO GENERICO DE TALLAS Y COLORES
if (tnMultiTc != 0)
{
object[,] lobj_dtRetorno = new object[,] { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_TallasLenCampo, "Y" }, { "color", "string", ln_ColorLenCampo, "Y" }, { "dto1", "decimal", 0, "Y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "y" } };
ldt_CurDto = DBfunctions._Crear_DtTable(lobj_dtRetorno);

Parallel.ForEach(tdtCurTc.AsEnumerable(), r1 =>
{
Decimal ln_Unidades = Convert.ToDecimal(r1["unidades"]);

DataTable ld_descTMP = new DataTable();

DB.SQLExec("SELECT " + DB.SQLString(ln_Unidades) + " as unidades, talla,color,dto1, dto2, pvp from " + DB.SQLDatabase("gestion", "descuen") +
" where cliente=" + DB.SQLString(tcCliente)
+ " and articulo=" + DB.SQLString(tcArticulo) + " and talla=" + DB.SQLString(r1["talla"]) + " and color=" + DB.SQLString(r1["color"])
+ " and uni_min<=" + DB.SQLString(ln_Unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(ln_Unidades) + ") "
+ " and fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha)
+ " and (moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref ld_descTMP, 0, false);

// Importamos dentro de un lock para evitar problemas con el Datatable principal ya que estamos en un bucle Parallel.ForEach.
lock (ldt_CurDto)
foreach (DataRow ldr_row in ld_descTMP.Rows)
ldt_CurDto.ImportRow(ldr_row);

// Dispose de tablas auxiliares
FUNCTIONS._DisposeDatatable(ld_descTMP);
});
}
else
{
ldt_CurDto = new DataTable();

ldt_CurDto = new DataTable();

{
// The first pair of conditions matches blank size and colour padded to field width, which are the
// generic rows. Sorting by talla descending puts the specific size row ahead of the generic row.
if (!DB.SQLExec(String.Format(" SELECT dto1, dto2, pvp from {0} where cliente={1} and articulo= {2} and ((talla={8} and color={9}) OR (talla={3} and color={4})) and uni_min<={5} and (uni_max=0 or uni_max>={5}) and fecha_in<={6} and fecha_fin>={6}  and (moneda={7} or moneda='') ORDER BY talla desc, dto1 desc , dto2 desc", DB.SQLDatabase("gestion", "descuen"), DB.SQLString(tcCliente), DB.SQLString(tcArticulo), DB.SQLString(tcTalla), DB.SQLString(tcColor), DB.SQLString(tnUnidades), DB.SQLString(tdFecha), DB.SQLString(tcDivisa), DB.SQLString(new string(' ', ln_TallasLenCampo)), DB.SQLString(new string(' ', ln_ColorLenCampo)))
, ref ldt_CurDto, 0, false)) ln_error = -1;
}
}

// Solo informamos de mensaje de a artículo problemático cuando la cantidad de línea es > 0.
if (ln_error != 0)
{
FUNCTIONS._MessageBox("No se pueden recuperar los descuentos del artículo. Es posible que se trate de un problema temporal. Si el error persiste, compruebe que las tablas son accesibles.", "Mensaje de sistema", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
FUNCTIONS._DisposeDatatable(ldt_ColTall);
FUNCTIONS._DisposeDatatable(ldt_CurDto);
return false;
}

// The discount rows are passed in together with the tariff, and _Carga_Descuento fills tdtCurPreu.
// Its result is what this method returns.
lbRetorno = _Carga_Descuento(tnTarifa, 1, true, tnMultiTc, tdtCurPreu, ldt_CurDto, tdtCurTc);

// Dispose de tablas auxiliares
FUNCTIONS._DisposeDatatable(ldt_ColTall);
FUNCTIONS._DisposeDatatable(ldt_CurDto);

return lbRetorno;
}
}
}
