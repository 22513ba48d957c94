/*
 * Tab page that edits two printer codes, one for tickets and one for normal printing, each stored
 * on a shared ewMante record. _Binding ties each code box's _Codigo to _Impresora_Ticket or
 * _Impresora_Normal. _BloquearControles locks or unlocks both boxes together. Entering the page
 * reloads the record unless it is being edited or created. Of the two notification types observed,
 * only page actions have any effect, and they move focus to one of the boxes.
 */
using System;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.tpv.Forms;
using brinoria.formul.UserControls;
using brinoria.interficies;
using System.Drawing.Printing;
using brinoria.tpv.Clases;
using brinoria.formul;

namespace brinoria.tpv.UserControls
{
    public partial class tabCajaVenta_Impresoras : PaginaManteBase, ITabMante, IObserver<CambiosPgImpresoras>, IObserver<RealizarAccionEnPagina>
    {
        #region Eventos para las impresoras

        /// <summary>
        /// Printer-change notifications are accepted but have no effect here.
        /// </summary>
        public void OnNext(CambiosPgImpresoras toCambiosPgImpresoras)
        {
        }

        public void OnCompleted()
        {
        }

        public void OnError(Exception error)
        {
        }

        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            // Only the PonerFocoEnControl action is handled, and _Valores is cast to a string
            // naming the target box; any other name, or null, changes nothing.
            if (toRealizarAccionEnPagina._TipoAccion == "PonerFocoEnControl")
            {
                String lValorControl = (String)toRealizarAccionEnPagina._Valores;
                if (lValorControl == "txtImpresoraTpvTicket")
                {
                    txtImpresoraTpvTicket.Focus();
                }
                else if (lValorControl == "txtImpresoraTpvNormal")
                {
                    txtImpresoraTpvNormal.Focus();
                }
            }
        }

        #endregion
        #region Propiedades

        /// <summary>
        /// The getter recreates the record if it was set to null, so callers never get null back.
        /// </summary>
        public ewMante _ewMante
        {
            get
            {
                if (_oewMante == null)
                {
                    _oewMante = new ewMante();
                }
                return _oewMante;
            }
            set { _oewMante = value; }
        }
        private ewMante _oewMante = new ewMante();

        #endregion

        #region 'CONSTRUCTORES'

        public tabCajaVenta_Impresoras()
        {
            InitializeComponent();
        }

        public tabCajaVenta_Impresoras(ewMante toMante, FormBase toForm = null)
        {
            InitializeComponent();
            // In design mode the passed record and form are not kept, and the field keeps its own
            // new instance.
            if (!this.DesignMode)
            {
                _oewMante = toMante;
                _oForm = toForm;
            }
        }
        #endregion

        #region 'Insertar Código'


        #endregion

        #region 'FUNCIONES PARA BASE MANTE'

        public override void _Binding()
        {
            // Binding _Codigo a second time would make Windows Forms throw, so on later calls the
            // existing binding is re-read from the record instead.
            if (txtImpresoraTpvTicket.DataBindings["_Codigo"] != null)
            {
                txtImpresoraTpvTicket.DataBindings[0].ReadValue();
            }
            else
            {
                txtImpresoraTpvTicket.DataBindings.Add("_Codigo", _ewMante, "_Impresora_Ticket", true);
            }

            if (txtImpresoraTpvNormal.DataBindings["_Codigo"] != null)
            {
                txtImpresoraTpvNormal.DataBindings[0].ReadValue();
            }
            else
            {
                txtImpresoraTpvNormal.DataBindings.Add("_Codigo", _ewMante, "_Impresora_Normal", true);
            }
        }

        public override void _BloquearControles(bool tlReadOnly)
        {
            txtImpresoraTpvTicket._ReadOnly = txtImpresoraTpvNormal._ReadOnly = tlReadOnly;
        }

        #endregion
        #region 'Métodos de Eventos'
        #region Page Cajón

        #endregion
        #region Page Impresoras

        /// <summary>
        /// In any other state the record is refreshed, so both boxes show the stored values each
        /// time the page is entered.
        /// </summary>
        private void tabCajaVenta_Impresoras_Enter(object sender, EventArgs e)
        {
            // Si no ha realizado ningún cambio (no estamos editando el registro ni entrando uno de alta) respeta la petición
            if (_ewMante._Estado == ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                return;
            }

            _ewMante._Refresh();
        }
        #endregion

        #endregion
    }
}
