/*
 * Loads a chart definition from an XML file into a typed DataTable, a few title strings and a
 * field-name-to-title map. Leer_xml_graficas reads the titles from the first XML element and hands
 * its Tabla elements to crear_TablaDatos_from_XML. That method builds columns from
 * ListaCampos/Campos, then fills rows from Datos/Registro, using Text2Val to swap separators
 * before numeric conversion. crear_Lista_from_XML separately appends one child's text from every
 * matching node to a caller-supplied list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using System.IO;

namespace brinoria.graficas.clases
{
    public class Graficas_Funcs
    {
        public void Leer_xml_graficas(string tcFileXML, out DataTable toTablaDatos, out string tcCampoX, out string tcTitulo, out string tcTituloX, out string tcTituloY, out Dictionary<string, string> toDic)
        {
            // Outputs are reset first, so a missing file yields a null table and dictionary and
            // empty strings rather than an exception.
            toTablaDatos = null;
            toDic = null;
            tcCampoX = "";
            tcTitulo = "";
            tcTituloX = "";
            tcTituloY = "";

            if (File.Exists(tcFileXML))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(tcFileXML);
                XmlNodeList xnList = xmlDoc.GetElementsByTagName("XML");
                // Only the first XML element is read, so the file must contain one.
                XmlElement xn = (XmlElement)xnList[0];

                if (xn["Titulo_Grafica"] != null) tcTitulo = xn["Titulo_Grafica"].InnerText.ToString();
                if (xn["TituloX"] != null) tcTituloX = xn["TituloX"].InnerText;
                if (xn["TituloY"] != null) tcTituloY = xn["TituloY"].InnerText;

                XmlNodeList xnNodoTabla = ((XmlElement)xnList[0]).GetElementsByTagName("Tabla");

                crear_TablaDatos_from_XML(xnNodoTabla, out toTablaDatos, out tcCampoX, out toDic);
            }
        }

        public void crear_TablaDatos_from_XML(XmlNodeList loNodoTabla, out DataTable loTabla, out string tcCampoX, out Dictionary<string, string> loDic)
        {
            tcCampoX = "";
            int lnNumCampos = 0;
            string lcCampoName = "";
            string lcCampoTipo = "";
            string tcCampoTitulo = "";

            loDic = new Dictionary<string, string>();
            loTabla = new DataTable();
            DataRow loRow;

            // Requires the first Tabla to hold a ListaCampos element; every Campos child defines
            // one field.
            XmlNodeList loNodosCampos = ((XmlElement)(((XmlElement)loNodoTabla[0]).GetElementsByTagName("ListaCampos")[0])).GetElementsByTagName("Campos");
            foreach (XmlElement lnCampo in loNodosCampos)
            {
                lcCampoName = "";
                lcCampoTipo = "";
                tcCampoTitulo = "";

                // Nombre and TipoCampo children must exist, otherwise InnerText is read on null
                // and throws.
                lcCampoName = lnCampo["Nombre"].InnerText;
                lcCampoTipo = lnCampo["TipoCampo"].InnerText;
                if (lnCampo["Titulo"] != null && !string.IsNullOrEmpty(lnCampo["Titulo"].InnerText)) tcCampoTitulo = lnCampo["Titulo"].InnerText;

                // Added before the validity check, so fields without a name or type still appear
                // in the map; a repeated name makes Dictionary.Add throw ArgumentException.
                loDic.Add(lcCampoName, tcCampoTitulo);

                // Fields with an empty name or type get no column and are not counted in
                // lnNumCampos.
                if (!String.IsNullOrEmpty(lcCampoName) && !String.IsNullOrEmpty(lcCampoTipo))
                {
                    lnNumCampos = lnNumCampos + 1;
                    // Single-letter type codes pick the column type; an unknown code falls to
                    // Columns.Add(name), which creates a string column.
                    switch (lcCampoTipo)
                    {
                        case "I": loTabla.Columns.Add(lcCampoName, typeof(int)); break;
                        case "B": case "N": loTabla.Columns.Add(lcCampoName, typeof(decimal)); break;
                        case "F": loTabla.Columns.Add(lcCampoName, typeof(double)); break;
                        case "L": loTabla.Columns.Add(lcCampoName, typeof(bool)); break;
                        case "D": case "T": loTabla.Columns.Add(lcCampoName, typeof(DateTime)); break;
                        // The X-axis field is set only when the first counted field is text or
                        // unknown-typed.
                        case "C": loTabla.Columns.Add(lcCampoName, typeof(string)); if (lnNumCampos == 1) tcCampoX = lcCampoName; break;
                        default: loTabla.Columns.Add(lcCampoName); if (lnNumCampos == 1) tcCampoX = lcCampoName; break;
                    }
                }
            }
            // With no valid fields, no Datos section is read and the table has no rows.
            if (lnNumCampos > 0)
            {
                XmlNodeList g_nodoregistros = ((XmlElement)(((XmlElement)loNodoTabla[0]).GetElementsByTagName("Datos")[0])).GetElementsByTagName("Registro");
                foreach (XmlElement g_node in g_nodoregistros)
                {
                    loRow = loTabla.NewRow();
                    // Takes the first lnNumCampos child nodes by position and maps each to a
                    // column by its element name. Each Registro needs at least that many children,
                    // named like the columns.
                    for (int i = 0; i < lnNumCampos; i++)
                    {
                        lcCampoName = "";
                        lcCampoTipo = "";

                        lcCampoName = g_node.ChildNodes.Item(i).Name;
                        // The column's CLR type name, such as Int32 or Decimal, picks the
                        // converter.
                        lcCampoTipo = loTabla.Columns[lcCampoName].DataType.Name.ToString();
                        switch (lcCampoTipo)
                        {
                            // Numeric text is separator-swapped first, e.g. "1.234,5" becomes
                            // "1,234.5" before Convert parses it with the current culture.
                            case "Int32": loRow[lcCampoName] = Convert.ToInt32(Text2Val(g_node[lcCampoName].InnerText)); break;
                            case "Decimal": loRow[lcCampoName] = Convert.ToDecimal(Text2Val(g_node[lcCampoName].InnerText)); break;
                            case "Double": loRow[lcCampoName] = Convert.ToDouble(Text2Val(g_node[lcCampoName].InnerText)); break;
                            case "Boolean": loRow[lcCampoName] = Convert.ToBoolean(g_node[lcCampoName].InnerText); break;
                            case "DateTime": loRow[lcCampoName] = Convert.ToDateTime(g_node[lcCampoName].InnerText); break;
                            // Only used when the schema loop left tcCampoX empty; it then takes
                            // the first cell's text instead of a field name.
                            case "String": loRow[lcCampoName] = g_node[lcCampoName].InnerText; if (string.IsNullOrEmpty(tcCampoX) && i == 0) tcCampoX = g_node[lcCampoName].InnerText; break;
                            default: loRow[lcCampoName] = g_node[lcCampoName].InnerText; if (string.IsNullOrEmpty(tcCampoX) && i == 0) tcCampoX = g_node[lcCampoName].InnerText; break;
                        }
                    }
                    loTabla.Rows.Add(loRow);
                }
            }
        }

        /// <summary>
        /// Uses "_" as a placeholder so the two swaps don't collide: "1.234,5" → "1.234_5" →
        /// "1,234_5" → "1,234.5".
        /// </summary>
        private string Text2Val(string tcCadena)
        {
            return tcCadena.Replace(",", "_").Replace(".",",").Replace("_",".");
        }

        /// <summary>
        /// Results are appended in document order without clearing toLista. Every node named tcNodo
        /// must have a tcNameTag child.
        /// </summary>
        public void crear_Lista_from_XML(List<string> toLista, string tcFileXML, string tcNodo, string tcNameTag)
        {
            string ltValue = "";
            if (File.Exists(tcFileXML))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(tcFileXML);
                XmlNodeList _lst_Nodes = xmlDoc.GetElementsByTagName(tcNodo);
                foreach (XmlNode _Nodes in _lst_Nodes)
                {
                    ltValue = ((XmlElement)_Nodes)[tcNameTag].InnerText;
                    toLista.Add(ltValue);
                }
            }
        }
    }
}
