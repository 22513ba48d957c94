/*
 * Shows a document's date in a date control bound to a field of the document header, and stops
 * edits when its form is read-only. Setting _Documento picks the bound field, so it must come
 * before _Refresh, which rebinds Value and asks the form for its read-only state. That state, kept
 * in _bReadOnly, sets Enabled, restores the value on leave and blocks digit and up/down arrow
 * keys.
 */
using System;
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.docsven;
using brinoria.@global;

namespace brinoria.objetos
{
    public class ewDateDoc : ewdate, IObjetoDocumento, IObjetoRefresh
    {
        private dynamic _oForm;
        
        private string _cCampoBinding = "_Fecha";

        private dynamic _oDocumento;

        private bool _bReadOnly;

        #region _Documento y _ReadOnly
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;

                if (_oDocumento != null)
                {
                    // Sales invoices bind to "_FechaFac" in place of the "_Fecha" default.
                    if (_oDocumento._TipoDocumento == eTipoDocumento.FacturaVenta)
                        _cCampoBinding = "_FechaFac";
                }
            }
        }

        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                }
                // Enabled is reassigned on every set, even when the flag is unchanged.
                Enabled = !_bReadOnly;
            }
        }
        #endregion

        #region OnLeave
        protected override void OnLeave(EventArgs e)
        {
            if (_ReadOnly)
            {
                // In read-only mode, a value changed while focused goes back to _OldValue before
                // the base leave handling runs.
                Value = _OldValue;
            }
            base.OnLeave(e);
        } 
        #endregion

        #region _Refresh
        public void _Refresh()
        {
            // Clearing first is needed because adding a second binding for Value would throw on
            // the next refresh.
            DataBindings.Clear();
            DataBindings.Add("Value", _oDocumento._Cabecera, _cCampoBinding, true);

            // The form is cached once found; while the control has no form, each refresh retries
            // and leaves _ReadOnly unchanged.
            if (_oForm == null)
            {
                _oForm = this.FindForm();
            }

            if (_oForm != null)
            {
                _ReadOnly = _oForm._Controles_En_Formulario_De_Solo_Lectura();
            }
        } 
        #endregion

        public ewDateDoc()
        {
            _Intervalo_Ejercicio = true;
            // Both global values must hold a DateTime, or these casts throw.
            _FechaIniIntervalo = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");
            _FechaFinIntervalo = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin");

            KeyDown += new KeyEventHandler(ewDateDoc_KeyDown);
            KeyPress += new KeyPressEventHandler(ewDateDoc_KeyPress);
        }

        private void ewDateDoc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (_ReadOnly)
            {
                if (Char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }

        private void ewDateDoc_KeyDown(object sender, KeyEventArgs e)
        {
            if (_ReadOnly)
            {
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                {
                    e.Handled = true;
                }
            }
        }
    }
}
