/*
 * Supplier listado that adds a navigate button which opens a supplier by the row's codigo, and
 * fills in the base listado's map hooks. When the wl_googlemaps global is true, a map button is
 * offered. The map data path keeps one row per supplier code and fills blank postcode and town
 * with the company's. It counts suppliers per postcode and town and left-joins those counts to
 * coordinates. Each point is then coloured by its count, and an HTML legend describes the same
 * colour bands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.clientes;
using brinoria.formul.Clases;
using brinoria.@global;
using brinoria.db;
using brinoria.listados.Clases;
using static brinoria.listados.Clases.GoogleMaps;
using brinoria.tpv;
using sage;

namespace brinoria.listados.Listados
{
    public class ListadosProveedores : brinoria.listados.Clases.Listados
    {




        /// <summary>
        /// The getter ignores the base value and builds a new single-entry dictionary on each call;
        /// the setter only forwards to the base.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons {
            get {
                return new Dictionary<string, string>() {
                { "Proveedor", "Ver proveedor" }
            };
            }
            set {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A missing row or a blank codigo returns without navigating.
            if (trRow == null) return;
            if (tcKeyNavigate == "Proveedor")
            {
                string lcCodigoProveedor = Convert.ToString(trRow["codigo"]);
                if (String.IsNullOrWhiteSpace(lcCodigoProveedor))
                {
                    return;
                }
                _Navegar(Pantalla.Proveedores, new List<string>() { lcCodigoProveedor });
            }
        }


        #region Google Maps
        /// <summary>
        /// Indica si muestra el botón de mapas de GoogleMaps
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsGoogleMaps
        {
            get
            {
                {
                    // With the global off, the base class's buttons are returned instead.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_googlemaps")))
                        return new Dictionary<string, string>() {
                            { "proveedores", "Google Maps" }
                        };
                    return base._NavigateButtonsGoogleMaps;
                }
            }
        }

        public override DataTable _GoogleMaps_TransformarDatos(DataTable tdtDatosAuxi, String tcCPEmpresa, String tcPOEmpresa)
        {
            //Eliminamos los datos repetidos
            DataTable ldtPropueds = tdtDatosAuxi;
            if (ldtPropueds.Rows.Count > 0)
            {
                // Keeps the first row of each codigo and drops rows whose code is blank.
                ldtPropueds = ldtPropueds.AsEnumerable()
                                        .GroupBy(t => t.Field<String>("codigo"))
                                        .Select(grp => grp.First())
                                        .Where(r => !string.IsNullOrWhiteSpace(r.Field<String>("codigo")))
                                        .CopyToDataTable();

            }

            // Sobre la tabla recien creada completamos el código postal y la población vacíos con los de la empresa
            ldtPropueds = ExtensionesListados.__CopyToDataTable(from c in ldtPropueds.AsEnumerable().AsParallel()
                           select new
                           {
                               // A blank postcode or town is replaced with the company's; the code
                               // is trimmed, while kept postcode and town values are not.
                               codigo = c.Field<String>("codigo").Trim(),
                               codpos = c.Field<String>("codpos").Trim() != "" ? c.Field<String>("codpos") : tcCPEmpresa,
                               poblacion = c.Field<String>("poblacion").Trim() != "" ? c.Field<String>("poblacion") : tcPOEmpresa
                           });

            // Creamos tabla con cantidades directamente sumadas, agrupando por codpos
            var ldtPropueds1 = from c in ldtPropueds.AsEnumerable().AsParallel()
                              where c.Field<String>("codpos").Trim() != ""
                              group c by new
                              {
                                  codpos = c.Field<String>("codpos"),
                                  poblacion = c.Field<String>("poblacion")
                              }
                into g
                              select new
                              {
                                  g.Key.codpos,
                                  g.Key.poblacion,
                                  total = Convert.ToDecimal(g.Count())
                              };

            // total is the number of distinct supplier codes per postcode and town, e.g. three
            // suppliers in one town give 3; rows still without a postcode are left out, and the
            // result is sorted by postcode then town.
            ldtPropueds = ExtensionesListados.__CopyToDataTable(ldtPropueds1.OrderBy(c => c.codpos).ThenBy(c => c.poblacion));
            return ldtPropueds;
        }


        public override DataTable _GoogleMaps_ObtenerCoordenadasGPS(DataTable tdtCodPos, DataTable tdtResultadosAuxi)
        {
            // Left join on trimmed postcode against tdtCodPos codigo; postcodes without a match
            // keep their point with empty lati and longi. The result is sorted again by postcode
            // and town.
            return ExtensionesListados.__CopyToDataTable((from v in tdtResultadosAuxi.AsEnumerable().AsParallel()
                    join cp in tdtCodPos.AsEnumerable().AsParallel()
                    on new { cod_postal = v.Field<String>("codpos").Trim() } equals new { cod_postal = cp.Field<String>("codigo").Trim() } into cpostales
                    from item in cpostales.DefaultIfEmpty()
                    select new
                    {
                        codpos = v.Field<String>("codpos"),
                        poblacion = v.Field<String>("poblacion"),
                        total = v.Field<Decimal>("total"),
                        lati = item != null ? item.Field<String>("lati") : "",
                        longi = item != null ? item.Field<String>("longi") : ""
                    })
                    .OrderBy(c => c.codpos).ThenBy(c => c.poblacion));
        }

        public override void _GoogleMaps_PersonalizarPunto(Point toPoint, Decimal tnTotal)
        {
            // The label uses _Valor with up to two decimals. Colour bands are up to 2 red, over 2
            // to 5 orange, over 5 to 10 yellow and over 10 green, so e.g. 4 suppliers gives
            // orange.
            toPoint._Etiqueta = string.Format("Proveedores {0:0.##} ", toPoint._Valor);
            if (toPoint._Valor <= 2)
            {
                toPoint._ColorMarcador = ColorMarcador.Red;
            }
            else if (toPoint._Valor > 2 && toPoint._Valor <= 5)
            {
                toPoint._ColorMarcador = ColorMarcador.Orange;
            }
            else if (toPoint._Valor > 5 && toPoint._Valor <= 10)
            {
                toPoint._ColorMarcador = ColorMarcador.Yellow;
            }
            else if (toPoint._Valor > 10)
            {
                toPoint._ColorMarcador = ColorMarcador.Green;
            }
        }

        /// <summary>
        /// The legend text repeats the colour bands of _GoogleMaps_PersonalizarPunto, so a change
        /// to one needs the same change in the other.
        /// </summary>
        public override String _GoogleMaps_Leyenda()
        {
            // En vez de laberar label con leyenda de marcador, añadimos uno independiente que contendrá para este caso la leyenda para cada color del marcador
            // usamos number para simular los button
            string lcLeyenda = "<html>" +
                "\t</body>" +
                "\t\t<style>" +
                "\t\t\t.FloatPadding { float:left; padding-left: 10px; padding-right: 10px; }" +
                "\t\t\t.Recuadro { float:left; width: 15px; height: 15px; }" +
                "\t\t</style>" +
                "\t\t<div style='font-family: Arial; font-size: 14px; text-align: center;'>" +
                "\t\t\t<div class='FloatPadding'>N&uacute;mero de proveedores:&nbsp;&nbsp;&nbsp;</div>" +
                "\t\t\t<div style='float: left;'>" +
                "\t\t\t\t<div class='Recuadro' style='background-color: red;'></div>" +
                "\t\t\t\t<div class='FloatPadding'>de 0 a 2&nbsp;&nbsp;&nbsp;</div>" +
                "\t\t\t</div>    " +
                "\t\t\t<div style='float: left;'>" +
                "\t\t\t\t<div class='Recuadro' style='background-color: orange;'></div>" +
                "\t\t\t\t<div class='FloatPadding'>de 3 a 5&nbsp;&nbsp;&nbsp;</div>" +
                "\t\t\t</div>" +
                "\t\t\t<div style='float: left;'>" +
                "\t\t\t\t<div class='Recuadro' style='background-color: yellow;'></div>" +
                "\t\t\t\t<div class='FloatPadding'>de 6 a 10&nbsp;&nbsp;&nbsp;</div>" +
                "\t\t\t</div>" +
                "\t\t\t<div style='float: left;'>" +
                "\t\t\t\t<div class='Recuadro' style='background-color: Green;'></div>" +
                "\t\t\t\t<div class='FloatPadding'>m&aacute;s de 10&nbsp;&nbsp;&nbsp;</div>" +
                "\t\t\t</div>" +
                "\t\t</div>" +
                "\t</body>" +
            "</html>";
            return lcLeyenda;
        }
        #endregion

    }
}
