// Written from its callers (DocPrintVentaObra, the documents' print and invoice calls, and
// frmImpAlb.ConfigurarTabRectificativa.cs, which rebuilds the form for another print type): the dialog opened on a
// document. It takes the document through _Documento and the load type it is given; with
// SegunDocumento the type follows from the document (_EstableceTipoCarga), any other value keeps
// its meaning in the internal load type of the same name.
using brinoria.formul.Forms;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        public frmImpAlb(object toDocumento, CargaTipoFormulario toCargaTipo)
            : this()
        {
            _Documento = toDocumento;
            // _AfterConstructor ran in this() before the document was known: the accounting data
            // control gets it now.
            datosFacturaContabilizacionImp._Documento = _Documento;
            _oCargaTipo = toCargaTipo;
            _oCargaTipoDocumento = toCargaTipo == CargaTipoFormulario.SegunDocumento
                ? _EstableceTipoCarga()
                : (InternalCargaTipoFormulario)toCargaTipo;
        }
    }
}
