using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.formul.Clases;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
using System.Linq;
using System.Windows.Forms;
using _Empresa = brinoria.empresa.Empresa;
using brinoria.functions;
using brinoria.@global;

namespace brinoria.listados.Clases
{
    /// <summary>
    /// Clase para crear el listado, permite aplicar filtros y ordenaciones a las columnas que lo componen.
    /// </summary>
    public partial class Listados : IListados, IProgresoObservable<ProgresoProceso>, ICloneable, IObserver<ValoresEstablecidos>, IDisposable
    {
        #region Métodos

        #region _GoogleMaps

        /// <summary>
        /// Construye la lista de GoogleMaps.Point con los datos que devuelve la query
        /// </summary>
        /// <param name="toEnlace"></param>
        /// <param name="tcLeyenda"></param>
        /// <returns></returns>
        public List<GoogleMaps.Point> _GoogleMaps(GoogleMapsConfig.GoogleMapsConfigColums toEnlace, out String tcLeyenda)
        {
            DataTable ldtResultadosAuxi;
            List<GoogleMaps.Point> loLista = new List<GoogleMaps.Point>();
            string CPEmpresa, POEmpresa;

            // Uses the loaded company object when there is one; otherwise reads the company's
            // postal code and town from the management database using the current company code
            // variable.
            if (EW_GLOBAL._Empresa is _Empresa)
            {
                CPEmpresa = Convert.ToString(EW_GLOBAL._Empresa._Codpos);
                POEmpresa = Convert.ToString(EW_GLOBAL._Empresa._Poblacion);
            }
            else
            {
                var empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                Dictionary<string, object> loRow = DB.SQLREGValor("empresa", "codigo", empresa, "gestion");

                CPEmpresa = Convert.ToString(loRow["codpos"]);
                POEmpresa = Convert.ToString(loRow["poblacion"]);
            }

            
            // Works on a copy so the extra column and regrouping below never alter the listing's
            // combined result.
            ldtResultadosAuxi = _ResultadoOriginalCombinado.Copy();

            // For a count map, every row is worth 1 through a constant expression column, so the
            // grouping sum becomes a row count per code and town.
            if (toEnlace._Codigo == "contador")
                ldtResultadosAuxi.Columns.Add("contador", typeof(decimal), "1");

            //Leyenda que muestra en el mapa los rangos de distribución (y los colores que se usan)
            tcLeyenda = _MakeLeyenda(HttpUtility.HtmlEncode(toEnlace._Titulo));

            // When this returns false (no codes anywhere), an empty list is returned after the
            // warning.
            if (_ValidaCodigoPostalesVacios(ldtResultadosAuxi, toEnlace._CodigoCP, CPEmpresa))
            {
                ldtResultadosAuxi = _AgrupaDatosPorCPyPoblacion(ldtResultadosAuxi, toEnlace._CodigoCP, toEnlace._CodigoPoblacion, toEnlace._Codigo, CPEmpresa, POEmpresa);

                // The empty key selects the percentage/colour branch in _GetPoints; the field name
                // serves as the title in messages and tooltips.
                loLista = _GetPoints(ldtResultadosAuxi, "", toEnlace._Campo);
            }
            return loLista;
        }
        /// <summary>
        /// Construye en formato HTML la leyenda a mostrar en la ventana de resultado con los rangos de distribución.
        /// </summary>
        /// <param name="tcTitulo"></param>
        /// <returns></returns>
        private String _MakeLeyenda(String tcTitulo)
        {
            string lcContenido;

            lcContenido = "<html>" +
                            "\t</body>" +
                                "\t\t<style>" +
                                    "\t\t\t.FloatPadding { float:left; padding-left: 10px; padding-right: 10px; }" +
                                    "\t\t\t.Recuadro { float:left; width: 15px; height: 15px; }" +
                                "\t\t</style>" +
                                "\t\t<div style='font-family: Arial; font-size: 14px; text-align: center;'>" +
                                    "\t\t\t<div class='FloatPadding'>% " + tcTitulo + ":&nbsp;&nbsp;&nbsp;</div>" +
                                    "\t\t\t<div style='float: left;'>" +
                                    "\t\t\t\t<div class='Recuadro' style='background-color: red;'></div>" +
                                    "\t\t\t\t<div class='FloatPadding'>de 0 a 25%&nbsp;&nbsp;&nbsp;</div>" +
                                    "\t\t\t</div>    " +
                                    "\t\t\t<div style='float: left;'>" +
                                    "\t\t\t\t<div class='Recuadro' style='background-color: orange;'></div>" +
                                    "\t\t\t\t<div class='FloatPadding'>del 25 al 50%&nbsp;&nbsp;&nbsp;</div>" +
                                    "\t\t\t</div>" +
                                    "\t\t\t<div style='float: left;'>" +
                                    "\t\t\t\t<div class='Recuadro' style='background-color: yellow;'></div>" +
                                    "\t\t\t\t<div class='FloatPadding'>del 50 al 75%&nbsp;&nbsp;&nbsp;</div>" +
                                    "\t\t\t</div>" +
                                    "\t\t\t<div style='float: left;'>" +
                                    "\t\t\t\t<div class='Recuadro' style='background-color: Green;'></div>" +
                                    "\t\t\t\t<div class='FloatPadding'>m&aacute;s del 75%&nbsp;&nbsp;&nbsp;</div>" +
                                    "\t\t\t</div>" +
                                "\t\t</div>" +
                            "\t</body>" +
                         "</html>";

            return lcContenido;
        }
        /// <summary>
        /// Valida si hay algún código postal vacío en los registros y avisa al usuario. Devuelve false si no hay ningún registro con código postal y la empresa tampoco lo tiene.
        /// </summary>
        /// <param name="tdtResultados"></param>
        /// <param name="cCampoCp"></param>
        /// <returns></returns>
        public Boolean _ValidaCodigoPostalesVacios(DataTable tdtResultados, String cCampoCp, String tcCPEmpresa)
        {
            Boolean llResult = false;
            // Counts rows whose postal code is null, empty or blank after trimming;
            // Convert.ToString turns DBNull into an empty string.
            int nEmptyCP = tdtResultados.AsEnumerable().Where(loRow => string.IsNullOrEmpty(Convert.ToString(loRow[cCampoCp]).Trim())).Count();

            llResult = nEmptyCP > 0;
            // True only when every row lacks a code and the company has none either. It is also
            // true for an empty table, since 0 == 0, if the company code is blank.
            bool lcErrorMessage = nEmptyCP == tdtResultados.Rows.Count && string.IsNullOrWhiteSpace(tcCPEmpresa);
            if (lcErrorMessage || llResult)
            {
                using (FormBase loForm = new FormBase())
                {
                    String lcMessage = lcErrorMessage ? "No hay registros con código postal y la empresa tiene código postal vacío. No se mostrarán datos." : "Recuerde que a los registros sin código postal, se les asignará el código postal de la empresa actual.";

                    loForm._MessageBox(lcMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                // Returns false only in the blocking case; when only some codes are empty the
                // warning is informational and processing continues.
                return !lcErrorMessage;
            }
            return true;
        }
        /// <summary>
        /// Agrupa los datos obtenidos de la query realizada para el Google Maps
        /// </summary>
        /// <param name="ldtResultadosAuxi"></param>
        /// <param name="tcCampoCP"></param>
        /// <param name="tcCampoPoblacion"></param>
        /// <param name="tcCampoValores"></param>
        private DataTable _AgrupaDatosPorCPyPoblacion(DataTable ldtResultadosAuxi, String tcCampoCP, String tcCampoPoblacion, String tcCampoValores, String tcCPEmpresa, String tcPOEmpresa)
        {

            //Creamos la lista con los datos obtenidos de la query previa que nos da las ventas, unidades etc segun la agrupacion seleccionada
            var query = from c in ldtResultadosAuxi.AsEnumerable().AsParallel()
                        select new
                        {
                            // Null values count as 0 so the sum below never meets DBNull. Blank
                            // code or town is replaced with the company's, matching the warning
                            // shown earlier.
                            importe = c.IsNull(tcCampoValores) ? 0 : c.Field<decimal>(tcCampoValores),
                            codpos = String.IsNullOrEmpty(Convert.ToString(c[tcCampoCP]).Trim()) ? tcCPEmpresa : c.Field<String>(tcCampoCP),
                            poblacion = String.IsNullOrEmpty(Convert.ToString(c[tcCampoPoblacion]).Trim()) ? tcPOEmpresa : c.Field<String>(tcCampoPoblacion)//En los registros que no indican poblacion se selecciona la predeterminada
                        };

            // Materialises the projection so the next query can group on named columns. The
            // parallel query does not keep source order; the grouping's orderby restores a fixed
            // order.
            ldtResultadosAuxi = ExtensionesListados.__CopyToDataTable(query);

            //Agrupamos por el campo de agrupacion que indiquemos
            var query2 = from c in ldtResultadosAuxi.AsEnumerable().AsParallel()
                         where c.Field<String>("codpos").Trim() != ""
                         group c by new { codpos = c.Field<String>("codpos"), poblacion = c.Field<String>("poblacion") } into g
                         orderby g.Key.codpos, g.Key.poblacion
                         select new
                         {
                             // One row per (code, town) pair: the same code under two spellings of
                             // a town gives two points at the same coordinates.
                             codpos = g.Key.codpos,
                             poblacion = g.Key.poblacion,
                             total = g.Sum(y => y.Field<decimal>("importe"))
                         };
            ldtResultadosAuxi = ExtensionesListados.__CopyToDataTable(query2);

            return ldtResultadosAuxi;
        }
        /// <summary>
        /// Construye la lista de puntos del mapa a partir de los datos agrupados, obteniendo las coordenadas de los códigos postales
        /// </summary>
        /// <param name="tdResultadosAuxi"></param>
        /// <returns></returns>
        private List<GoogleMaps.Point> _GetPoints(DataTable tdResultadosAuxi, String tcClave = "", String tcTitulo = "")
        {
            DataTable ldtCodigosPostalesTemp = new DataTable();
            List<GoogleMaps.Point> loLista = new List<GoogleMaps.Point>();
            decimal lnSumaTotal = 0.0m;

            if (string.IsNullOrEmpty(tcClave) || tcClave == "ventas" || tcClave == "unidades")
            {
                lnSumaTotal = tdResultadosAuxi.AsEnumerable().Sum(p => Convert.ToDecimal(p["total"]));

                // Guards the division when computing percentages; a zero total warns the user and
                // returns no points.
                if (lnSumaTotal == 0.0m)
                {
                    //si es el mapa 1 comprobamos si los resultados de la suma de los valores totales es igual a 0
                    using (FormBase loForm = new FormBase())
                    {
                        String lcMensaje = string.Empty;

                        // Message priority: caller's title first, then the key name, then a
                        // generic text.
                        if (!string.IsNullOrEmpty(tcTitulo))
                        {
                            lcMensaje = String.Format("No se puede calcular la distribución de {0} con valores a 0.", tcTitulo);
                        }
                        else if (tcClave == "ventas" || tcClave == "unidades")
                        {
                            lcMensaje = String.Format("No se puede calcular la distribución de {0} con importes a 0.", tcClave);
                        }
                        else
                        {
                            lcMensaje = "No se puede calcular la distribución con unidades a 0.";
                        }
                        loForm._MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        return new List<GoogleMaps.Point>();
                    }
                }
            }
            else
            {
                //si es el mapa 2 las ventas se calculan en base al número de proveedores o clientes
                lnSumaTotal = tdResultadosAuxi.AsEnumerable().Sum(p => Convert.ToDecimal(p["total"]));
            }

            // Repeats until every shown postal code has coordinates, the user answers No, or the
            // user cancels. Answering Yes opens maintenance and then re-reads the coordinates
            // table, so points and messages are rebuilt from scratch on each pass.
            while (true)
            {
                string lcCCPSinCoordenadas = "";

                // Cleared on every pass so points from the previous pass, built before coordinates
                // were edited, are not duplicated.
                loLista.Clear();

                //Inicializamos el array que contendrá todos los códigos postales que sí tienen datos en la tabla de la query
                DataTable ldtCodigosPostales = new DataTable();

                //Obtenemos ese array de la BBDD de códigos postales de la empresa
                DB.SQLExec("select codigo,poblacion,lati,longi from (select codigo,poblacion,lati,longi,row_number() over(partition by codigo order by poblacion desc) as roworder from " + DB.SQLDatabase("gestion", "codpos") + " ) temp where roworder = 1",
                           ref ldtCodigosPostales);

                //Hacemos la relacion entre la tabla de datos que tenemos de la query y la de códigos postales para obterner las coordenadas de los datos
                if (string.IsNullOrEmpty(tcClave) || tcClave == "ventas" || tcClave == "unidades")
                {
                    // Left join: result rows whose code is missing from the coordinates table are
                    // kept with empty lati/longi, so they reach the no-coordinates list instead of
                    // vanishing silently.
                    ldtCodigosPostalesTemp = ExtensionesListados.__CopyToDataTable(
                        from v in tdResultadosAuxi.AsEnumerable().AsParallel()
                        join cp in ldtCodigosPostales.AsEnumerable().AsParallel()
                            on v.Field<string>("codpos").Trim() equals cp.Field<string>("codigo").Trim() into joined
                        from cp in joined.DefaultIfEmpty()
                        select new
                        {
                            codpos = v.Field<string>("codpos"),
                            poblacion = v.Field<string>("poblacion"),
                            total = v.Field<decimal>("total"),
                            lati = cp != null ? cp.Field<string>("lati") : "",
                            longi = cp != null ? cp.Field<string>("longi") : ""
                        } into c
                        orderby c.codpos, c.poblacion // Asegurar el orden
                        select c
                    );

                }
                else
                {
                    ldtCodigosPostalesTemp = _GoogleMaps_ObtenerCoordenadasGPS(ldtCodigosPostales, tdResultadosAuxi);
                }

                //Recorremos la datatable temporal que nos relaciona los datos de la query con los códigos postales que nos entrega esta query
                string lcCCPSinCoordenadasConPob = "";
                
                foreach (DataRow row in ldtCodigosPostalesTemp.Rows)
                {
                    string pcCCPTemp = Convert.ToString(row["codpos"]);

                    if (String.IsNullOrWhiteSpace(pcCCPTemp))
                        continue;

                    if (Convert.ToString(row["longi"]).Trim() != "" && Convert.ToString(row["lati"]).Trim() != "")
                    {
                        //Si los códigos postales tienen lon y lat informadas con esos datos creamos los registros para el mapa
                        decimal lnOut;
                        // Tries a '.' decimal separator first, without thousands separators; if that
                        // fails, swaps '.' for ',' and converts with the current culture, for cultures
                        // whose decimal separator is a comma. A value that fails both throws.
                        var longi = decimal.TryParse(row["longi"].ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lnOut) ? lnOut : Convert.ToDecimal(row["longi"].ToString().Trim().Replace(".", ","));
                        var lati = decimal.TryParse(row["lati"].ToString().Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out lnOut) ? lnOut : Convert.ToDecimal(row["lati"].ToString().Trim().Replace(".", ","));

                        GoogleMaps.Point loPoint = new GoogleMaps.Point(pcCCPTemp, Convert.ToString(row["poblacion"]),
                                                                        Convert.ToDecimal(row["total"]),
                                                                        longi, lati);

                        loLista.Add(loPoint);
                    }
                    else
                    {
                        //Si no tiene coordenadas guardamos los códigos postales que no la tienen para mostrárselo luego al usuario
                        lcCCPSinCoordenadasConPob += (pcCCPTemp.Trim() + " - " + Convert.ToString(row["poblacion"]).Trim() + "\n");
                        if (string.IsNullOrEmpty(lcCCPSinCoordenadas))
                        {
                            // Only the first code without coordinates is kept; it is passed to the
                            // maintenance form to be preselected there. The next one is offered on
                            // the following pass.
                            lcCCPSinCoordenadas = pcCCPTemp;
                        }
                    }
                }

                //Abrimos si lo hay un mensaje mostrando los códigos postales que no tienen coordenadas y preguntando si se quieren añadir
                if (String.IsNullOrWhiteSpace(lcCCPSinCoordenadasConPob))
                    break;

                lcCCPSinCoordenadasConPob = "Los siguientes códigos postales no tienen coordenadas:\n\n" + lcCCPSinCoordenadasConPob + "\n\nPara poder verlos en el mapa, es necesario que tengan coordenadas.\n\n¿ Desea abrir el mantenimiento de códigos postales para cumplimentarlas ?";

                using (FormBase loForm = new FormBase())
                {
                    bool llSinCoordenadas = false;
                    //si hay codigos postales que no tienen coordenadas lanzamos un mensaje con las opciones para abrir el mantenimiento de codigos postales.
                    DialogResult loResultado = loForm._MessageBox(lcCCPSinCoordenadasConPob, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    switch (loResultado)
                    {
                        case DialogResult.Yes:
                            //Si seleccionamos la opción de Sí abrirá el mantenimiento de CP luego del mensaje indicándonos el códgio, después este se refrescará y nos indicará el siguiente cod postal si existe sin coordenadas.
                            //Se le pasa el codpos sin coordenadas para que quede seleccionado en el mantenimiento
                            new CPostal(lcCCPSinCoordenadas) { _ForzarShowDialog = true }._Show();
                            break;

                        case DialogResult.No:
                            //Si se selecciona No saldrá y nos mostrará el mapa con los puntos que tiene datos.
                            llSinCoordenadas = true;
                            break;
                        case DialogResult.Cancel:
                            // Cancel discards everything, even points that had coordinates, so the
                            // caller gets an empty list and no map.
                            loLista.Clear();
                            return loLista;
                    }

                    if (llSinCoordenadas)
                        break;
                }
            }

            foreach (var item in loLista)
            {
                if (string.IsNullOrEmpty(tcClave) || tcClave == "ventas" || tcClave == "unidades")
                {
                    //Esto es para el mapa 1 donde ya calculabamos los porcentajes en base a las ventas (total)
                    item._Porcentaje = FUNCTIONS._Round((item._Valor / lnSumaTotal) * 100, 2);

                    string lcEtiquetaTooltip;

                    if (!string.IsNullOrEmpty(tcTitulo))
                        lcEtiquetaTooltip = string.Format("{2} {0:0.##} ({1:0.##}%)", item._Valor, item._Porcentaje, tcTitulo.ToUpper());
                    else if (tcClave == "ventas")
                        lcEtiquetaTooltip = string.Format("Importe {0:0.##} ({1:0.##}%)", item._Valor, item._Porcentaje);
                    else
                        lcEtiquetaTooltip = string.Format("Unidades {0:0.##} ({1:0.##}%)", item._Valor, item._Porcentaje);

                    item._Etiqueta = lcEtiquetaTooltip;

                    // Thresholds match the legend from _MakeLeyenda: up to 25 red, over 25 to 50
                    // orange, over 50 to 75 yellow, over 75 green. A boundary such as exactly 25
                    // goes to the lower band.
                    if (item._Porcentaje <= 25)
                        item._ColorMarcador = GoogleMaps.ColorMarcador.Red;
                    else if (item._Porcentaje > 25 && item._Porcentaje <= 50)
                        item._ColorMarcador = GoogleMaps.ColorMarcador.Orange;
                    else if (item._Porcentaje > 50 && item._Porcentaje <= 75)
                        item._ColorMarcador = GoogleMaps.ColorMarcador.Yellow;
                    else if (item._Porcentaje > 75)
                        item._ColorMarcador = GoogleMaps.ColorMarcador.Green;
                }
                else
                    _GoogleMaps_PersonalizarPunto(item, lnSumaTotal);
            }

            return loLista;
        }
        #endregion
        private void NavegarAsientos(Pantalla teForm, List<String> tlParamList)
        {
            Asientos lo = new Asientos();

            String lcAno = tlParamList[0];
            // The number must be a valid integer string, or Convert.ToInt32 throws.
            int lnNumero = Convert.ToInt32(tlParamList[1]);
            // The third parameter is optional; when it is absent or blank the origin defaults to
            // GESTION.
            String lcOrigen = tlParamList.Count > 2 && !string.IsNullOrWhiteSpace(tlParamList[2]) ? tlParamList[2] : "GESTION";

            lo._Load(lcAno, lnNumero, lcOrigen);
            lo._Show();
        }

        #endregion
    }
}
