/*
 * Declares a private value type, nested in the deposit line class, that groups a document number,
 * letter, line and origin value with a list of document lines that starts empty and is filled
 * after construction.
 */
using brinoria.articulo;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.interficies;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, brinoria.interficies.ILineaTraspasable
    {
        /// <summary>
        /// Estructura privada para contener información de retorno de depósitos
        /// </summary>
        private struct DepositoEnDevolucion
        {
            public readonly string Numero;
            public readonly string Letra;
            public readonly int Linea;
            public readonly string EscandalOrigen;
            /// <summary>
            /// Not readonly, and a default instance leaves it null; copies of the struct share the
            /// same list, so lines added through one copy show in all.
            /// </summary>
            public List<brinoria.interficies.IDocumentLinea> LineasEscandallo;
            
            public DepositoEnDevolucion(string numero, string letra, int linea, string escandalOrigen)
            {
                Numero = numero;
                Letra = letra;
                Linea = linea;
                EscandalOrigen = escandalOrigen;
                LineasEscandallo = new List<brinoria.interficies.IDocumentLinea>();
            }
        }
    }
}
