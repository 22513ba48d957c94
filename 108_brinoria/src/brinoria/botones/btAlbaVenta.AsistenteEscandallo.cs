/*
 * Gives a set of lines fresh escandallo values while keeping each line's marker text.
 * CrearDiccionarioAsisEscandalloNuevos must run first over all lines to map each base value to a
 * new one. ActualizarAsiEscandalloConNuevoValor then rewrites one line at a time from that map.
 */
namespace brinoria.botones
{
    public partial class btAlbaVenta : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        private System.Collections.Generic.Dictionary<string, string> CrearDiccionarioAsisEscandalloNuevos(System.Collections.Generic.List<object> lineas)
        {
            var nuevosValores = new System.Collections.Generic.Dictionary<string, string>();

            foreach (dynamic linea in lineas)
            {
                string original = this.ObtenerValorPrincipalEscandal(linea._Escandal);

                // Blank bases and bases already mapped are skipped, so lines sharing a base get
                // the same new value.
                if (!string.IsNullOrWhiteSpace(original) && !nuevosValores.ContainsKey(original))
                {
                    string nuevo = brinoria.functions.FUNCTIONS._Random_Asi(14, '0');
                    nuevosValores.Add(original, nuevo);
                }
            }

            return nuevosValores;
        }

        private string ObtenerValorPrincipalEscandal(string candidato)
        {
            if (string.IsNullOrWhiteSpace(candidato))
            {
                return string.Empty;
            }

            // Only the markers are stripped, wherever they occur. For example, "LIN123" and
            // "REG123" both reduce to the key "123".
            candidato = candidato.Replace("LIN", "")
                                 .Replace("REG", "")
                                 .Replace("AMP", "")
                                 .Replace("TYC", "")
                                 .Trim();

            return candidato;
        }

        private void ActualizarAsiEscandalloConNuevoValor(System.Collections.Generic.Dictionary<string, string> valores, dynamic linea)
        {
            if (valores.Count == 0)
            {
                return;
            }

            string valorActual = linea._Escandal;

            if (string.IsNullOrWhiteSpace(valorActual))
            {
                return;
            }

            foreach (var par in valores)
            {
                // This is a substring match. The first key found in the map's order wins, and only
                // that key is replaced. For example, "REG123" becomes "REG" followed by the new
                // value.
                if (valorActual.Contains(par.Key))
                {
                    valorActual = valorActual.Replace(par.Key, par.Value);
                    linea._Escandal = valorActual;
                    break;
                }
            }
        }

        private void AsignarLinea(dynamic toLinea, dynamic toLinDup)
        {
            // The flag is true only while _Linea is copied and is reset right after.
            toLinea._Traspasando = true;
            toLinea._Linea = toLinDup._Linea;
            toLinea._Traspasando = false;
        }
    }
}
