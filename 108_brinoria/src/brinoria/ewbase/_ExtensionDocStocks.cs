/*
 * Base class for stock-document extensions. It stores the document, an error message, an
 * execution-stage value and several plain settings properties. Its document hooks (new, load,
 * save, delete, line add and delete) return permissive defaults for subclasses to override. The
 * string-key _New and the parameterless _Load always throw, so the dictionary-key overloads are
 * the usable entry points. Every IMante method in the last region throws unconditionally.
 */
using brinoria;
using brinoria.formul;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace brinoria.ewbase
{
    public class _ExtensionDocStocks : IExtensionDocsStock
    {
        #region 1. EVENTS HANDLER
        #endregion;
        #region 2. VARIABLES
        /// <summary>
        /// Starts as an empty string rather than null, so readers of _Error_Message get a non-null
        /// value until something sets it.
        /// </summary>
        private string _cError_Message = "";
        private TipoExecute _leBeforeAfter;
        private object _oDocumento;
        #endregion;
        #region 3. PROPIEDADES
        /// <summary>
        /// Only stored and returned; no code in this class branches on the stage value.
        /// </summary>
        public virtual brinoria.interficies.TipoExecute _eBeforeAfter { get { return _leBeforeAfter; } set { _leBeforeAfter = value; } }
        public virtual string _Error_Message { get { return this._cError_Message; } set { this._cError_Message = value; } }

        // dynamic as in _ExtensionDocumento: the stock-document extensions of the add-ons (038) read
        // the document's fields through it.
        public virtual dynamic _Documento
        {
            get { return _oDocumento; }

            // Unlike the purchase extension, assigning the document here subscribes to no events.
            // The value is kept as object, and member access through dynamic resolves at run time,
            // so a missing member fails only when it is used.
            set
            {
                // Lo primero y esencial, asigna el _Documento al documento that calls to events
                _oDocumento = value;
            }
        }
        /// <summary>
        /// These settings are plain storage; nothing in this class reads them.
        /// </summary>
        public IMante _Mante { get; set; }
        public FormBase _FormMante { get; set; }
        public string _DataBase { get; set; }
        public string _Tabla { get; set; }
        public bool _IsNew { get; set; }
        #endregion;
        #region 4. EVENTOS
        #endregion;
        #region 5. MÉTODOS
        /// <summary>
        /// Always throws, even when it is overridden nowhere, so callers must use the dictionary
        /// overload.
        /// </summary>
        public virtual bool _New(string tcCodigo = "")
        {
            // Este método lo llama el documento y debe ser implementado sólo en las extensiones de las cabeceras.
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock. Debe utilizar _Load(Dictionary<string,object> toKey) en su lugar.");
        }

        /// <summary>
        /// Returns true without inspecting the key dictionary.
        /// </summary>
        public virtual bool _New(Dictionary<string, object> toDicKey)
        {
            return true;
        }

        /// <summary>
        /// Always throws unless a subclass overrides it.
        /// </summary>
        public virtual bool _Load()
        {
            // Este método lo llama el documento y debe ser implementado sólo en las extensiones de las cabeceras.
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock. Debe utilizar _Load(Dictionary<string,object> toKey) en su lugar.");
        }

        /// <summary>
        /// Returns true; the key dictionary is ignored.
        /// </summary>
        public virtual bool _Load(Dictionary<string, object> toDicKey)
        {
            return true;
        }

        public virtual bool _Save()
        {
            return true;
        }

        public virtual bool _Delete()
        {
            return true;
        }

        /// <summary>
        /// Returns false by default.
        /// </summary>
        public virtual bool _Validar_Solo_Lectura()
        {
            return false;
        }

        /// <summary>
        /// Returns true whatever the two flags are.
        /// </summary>
        public virtual bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
        {
            return true;
        }

        /// <summary>
        /// Returns null by default, so the caller gets no line extension object.
        /// </summary>
        public virtual IExtensionDocsDocumentoLinea _AddLinea(IDocumentLinea toLineaDocumento)
        {
            return null;
        }

        public virtual bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            return true;
        }

        #region IMante_Methods       
        /// <summary>
        /// None of these IMante methods is virtual, so a subclass cannot override them, and each
        /// one throws when called. The parameterless _Clonar below throws as well, unlike the
        /// virtual purchase-document _Clonar, which returns true.
        /// </summary>
        public void _Show()
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public void _ShowDialog()
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public bool _Init()
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public bool _Refresh()
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public void _Cancel()
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public bool _Clonar()
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public void _Error(IEWException toException)
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public void _Bloquear_Controles(bool tlReadOnly)
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public bool _Duplicar(IDuplicador duplicador)
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }

        public bool _TraspasarSiguienteEjercicio(string tcEjerActual, string tcEjerSig, bool tbIsNew)
        {
            throw new Exception("Este método no está preparado para las extensiones de documentos de stock.");
        }
        #endregion
        #endregion;
    }
}
