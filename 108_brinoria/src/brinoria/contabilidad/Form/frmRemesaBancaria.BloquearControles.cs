/*
 * Sets which controls of the bank remittance form can be edited. The lock flag drives the date,
 * bank and lines grid, and the number field locks once it holds text. The action buttons depend on
 * the access level and the document's state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria;
using brinoria.contabilidad.UserControls;
using brinoria.formul;
using brinoria.objetos;
using brinoria.contabilidad;

namespace brinoria.contabilidad.Form
{
    public partial class frmRemesaBancaria : FormBaseDocumento
    {
        protected override void _Bloquear_Controles()
        {
            bool lbBloqueo;
            // The date, bank and lines grid all follow this one flag.
            lbBloqueo = this.obtenerBloquearControles();

            // Whitespace-only text counts as empty, so the number stays editable until a real
            // value is typed.
            this.ewtextboxNumero.ReadOnly = !String.IsNullOrWhiteSpace(this.ewtextboxNumero.Text);

            this.txtFecha.Enabled = !lbBloqueo;

            this.txtBanco._ReadOnly = lbBloqueo;
            this.mantegridLinies._ReadOnly = lbBloqueo;


            // The base call runs before the button states below, so those assignments are the last
            // ones made in this method.
            base._Bloquear_Controles();

            // The four buttons share one condition: full access, a document not in use, and a
            // remittance not from the previous year.
            this.ewbtCerrarAbrir.Enabled = _NivelAcceso == _TiposAccesosPantalla.Completo && !this._oDocumento._EnUso && !this._oDocumento._RemesaEjercicioAnterior;
            this.ewbtContabDescontab.Enabled = _NivelAcceso == _TiposAccesosPantalla.Completo && !this._oDocumento._EnUso && !this._oDocumento._RemesaEjercicioAnterior;
            this.ewbtGenerarSepa.Enabled = _NivelAcceso == _TiposAccesosPantalla.Completo && !this._oDocumento._EnUso && !this._oDocumento._RemesaEjercicioAnterior;

            this.btBorrar.Enabled = _NivelAcceso == _TiposAccesosPantalla.Completo && !this._oDocumento._EnUso && !this._oDocumento._RemesaEjercicioAnterior;

            // A previous-year remittance also loses navigation and the grid's browse option.
            if (this._oDocumento._RemesaEjercicioAnterior)
            {
                btNavegacion.Visible = false;
                this.mantegridLinies._MostrarBrowMante = false;
            }
        }
    }
}
