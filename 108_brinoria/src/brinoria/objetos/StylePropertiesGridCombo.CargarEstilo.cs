/*
 * Loads appearance settings from a style configuration node and copies each recognised setting
 * onto the wrapped control and onto this properties object. The node is fetched through the styles
 * helper with a button instance and the button's fully qualified type name, so the values read are
 * the ones stored for that type. Each child element is matched by its name. Its text is parsed as
 * a boolean, an enum member, a 16-bit integer or a colour, then written to whichever of the two
 * targets exposes a public property of that name. Nothing is applied unless the global executable
 * flag is set, and the method reports true on every path that does not throw.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.VisualBasic;

using DataTable = System.Data.DataTable;
using brinoria.functions;
using brinoria.@global;
using DataColumn = System.Data.DataColumn;

namespace brinoria.objetos
{
    public partial class StylePropertiesGridCombo : IStyleProperties
    {
        /// <summary>
        /// Applies the stored style to _oControl and to this object, but only when
        /// EW_GLOBAL._EsEjecutable is true; when it is false the configuration is still fetched and
        /// then ignored. The return value is always true, so callers cannot use it to tell whether
        /// any setting was found or applied, while a parsing exception escapes instead.
        /// </summary>
        public bool _CargarEstilo()
        {
            // Holds the colour parsed for the current element, so the same converted value is
            // assigned to the control and to this object without converting the text twice.
            System.Drawing.Color oColor;

            System.Xml.XmlNode oNode;
            // The lookup uses a fresh button instance and the button type name, not this object or
            // its control; the returned node's child elements are the individual settings.
            oNode = FUNCIONESESTILOS._Get_Aparence_Config(new ewbutton(), "brinoria.objetos.ewbutton");

            // Outside executable mode neither target is touched and control falls through to
            // return true.
            if (EW_GLOBAL._EsEjecutable)
            {
                if (oNode == null)
                {
                    // With no configuration node, styles are switched off on this object only;
                    // _oControl keeps whatever _AplicarEstilos value it already had.
                    _AplicarEstilos = false;
                }
                else
                {
                    // Enumerating an XmlNode yields its child nodes in document order, and the
                    // foreach casts each one to XmlElement, so a comment or text child directly
                    // under the node would throw an InvalidCastException. Because elements are
                    // applied in order, a setting that appears twice ends with the value of its
                    // last occurrence.
                    foreach (System.Xml.XmlElement oElement in oNode)
                    {
                        // Looks up a public property named after the element on the control's
                        // runtime type; null means the control does not expose that setting and it
                        // is not written to the control. The reflected property only decides
                        // whether the write happens, while the write itself goes through the
                        // ordinary member access below.
                        System.Reflection.PropertyInfo oprop = _oControl.GetType().GetProperty(oElement.Name);
                        // Same test against this object's runtime type, so the two targets are
                        // decided independently: a setting can reach the control, this object,
                        // both or neither.
                        var prop = GetType().GetProperty(oElement.Name);
                        // Element names are compared exactly and case-sensitively; a name with no
                        // case here is skipped without error.
                        switch (oElement.Name)
                        {
                            // The text is trimmed and lowercased before comparing, so " True "
                            // gives true, while "1" or "yes" gives false rather than leaving the
                            // old value in place.
                            case "_AplicarEstilos":
                                if (oprop != null)
                                    _oControl._AplicarEstilos = (oElement.InnerText.Trim().ToLower() == "true");
                                if (prop != null)
                                {
                                    _AplicarEstilos = (oElement.InnerText.Trim().ToLower() == "true");
                                }
                                break;
                            case "_EstiloDeBoton":
                                // The text is compared as written, without trimming or case
                                // folding, and only the two names below are recognised; "normal"
                                // or " Normal" match nothing and leave both targets unchanged.
                                switch (oElement.InnerText)
                                {
                                    case "DegradadoLineal":
                                        if (oprop != null)
                                            _oControl._EstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
                                        if (prop != null)
                                        {
                                            _EstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
                                        }
                                        break;
                                    // "Normal" stores the Normal style on both the control and
                                    // this object.
                                    case "Normal":
                                        if (oprop != null)
                                            _oControl._EstiloDeBoton = _EstilosDeBotones.Normal;
                                        if (prop != null)
                                        {
                                            _EstiloDeBoton = _EstilosDeBotones.Normal;
                                        }
                                        break;
                                }
                                break;
                            case "_EstiloDeBorde":
                                // As with the button style, the match is exact; any text not
                                // listed, including a differently cased name, leaves the border
                                // style on both targets as it was.
                                switch (oElement.InnerText)
                                {
                                    case "Adjust":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.Adjust;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.Adjust;
                                        }
                                        break;
                                    case "Bump":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.Bump;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.Bump;
                                        }
                                        break;
                                    case "Etched":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.Etched;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.Etched;
                                        }
                                        break;
                                    case "Flat":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.Flat;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.Flat;
                                        }
                                        break;
                                    case "Raised":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.Raised;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.Raised;
                                        }
                                        break;
                                    case "RaisedInner":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.RaisedInner;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.RaisedInner;
                                        }
                                        break;
                                    case "RaisedOuter":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.RaisedOuter;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.RaisedOuter;
                                        }
                                        break;
                                    case "Sunken":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.Sunken;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.Sunken;
                                        }
                                        break;
                                    case "SunkenInner":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.SunkenInner;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.SunkenInner;
                                        }
                                        break;
                                    case "SunkenOuter":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.SunkenOuter;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.SunkenOuter;
                                        }
                                        break;
                                    case "Redondeado":
                                        if (oprop != null)
                                            _oControl._EstiloDeBorde = _EstilosDeBorde.Redondeado;
                                        if (prop != null)
                                        {
                                            _EstiloDeBorde = _EstilosDeBorde.Redondeado;
                                        }
                                        break;
                                }
                                break;
                            // Convert.ToInt16 parses with the current culture: "12" gives 12,
                            // "abc" throws a FormatException, and "40000", being above 32767,
                            // throws an OverflowException. Either exception leaves the method, so
                            // settings from earlier elements stay applied and later elements are
                            // never read.
                            case "_RadioRedondeo":
                                // The text is parsed separately for each target, the control
                                // first; if that conversion throws, this object is not updated
                                // either.
                                if (oprop != null)
                                    _oControl._RadioRedondeo = Convert.ToInt16(oElement.InnerText);
                                if (prop != null)
                                {
                                    _RadioRedondeo = Convert.ToInt16(oElement.InnerText);
                                }
                                break;
                            // Parsed the same way as _RadioRedondeo, with the same Int16 range of
                            // -32768 to 32767 and the same exceptions on bad text.
                            case "_AnguloDegradado":
                                if (oprop != null)
                                    _oControl._AnguloDegradado = Convert.ToInt16(oElement.InnerText);
                                if (prop != null)
                                {
                                    _AnguloDegradado = Convert.ToInt16(oElement.InnerText);
                                }
                                break;
                            // Same Int16 parsing rules and failure behaviour as the two cases
                            // above.
                            case "_DistanciaDegradado":
                                if (oprop != null)
                                    _oControl._DistanciaDegradado = Convert.ToInt16(oElement.InnerText);
                                if (prop != null)
                                {
                                    _DistanciaDegradado = Convert.ToInt16(oElement.InnerText);
                                }
                                break;
                            case "_ColorBorde":
                                // The colour text is converted by FUNCTIONS.Name_To_Color once per
                                // element, and the result is shared by both assignments below.
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorBorde = oColor;
                                if (prop != null)
                                {
                                    _ColorBorde = oColor;
                                }
                                break;
                            // Each colour case from here on follows the same pattern: convert
                            // once, write to the control if it has the property, then to this
                            // object if it has it.
                            case "_ColorResalte":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorResalte = oColor;
                                if (prop != null)
                                {
                                    _ColorResalte = oColor;
                                }
                                break;
                            case "_ColorFondoClaro":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFondoClaro = oColor;
                                if (prop != null)
                                {
                                    _ColorFondoClaro = oColor;
                                }
                                break;
                            case "_ColorFondoOscuro":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFondoOscuro = oColor;
                                if (prop != null)
                                {
                                    _ColorFondoOscuro = oColor;
                                }
                                break;
                            // The MouseMove and MouseDown pairs are separate elements, each with
                            // its own light and dark colour, so a configuration may supply any
                            // subset of them; those it omits keep their earlier values on both
                            // targets.
                            case "_ColorFondoClaroMouseMove":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFondoClaroMouseMove = oColor;
                                if (prop != null)
                                {
                                    _ColorFondoClaroMouseMove = oColor;
                                }
                                break;
                            case "_ColorFondoOscuroMouseMove":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFondoOscuroMouseMove = oColor;
                                if (prop != null)
                                {
                                    _ColorFondoOscuroMouseMove = oColor;
                                }
                                break;
                            case "_ColorFondoClaroMouseDown":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFondoClaroMouseDown = oColor;
                                if (prop != null)
                                {
                                    _ColorFondoClaroMouseDown = oColor;
                                }
                                break;
                            case "_ColorFondoOscuroMouseDown":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFondoOscuroMouseDown = oColor;
                                if (prop != null)
                                {
                                    _ColorFondoOscuroMouseDown = oColor;
                                }
                                break;
                            case "_ColorTransparenteImagen":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorTransparenteImagen = oColor;
                                if (prop != null)
                                {
                                    _ColorTransparenteImagen = oColor;
                                }
                                break;
                            case "_ColorFuente":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFuente = oColor;
                                if (prop != null)
                                {
                                    _ColorFuente = oColor;
                                }
                                break;
                            // Disabled colours are read exactly like the other colours; only their
                            // element names differ.
                            case "_ColorDisabled":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorDisabled = oColor;
                                if (prop != null)
                                {
                                    _ColorDisabled = oColor;
                                }
                                break;
                            case "_ColorFuenteDisabled":
                                oColor = FUNCTIONS.Name_To_Color(oElement.InnerText);
                                if (oprop != null)
                                    _oControl._ColorFuenteDisabled = oColor;
                                if (prop != null)
                                {
                                    _ColorFuenteDisabled = oColor;
                                }
                                break;

                        }

                    }
                }
            }
            // Reached after the loop, after the null-node case and when the executable flag is off
            // alike, so true does not mean that any style was applied.
            return true;
        }

    }

}
