/*
 * Prints a miscellaneous collection by passing only its _Asi value to the VFP routine
 * IMPRIMIR_COBROS_VARIOS_NET. The cast requires a CobrosVarios document. A failed cast or call is
 * logged and returns false.
 */
using System;
using brinoria.db;
using brinoria.netvfp;

namespace brinoria.tpv.Clases
{
    public class DocPrintTPVCobrosVarios : DocPrintTPV
    {
        public DocPrintTPVCobrosVarios(interficies.IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible) { }

        protected override bool _PrintVFP()
        {
            bool lSePrint = true;

            try
            {
                netvfp.NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_COBROS_VARIOS_NET", new object[] { ((CobrosVarios)_Documento)._Asi });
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
