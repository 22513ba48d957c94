/*
 * Date box showing and editing the invoice date in the header of a document held as a dynamic
 * object. Callers assign _Documento, then call _Refresh, which rebinds Value to the header's
 * _FechaFac and recomputes _ReadOnly, and _ReadOnly drives Enabled. Binding does nothing while no
 * document is set. The constructor refreshes only outside profile editing, and with no document
 * yet it leaves the box read-only and disabled.
 */
#region Using
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Management;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
#endregion

namespace brinoria.txtbox.Clases
{
    public class txtFechaFactura : ewdate, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        #region Declaraciones
        private dynamic _oDocumento;
        private bool _bReadOnly;
        private System.ComponentModel.IContainer components;
        #endregion // Declaraciones

        #region Propiedades
        public bool _ReadOnly
        {
            get { return _bReadOnly; }
            set
            {
                // Enabled changes only on a real change of state.
                if (_bReadOnly != value)
                {
                    _bReadOnly = value;
                    Enabled = !_bReadOnly;
                }
            }
        }

        public dynamic _Documento
        {
            set { _oDocumento = value; }
            get { return _oDocumento; }
        }

        public String _Fecha_Fac
        {
            get
            {
                // Gives an empty string when the document, its header or the date is null.
                return (_Documento != null && _oDocumento._Cabecera != null && _oDocumento._Cabecera._FechaFac != null)
                    ? _oDocumento._Cabecera._FechaFac.ToString("dd/MM/yyyy")
                    : string.Empty;
            }
        }
        #endregion // Propiedades

        #region Constructores
        public txtFechaFactura()
        {
            if (!EW_GLOBAL._EdicionPerfiles)
                _Refresh();
        }
        #endregion // Constructores

        #region Metodos
        public void _Refresh()
        {
            _Refrescar_bindings();
            // Editable only for a document with a header, a non-blank _Numero, no _Solo_Lectura
            // flag and a blank _Asi.
            _ReadOnly = ((_Documento == null)
                        || (_oDocumento._Cabecera == null)
                        || string.IsNullOrWhiteSpace(_oDocumento._Numero)
                        || (_oDocumento._Solo_Lectura)
                        || !string.IsNullOrWhiteSpace(_oDocumento._Asi));
        }

        private void _Refrescar_bindings()
        {
            if (_Documento == null)
                return;

            // Clearing first lets _Refresh run repeatedly, since WinForms rejects a second binding
            // on the same property.
            this.DataBindings.Clear();
            this.DataBindings.Add("Value", _Documento._Cabecera, "_FechaFac", true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion // Metodos
    }
}
