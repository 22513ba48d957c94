using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace brinoria.functions
{
    /// <summary>
    /// Conversiones: colores, fuentes, alineaciones, enumerados, tablas, XML, JSON e imágenes.
    /// </summary>
    public static partial class FUNCTIONS
    {
        #region Colores y fuentes

        /// <summary>
        /// Nombre con el que se guarda un color: el nombre si es de sistema o con nombre
        /// ("Control", "Red"), si no su valor HTML ("#1A2B3C").
        /// </summary>
        public static string Color_To_Name(this Color toColor)
        {
            if (toColor.IsSystemColor || toColor.IsNamedColor || toColor.IsKnownColor)
                return toColor.Name;
            return ColorTranslator.ToHtml(toColor);
        }

        /// <summary>
        /// Color a partir de su nombre guardado: "#RRGGBB", "RGB(r,g,b)" o un nombre de color.
        /// </summary>
        public static Color Name_To_Color(this string tcNombre)
        {
            string lcNombre = (tcNombre ?? "").Trim();
            if (lcNombre.Length == 0)
                return Color.Empty;
            if (lcNombre.StartsWith("#"))
                return ColorTranslator.FromHtml(lcNombre);
            if (lcNombre.StartsWith("RGB(", StringComparison.OrdinalIgnoreCase))
                return Rgb_To_Color(lcNombre);
            return Color.FromName(lcNombre);
        }

        /// <summary>Color a partir de un valor HTML ("#1A2B3C" o un nombre HTML).</summary>
        public static Color Html_To_Color(string tcHtml)
        {
            return string.IsNullOrWhiteSpace(tcHtml) ? Color.Empty : ColorTranslator.FromHtml(tcHtml.Trim());
        }

        /// <summary>Color en formato "RGB(r,g,b)".</summary>
        public static string Color_To_Rgb(Color toColor)
        {
            return "RGB(" + toColor.R + "," + toColor.G + "," + toColor.B + ")";
        }

        private static Color Rgb_To_Color(string tcRgb)
        {
            string[] laPartes = tcRgb.Trim().Substring(4).TrimEnd(')').Split(',');
            return Color.FromArgb(int.Parse(laPartes[0].Trim()), int.Parse(laPartes[1].Trim()), int.Parse(laPartes[2].Trim()));
        }

        /// <summary>Color en hexadecimal HTML "#RRGGBB" (también los colores con nombre).</summary>
        public static string Color_To_Hex(Color toColor)
        {
            return "#" + toColor.R.ToString("X2") + toColor.G.ToString("X2") + toColor.B.ToString("X2");
        }

        /// <summary>Fuente en texto ("Segoe UI; 9pt; style=Bold").</summary>
        public static string _Font_To_String(this Font toFont)
        {
            return toFont == null ? "" : new FontConverter().ConvertToInvariantString(toFont);
        }

        /// <summary>Fuente a partir de su texto guardado con <see cref="_Font_To_String"/>.</summary>
        public static Font _String_To_Font(this string tcFont)
        {
            if (string.IsNullOrWhiteSpace(tcFont))
                return null;
            return (Font)new FontConverter().ConvertFromInvariantString(tcFont);
        }

        /// <summary>Alineación en texto (su nombre).</summary>
        public static string _ContentAlignment_To_String(ContentAlignment toAlineacion)
        {
            return toAlineacion.ToString();
        }

        /// <summary>Alineación a partir de su nombre (MiddleCenter si no se reconoce).</summary>
        public static ContentAlignment _String_To_ContentAlignment(string tcAlineacion)
        {
            ContentAlignment loAlineacion;
            return Enum.TryParse((tcAlineacion ?? "").Trim(), true, out loAlineacion) ? loAlineacion : ContentAlignment.MiddleCenter;
        }

        /// <summary>Relación texto-imagen en texto (su nombre).</summary>
        public static string _TextImageRelation_To_String(TextImageRelation toRelacion)
        {
            return toRelacion.ToString();
        }

        /// <summary>Relación texto-imagen a partir de su nombre (Overlay si no se reconoce).</summary>
        public static TextImageRelation _String_To_TextImageRelation(string tcRelacion)
        {
            TextImageRelation loRelacion;
            return Enum.TryParse((tcRelacion ?? "").Trim(), true, out loRelacion) ? loRelacion : TextImageRelation.Overlay;
        }

        /// <summary>Estilo plano en texto (su nombre).</summary>
        public static string _Flat_To_String(FlatStyle toEstilo)
        {
            return toEstilo.ToString();
        }

        /// <summary>Estilo plano a partir de su nombre (Standard si no se reconoce).</summary>
        public static FlatStyle _String_To_Flat(string tcEstilo)
        {
            FlatStyle loEstilo;
            return Enum.TryParse((tcEstilo ?? "").Trim(), true, out loEstilo) ? loEstilo : FlatStyle.Standard;
        }

        #endregion Colores y fuentes

        #region Enumerados

        /// <summary>El valor como texto: "" para null o DBNull.</summary>
        public static string __StrValue(this object toValor)
        {
            return toValor == null || toValor is DBNull ? "" : Convert.ToString(toValor);
        }

        /// <summary>
        /// Descripción de un valor de enumerado (su atributo Description o, si no tiene, su nombre).
        /// </summary>
        public static string _GetEnumDescription(this Enum toValor)
        {
            if (toValor == null)
                return "";
            FieldInfo loCampo = toValor.GetType().GetField(toValor.ToString());
            if (loCampo == null)
                return toValor.ToString();
            DescriptionAttribute loDescripcion = (DescriptionAttribute)Attribute.GetCustomAttribute(loCampo, typeof(DescriptionAttribute));
            return loDescripcion != null ? loDescripcion.Description : toValor.ToString();
        }

        /// <summary>
        /// Valor del enumerado cuya descripción (o nombre) es el texto dado; si ninguno coincide,
        /// el valor por defecto.
        /// </summary>
        public static T _GetEnumFromDescription<T>(this string tcDescripcion, T toDefecto) where T : struct
        {
            string lcDescripcion = (tcDescripcion ?? "").Trim();
            foreach (T loValor in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(_GetEnumDescription((Enum)(object)loValor), lcDescripcion, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(loValor.ToString(), lcDescripcion, StringComparison.OrdinalIgnoreCase))
                    return loValor;
            }
            return toDefecto;
        }

        #endregion Enumerados

        #region Tablas, XML y JSON

        /// <summary>Libera una tabla: la vacía y la destruye (se puede pasar por referencia).</summary>
        public static void _DisposeDatatable(DataTable tdtDatos)
        {
            brinoria.db.DBfunctions._DisposeDatatable(tdtDatos);
        }

        /// <summary>Libera una tabla pasada por referencia y la deja a null.</summary>
        public static void _DisposeDatatable(ref DataTable tdtDatos)
        {
            brinoria.db.DBfunctions._DisposeDatatable(tdtDatos);
            tdtDatos = null;
        }

        /// <summary>Copia las filas a la tabla dada (si es null se crea con su estructura).</summary>
        public static void Pasar_DataRow_To_Datatable(DataRow[] taFilas, ref DataTable tdtDestino)
        {
            if (taFilas == null || taFilas.Length == 0)
                return;
            if (tdtDestino == null)
                tdtDestino = taFilas[0].Table.Clone();
            foreach (DataRow loFila in taFilas)
                tdtDestino.ImportRow(loFila);
        }

        /// <summary>Tabla (con su esquema) en un texto XML, que se recupera con <see cref="DeserializeStringToTable"/>.</summary>
        public static string SerializeTableToString(DataTable tdtDatos)
        {
            if (tdtDatos == null)
                return "";
            if (string.IsNullOrEmpty(tdtDatos.TableName))
                tdtDatos.TableName = "Tabla";
            using (StringWriter loWriter = new StringWriter(CultureInfo.InvariantCulture))
            {
                tdtDatos.WriteXml(loWriter, XmlWriteMode.WriteSchema);
                return loWriter.ToString();
            }
        }

        /// <summary>Tabla guardada con <see cref="SerializeTableToString"/>; vacío da una tabla vacía.</summary>
        public static DataTable DeserializeStringToTable(string tcXml)
        {
            DataTable ldtDatos = new DataTable();
            if (string.IsNullOrWhiteSpace(tcXml))
                return ldtDatos;
            using (StringReader loReader = new StringReader(tcXml))
                ldtDatos.ReadXml(loReader);
            return ldtDatos;
        }

        /// <summary>Igual que <see cref="SerializeTableToString"/>.</summary>
        public static string _DatatableToXMLStringWithSchema(DataTable tdtDatos)
        {
            return SerializeTableToString(tdtDatos);
        }

        /// <summary>Tabla a partir de un texto XML con o sin esquema.</summary>
        public static DataTable Convertir_Xml_Datatable(string tcXml)
        {
            DataTable ldtDatos = new DataTable();
            if (string.IsNullOrWhiteSpace(tcXml))
                return ldtDatos;
            DataSet loDs = new DataSet();
            using (StringReader loReader = new StringReader(tcXml))
                loDs.ReadXml(loReader, XmlReadMode.Auto);
            if (loDs.Tables.Count > 0)
            {
                ldtDatos = loDs.Tables[0];
                loDs.Tables.Remove(ldtDatos);
            }
            return ldtDatos;
        }

        /// <summary>Lee un fichero XML en una tabla. True si se ha podido leer.</summary>
        public static bool _Xml2Datatable(string tcFichero, ref DataTable tdtDatos)
        {
            try
            {
                if (!File.Exists(tcFichero))
                    return false;
                tdtDatos = Convertir_Xml_Datatable(File.ReadAllText(tcFichero));
                return true;
            }
            catch (Exception ex)
            {
                brinoria.db.DB.Registrar_Error(ex);
                return false;
            }
        }

        /// <summary>Guarda una tabla (con esquema) en un fichero XML, creando la carpeta.</summary>
        public static void _DataTableToXmlFile(string tcFichero, DataTable tdtDatos)
        {
            if (tdtDatos == null || string.IsNullOrWhiteSpace(tcFichero))
                return;
            string lcCarpeta = Path.GetDirectoryName(tcFichero);
            if (!string.IsNullOrEmpty(lcCarpeta))
                Directory.CreateDirectory(lcCarpeta);
            File.WriteAllText(tcFichero, SerializeTableToString(tdtDatos));
        }

        /// <summary>Guarda una tabla en un fichero XML de la carpeta temporal y devuelve su ruta.</summary>
        public static string _CreateFileTemporalXML(string tcNombre, DataTable tdtDatos)
        {
            string lcFichero = Path.Combine(Path.GetTempPath(), tcNombre);
            _DataTableToXmlFile(lcFichero, tdtDatos);
            return lcFichero;
        }

        /// <summary>Diccionario de filas de una tabla por el valor de una columna.</summary>
        public static Dictionary<string, DataRow> DataTable2Dictionary(DataTable tdtDatos, string tcColumnaClave)
        {
            Dictionary<string, DataRow> loDic = new Dictionary<string, DataRow>();
            if (tdtDatos == null)
                return loDic;
            foreach (DataRow loRow in tdtDatos.Rows)
                loDic[Convert.ToString(loRow[tcColumnaClave]).Trim()] = loRow;
            return loDic;
        }

        /// <summary>
        /// Lee un fichero CSV sin cabeceras (separado por ";" o ","): una columna por campo de la
        /// primera línea, con los nombres por defecto (Column1...); los llamadores las nombran por
        /// su posición.
        /// </summary>
        public static DataTable ConvertCSVtoDataTable(string tcFichero)
        {
            DataTable ldtDatos = new DataTable();
            string[] laLineas = File.ReadAllLines(tcFichero, _GetEncodingFile(tcFichero));
            if (laLineas.Length == 0)
                return ldtDatos;
            char lcSeparador = laLineas[0].Count(c => c == ';') >= laLineas[0].Count(c => c == ',') ? ';' : ',';
            foreach (string lcCampo in _PartirLineaCsv(laLineas[0], lcSeparador))
                ldtDatos.Columns.Add();
            foreach (string lcLinea in laLineas.Where(l => l.Trim().Length > 0))
            {
                List<string> loValores = _PartirLineaCsv(lcLinea, lcSeparador);
                DataRow loRow = ldtDatos.NewRow();
                for (int i = 0; i < ldtDatos.Columns.Count && i < loValores.Count; i++)
                    loRow[i] = loValores[i];
                ldtDatos.Rows.Add(loRow);
            }
            return ldtDatos;
        }

        private static List<string> _PartirLineaCsv(string tcLinea, char tcSeparador)
        {
            List<string> loValores = new List<string>();
            StringBuilder loActual = new StringBuilder();
            bool llComillas = false;
            for (int i = 0; i < tcLinea.Length; i++)
            {
                char lcChar = tcLinea[i];
                if (lcChar == '"')
                {
                    if (llComillas && i + 1 < tcLinea.Length && tcLinea[i + 1] == '"') { loActual.Append('"'); i++; }
                    else llComillas = !llComillas;
                }
                else if (lcChar == tcSeparador && !llComillas)
                {
                    loValores.Add(loActual.ToString());
                    loActual.Clear();
                }
                else
                    loActual.Append(lcChar);
            }
            loValores.Add(loActual.ToString());
            return loValores;
        }

        /// <summary>Tabla en JSON (lista de objetos columna: valor), que se recupera con <see cref="_JsonToDataTable"/>.</summary>
        public static string _DataTableToJson(DataTable tdtDatos)
        {
            List<Dictionary<string, object>> loFilas = new List<Dictionary<string, object>>();
            if (tdtDatos != null)
            {
                foreach (DataRow loRow in tdtDatos.Rows)
                    loFilas.Add(tdtDatos.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => loRow[c] == DBNull.Value ? null : loRow[c]));
            }
            return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Serialize(loFilas);
        }

        /// <summary>
        /// Tabla a partir de un JSON con una lista de objetos; cada valor queda como lo da el JSON
        /// (columnas object: un número, un texto o un lógico en cada fila).
        /// </summary>
        public static DataTable _JsonToDataTable(string tcJson)
        {
            DataTable ldtDatos = new DataTable();
            if (string.IsNullOrWhiteSpace(tcJson))
                return ldtDatos;
            object[] laFilas = new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.DeserializeObject(tcJson) as object[];
            if (laFilas == null)
                return ldtDatos;
            foreach (Dictionary<string, object> loFila in laFilas.OfType<Dictionary<string, object>>())
            {
                foreach (string lcColumna in loFila.Keys.Where(k => !ldtDatos.Columns.Contains(k)))
                    ldtDatos.Columns.Add(lcColumna, typeof(object));
                DataRow loRow = ldtDatos.NewRow();
                foreach (KeyValuePair<string, object> loCampo in loFila)
                    loRow[loCampo.Key] = loCampo.Value ?? DBNull.Value;
                ldtDatos.Rows.Add(loRow);
            }
            return ldtDatos;
        }

        /// <summary>Deserializa un JSON al tipo dado; el error queda en tcError y devuelve el valor por defecto.</summary>
        public static T _DeserialiceJSON<T>(string tcJson, out string tcError)
        {
            tcError = "";
            try
            {
                return new JavaScriptSerializer { MaxJsonLength = int.MaxValue }.Deserialize<T>(tcJson ?? "");
            }
            catch (Exception ex)
            {
                tcError = ex.Message;
                return default(T);
            }
        }

        /// <summary>
        /// Desglose de IVA de un documento en JSON, como lo leen las facturas y la certificación: por
        /// cada fila del desglose (codigo, baseiva, iva_tan, impiva, rec_tan, imprec, en la divisa del
        /// documento) su código, porcentajes e importes en la moneda de la empresa (_Base, _ImpIva,
        /// _ImpRec: los de la divisa por el cambio, redondeados con su máscara) y en la divisa
        /// (_BaseDivisa, _ImpIvaDivisa, _ImpRecDivisa).
        /// </summary>
        public static string _DataTableIvaDocToJson(DataTable tdtIva, string tcDivisa, decimal tnCambio)
        {
            List<Dictionary<string, object>> loFilas = new List<Dictionary<string, object>>();
            if (tdtIva != null)
            {
                foreach (DataRow loRow in tdtIva.Rows)
                {
                    Func<string, decimal> loMoneda = c => tcDivisa == brinoria.@global.EW_GLOBAL._Moneda._Codigo ? Convert.ToDecimal(loRow[c])
                        : tnCambio != 0 ? brinoria.@global.EW_GLOBAL._Moneda._MascaraImporte.Redondeo(Convert.ToDecimal(loRow[c]) * tnCambio) : 0;
                    loFilas.Add(new Dictionary<string, object>
                    {
                        { "_Codigo", Convert.ToString(loRow["codigo"]) }, { "_Base", loMoneda("baseiva") }, { "_PrcIva", loRow["iva_tan"] }, { "_ImpIva", loMoneda("impiva") },
                        { "_PrcRec", loRow["rec_tan"] }, { "_ImpRec", loMoneda("imprec") },
                        { "_BaseDivisa", loRow["baseiva"] }, { "_ImpIvaDivisa", loRow["impiva"] }, { "_ImpRecDivisa", loRow["imprec"] }
                    });
                }
            }
            return new JavaScriptSerializer().Serialize(loFilas);
        }

        /// <summary>
        /// Diccionario en XML como guardan los listados sus filtros y opciones (lista de DataItem con
        /// la clave y el valor en texto, las listas con sus elementos separados por comas), que se
        /// recupera con <see cref="_DeserializeXML2Dictionary"/>.
        /// </summary>
        public static string _SerializeDictionary2XML(Dictionary<string, object> tdicDatos)
        {
            List<brinoria.listados.Clases.DataItem> loItems = (tdicDatos ?? new Dictionary<string, object>()).Select(i => new brinoria.listados.Clases.DataItem(i.Key,
                i.Value is System.Collections.IEnumerable && !(i.Value is string) ? string.Join(",", ((System.Collections.IEnumerable)i.Value).Cast<object>()) : Convert.ToString(i.Value))).ToList();
            System.Xml.Serialization.XmlSerializerNamespaces loNamespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
            loNamespaces.Add("", "");
            using (StringWriter loTexto = new StringWriter())
            {
                new System.Xml.Serialization.XmlSerializer(typeof(List<brinoria.listados.Clases.DataItem>)).Serialize(loTexto, loItems, loNamespaces);
                return loTexto.ToString();
            }
        }

        /// <summary>Diccionario guardado con <see cref="_SerializeDictionary2XML"/>: cada clave con su valor en texto.</summary>
        public static Dictionary<string, object> _DeserializeXML2Dictionary(string tcXml)
        {
            Dictionary<string, object> loDic = new Dictionary<string, object>();
            if (string.IsNullOrWhiteSpace(tcXml))
                return loDic;
            using (StringReader loTexto = new StringReader(tcXml))
            {
                foreach (brinoria.listados.Clases.DataItem loItem in (List<brinoria.listados.Clases.DataItem>)new System.Xml.Serialization.XmlSerializer(typeof(List<brinoria.listados.Clases.DataItem>)).Deserialize(loTexto))
                    loDic[loItem.Key] = loItem.Value;
            }
            return loDic;
        }

        /// <summary>Valores de todos los elementos con el nombre dado de un XML.</summary>
        public static List<string> _GetAllSimpleValuesFromXML(string tcXml, string tcElemento)
        {
            if (string.IsNullOrWhiteSpace(tcXml))
                return new List<string>();
            XDocument loDoc = XDocument.Parse(tcXml);
            return loDoc.Descendants().Where(e => string.Equals(e.Name.LocalName, tcElemento, StringComparison.OrdinalIgnoreCase) && !e.HasElements)
                        .Select(e => e.Value).ToList();
        }

        #endregion Tablas, XML y JSON

        #region Imágenes

        /// <summary>
        /// Imagen redimensionada a alto y ancho dados, con interpolación de calidad.
        /// </summary>
        public static Bitmap _RedimensionarImagen(Image toImagen, int tnAlto, int tnAncho)
        {
            if (toImagen == null || tnAlto <= 0 || tnAncho <= 0)
                return toImagen == null ? null : new Bitmap(toImagen);
            Bitmap loBitmap = new Bitmap(tnAncho, tnAlto);
            using (Graphics loGraphics = Graphics.FromImage(loBitmap))
            {
                loGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                loGraphics.DrawImage(toImagen, 0, 0, tnAncho, tnAlto);
            }
            return loBitmap;
        }

        /// <summary>Imagen en Base64 (PNG).</summary>
        public static string _ConvertImageToBase64(Image toImagen)
        {
            if (toImagen == null)
                return "";
            using (MemoryStream loStream = new MemoryStream())
            {
                toImagen.Save(loStream, ImageFormat.Png);
                return Convert.ToBase64String(loStream.ToArray());
            }
        }

        /// <summary>True si las dos imágenes tienen el mismo tamaño y los mismos píxeles.</summary>
        public static bool _CompareImages(Bitmap toImagen1, Bitmap toImagen2)
        {
            if (toImagen1 == null || toImagen2 == null)
                return toImagen1 == toImagen2;
            if (toImagen1.Size != toImagen2.Size)
                return false;
            for (int x = 0; x < toImagen1.Width; x++)
                for (int y = 0; y < toImagen1.Height; y++)
                    if (toImagen1.GetPixel(x, y).ToArgb() != toImagen2.GetPixel(x, y).ToArgb())
                        return false;
            return true;
        }

        /// <summary>True si los dos ficheros de imagen son iguales.</summary>
        public static bool _CompareImages(string tcFichero1, string tcFichero2)
        {
            if (!File.Exists(tcFichero1) || !File.Exists(tcFichero2))
                return false;
            using (Bitmap loImagen1 = new Bitmap(tcFichero1))
            using (Bitmap loImagen2 = new Bitmap(tcFichero2))
                return _CompareImages(loImagen1, loImagen2);
        }

        /// <summary>
        /// Nombre con el que guardar una imagen en la carpeta de destino sin pisar otra distinta:
        /// si ya hay una igual se reutiliza su nombre; si hay otra con el mismo nombre se numera
        /// (tnContador lleva la cuenta). Devuelve el nombre del fichero, sin la carpeta.
        /// </summary>
        public static string ComprobarImagenRepetida(string tcFichero, string tcCarpetaDestino, ref int tnContador, object toImagen = null, bool tlCopiar = true)
        {
            string lcNombre = Path.GetFileNameWithoutExtension(tcFichero);
            string lcExtension = Path.GetExtension(tcFichero);
            string lcDestino = Path.Combine(tcCarpetaDestino, lcNombre + lcExtension);
            while (File.Exists(lcDestino) && !_CompareImages(tcFichero, lcDestino))
            {
                tnContador++;
                lcDestino = Path.Combine(tcCarpetaDestino, lcNombre + "_" + tnContador + lcExtension);
            }
            if (tlCopiar && !File.Exists(lcDestino) && File.Exists(tcFichero))
                File.Copy(tcFichero, lcDestino);
            return Path.GetFileName(lcDestino);
        }

        #endregion Imágenes
    }
}
