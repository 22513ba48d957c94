using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.txtbox;
namespace brinoria.listados.Listados
{
    /// <summary>
    /// Customer listing with navigation to the customer record and a map view that counts customers
    /// per postal code.
    /// </summary>
    public class ListadosClientes : brinoria.listados.Clases.Listados
    {
        #region Navigate
        public override Dictionary<string, string> _NavigateButtons {
            get {
                return new Dictionary<string, string>() { { "Cliente", "Ver cliente" } };
            }
            set {
                base._NavigateButtons = value;
            }
        }
        /// <summary>
        /// Método que ejecuta la navegación
        /// </summary>
        /// <param name="tcKeyNavigate">Defecto Navegación seleccionado, su valor es exactamente el mismo valor de dicNavigateButttons</param>
        /// <param name="trRow">Fila en la que se hace doble click o se selecciona el botón de la opción</param>
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            if (trRow == null)
                return;

            // Blank customer codes are ignored, so nothing is opened for rows without a code.
            if (tcKeyNavigate == "Cliente")
            {
                string codigo = Convert.ToString(trRow["codigo"]);
                if (!string.IsNullOrWhiteSpace(codigo))
                    _Navegar(Pantalla.Clientes, new List<string> { codigo });
            }
        }
        #endregion

        #region Google Maps
        /// <summary>
        /// Nos devuelve la lista de opciones que el listado debe mostrar por aparte de las ordinarias 
        /// _NavigateButtons.
        /// Siempre existe la opción Ir en todos los listados pero las que se añadan por aparte de Ir
        /// deben de existir aquí. Por ejemplo, la ruta de los clientes contiene esta opción 
        /// _NavigateButtonsGoogleMaps del tipo Google Maps y el usuario no puede navegar a ninguna pantalla
        /// del sistema ya que no está la opción de navegación en _NavigateButtons
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsGoogleMaps {
            get {
                // The Google Maps option appears only when the "wl_googlemaps" global variable is
                // true. Otherwise the base options are kept.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_googlemaps")))
                    return new Dictionary<string, string>() { { "clientes", "Google Maps" } };
                return base._NavigateButtonsGoogleMaps;
            }
        }

        /// <summary>
        /// Transformación del dataTable de groupby por postal antes de obtener las coordenadas gps. 
        /// Puede modificarse la lista antes de obtener las coordenadas GPS o no modificar nada simplemente 
        /// recorriendo la lista
        /// </summary>
        /// <param name="tdtDatosAuxi">DataTable con los datos que se mostraran en googlemaps. 
        /// Estructura: row("codigo"), row("codpos"), row("total"), row("poblacion")</param>
        /// <returns>DataTable con los datos que se mostraran en googlemaps. 
        /// Estructura: row("codigo"), row("codpos"), row("total"), row("poblacion"). 
        /// En algunos casos modificable</returns>
        public override DataTable _GoogleMaps_TransformarDatos(DataTable tdtDatosAuxi, string tcCPEmpresa, string tcPOEmpresa)
        {
            // Keeps one row per customer code, drops blank codes, then counts customers per postal
            // code and town. For example, codes A, A, B in postal code 08001 give a single row
            // with total 2.
            DataTable ldtResultados = tdtDatosAuxi;
            if (ldtResultados.Rows.Count > 0)
            {
                // CopyToDataTable throws when no rows are left, so this step runs only on a
                // non-empty table. It can still throw if every code is blank.
                ldtResultados = ldtResultados.AsEnumerable().GroupBy(t => t.Field<string>("codigo")).Select(
                   grp => grp.First()).Where(r => !string.IsNullOrWhiteSpace(r.Field<string>("codigo"))).CopyToDataTable();
            }

            // Customers with no postal code or town fall back to the company's values, so they are
            // counted at the company location and not dropped. A null codpos or poblacion is
            // treated as blank.
            ldtResultados = ldtResultados.AsEnumerable()
                //Seleccionamos solo el codigo del cliente, el codpos y la poblacion
                .AsParallel()
                .Select(c => new { codigo = c.Field<string>("codigo").Trim()
                    , codpos = (c.Field<string>("codpos") ?? "").Trim() != "" ? c.Field<string>("codpos") : tcCPEmpresa
                    , poblacion = (c.Field<string>("poblacion") ?? "").Trim() != "" ? c.Field<string>("poblacion") : tcPOEmpresa })
                .__CopyToDataTable();            

            // Rows whose postal code is still blank, meaning the company has no postal code
            // either, are left out of the map. The count is decimal to match the "total" column
            // read later.
            ldtResultados = ldtResultados.AsEnumerable().AsParallel()
                //Realizamos el group-by por codpos
                .Where(c => c.Field<string>("codpos").Trim() != "")
                .GroupBy(c => new { codpos = c.Field<string>("codpos"), poblacion = c.Field<string>("poblacion") })
                //Seleccionamos codpos y su cuenta, es decir, el total de clientes para cada codpos
                .Select(g => new {
                    codpos = g.Key.codpos,
                    poblacion = g.Key.poblacion,
                    total = Convert.ToDecimal(g.Count())
                })
                .OrderBy(c => c.codpos).ThenBy(c => c.poblacion).__CopyToDataTable();
            return ldtResultados;
        }

        /// <summary>
        /// Obtenemos las coordenadas de todos los codigos postales
        /// </summary>
        /// <param name="tdtCodPos">DataTable con los codigos postales a buscar. Estructura de la tabla: "codpos"</param>
        /// <param name="tdtResultadosAuxi">DataTable con los datos que se mostraran en googlemaps. Estructura de la tabla: 
        /// "codpos", "poblacion", "total".
        /// Se puede cargar códigos postales del buscador de códigos postales que no salían en cPostales debido a que no tenían coordenadas.
        /// Si por cualquier motivo se cargan resultados de los que no obtenemos las coordenadas en esta función, en concreto saldrían en
        /// las longitudes y latitudes a cero, se tiene que volver a hacer el groupby por codpos y eliminar estos posibles nuevos
        /// resultados cargados adicionalmente.
        /// </param>
        /// <returns>DataTable con los datos que se mostraran en googlemaps. Estructura : row("codpos"), row("total"), row("poblacion"), row("lati") y row("longi")</returns>
        public override DataTable _GoogleMaps_ObtenerCoordenadasGPS(DataTable tdtCodPos, DataTable tdtResultadosAuxi)
        {
            // This is a left join, so postal codes with no coordinates are kept, with empty lati
            // and longi. Codes are trimmed on both sides before comparing.
            DataTable ldtFinResultados = (from v in tdtResultadosAuxi.AsEnumerable().AsParallel()
                      join cp in tdtCodPos.AsEnumerable().AsParallel()
                             on new { v1 = v.Field<string>("codpos").Trim() }
                             equals new { v1 = cp.Field<string>("codigo").Trim() } into w
                      from item in w.DefaultIfEmpty()
                      select new {
                          codpos = v.Field<string>("codpos"),
                          poblacion = v.Field<string>("poblacion"),
                          total = v.Field<decimal>("total"),                          
                          lati = item == null ? "" : item.Field<string>("lati"),
                          longi = item == null ? "" : item.Field<string>("longi")
                      } into c
                      orderby c.codpos, c.poblacion
                      select c).__CopyToDataTable();            
            return ldtFinResultados;
        }

        /// <summary>
        /// Evento que se ejecuta para cada punto antes de añadirse al mapa. Permite personalizar el punto que aparece en el mapa
        /// </summary>
        /// <param name="toPoint"></param>
        /// <param name="tnTotal"></param>
        public override void _GoogleMaps_PersonalizarPunto(GoogleMaps.Point toPoint, decimal tnTotal)
        {
            // Each point is labelled with its customer count. Marker colours use the same bands as
            // the HTML legend: up to 2 red, 3 to 5 orange, 6 to 10 yellow, more than 10 green.
            // Changing one without the other makes the legend wrong.
            toPoint._Etiqueta = string.Format("Clientes {0:0.##} ", toPoint._Valor);
            if (toPoint._Valor <= 2)
            {
                toPoint._ColorMarcador = GoogleMaps.ColorMarcador.Red;
            }
            else if (toPoint._Valor > 2 && toPoint._Valor <= 5)
            {
                toPoint._ColorMarcador = GoogleMaps.ColorMarcador.Orange;
            }
            else if (toPoint._Valor > 5 && toPoint._Valor <= 10)
            {
                toPoint._ColorMarcador = GoogleMaps.ColorMarcador.Yellow;
            }
            else if (toPoint._Valor > 10)
            {                
                toPoint._ColorMarcador = GoogleMaps.ColorMarcador.Green;
            }
        }
        /// <summary>
        /// Devuelve el HTML que contiene la leyenda que se muestra en el mapa
        /// </summary>
        /// <returns></returns>
        public override string _GoogleMaps_Leyenda()
        {
            // The legend ranges must stay in step with the thresholds in
            // _GoogleMaps_PersonalizarPunto.
            return
            "<html>" +
            "	</body>" +
            "		<style>" +
            "			.FloatPadding { float:left; padding-left: 10px; padding-right: 10px; }" +
            "			.Recuadro { float:left; width: 15px; height: 15px; }" +
            "		</style>" +
            "		<div style='font-family: Arial; font-size: 14px; text-align: center;'>" +
            "			<div class='FloatPadding'>N&uacute;mero de clientes:&nbsp;&nbsp;&nbsp;</div>" +
            "			<div style='float: left;'>" +
            "				<div class='Recuadro' style='background-color: red;'></div>" +
            "				<div class='FloatPadding'>de 0 a 2&nbsp;&nbsp;&nbsp;</div>" +
            "			</div>    " +
            "			<div style='float: left;'>" +
            "				<div class='Recuadro' style='background-color: orange;'></div>" +
            "				<div class='FloatPadding'>de 3 a 5&nbsp;&nbsp;&nbsp;</div>" +
            "			</div>" +
            "			<div style='float: left;'>" +
            "				<div class='Recuadro' style='background-color: yellow;'></div>" +
            "				<div class='FloatPadding'>de 6 a 10&nbsp;&nbsp;&nbsp;</div>" +
            "			</div>" +
            "			<div style='float: left;'>" +
            "				<div class='Recuadro' style='background-color: Green;'></div>" +
            "				<div class='FloatPadding'>m&aacute;s de 10&nbsp;&nbsp;&nbsp;</div>" +
            "			</div>" +
            "		</div>" +
            "	</body>" +
            "</html>";
        }
        #endregion
    }
}
