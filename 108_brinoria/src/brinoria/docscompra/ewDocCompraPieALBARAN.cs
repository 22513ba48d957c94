/*
 * Loads a purchase delivery note footer from a data row, reading its retention mode before the
 * shared footer loading runs.
 */
using System.Data;
using System.Runtime.CompilerServices;
using static brinoria.docscompra.DocsCompra;
using sage;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public class ewDocCompraPieALBARAN : ewDocCompraPie
    {
        #region Constructores

        public ewDocCompraPieALBARAN()
        {
        }

        public ewDocCompraPieALBARAN(dynamic toParent)
        {
            // Keeps the parent document passed by the caller.
            _oDocumentoRef = toParent;
        }
        #endregion Constructores
       

        #region Funciones

        public override void _Load(DataRow tdrPie)
        {
            // The unboxing cast throws if "modo_ret" holds DBNull or a type other than the enum's
            // underlying type.
            _nRetencionModo = (Proveedor.TipoRetencion)tdrPie["modo_ret"];
            base._Load(tdrPie);
        }

        #endregion Funciones
    }
}
