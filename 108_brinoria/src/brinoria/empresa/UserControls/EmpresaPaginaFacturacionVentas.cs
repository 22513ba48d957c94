// Written from its callers: frmEmpresa.creacionDinamicaContenidoPaginaFacturacion creates it on
// tabFacturacionVentas, and 024's frmEmpresaFactuCert looks in it for ewcheckboxAdiFactVe and
// ewcheckboxContave. The sales twin of EmpresaPaginaFacturacionCompras, binding the sales
// invoicing settings the Empresa class holds (the left-out EmpresaPaginaDocumentosVentas.2.cs
// shows the warnings checkbox).
using System;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;

namespace brinoria.empresa.UserControls
{
    /// <summary>
    /// Sales invoicing settings page of the company screen: due dates by operation date,
    /// invoicing-period warnings, automatic posting and additional data when delivery notes are
    /// invoiced.
    /// </summary>
    public partial class EmpresaPaginaFacturacionVentas : PaginaManteBase, ITabMante
    {
        private bool _lReadOnly = false;

        public Empresa _oEmpresa
        {
            get { return (Empresa)_ewMante; }
        }

        /// <summary>
        /// Propiedad que devuelve el código de empresa.
        /// </summary>
        public String _Empresa
        {
            get
            {
                return _ewMante._Codigo;
            }
        }

        #region CONSTRUCTORES

        /// <summary>
        /// Constructor vacío
        /// </summary>
        public EmpresaPaginaFacturacionVentas()
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor con parámetros
        /// </summary>
        public EmpresaPaginaFacturacionVentas(ewMante toEmpresa, FormBase loForm = null)
        {
            // Llamada necesaria para el diseñador.
            InitializeComponent();

            if (!this.DesignMode)
            {
                eventosControles();
                _ewMante = toEmpresa;
                _oForm = loForm;
                constructorVarios();
            }
        }
        #endregion CONSTRUCTORES

        #region MÉTODOS
        private void constructorVarios()
        {
            if (_lSage50)
            {
                ewToolTipCfg.SetToolTip(ewcheckboxAvisosSIIC, "Al activar esta opción se mostrará en el widget de listado de facturas una nueva columna con los días restantes hasta llegar a la fecha máxima de facturación");
            }
        }

        /// <summary>
        /// Asignación de eventos de los controles
        /// </summary>
        protected override void eventosControles()
        {

        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;

            chVencimPorOperacion.Enabled = !llReadOnlyPaginas;

            if (llReadOnlyPaginas)
            {
                ewcheckboxAvisosSIIC.Enabled = false;
            }
            else
            {
                if (_oForm != null)
                {
                    ewcheckboxAvisosSIIC.Enabled = _oEmpresa._SII && (_oForm._NivelAcceso == _TiposAccesosPantalla.Completo);
                }
                else
                {
                    ewcheckboxAvisosSIIC.Enabled = _oEmpresa._SII;
                }
            }

            ewcheckboxContave.Enabled = !llReadOnlyPaginas;
            ewcheckboxAdiFactVe.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Función para implementar el Binding de control con la variable en BD
        /// </summary>
        public override void _Binding()
        {
            chVencimPorOperacion.DataBindings.Clear();
            ewcheckboxAvisosSIIC.DataBindings.Clear();
            ewcheckboxContave.DataBindings.Clear();
            ewcheckboxAdiFactVe.DataBindings.Clear();

            // A blank code means no company is loaded yet, so every checkbox is shown off.
            if (!String.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                chVencimPorOperacion.DataBindings.Add("Checked", _oEmpresa, "_CalcularVencimientosFechaOperacion", true);
                ewcheckboxAvisosSIIC.DataBindings.Add("Checked", _oEmpresa, "_SIIAvisosVentas", true);
                ewcheckboxContave.DataBindings.Add("Checked", _oEmpresa, "_Contave", true);
                ewcheckboxAdiFactVe.DataBindings.Add("Checked", _oEmpresa, "_Adifactve", true);
            }
            else
            {
                chVencimPorOperacion.Checked = false;
                ewcheckboxAvisosSIIC.Checked = false;
                ewcheckboxContave.Checked = false;
                ewcheckboxAdiFactVe.Checked = false;
            }
        }

        /// <summary>
        /// Función para obtener los datos de la página de "Empresa"
        /// </summary>
        /// <param name="tcNombreDato">Nombre del dato</param>
        /// <returns>Dato</returns>
        public override System.Object _ObtenerDato(String tcNombreDato)
        {
            // No data name is served yet; every call returns null.
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    break;
            }

            return null;
        }

        #endregion MÉTODOS
    }
}
