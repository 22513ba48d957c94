/*
 * A maintenance form for expense types that ties six edit controls to properties of the shared
 * _ewMante object. It also makes those controls read-only or editable according to that object's
 * _Estado. The _Binding and _BloquearControles overrides each run the base version first, then
 * handle this form's own controls. Loading the form runs _PrepararTipoFacturacion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using gardenix.services.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;
using static gardenix.services.Negocio.Mantes.TipoGastos;
using static brinoria.ewbase.ewMante;

namespace gardenix.services.Visual.Forms
{
    public partial class frmTipoGastos : FormMante
    {
        #region Variables
        /// <summary>
        /// Holds the lock decision that _BloquearControles last computed; every control on the
        /// General tab takes its state from it.
        /// </summary>
        private bool _bBloquearControles;
        #endregion

        #region Constructores
        public frmTipoGastos()
        {
            InitializeComponent();
        }
        #endregion

        #region Métodos

        #region Métodos Protegidos (heredados de frmCustomParent)

        /// <summary>
        /// Each control either refreshes its existing binding from _ewMante with ReadValue or, on
        /// first use, adds one with formatting enabled. Re-adding a binding for the same property
        /// on every call would throw in WinForms, since the property would then have two bindings.
        /// </summary>
        protected override void _Binding()
        {
            base._Binding();

            #region Datos Generales

            // Mascara
            if (ewtextboxMascara.DataBindings["Text"] != null)
                ewtextboxMascara.DataBindings[0].ReadValue();
            else
                ewtextboxMascara.DataBindings.Add("Text", _ewMante, "_Mascara", true);

            // Coste
            if (ewnumericupdownCoste.DataBindings["Value"] != null)
                ewnumericupdownCoste.DataBindings[0].ReadValue();
            else
                ewnumericupdownCoste.DataBindings.Add("Value", _ewMante, "_Coste", true);

            // Grupo
            if (txtGrupo.DataBindings["_Codigo"] != null)
                txtGrupo.DataBindings[0].ReadValue();
            else
                txtGrupo.DataBindings.Add("_Codigo", _ewMante, "_Grupo", true);

            // Articulo
            if (txtArticulo.DataBindings["_Codigo"] != null)
                txtArticulo.DataBindings[0].ReadValue();
            else
                txtArticulo.DataBindings.Add("_Codigo", _ewMante, "_Articulo", true);

            // Facturable
            if (ewcheckboxFacturable.DataBindings["Checked"] != null)
                ewcheckboxFacturable.DataBindings[0].ReadValue();
            else
                ewcheckboxFacturable.DataBindings.Add("Checked", _ewMante, "_Facturable", true);

            // Usar coste
            if (ewcheckboxUsarCoste.DataBindings["Checked"] != null)
                ewcheckboxUsarCoste.DataBindings[0].ReadValue();
            else
                ewcheckboxUsarCoste.DataBindings.Add("Checked", _ewMante, "_UsarCoste", true);

            #endregion
        }
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            #region InicializarDatos
            // Controls are locked only while a record is shown, read-only or not. New, editing and
            // any other state leave them editable.
            switch (_ewMante._Estado)
            {
                case _EstadosMantenimiento.MostrandoRegistro:
                case _EstadosMantenimiento.MostrandoRegistroSoloLectura:
                    _bBloquearControles = true;
                    break;
                case _EstadosMantenimiento.EntrandoNuevo:
                case _EstadosMantenimiento.EditandoRegistro:
                    _bBloquearControles = false;
                    break;
                default:
                    _bBloquearControles = false;
                    break;
            }
            #endregion

            #region Datos Generales
            ewtextboxMascara.ReadOnly = _bBloquearControles;
            ewnumericupdownCoste.ReadOnly = _bBloquearControles;
            txtGrupo._ReadOnly = _bBloquearControles;
            txtArticulo._ReadOnly = _bBloquearControles; 
            // The checkboxes are disabled instead, because they are not made read-only the way the
            // text, numeric and code controls are.
            ewcheckboxFacturable.Enabled = !_bBloquearControles;
            ewcheckboxUsarCoste.Enabled = !_bBloquearControles;
            #endregion
        }

        #endregion

        #region Métodos Privados
        /// <summary>
        /// Walks every TipoFacturacion value and keys it by its description. If two values share a
        /// description, Dictionary.Add throws ArgumentException, which would surface while the form
        /// loads.
        /// </summary>
        private void _PrepararTipoFacturacion()
        {
            Dictionary<string, TipoFacturacion> lista = new Dictionary<string, TipoFacturacion>();

            foreach (TipoFacturacion dia in Enum.GetValues(typeof(TipoFacturacion)))
            {
                lista.Add(dia.__GetDescription(), dia);
            }
        }
        #endregion
        #endregion

        private void frmTipoGastos_Load(object sender, EventArgs e)
        {
            _PrepararTipoFacturacion();
        }

        /// <summary>
        /// Returns the base save result unchanged.
        /// </summary>
        protected override bool _Guardar()
        {
            return base._Guardar();
        }
    }
}
