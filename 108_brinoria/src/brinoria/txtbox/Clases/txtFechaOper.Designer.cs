using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.db.Clases;
using brinoria.interficies;
using brinoria.@global;
using brinoria.objetos;
using System.Data.Common;
using System.Data.OleDb;
using brinoria.docsven;
using brinoria.contabilidad.Clases;
using brinoria.contabilidad;
using System.Data.SqlClient;
using brinoria.txtbox.Clases;
using System.ComponentModel;

namespace brinoria.txtbox.Clases
{
    public partial class txtFechaOper : ewdate, IObjetoDocumento, IObjetoRefresh
    {
        private dynamic _oDocumento;
        private bool _bReadOnly = false;

        private System.ComponentModel.IContainer components = null;
        public bool _ReadOnly
        {
            set { if (_bReadOnly != value) { _bReadOnly = value; this.Enabled = !_bReadOnly; } }
            get { return _bReadOnly; }
        }

        public dynamic _Documento
        {
            set
            {
                _oDocumento = value;
            }
            get { return _oDocumento; }
        }

        public DateTime? _Fecha_Oper
        {
            set
            {
                if (_Documento != null && _oDocumento._Cabecera != null && _Documento._DatosAdicionalesFactura != null && _Documento._DatosAdicionalesFactura._DatosGenerales != null)
                    _Documento._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = value;
            }
            get
            {
                if (_Documento != null && _oDocumento._Cabecera != null && _Documento._DatosAdicionalesFactura == null)
                {
                    _Documento._DatosAdicionalesFactura = new DatosAdicionalesFactura();
                    _Documento._DatosAdicionalesFactura._Load(_Documento);
                }

                if (_Documento != null && _oDocumento._Cabecera != null && _Documento._DatosAdicionalesFactura != null && _Documento._DatosAdicionalesFactura._DatosGenerales != null && _Documento._DatosAdicionalesFactura._DatosGenerales._FechaOperacion != null)
                    return _Documento._DatosAdicionalesFactura._DatosGenerales._FechaOperacion;

                try
                {
                    obveVanFRA doc = (obveVanFRA)_Documento;
                    if (doc._dicAlbaranes.Count > 0)
                        return doc._dicAlbaranes.Values.Select(x => x._Cabecera._Fecha).Max();

                    _Documento._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = _Documento._Cabecera._FechaFac;
                    return _Documento._Cabecera._FechaFac;
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public txtFechaOper()
        {
            if (!EW_GLOBAL._EdicionPerfiles)
                _Refresh();
        }

        public void _Refresh()
        {
            _Refrescar_bindings();
            _ReadOnly = (bool)(_Documento == null || _oDocumento._Cabecera == null || string.IsNullOrWhiteSpace(_oDocumento._Numero) || _oDocumento._Solo_Lectura || !string.IsNullOrWhiteSpace(_oDocumento._Asi));
        }

        private void _Refrescar_bindings()
        {
            if (_Documento == null)
                return;
            DataBindings.Clear();
            DataBindings.Add("Value", this, "_Fecha_Oper", true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
