// Written from its callers and declaration: ModeloFiscalLibrosBase is IDisposable; its
// initialisation calls _InicializarModelos, which each form's books (ModeloFiscalSII) override to
// add their books; the configuration check joins its issues as FormModeloLibros does.
using System;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase
    {
        /// <summary>
        /// Releasing the form releases the books' data tables, as _DescargarDatos does.
        /// </summary>
        public void Dispose()
        {
            _DescargarDatos();
        }

        /// <summary>
        /// Adds the form's books; the base form has none.
        /// </summary>
        protected virtual void _InicializarModelos()
        {
        }

        private static void ConcatIncidenciasErrores(ref string tcError, string tcIncidenciaError)
        {
            tcError = tcError + (string.IsNullOrWhiteSpace(tcError) ? "" : Environment.NewLine + Environment.NewLine) + tcIncidenciaError;
        }
    }
}
