/*
 * Holds two extra values, read from the siinifsuc and siirazsuc columns, for one row identified by
 * company, account and reference. Assigning _LibroFila copies those three keys from the row and
 * loads the two values through the data-access object that the constructor takes from the
 * dependency injector. _Save writes the current values back under the same keys, and _ShowDialog
 * gives this instance to a form. Set _LibroFila or call _Load before _Save; otherwise the keys are
 * still empty and the data-access save returns true without writing anything.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using brinoria.contabilidad;
using System;
using System.Data;
using System.Windows.Forms;
using CallaBex.S50.Modelos.DataAccess.Clases;
using CallaBex.S50.Modelos.DataAccess.Interfaz;
using CallaBex.S50.Modelos.DataAccess;
using CallaBex.S50.Modelos.Forms;
using CallaBex.S50.Modelos.Interficies;
using System.Data.OleDb;
using System.Runtime.CompilerServices;

namespace CallaBex.S50.Modelos.Clases
{
    public class CamposAdiBienes
    {
        private ILibroFila _oLibroFila;
        string _cEmpresa = "";
        string _cCuenta = "";
        string _cReferencia = "";

        string _cSiiNifSuc = "";
        public string _SiiNifSuc
        {
            get { return _cSiiNifSuc; }
            set { _cSiiNifSuc = value; }
        }

        string _cSiiRazSuc = "";
        public string _SiiRazSuc
        {
            get { return _cSiiRazSuc; }
            set { _cSiiRazSuc = value; }
        }


        public ILibroFila _LibroFila
        {
            get { return _oLibroFila; }
            set
            {
                _oLibroFila = value;
                // Assigning null stores null, but _Load then skips everything, so the keys and
                // values from the previous row stay in place.
                _Load(_oLibroFila);
            }
        }

        ICamposAdiBienesDA _camposAdiBienesDA;
        public CamposAdiBienes()
        {
            this._camposAdiBienesDA = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<ICamposAdiBienesDA>();
        }

        public bool _Load(ILibroFila toLibroFila)
        {

            if (toLibroFila != null)
            {
                // The row must be a DatosIVABase, or these casts throw InvalidCastException.
                this._cEmpresa = ((DatosIVABase)toLibroFila)._Empresa;
                this._cCuenta = ((DatosIVABase)toLibroFila)._CuentaPartinve;
                this._cReferencia = ((DatosIVABase)toLibroFila)._ReferenciaPartinve;

                DataTable ldtDatos = new DataTable();
                ldtDatos = _camposAdiBienesDA._Load(this._cEmpresa, this._cCuenta, this._cReferencia);
                // If no row is found the keys are updated and the field values are cleared.
                if (ldtDatos != null && ldtDatos.Rows.Count > 0)
                {
                    this._cSiiNifSuc = Convert.ToString(ldtDatos.Rows[0]["siinifsuc"]).Trim();
                    this._cSiiRazSuc = Convert.ToString(ldtDatos.Rows[0]["siirazsuc"]).Trim();
                }
                else
                {
                    this._cSiiNifSuc = "";
                    this._cSiiRazSuc = "";
                }

                // The table can be disposed here because both values have already been copied into
                // strings.
                FUNCTIONS._DisposeDatatable(ldtDatos);
            }
            // The result is true even when toLibroFila is null or the lookup found nothing, so
            // callers cannot use it to detect a failed load.
            return true;
        }

        public bool _Save()
        {
            // Uses whatever keys the last _Load set; if any key is blank, the data-access layer
            // returns true and writes nothing.
            return _camposAdiBienesDA._Save(this._cEmpresa, this._cCuenta, this._cReferencia, this._cSiiNifSuc, this._cSiiRazSuc);

        }

        public void _ShowDialog()
        {
            FormCamposAdiBienes loForm = new FormCamposAdiBienes();
            loForm._CamposAdiBienes = this;
            loForm.ShowDialog();
        }
    }
}
