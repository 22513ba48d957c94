/*
 * Maintenance form layered on FormMante: the designer adds a checkbox bound to the record's
 * _Activado and an rgpdENTIDADES detail control. The overrides here refuse new records and enable
 * or lock those controls by maintenance state. _BloquearControles recomputes every flag on each
 * call.
 */
using System;
using System.Windows.Forms;
using brinoria.formul.Forms;
using gardenix.rgpd.Negocio.Mantes;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using gardenix.rgpd.Negocio.Clases;


namespace gardenix.rgpd.Visual.Forms
{
    public partial class frmentidad_c : FormMante
    {
        public frmentidad_c()
        {
            InitializeComponent();
            this._Pantalla = "";
            //El botón maximizar para que aparezca habilitado
            this.MaximizeBox = true;
        }
        private void frmentidad_c_Load(object sender, System.EventArgs e)
        {
            #region CABECERA
            this._btBrowser.NombreMantenimiento = string.Empty;

            #endregion CABECERA
        }
        protected override void _Nuevo()
        {
            this._ewMante._ReadOnly = true;
            // The record is made read-only and the user is told creation is refused, yet the base
            // new-record handling still runs afterwards.
            this._MessageBox("No se permite la creación de nuevas entidades", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            base._Nuevo();
        }
        // Enlaces de datos
        protected override void _Binding()
        {
            base._Binding();

            #region CABECERA
            //ewcheckboxActivado
            if (ewcheckboxActivado.DataBindings["Checked"] != null)
                this.ewcheckboxActivado.DataBindings[0].ReadValue();
            else
                ewcheckboxActivado.DataBindings.Add("Checked", this._ewMante, "_Activado", true);

            #endregion CABECERA
        }
        /// <summary>
        /// Bloquea controles dependiendo del estado en el que se encuentre el mantenimiento.
        /// </summary>
        protected override void _BloquearControles()
        {
            base._BloquearControles();
 
            // A record whose code is null or empty is treated as read-only.
            this._ewMante._ReadOnly = string.IsNullOrEmpty(this._ewMante._Codigo);


            bool bloqueado = false;
            
            switch (_ewMante._Estado)
            {
                case ewMante._EstadosMantenimiento.Consultando:
                case ewMante._EstadosMantenimiento.EditandoRegistro:   

                    bloqueado = false;
                    break;

                // Only these two states lock the controls; every other state leaves them unlocked.
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.PendienteDeCancelar:

                    bloqueado = true;
                    break;
                default:

                    bloqueado = false;
                    break;
            } //switch

            // The checkbox is editable only when unlocked and not a system record, while the
            // detail grid below follows the lock flag alone.
            ewcheckboxActivado.Enabled = !bloqueado && noEsUnRegistroDeSistema();

            ((Mantegrid)this._oRgpdENTIDADES.Controls["mantegridentidad_d"])._ReadOnly = bloqueado;

        } //_BloquearControles  
        private bool noEsUnRegistroDeSistema()
        {
            // With no record loaded this returns true; otherwise the cast requires _ewMante to be
            // an entidad_c.
            return this._ewMante == null || !((entidad_c)this._ewMante)._EsUnRegistroDeSistema();
        }

    } //frmentidad_c
}
