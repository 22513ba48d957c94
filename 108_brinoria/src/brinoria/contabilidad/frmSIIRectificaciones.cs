/*
 * Edits the data of a corrective invoice through an embedded DatosFacturaRectificativa control.
 * Assigning _DatosRectificativa passes the object and the form's read-only state to the control,
 * and OnLoad binds it. Accept, delete and cancel cast that object to DatosRectificativa to set its
 * _lActualizarDatosBD flag, so it must be of that concrete type.
 */
using System;
using System.Windows.Forms;
using brinoria;
using brinoria.tools;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class frmSIIRectificaciones : frmAsientosBaseTipo
    {
        #region MIEMBROS PRIVADOS

        IDatosRectificativa _oDatosRectificativa;
        #endregion

        public IDatosRectificativa _DatosRectificativa
        {
            get
            {
                return this._oDatosRectificativa;
            }
            set
            {
                _oDatosRectificativa = value;
                // The read-only mode is copied before the data on every assignment, so the control
                // always receives both together.
                this.datosFacturaRectificativaFrm._ReadOnly = this._ReadOnly;
                this.datosFacturaRectificativaFrm._DatosRectificativa = _oDatosRectificativa;
            }
        }

        #region CONSTRUCTORES
        /// <summary>
        /// Constructor
        /// </summary>
        public frmSIIRectificaciones()
        {
            InitializeComponent();
        }
        #endregion

        #region FORMULARIO
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.datosFacturaRectificativaFrm._Binding();
        }

        /// <summary>
        /// Sobreescritura del método borrar de la clase base
        /// </summary>
        protected override void _Delete()
        {
            DialogResult dr = _MessageBox("¿Seguro que desea borrar la rectificación?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
            if (dr == DialogResult.Yes)
            {
                datosFacturaRectificativaFrm._Borrar(true,false);
                ((DatosRectificativa)this._DatosRectificativa)._lActualizarDatosBD = true;
                // This calls the base accept directly, so the validation in this class's _Aceptar
                // override is skipped when deleting.
                base._Aceptar();
                this.Close();
            }
        }

        protected override bool _Aceptar()
        {
            string strError = "";
            // On failed validation the flag is left unchanged and the form stays open.
            if (datosFacturaRectificativaFrm._Validar(ref strError) == false)
            {
                return false;
            }
            ((DatosRectificativa)this._DatosRectificativa)._lActualizarDatosBD = true;
            return base._Aceptar(); ;
        }

        protected override void _Cancelar()
        {
            ((DatosRectificativa)this._DatosRectificativa)._lActualizarDatosBD = false;
            // The flag is cleared first, so a cancelled edit is marked as not to be saved.
            base._Cancelar();
        }

        protected override void _VisibleChanged()
        {
            // A hidden form that is not being disposed skips the read-only sync and the base
            // handling.
            if (!this.IsDisposed && !this.Disposing && !this.Visible)
                return;

            // The control is only ever switched to read-only here, never back to editable.
            if (this._ReadOnly && !this.datosFacturaRectificativaFrm._ReadOnly)
                this.datosFacturaRectificativaFrm._ReadOnly = true;

            base._VisibleChanged();
        }
        #endregion

    }
}
