/*
 * Defines one configurable text substitution: a source literal, its replacement, and flags for
 * case sensitivity and whole-text matching. Calling _Reemplazar applies it to a string in place
 * through the ref parameter.
 */
using System;
using System.Web;
using brinoria.docscompra;
using brinoria.@global;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using brinoria.interficies;
using brinoria.enumerations;
using CallaBex.Controls;
using brinoria.db;

namespace brinoria.contabilidad
{
    public class ReemplazoLiteral
    {
        public string _LiteralOrigen { get; set; } = "";
        public string _LiteralSustituto { get; set; } = "";
        public bool _CaseSensitive { get; set; }
        public bool _CoincidenciaExacta { get; set; }

        public ReemplazoLiteral()
        {

        }
        public ReemplazoLiteral(string tcLiteral, string tcReemplazarPor, bool tlCaseSensitive = false, bool tlExactMatch = false)
        {
            this._LiteralOrigen = tcLiteral;
            this._LiteralSustituto = tcReemplazarPor;
            this._CaseSensitive = tlCaseSensitive;
            this._CoincidenciaExacta = tlExactMatch;
        }
        /// <summary>
        /// The source literal and the substitute are escaped before Regex.Replace, so they act as
        /// plain text. A null text or literal throws.
        /// </summary>
        public void _Reemplazar(ref string tcTexto)
        {
            // Exact mode first checks that the whole text, with trailing whitespace trimmed on
            // both sides, equals the literal under the current culture. Only then are occurrences
            // replaced, so trailing spaces survive; for example, text "IVA  " with literal "iva",
            // case-insensitive, becomes the substitute followed by the two spaces.
            if (_CoincidenciaExacta)
            {
                if (String.Compare(tcTexto.TrimEnd(), this._LiteralOrigen.TrimEnd(),
                     !_CaseSensitive, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    tcTexto = System.Text.RegularExpressions.Regex.Replace(tcTexto,
                        Regex.Escape(this._LiteralOrigen),
                        this._LiteralSustituto.Replace("$", "$$"),
                        this._CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
                }
            }
            else if(tcTexto.IndexOf(this._LiteralOrigen, 
                        this._CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase)>=0)
            {
                tcTexto = System.Text.RegularExpressions.Regex.Replace(tcTexto,
                        Regex.Escape(this._LiteralOrigen),
                        this._LiteralSustituto.Replace("$", "$$"),
                        this._CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            }
        }
    }
}
