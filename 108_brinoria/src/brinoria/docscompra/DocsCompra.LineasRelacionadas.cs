using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Web;
using System.Security;
using brinoria.db;
using brinoria.interficies;
using Newtonsoft.Json;
using DocumentFormat.OpenXml.Office2021.DocumentTasks;
using System.IdentityModel.Tokens.Jwt;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        #region "--- Documentos de Compra ---------------------------------------------------------------------------"
        /// <summary>
        /// Línea de documento de compra
        /// </summary>
        public partial class ewDocCompraLin : IDocCompraLin
        {
            /// <summary>
            /// Returns the lines linked to this one through _Escandal and _Linea, or an empty list
            /// when there are none.
            /// </summary>
            private List<IDocCompraLin> LineasRelacionadas()
            {
                List<IDocCompraLin> result = new List<IDocCompraLin>();
                List<string> tscandel = new List<string> { "REG", "AMP", "TYC", "LIN" };
                // Takes the last three characters of the trimmed _Escandal, so "XXXREG" gives
                // "REG", or the whole code when it is shorter. An empty or blank _Escandal gives "",
                // and then nothing is looked up.
                string cscandel = !String.IsNullOrWhiteSpace(_Escandal) ? _Escandal.Trim().Substring(Math.Max(0, _Escandal.Trim().Length - 3)) : "";
                // Lines whose suffix is REG, AMP, TYC or LIN are not queried for linked lines.
                if (!String.IsNullOrWhiteSpace(cscandel) && !tscandel.Contains(cscandel))
                {
                    result = _oDocumentoRef._Consultar_Asociadas(_Escandal, _Linea);
                }
                return result;
            }
            private void MoverLineasRelacionadas(int rowIndexDestino, bool tlSubir)
            {
                List<IDocCompraLin> relacionadas = LineasRelacionadas();
                if (relacionadas.Count > 0)
                {
                    // Subir o bajar en función de la dirección de la línea actual.
                    if (tlSubir)
                    {
                        // CON ORDENACIÓN DESCENDENTE
                        foreach (dynamic l in relacionadas.OrderByDescending(l => l._Linea))
                        {
                            l.MoverLineas(rowIndexDestino, false);
                        }
                    }
                    else
                    {
                        // When moving down, only linked lines numbered below this line are moved.
                        foreach (dynamic l in relacionadas.Where(l => l._Linea < _Linea))
                        {
                            l.MoverLineas(rowIndexDestino, false);
                        }
                    }
                }
            }
            private void RemoveLineaLista()
            {
                // IndexOf returns -1 when this line is not in the list, so removing it twice does
                // nothing.
                int lnLineaLista = (_oDocumentoRef._Lineas.IndexOf(this));
                if (lnLineaLista > -1)
                {
                    _oDocumentoRef._Lineas.RemoveAt(lnLineaLista);
                }
            }
        }

        #endregion
    }
}
