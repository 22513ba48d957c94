using gardenix.portalcli.Negocio.Clases.API;
using gardenix.portalcli.Negocio.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace gardenix.portalcli.Negocio.Clases
{
    /// <summary>
    /// One row of the company-linking grid, pairing a desktop company with a portal company of the
    /// same tax ID. Setting _Sel or _Emp_Desp runs validation first, and a rejected change leaves
    /// the old value and puts the reason in _Mensaje.
    /// </summary>
    public class EmpConnectRelacion
    {
        #region Private properties

        private string _cEmpresa = string.Empty;
        private string _cCif = string.Empty;
        private string _cNombre = string.Empty;
        private readonly string _cUsuario = string.Empty;
        private readonly string _cNombreUsuario = string.Empty;
        //Datos de empresas desde portalcli
        private string _cEmp_Desp = string.Empty;
        private string _cEmp_Nom = string.Empty;
        private string _cCif_Desp = string.Empty;
        private string _cGuid_Id = string.Empty;
        private string _cMensaje = string.Empty;
        private bool _lSel;
        private int _nConexion;
        private bool _lPermisosExportacion;
        private TipoRelacionEmpresas _eTipoRelacionEmpresa = TipoRelacionEmpresas.SinEmpresas;
        private bool _lEmpDespReadOnly;
        private int _nIdEmpresa;

        // Recursos globales
        private string _cNameProd = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_nameproducto"));

        /// <summary>
        /// Indica si existen varias empresas con el mismo NIF
        /// </summary>
        private bool _lVariasEmpresasMismoNIF { get { return _nEmpresasNIF > 1; } }

        private EmpConnect _oEmpConnect;

        private int _nEmpresasNIF;

        #endregion

        #region Private Methods

        /// <summary>
        /// Comprueba si la empresa, con permisos y sin conexión previa, tiene otra empresa seleccionada con el mismo NIF y permisos
        /// </summary>
        private bool _lEmpresaConPermisosNoConectadaPreviamenteConMismoNIFOtraEmpresaConectadaPreviamente
        {
            // True when this row is unselected, has export permission and has no Guid yet, while
            // another row with the same CIF is already selected with permission.
            get { return !_Sel && _lPermisosExportacion && string.IsNullOrWhiteSpace( _cGuid_Id) && (from emp in _oEmpConnect._EmpresasRelacion.AsEnumerable() where emp._Cif == _cCif && emp._Sel && emp._PermisosExportacion select emp).Count() > 0; }
        }

        /// <summary>
        /// Método que comprueba si existen varias empresas con el mismo NIF, sin ser las actuales
        /// </summary>
        private bool _lVariasEmpresasConPermisosNoConectadasPreviamente
        {
            // Counts portal companies, not desktop rows, so two or more portal companies with this
            // CIF make the link ambiguous for a row that has no Guid yet.
            get { return _lPermisosExportacion && string.IsNullOrWhiteSpace(_cGuid_Id) && (from emp in _oEmpConnect._EmpresasAlvilia.AsEnumerable() where emp._CIF == _cCif && emp._PermisosExportacion select emp).Count() > 1; }
        }

        /// <summary>
        /// Método que comprueba si existe una empresa con permisos de exportación anteriormente relacionada con el mismo NIF de esta fila
        /// </summary>
        private bool _lEmpresaConectadaPreviamenteConMismoNIFYPermisos
        {
            // The count includes this row, because it has a Guid and permission itself. So a count
            // of exactly 1 means this row is the only earlier connection for its CIF.
            get { return _lPermisosExportacion && !string.IsNullOrWhiteSpace(_cGuid_Id) && (from emp in _oEmpConnect._EmpresasRelacion.AsEnumerable() where emp._Cif == _cCif && !string.IsNullOrWhiteSpace(emp._Guid_Id) && emp._PermisosExportacion select emp).Count() == 1; }
        }

        /// <summary>
        /// Método que comprueba si existen varias empresas, que ya existan, conectadas anteriormente con el mismo NIF y con Guid_ID
        /// </summary>
        private bool _lVariasEmpresasConectadasPreviamenteConMismoNIFYPermisos
        {
            get { return _lPermisosExportacion && !string.IsNullOrWhiteSpace(_cGuid_Id) && (from emp in _oEmpConnect._EmpresasRelacion.AsEnumerable() where emp._Cif == _cCif && !string.IsNullOrWhiteSpace(emp._Guid_Id) && emp._PermisosExportacion select emp).Count() > 1; }
        }

        /// <summary>
        /// Método que comprueba si existen varias empresas con el mismo NIF y permisos
        /// </summary>
        private bool _lVariasEmpresasConMismoNIFYPermisos
        {
            get { return _lPermisosExportacion && (from emp in _oEmpConnect._EmpresasRelacion.AsEnumerable() where emp._Cif == _cCif && emp._PermisosExportacion select emp).Count() > 1; }
        }

        /// <summary>
        /// Método que comprueba si existe otra con permisos de exportación con el mismo NIF seleccionada
        /// </summary>
        private bool _lEmpresaConectadaPreviamenteConMismoNIFSinPermisos
        {
            // Applies only to rows without permission. Other rows count when their Guid differs
            // from this one, and two rows with empty Guids never count against each other.
            get { return !_lPermisosExportacion && (from emp in _oEmpConnect._EmpresasRelacion.AsEnumerable() where emp._Cif == _cCif && emp._Guid_Id != _cGuid_Id && emp._PermisosExportacion select emp).Count() > 0; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting the same value skips validation entirely. The field changes only when ValidarSel
        /// accepts the new value.
        /// </summary>
        public bool _Sel { get { return _lSel; } set { if (_lSel != value && ValidarSel(value)) { _lSel = value; } } }

        /// <summary>
        /// Both the Guid and the firm company code must be non-blank, so a code chosen in the grid
        /// without a Guid does not count as related.
        /// </summary>
        public bool _Relacionada { get { return !string.IsNullOrWhiteSpace(_cGuid_Id) && !string.IsNullOrWhiteSpace(_cEmp_Desp); } }

        public string _Empresa { get { return _cEmpresa; } }

        public string _Nombre { get { return _cNombre; } }

        public string _Cif { get { return _cCif; } }

        public string _Usuario { get { return _cUsuario; } }

        public string _NombreUsuario { get { return _cNombreUsuario; } }

        public string _Emp_Nom_Desp
        {
            get
            {
                // Yields "CIF - code - name", for example "B123 - 0001 - Acme". It is empty when
                // no firm company code is set.
                return !string.IsNullOrWhiteSpace(_cEmp_Desp) ? _cCif_Desp.Trim() + " - " + _cEmp_Desp + " - " + _Emp_Nom : "";
            }
        }

        public string _Emp_Desp { get { return _cEmp_Desp; } set { if (_cEmp_Desp != value && ValidarRelacionEmpresa(value)) { _cEmp_Desp = value; } } }

        public string _Emp_Nom { get { return _cEmp_Nom; } }

        public string _CIF_Desp { get { return _cCif_Desp; } }

        public int _IdEmpresa { get { return _nIdEmpresa; } }

        public bool _PermisosExportacion { get { return _lPermisosExportacion; } }

        public int _Conexion { get { return _nConexion; } }

        public int _EmpresasNIF { get { return _nEmpresasNIF; } }

        public string _Guid_Id { get { return _cGuid_Id; } }

        public TipoRelacionEmpresas _TipoRelacionEmpresa { get { return _eTipoRelacionEmpresa; } set { _eTipoRelacionEmpresa = value; } }

        /// <summary>
        /// Maps the relation type to an image key. Ninguna, SinEmpresas and types not listed all
        /// give an empty string.
        /// </summary>
        public string _ImagenConexion
        {
            get
            {
                string lcRetorno = "";
                switch (_eTipoRelacionEmpresa)
                {
                    case TipoRelacionEmpresas.EmpresaUnicaConPermisos:
                        lcRetorno = "Correcto";
                        break;
                    case TipoRelacionEmpresas.VariasEmpresasConPermisos:
                        lcRetorno = "Aviso";
                        break;
                    case TipoRelacionEmpresas.EmpresaConectadaPreviamenteConPermisos:
                        lcRetorno = "Aviso";
                        break;
                    case TipoRelacionEmpresas.EmpresaSinPermisos:
                        lcRetorno = "Aviso";
                        break;
                    case TipoRelacionEmpresas.EmpresaConectadaPreviamente:
                        lcRetorno = "Error";
                        break;
                    case TipoRelacionEmpresas.Ninguna: break;
                    case TipoRelacionEmpresas.SinEmpresas: break;
                }
                return lcRetorno;
            }
        }

        public string _Mensaje { get { return _cMensaje; } }

        public bool _EmpDespReadOnly { get { return _lEmpDespReadOnly; } }

        #endregion

        #region Public Methods
        /// <summary>
        /// A null row leaves every field at its default: empty strings, 0 and false. The "sel"
        /// column is optional, and selection stays false when the column is absent.
        /// </summary>
        public EmpConnectRelacion(EmpConnect toEmpConnect, DataRow tdrEmpresa)
        {
            _oEmpConnect = toEmpConnect;

            if (tdrEmpresa != null)
            {
                _cEmpresa = Convert.ToString(tdrEmpresa["codigo"]).Trim();
                _cNombre = Convert.ToString(tdrEmpresa["nombre"]).Trim();
                _cCif = Convert.ToString(tdrEmpresa["cif"]).Trim();
                _cUsuario = Convert.ToString(tdrEmpresa["usuario"]).Trim();
                _cNombreUsuario = Convert.ToString(tdrEmpresa["nombre_user"]).Trim();
                _cEmp_Desp = Convert.ToString(tdrEmpresa["emp_desp"]).Trim();
                _cEmp_Nom = Convert.ToString(tdrEmpresa["emp_nom"]).Trim();
                _nIdEmpresa = Convert.ToInt32(tdrEmpresa["idempresa"]);
                _nConexion = Convert.ToInt32(tdrEmpresa["conexion"]);
                _cCif_Desp = Convert.ToString(tdrEmpresa["cif_desp"]).Trim();
                // Export permission is the connection value 2. Any other value, 0 for example,
                // means no permission.
                _lPermisosExportacion = Convert.ToInt16(tdrEmpresa["conexion"]) == 2;
                _cGuid_Id = Convert.ToString(tdrEmpresa["guid_id"]).Trim();
                if (tdrEmpresa.Table.Columns.Contains("sel"))
                    _lSel = Convert.ToBoolean(tdrEmpresa["sel"]);
            }
        }

        /// <summary>
        /// Constructor para cargar/comprobar Empresas portalcli/sage
        /// </summary>
        /// <param name="tcGuid"></param>
        public EmpConnectRelacion(string tcGuid)
        {
            _cGuid_Id = tcGuid;
        }

        /// <summary>
        /// The default tlSel of true lets a row that already has a Guid come out selected.
        /// ValidarSel passes false so the selection is not forced.
        /// </summary>
        protected internal void _RevisarTipoRelacion(bool tlSel = true)
        {
            AsignarTipoRelacionSeleccion(tlSel);
        }
        #endregion
        #region Métodos Privados
        /// <summary>
        /// Cuenta las empresas del portal del cliente con el mismo NIF que la empresa despacho
        /// </summary>
        private void AsignarEmpresasMismoNIF()
        {
            //Contar las empresas de Alvilia con el NIF de la empresa despacho
            var lcEmpresasEncontradas = (from emp in _oEmpConnect._EmpresasAlvilia.AsEnumerable()
                                         where (emp._CIF ?? "").Trim() == _cCif_Desp.Trim()
                                         select emp).Count();
            // This counts matches against the firm company's CIF, not the desktop CIF. It only
            // feeds _lVariasEmpresasMismoNIF.
            _nEmpresasNIF = lcEmpresasEncontradas;
        }

        /// <summary>
        /// Recomputes the relation type, the read-only state and the selection together. Branch
        /// order matters: the first match wins, and _lSel is always overwritten at the end.
        /// </summary>
        private void AsignarTipoRelacionSeleccion(bool tlSel)
        {
            // Asignar relación entre tipos 
            bool llSel = false;
            TipoRelacionEmpresas? leTipoRelacion = null;

            //Comprobación para empresas que no aplica en relacionar: No tienen el CIF informado
            if (string.IsNullOrWhiteSpace(_cCif) || string.IsNullOrWhiteSpace(_cCif_Desp))
            {
                // A blank CIF on either side cannot be matched, so the firm company is locked and
                // the row ends up unselected unless it has a Guid.
                leTipoRelacion = string.IsNullOrWhiteSpace(_cCif) ? TipoRelacionEmpresas.SinCIFEmpresaContPlus : TipoRelacionEmpresas.SinCIFEmpresaAlvilia;
                _lEmpDespReadOnly = true;
            }
            else
            {
                // Si hay varias empresas con el NIF asignado y la empresa actual no coincide con la conectada previamente
                if (_lVariasEmpresasConectadasPreviamenteConMismoNIFYPermisos || _lEmpresaConPermisosNoConectadaPreviamenteConMismoNIFOtraEmpresaConectadaPreviamente)
                {
                    leTipoRelacion = TipoRelacionEmpresas.EmpresaConectadaPreviamenteConPermisos;
                    _lEmpDespReadOnly = false;
                }
                else if (_lEmpresaConectadaPreviamenteConMismoNIFYPermisos && _lVariasEmpresasConMismoNIFYPermisos)
                {
                    leTipoRelacion = TipoRelacionEmpresas.EmpresaConectadaPreviamenteConPermisos;
                    _lEmpDespReadOnly = true;
                }
                //Comprobación de que existen varias empresas con dicho CIF relacionado
                else if (_lVariasEmpresasConPermisosNoConectadasPreviamente)
                {
                    leTipoRelacion = TipoRelacionEmpresas.VariasEmpresasConPermisos;
                    llSel = true;
                    _lEmpDespReadOnly = false;
                }
                else if (!_lPermisosExportacion)
                {
                    leTipoRelacion = TipoRelacionEmpresas.EmpresaSinPermisos;
                    llSel = true;
                    _lEmpDespReadOnly = false;
                }
                // This is the fallback for rows with permission that no earlier branch classified.
                // It applies only when the CIFs match or the row is already linked by Guid.
                if(!leTipoRelacion.HasValue && _lPermisosExportacion)
                {
                    if (_cCif == _cCif_Desp || !string.IsNullOrEmpty(_cGuid_Id))
                    {
                        AsignarEmpresasMismoNIF();
                        leTipoRelacion = _lVariasEmpresasMismoNIF ? TipoRelacionEmpresas.VariasEmpresasConPermisos : TipoRelacionEmpresas.EmpresaUnicaConPermisos;
                        llSel = true;
                        // The firm company is editable only when several portal companies share
                        // the firm CIF.
                        _lEmpDespReadOnly = !_lVariasEmpresasMismoNIF;
                    }
                }
            }

            // A Guid forces selection only if the row was not already selected before the
            // recompute. The single & evaluates both operands, which here gives the same result as
            // &&.
            if (!_lSel & tlSel && !string.IsNullOrWhiteSpace(_cGuid_Id))
            {
                llSel = true;
            }
            // A null result, for example permission with mismatched CIFs and no Guid, becomes
            // Ninguna.
            _eTipoRelacionEmpresa = leTipoRelacion is null ? TipoRelacionEmpresas.Ninguna : leTipoRelacion.Value;

            _lSel = llSel;
        }
        /// <summary>
        /// Order matters here: a selected, unrelated row is unlocked first, so the read-only check
        /// further down does not block its first assignment.
        /// </summary>
        private bool ValidarRelacionEmpresa(string tcEmp_Desp)
        {
            bool llRetorno = true;

            if (_Sel && !_Relacionada)
            {
                _lEmpDespReadOnly = false;
            }

            // Comprobar si existe alguna empresa en portal cliente
            List<AlviliaEmpresa> lResultadoConexion = (from emp in _oEmpConnect._EmpresasAlvilia.AsEnumerable()
                                                      where emp._CodigoEmpresaERP.Trim() == tcEmp_Desp
                                                      select emp)?.ToList();
            AlviliaEmpresa lAlviliaEmpresa = null;
            if (lResultadoConexion != null && lResultadoConexion.Count > 0)
            {
                // When several portal companies share the code, the first one is used.
                lAlviliaEmpresa = lResultadoConexion?.FirstOrDefault();
                if (_Cif != lAlviliaEmpresa._CIF)
                {

                    _cMensaje = $"La empresa despacho seleccionada no tiene el mismo CIF que la empresa de {_cNameProd}.";
                    return false;
                }
            }
            // Comprobar de que la selección de empresa despacho se puede modificar para esta empresa
            if (_lEmpDespReadOnly)
            {
                _cMensaje = "No es posible modificar la empresa despacho.";
                return false;
            }
            // Si la empresa esta seleccionada, asigna los valores informados en el portal del cliente y asigna el tipo de relacion
            if (lAlviliaEmpresa != null && _Sel)
            {
                _cEmp_Nom = lAlviliaEmpresa._Name;
                _cEmp_Desp = lAlviliaEmpresa._CodigoEmpresaERP;
                _cCif_Desp = lAlviliaEmpresa._CIF;
                _nIdEmpresa = lAlviliaEmpresa._Id;
                // Recomputing can set _lSel again and lock the firm company for the next change.
                _RevisarTipoRelacion();
            }
            return llRetorno;
        }

        /// <summary>
        /// Comprueba si se puede seleccionar o no la empresa
        /// </summary>
        /// <param name="tlSel">Si esta seleccionada, la seleccion anterior</param>
        /// <returns>Si se puede actualiza la propiedad Sel</returns>
        private bool ValidarSel(bool tlSel)
        {
            bool llRetorno = true;
            _cMensaje = "";
            if (!tlSel)
            {
                if (_eTipoRelacionEmpresa == TipoRelacionEmpresas.EmpresaUnicaConPermisos || _eTipoRelacionEmpresa == TipoRelacionEmpresas.VariasEmpresasConPermisos)
                {

                    // Deselecting a valid link marks it as an earlier connection, so selecting it
                    // again recomputes the relation type.
                    _eTipoRelacionEmpresa = TipoRelacionEmpresas.EmpresaConectadaPreviamente;
                    return llRetorno;
                }
            }
            if (tlSel)
            {
                if (_eTipoRelacionEmpresa == TipoRelacionEmpresas.EmpresaConectadaPreviamente || _eTipoRelacionEmpresa == TipoRelacionEmpresas.EmpresaConectadaPreviamenteConPermisos)
                {
                    // Selecting again rebuilds the type without forcing selection from the Guid,
                    // and the setter then stores true.
                    AsignarTipoRelacionSeleccion(false);
                    return true;
                }
                // Si el CIF esta en blanco no se puede conectar con ninguna empresa del portal
                if (string.IsNullOrEmpty(_Cif))
                {
                    _cMensaje = $"No se puede conectar empresas de {_cNameProd} que no tengan informado CIF, informe un CIF para la empresa en el mantenimiento de empresas.";
                    return false;
                }
                // Si no esta informado el Emp_Desp, no se puede relacionar la empresa del Contílplus con la del despacho
                else if (string.IsNullOrEmpty(_Emp_Desp))
                {
                    _cMensaje = $"No se puede conectar la empresa porque no existe en el portal del cliente. Contacte con su despacho si quiere realizar conexión.";
                    return false;
                }
            }
            return llRetorno;
        }
        #endregion
    }
}
