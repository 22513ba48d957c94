// Written from its callers (the pieces of frmGestionPerfil): the conversions between the texts a
// profile stores and colours and fonts, with the caches (_dictColores, _dictFonts) and the
// converter (_oFntConverter, _oCulture) that the form releases when it is disposed.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil
    {
        private Dictionary<string, Color> _dictColores = new Dictionary<string, Color>();
        private Dictionary<string, Font> _dictFonts = new Dictionary<string, Font>();
        private FontConverter _oFntConverter = new FontConverter();
        private CultureInfo _oCulture = CultureInfo.InvariantCulture;

        /// <summary>Colour from its HTML text ("#1A2B3C" or a colour name); read once per text.</summary>
        protected Color Html_To_Color(string tcHtml)
        {
            string lcClave = Convert.ToString(tcHtml).Trim();
            Color loColor;
            if (_dictColores != null && _dictColores.TryGetValue(lcClave, out loColor))
                return loColor;
            loColor = brinoria.functions.FUNCTIONS.Html_To_Color(lcClave);
            if (_dictColores != null)
                _dictColores[lcClave] = loColor;
            return loColor;
        }

        /// <summary>HTML text of a colour, as the profile stores it.</summary>
        protected string Color_To_Html(Color toColor)
        {
            return ColorTranslator.ToHtml(toColor);
        }

        /// <summary>
        /// Font from the text the profile stores ("Segoe UI; 9.5pt", ";" between the parts); with
        /// tlCache the same text gives the same Font.
        /// </summary>
        protected Font Str_To_Fuente(string tcFuente, bool tlCache = false)
        {
            if (string.IsNullOrWhiteSpace(tcFuente))
                return this.Font;

            Font loFuente;
            if (tlCache && _dictFonts != null && _dictFonts.TryGetValue(tcFuente, out loFuente))
                return loFuente;

            loFuente = (Font)(_oFntConverter ?? new FontConverter()).ConvertFromString(null, _oCulture ?? CultureInfo.InvariantCulture, tcFuente.Replace(";", ","));
            if (tlCache && _dictFonts != null)
                _dictFonts[tcFuente] = loFuente;
            return loFuente;
        }

        /// <summary>Text a profile stores for a font.</summary>
        protected string Fuente_To_Str(Font toFuente)
        {
            return toFuente == null ? string.Empty : (_oFntConverter ?? new FontConverter()).ConvertToString(null, _oCulture ?? CultureInfo.InvariantCulture, toFuente);
        }
    }
}
