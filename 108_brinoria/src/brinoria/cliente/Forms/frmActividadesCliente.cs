/*
 * Edits a client's activities in the related-table panel inherited from the maintenance form. The
 * client selector and the principal record's code mirror each other: a refresh copies the code
 * into the selector, and a selector change writes it back. The activities object is taken from the
 * base form on Load. The selector is read-only only while a record is being created or edited.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace brinoria.cliente.Forms
{
    public partial class frmActividadesCliente : brinoria.formul.Forms.FormManteTRel
    {
        private Cliente.Actividades _oActividades;

        public frmActividadesCliente()
        {
            InitializeComponent();
        }

        public override void _Refresh(string tcPropiedad = "")
        {
            // Refreshes that arrive before Load has assigned the activities object do nothing.
            if (_oActividades == null) { return; }


            txtCliente1._Codigo = _oActividades._ewMantePrincipal._Codigo;
            base._Refresh(tcPropiedad);

        }

        private void txtCliente1__Codigo_Cambiado()
        {
            _oActividades._ewMantePrincipal._Codigo = txtCliente1._Codigo;
        }

        private void frmActividadesCliente_Load(object sender, EventArgs e)
        {
            _oActividades = _ewManteTRel;
        }

        public override void _BloquearControles(ewMante._EstadosMantenimiento teEstado)
        {
            base._BloquearControles(teEstado);

            switch (teEstado)
            {
                case ewMante._EstadosMantenimiento.SinRegistro:
                case ewMante._EstadosMantenimiento.EsperandoCodigo:
                case ewMante._EstadosMantenimiento.MostrandoRegistro:
                    txtCliente1._ReadOnly = false;
                    break;
                case ewMante._EstadosMantenimiento.EntrandoNuevo:
                case ewMante._EstadosMantenimiento.EditandoRegistro:
                    // This keeps the client from changing under a record that is being created or
                    // edited.
                    txtCliente1._ReadOnly = true;
                    break;
                default:
                    break;
            }
        }
    }
}
