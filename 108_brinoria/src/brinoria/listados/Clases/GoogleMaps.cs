/*
 * Shows locations in a browser window that posts form data to a map page. One overload centres the
 * map on a single search text or coordinate pair. The other plots a list of Point markers, each
 * located by postal code and town through the codpos table when no coordinates are given. A Point
 * looks up its own coordinates again when its postal code or town changes, so assigning those
 * properties can query the database.
 */
namespace brinoria.listados.Clases
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using System.Web;
    using System.Windows.Forms;

    using brinoria.db;
    using brinoria.formul.Forms;
    using brinoria.functions;

    public class GoogleMaps
    {
        /// <summary>
        /// Every value needs an entry in the icon dictionary, because the list overload indexes it
        /// directly and a missing key throws.
        /// </summary>
        public enum ColorMarcador
        {
            Green,
            Red,
            Orange,
            Yellow
        }

        // Written from its one reader (_Show): the marker icon file of each colour, under the icon
        // folder of the map page. The file names are assumed: the first commit does not hold them.
        private static readonly Dictionary<ColorMarcador, string> _oDicColorIcons = new Dictionary<ColorMarcador, string>
        {
            { ColorMarcador.Green, "green.png" },
            { ColorMarcador.Red, "red.png" },
            { ColorMarcador.Orange, "orange.png" },
            { ColorMarcador.Yellow, "yellow.png" }
        };

        /// <summary>
        /// A map marker holding postal code, town, value, label, colour and coordinates.
        /// Coordinates start at 0, and the list overload leaves out any point with a zero
        /// coordinate.
        /// </summary>
        public class Point
        {
            private string _cCodPostal = "";
            [DefaultValue("")]
            public string _CodPostal
            {
                get
                {
                    return _cCodPostal;
                }

                set
                {
                    // A non-blank postal code that differs from the current one triggers a lookup
                    // with the current town. Blank or unchanged values are stored without a
                    // lookup.
                    if ((string.IsNullOrWhiteSpace(value) == false) && (value != _cCodPostal))
                    {
                        Actualizar_PosicionGps(value, _cPoblacion);
                    }

                    _cCodPostal = value;
                }
            }

            private string _cPoblacion = "";
            [DefaultValue("")]
            public string _Poblacion
            {
                get
                {
                    return _cPoblacion;
                }

                set
                {
                    // A town change triggers a lookup only when a postal code is already set. The
                    // new town is passed in directly because the field is assigned after the
                    // lookup.
                    if ((string.IsNullOrWhiteSpace(_cCodPostal) == false) && (value != _cPoblacion))
                    {
                        Actualizar_PosicionGps(_cCodPostal, value);
                    }

                    _cPoblacion = value;
                }
            }

            public decimal _Valor = 0.0M;
            public decimal _Porcentaje = 0.0M;
            public decimal _Latitud = 0.0M;
            public decimal _Longitud = 0.0M;
            public string _Etiqueta = "";
            public ColorMarcador _ColorMarcador = ColorMarcador.Red;
            public string _Icono = "";

            public Point()
            {
            }

            /// <summary>
            /// -99999 marks a coordinate as not supplied; if either one is missing, both come from
            /// the lookup and the other value is dropped. Fields are assigned directly, so the
            /// property setters run no lookup here. The label follows the format, so 10 gives
            /// Importe: 10 and 7.999 gives Importe: 8.
            /// </summary>
            public Point(string tcCodPost, string tcPoblacion, decimal tnValor = 0, decimal tnLongitud = -99999M, decimal tnLatitud = -99999M)
            {
                _cCodPostal = tcCodPost;
                _cPoblacion = tcPoblacion;
                _Valor = tnValor;
                _Etiqueta = $"Importe: {tnValor:0.##}";

                if ((tnLongitud == -99999M) || (tnLatitud == -99999M))
                {
                    Actualizar_PosicionGps(tcCodPost, tcPoblacion);
                    return;
                }

                _Longitud = tnLongitud;
                _Latitud = tnLatitud;
            }

            /// <summary>
            /// Reads longi and lati from the gestion codpos row that matches postal code and town,
            /// or postal code alone when the town is blank. A blank postal code, or a blank
            /// coordinate column, leaves that coordinate unchanged.
            /// </summary>
            private void Actualizar_PosicionGps(string tcCodPost, string tcPoblacion)
            {
                Dictionary<string, object> loCodPos;
                if (string.IsNullOrWhiteSpace(tcCodPost))
                {
                    return;
                }

                if ((string.IsNullOrWhiteSpace(tcCodPost) == false) && (string.IsNullOrWhiteSpace(tcPoblacion) == false))
                {
                    loCodPos = DB.SQLREGValor("codpos", new[] { "codigo", "poblacion" }, new object[] { tcCodPost, tcPoblacion }, "gestion");
                }
                else
                {
                    loCodPos = DB.SQLREGValor("codpos", "codigo", tcCodPost, "gestion");
                }

                if (string.IsNullOrWhiteSpace(Convert.ToString(loCodPos["longi"])) == false)
                {
                    _Longitud = _ToDecimal(Convert.ToString(loCodPos["longi"]));
                }

                if (string.IsNullOrWhiteSpace(Convert.ToString(loCodPos["lati"])) == false)
                {
                    _Latitud = _ToDecimal(Convert.ToString(loCodPos["lati"]));
                }
            }

            /// <summary>
            /// Parses with the invariant culture, reading a comma as the decimal dot. If that fails,
            /// the text is converted again, which throws if it is still not numeric.
            /// </summary>
            private decimal _ToDecimal(string tcDecimal)
            {
                // For example, 40,4168 becomes 40.4168 and parses. The text 1.234,5 becomes
                // 1.234.5, which fails both parses and throws.
                tcDecimal = tcDecimal.Trim().Replace(",", ".");

                decimal lnSalida;
                if (decimal.TryParse(tcDecimal, NumberStyles.Float, CultureInfo.InvariantCulture, out lnSalida) == false)
                {
                    return Convert.ToDecimal(tcDecimal, CultureInfo.InvariantCulture);
                }

                return lnSalida;
            }
        }

        /// <summary>
        /// Returns false and shows nothing when neither a search text nor a full coordinate pair is
        /// given; a lone longitude or latitude is ignored. Otherwise it opens the page through
        /// ShowDialog and returns true.
        /// </summary>
        public bool _Show(string tcTitle, string tcSearch = "", string tcLongitud = "", string tcLatitud = "")
        {
            string lcPageUrl = "http://maps.example/tpvextra/maps.php";
            string lcDatos = string.Empty;

            if (string.IsNullOrWhiteSpace(tcSearch) == false)
            {
                // UrlEncode turns spaces into plus signs, so Plaza Mayor is sent as
                // search=Plaza+Mayor.
                lcDatos += $"&search={HttpUtility.UrlEncode(tcSearch.__RemoveDiacritics())}";
            }

            if ((string.IsNullOrWhiteSpace(tcLongitud) == false) && (string.IsNullOrWhiteSpace(tcLatitud) == false))
            {
                // Coordinates are only trimmed and are sent without URL encoding.
                lcDatos += $"&lat={tcLatitud.Trim()}&lng={tcLongitud.Trim()}";
            }

            if (string.IsNullOrWhiteSpace(lcDatos))
            {
                return false;
            }

            // The fixed part goes first and the optional parts follow, for example
            // zoom=14&title=Centro&search=Plaza+Mayor.
            lcDatos = $"zoom=14&title={HttpUtility.UrlEncode(tcTitle.Trim().__RemoveDiacritics())}{lcDatos}";

            new FormLightboxBrowser(lcPageUrl, "")
            {
                _PostData = lcDatos,
                _InsideOwner = false
            }
            .ShowDialog();

            return true;
        }

        /// <summary>
        /// Returns false for an empty list. Points with no postal code, a zero value, or a zero
        /// latitude or longitude are left off the map but stay in the caller's list. Kept points
        /// are changed in place.
        /// </summary>
        public bool _Show(List<Point> toListPoint, string tcLeyendaHtml)
        {
            var llPoint = new List<Point>();
            string lcIcon = "";
            string lcPoblacion = "";
            string lcEtiqueta_InfoWindow = "";

            if (toListPoint.Count <= 0)
            {
                return false;
            }

            toListPoint.ForEach(f =>
            {
                if ((string.IsNullOrWhiteSpace(f._CodPostal) == false) && (f._Valor != 0.0M) && (f._Latitud != 0.0M) && (f._Longitud != 0.0M))
                {
                    lcIcon = _oDicColorIcons[f._ColorMarcador];
                    f._Icono = "http://maps.example/tpvextra/img/" + lcIcon;

                    lcPoblacion = f._Poblacion.Trim().Replace('"', ' ').Replace("'", " ").__RemoveDiacritics();
                    // Assigning the cleaned town runs the property setter. If cleaning changed the
                    // text, for instance by trimming or replacing quotes, the coordinates are
                    // looked up again and may change after the filter has passed.
                    f._Poblacion = lcPoblacion;

                    lcEtiqueta_InfoWindow = f._Etiqueta.Trim().Replace('"', ' ').Replace("'", " ").__RemoveDiacritics();
                    f._Etiqueta = lcEtiqueta_InfoWindow;
                    // This overwrites the previous assignment: the final label is the postal code
                    // and town in bold, a line break, and then the cleaned original label.
                    f._Etiqueta = $"<b>{f._CodPostal.Trim()} - {lcPoblacion}</b><br/>{lcEtiqueta_InfoWindow}";

                    llPoint.Add(f);
                }
            });

            var lcUrl = "http://maps.example/tpvextra/maps_markerlist.php";
            // The serializer's type comes from the input list, but the object written is the
            // filtered list; both are List<Point>.
            var loSer = new DataContractJsonSerializer(toListPoint.GetType());
            var loStream = new MemoryStream();
            loSer.WriteObject(loStream, llPoint);

            string lcDatos = Encoding.Default.GetString(loStream.ToArray());

            // A filtered list with no points still serializes as [], so the window still opens.
            if (string.IsNullOrWhiteSpace(lcDatos) == false)
            {
                // The initial view uses fixed centre coordinates and zoom 7, and the markers
                // travel as JSON text in the data field.
                new FormLightboxBrowser(lcUrl, tcLeyendaHtml)
                {
                    _InsideOwner = false,
                    _PostData = $"lat=40.013496&lng=-3.779297&zoom=7&data={lcDatos}"
                }.Show();
                return true;
            }

            return false;
        }
    }
}
