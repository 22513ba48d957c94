/*
 * A text box that binds its Text to the _Encargado member of the _Cabecera of the document it
 * holds. Typing sets a change flag, and the next Validated event rebinds through _Refresh.
 * _Refresh also takes the box's read-only state from the containing form. _Documento must be set
 * before _Refresh runs.
 */
using System;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.docscompra
{
    public class txtEncargado : ewtextbox, IObjetoDocumento, IObjetoRefresh
    {
        bool _bReadOnly;
        /// <summary>
        /// Set by any text change and cleared after a validation refresh, so validating without
        /// edits skips rebinding.
        /// </summary>
        bool _lCambiado;

        public bool _ReadOnly
        {
            get
            {
                return _bReadOnly;
            }

            set
            {
                // The base ReadOnly is touched only when the value differs.
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    this.ReadOnly = _bReadOnly;
                }
            }
        }

        object _oDocumento;

        /// <summary>
        /// Propietat valor de document
        /// </summary>
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }

            set
            {
                _oDocumento = value;
            }
        }

        public txtEncargado()
        {
            if (!this.DesignMode)
            {
                SubscripcionEventos();
            }
        }

        #region Private functions

        private void SubscripcionEventos()
        {
            this.Validated += new EventHandler(TxtEncargado_Validated);
            this.TextChanged += new EventHandler(TxtEncargado_TextChanged);
        }

        private void CancelarSubscripcionEventos()
        {
            this.Validated -= new EventHandler(TxtEncargado_Validated);
            this.TextChanged -= new EventHandler(TxtEncargado_TextChanged);
        }

        private void TxtEncargado_TextChanged(object sender, EventArgs e)
        {
            _lCambiado = true;
        }

        private void TxtEncargado_Validated(object sender, EventArgs e)
        {
            if (_lCambiado)
            {
                _Refresh();
                _lCambiado = false;
            }
        }
        #endregion

        #region Public functions
        public void _Refresh()
        {
            // Handlers are detached so that text changes raised while the new binding fills the
            // box do not set the change flag.
            CancelarSubscripcionEventos();
            this.DataBindings.Clear();
            // _Cabecera and _Encargado are resolved at run time on whatever object _Documento
            // holds.
            this.DataBindings.Add("Text", ((dynamic)_oDocumento)._Cabecera, "_Encargado", true);
            SubscripcionEventos();
            dynamic loForm = this.FindForm();
            // With no containing form, the read-only state stays unchanged.
            if (loForm != null) {
                _ReadOnly = (bool)loForm._Controles_En_Formulario_De_Solo_Lectura();
            }
        }

        #endregion
    }
}
