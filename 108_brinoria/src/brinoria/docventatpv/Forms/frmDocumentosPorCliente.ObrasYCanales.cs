using System.Collections.Generic;
using System.Linq;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosPorCliente : brinoria.formul.Forms.FormSalirClienteArticulo
    {
        // ─────────────────────────────────────────────────────────────────────────
        // Metodo 1 — GestionDeObras
        // ─────────────────────────────────────────────────────────────────────────

        /// <summary>
        /// Determina si se debe traspasar la obra de los documentos seleccionados.
        /// Solo se traspasa cuando el documento origen no tiene obra asignada
        /// y al menos uno de los documentos seleccionados si la tiene.
        /// </summary>
        /// <param name="documentosOrigen">Lista de documentos seleccionados por el usuario.</param>
        private void GestionDeObras(List<dynamic> documentosOrigen)
        {
            // Both flags are cleared first so a value from an earlier call never survives any of
            // the early returns; _obraTraspasada starts false on every call.
            _traspasarObra  = false;
            _obraTraspasada = false;

            // Comprobar si el documento origen ya tiene obra asignada.
            if (DocumentoConObra(_DocumentoOrigen))
            {
                _traspasarObra = false;
                return;
            }

            // Validar que al menos uno de los documentos seleccionados tenga obra.
            var documentosConObra = documentosOrigen.Where(d => DocumentoConObra(d)).ToList();

            // An empty or all-blank selection lands here, so nothing is carried over.
            if (documentosConObra.Count == 0)
            {
                _traspasarObra = false;
                return;
            }

            // Reached only when _DocumentoOrigen has no obra and at least one selected document
            // has one; which obra is used is decided elsewhere.
            _traspasarObra = true;
        }

        /// <summary>
        /// Comprueba si la cabecera de un documento tiene obra asignada.
        /// </summary>
        /// <param name="documento">Documento a comprobar.</param>
        private bool DocumentoConObra(dynamic documento)
        {
            // Runtime binding: the document needs a _Cabecera with an _Obra member, else the call
            // throws at run time; null, empty and whitespace-only values all count as no obra.
            return !string.IsNullOrWhiteSpace(((dynamic)documento)._Cabecera._Obra);
        }

        // ─────────────────────────────────────────────────────────────────────────
        // Metodo 2 — GestionDeCanales
        // ─────────────────────────────────────────────────────────────────────────

        /// <summary>
        /// Determina si se debe traspasar el canal de los documentos seleccionados.
        /// Solo se traspasa cuando el documento origen no tiene canal asignado
        /// y al menos uno de los documentos seleccionados si lo tiene.
        /// </summary>
        /// <param name="documentosOrigen">Lista de documentos seleccionados por el usuario.</param>
        private void GestionDeCanales(List<dynamic> documentosOrigen)
        {
            // Same rule as GestionDeObras, for the canal; both flags are cleared first so a
            // previous result never leaks through an early return.
            _traspasarCanal  = false;
            _canalTraspasado = false;

            // Comprobar si el documento origen ya tiene canal asignado.
            if (DocumentoConCanal(_DocumentoOrigen))
            {
                _traspasarCanal = false;
                return;
            }

            // Validar que al menos uno de los documentos seleccionados tenga canal.
            var documentosConCanal = documentosOrigen.Where(d => DocumentoConCanal(d)).ToList();

            if (documentosConCanal.Count == 0)
            {
                _traspasarCanal = false;
                return;
            }

            _traspasarCanal = true;
        }

        /// <summary>
        /// Comprueba si la cabecera de un documento tiene canal asignado.
        /// </summary>
        /// <param name="documento">Documento a comprobar.</param>
        private bool DocumentoConCanal(dynamic documento)
        {
            // Null, empty or whitespace _Canal counts as no canal; a missing member throws at run
            // time because of dynamic binding.
            return !string.IsNullOrWhiteSpace(((dynamic)documento)._Cabecera._Canal);
        }
    }
}
