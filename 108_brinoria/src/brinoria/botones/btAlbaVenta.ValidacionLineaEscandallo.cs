/*
 * Decides whether a sales delivery line's escandallo code is subject to this check, and clears the
 * code and units when EscandalloConUnidades fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.objetos;
using brinoria.interficies;
using Microsoft.SqlServer.Server;

namespace brinoria.botones
{
    public partial class btAlbaVenta : ewbutton, IObjetoDocumento
    {
        private bool ValidacionLineaEscandallo(dynamic loLinea)
        {
            // Codes ending in LIN after trailing spaces are trimmed, or containing AMP or TYC
            // anywhere, are excluded.
            bool lbAplica = !string.IsNullOrWhiteSpace(loLinea._Escandal) && !loLinea._Escandal.TrimEnd().EndsWith("LIN") && !loLinea._Escandal.Contains("AMP") && !loLinea._Escandal.Contains("TYC");

            if (lbAplica && !EscandalloConUnidades(loLinea))
            {
                loLinea._Escandal = string.Empty;
                loLinea._Unidades = 0.0M;
            }
            // Still returns true after the line was cleared.
            return lbAplica;
        }
    }
}
