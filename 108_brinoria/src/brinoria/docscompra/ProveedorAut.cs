/*
 * Holds one supplier's autofaccom flag and sistemacer number and delegates loading, saving,
 * deleting and year transfer to an IProveedorDA. The company is read from the global wc_empresa
 * variable at construction and again on each _Load. _Load sets the supplier and lets the data
 * layer fill the remaining fields. The write methods skip the data layer and return true when the
 * company or supplier is blank.
 */
using brinoria.db;
using brinoria.docscompra.DataAccess;
using System;
using System.Diagnostics.CodeAnalysis;
using brinoria.@global;

namespace brinoria.docscompra
{
    public class ProveedorAut
    {
        private string _cEmpresa = string.Empty;
        private string _cProveedor = string.Empty;
        private bool _lAutoFacCom = false;
        private int _nSistemaCer;
        private IProveedorDA _proveedorDA;

        public string _Empresa
        {
            get { return _cEmpresa; }
            set { _cEmpresa = value; }
        }

        public string _Proveedor
        {
            get { return _cProveedor; }
            set { _cProveedor = value; }
        }

        public bool _AutoFacCom
        {
            get
            {
                return _lAutoFacCom;
            }
            set
            {
                _lAutoFacCom = value;
            }
        }

        public int _SistemaCer
        {
            get { return _nSistemaCer; }
            set { _nSistemaCer = value; }
        }

        public ProveedorAut()
        {
            ConstructorPrivado();
            _proveedorDA = new ProveedorDA();
        }

        /// <summary>
        /// Lets callers supply the data layer instead of a new ProveedorDA. The company is still
        /// read from wc_empresa.
        /// </summary>
        public ProveedorAut(IProveedorDA toProveedorDA)
        {
            ConstructorPrivado();
            _proveedorDA = toProveedorDA;
        }

        private void ConstructorPrivado()
        {
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        }

        public bool _Load(string tcProveedor)
        {
            // Resetting first means a supplier with no stored row ends with AutoFacCom false and
            // SistemaCer 0, not values from an earlier load. Any company set by hand is also
            // replaced by wc_empresa.
            _Inicializar();

            _Proveedor = tcProveedor;

            // The result reports whether the query ran, not whether the supplier has a stored row.
            return _proveedorDA._ProveedorAutConsulta(this);
        }


        [ExcludeFromCodeCoverage]
        public bool _Save()
        {
            bool bLResult = true;

            // A blank company or supplier counts as success without touching the database. _Delete
            // and _TraspasarSiguienteEjercicio use the same guard.
            if (!string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Proveedor))
            {

                bLResult = _proveedorDA._ProveedorAutSave(this);
            }

            return bLResult;
        }

        [ExcludeFromCodeCoverage]
        public bool _Delete()
        {
            bool bLResult = true;

            if (!string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Proveedor))
            {
                bLResult = _proveedorDA._ProveedorAutDelete(this);
            }

            return bLResult;
        }

        [ExcludeFromCodeCoverage]
        public bool _TraspasarSiguienteEjercicio(string tcEjercicio, bool tbIsNew)
        {
            bool bLResult = true;

            if (!string.IsNullOrWhiteSpace(_Empresa) && !string.IsNullOrWhiteSpace(_Proveedor))
            {
                bLResult = _proveedorDA._TraspasarSiguienteEjercicio(this, tcEjercicio, tbIsNew);
            }

            return bLResult;
        }

        private void _Inicializar()
        {
            _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            _cProveedor = string.Empty;
            _lAutoFacCom = false;
            _nSistemaCer = 0;
        }
    }
}
