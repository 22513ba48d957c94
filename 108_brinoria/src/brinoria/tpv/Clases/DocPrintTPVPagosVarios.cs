/*
 * Prints a miscellaneous payment by passing only its _Asi value to the VFP routine
 * IMPRIMIR_PAGOS_VARIOS_NET. The cast requires a PagosVarios document. A failed cast or call is
 * logged and returns false.
 */
using System;
using brinoria.db;
using brinoria.netvfp;

namespace brinoria.tpv.Clases
{
    public class DocPrintTPVPagosVarios : DocPrintTPV
    {
        public DocPrintTPVPagosVarios(interficies.IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible) { }

        protected override bool _PrintVFP()
        {
            bool lSePrint = true;

            try
            {
                netvfp.NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_PAGOS_VARIOS_NET", new object[] { ((PagosVarios)_Documento)._Asi });
            }
            catch (Exception ex)
            {
                db.DB.Registrar_Error(ex);
                lSePrint = false;
            }

            return lSePrint;
        }
    }
}
