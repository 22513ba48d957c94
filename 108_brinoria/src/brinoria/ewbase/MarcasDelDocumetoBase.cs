/*
 * Manages the marks of a document that is held as a dynamic object. A subclass supplies the list
 * of marks, which is loaded on the first read of _Marcas and then cached. _ShowDialog opens a form
 * over the document and, on OK, saves and refreshes it. Before a mark changes, _ValidaValores
 * gathers validators from _GetValidaciones, which by default holds only the in-use check, and
 * passes them to the mark, keeping the mark's error message on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.formul;


namespace brinoria.ewbase
{
    /// <summary>
    /// Clase base para el manejo de las marcas de un documento.
    /// Usar bajo necesidad de cada documento.
    /// </summary>
    public abstract class MarcasDocumentosBase : IMarcas, IDisposable
    {
        private dynamic _oDocumento = null;

        protected String _cErrorMessage = string.Empty;

        private List<IDocumentoMarca> _oMarcasDocumento = null;

        /// <summary>
        /// Referencia al objeto que usa las marcas que estamos controlamos.
        /// </summary>
        protected dynamic _Documento => _oDocumento;

        public string _ErrorMessage 
        {
            get { return _cErrorMessage; }
        }

        public virtual _TiposAccesosPantalla _NivelAcceso
        {
            // Access is full unless the document exists and its _LinkForm is true; in that case
            // the level is read from the linked form's _NivelAcceso and cast to the enum.
            get { return (((dynamic)_oDocumento) == null || !((dynamic)_oDocumento)?._LinkForm ? _TiposAccesosPantalla.Completo : (_TiposAccesosPantalla)((dynamic)_oDocumento)?._FormDocumento?._NivelAcceso); }
        }


        protected abstract List<IDocumentoMarca> _GetMarcasDocumento();
        public List<IDocumentoMarca> _Marcas
        {
            get 
            {
                // The subclass list is fetched once, and later reads return the same instance
                // until a cancelled _ShowDialog or Dispose drops it.
                if(_oMarcasDocumento == null)
                {
                    _oMarcasDocumento = _GetMarcasDocumento();
                }
                return _oMarcasDocumento; 
            }
        }


        /// <summary>
        /// Establece en las marcas que correspondan el valor que corresponde a cada uno.
        /// </summary>
        public bool _EstableceValores()
        {

            // Only marks whose _HasChanged reports true get _ExecuteChanges, and the method
            // returns true in every case.
            _oMarcasDocumento.Where(f => f._HasChanged()).ToList().ForEach(f => f._ExecuteChanges());
            return true;
        }

        public virtual List<IValidacionesCambioMarca> _GetValidaciones(IDocumentoMarca toDocumentoMarca)
        {
            var loValidaciones = new List<IValidacionesCambioMarca>();

            // Subclasses that override this method can add their own checks alongside the base
            // in-use check.
            loValidaciones.Add(new ValidacionesEnUso(_Documento));

            return loValidaciones;
        }



        /// <summary>
        /// Revisa si se puede realizar el cambio de la marca del documento.
        /// </summary>
        public virtual bool _ValidaValores(IDocumentoMarca toDocumentoMarca)
        {
            var loValidaciones = _GetValidaciones(toDocumentoMarca);
            // The message is reset so that text from an earlier failed validation does not remain
            // after a pass.
            _cErrorMessage = "";

            if (!toDocumentoMarca._Validar(loValidaciones))
            {
                _cErrorMessage = toDocumentoMarca._ErrorMessage;
                return false;
            }

            return true;
        }

        public void _ShowDialog()
        {
            // With no marks, the dialog never opens and nothing is saved.
            if (_Marcas.Count > 0)
            {
                var oFrm = new frmMarcasDocumento(_oDocumento);
                oFrm._ShowDialog();

                if (oFrm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {

                    _oDocumento._Save();
                    _oDocumento._Refrescar_Form();
                }
                else
                {
                    // On cancel, the cached list is dropped so that the next read of _Marcas
                    // rebuilds it from _GetMarcasDocumento, discarding edits made in the dialog.
                    if(_oMarcasDocumento != null)
                    {
                        _oMarcasDocumento.Clear();
                        _oMarcasDocumento = null;
                    }
                }
            }
        }

        public MarcasDocumentosBase(object toDocumento)
        {
            _oDocumento = toDocumento;
        }

        public virtual void Dispose()
        {
            _oDocumento = null;
            _oMarcasDocumento?.Clear();
            _oMarcasDocumento = null;
        }

    }


    public abstract class ValidacionesCambioMarcaBase : IValidacionesCambioMarca
    {
        protected string _cErrorMessage;

        public string _ErrorMessage { get => _cErrorMessage; }

        /// <summary>
        /// An implementation returns false to block the change and sets _cErrorMessage so the
        /// caller can show the reason.
        /// </summary>
        public abstract bool _Validar();
    }


    public class ValidacionesEnUso : ValidacionesCambioMarcaBase
    {
        private dynamic _oDocumento;

        public override bool _Validar()
        {
            // The flag is read when validation runs, not when the validator is built.
            if(_oDocumento._EnUso)
            {
                _cErrorMessage = "El documento esta en uso, no se puede modificar.";
                return false;
            }
            return true;
        }


        public ValidacionesEnUso(object toDocumento)
        {
            _oDocumento = toDocumento;
        }
    }
}
