/*
 * Controls whether the services document form can be edited, based on the document state, the
 * form's read-only flag and services._Acabado. It also reacts to the base document hooks: it
 * resets the screen after a deletion, edits the observations through a dialog, and sets the
 * observations icon and the click handler for the in-use label.
 */
using System;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos;
using gardenix.services.Negocio.Documentos;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;

namespace gardenix.services.Visual.Forms
{
    public partial class frmServices : FormBaseDocumento
    {

        /// <summary>
        /// Client fields are editable only while a new document is being entered, the form is not
        /// read-only and services._Acabado is false; any one of these conditions locks both fields.
        /// </summary>
        private void _Bloquear_Controles_Cliente()
        {            
            bool llBlock = ((base._EstadoDocumento != EstadosDocumento.EntrandoNuevo) || (this._ReadOnly));

            txtClienteDocVen1._ReadOnly = (llBlock || services._Acabado);
            txtCli._ReadOnly = (llBlock || services._Acabado);
        }

        /// <summary>
        /// The shipping, warranty, route, technical service and classification fields follow the
        /// same locking rule as the client fields.
        /// </summary>
        private void _Bloquear_Controles_Datos_envio()
        {            
            bool llBlock = ((base._EstadoDocumento != EstadosDocumento.EntrandoNuevo) || (this._ReadOnly));

            txtGarantia._ReadOnly = (llBlock || services._Acabado);
            txtAgen_In._ReadOnly = (llBlock || services._Acabado);
            txtAgen_Out._ReadOnly = (llBlock || services._Acabado);
            txtRuta1._ReadOnly = (llBlock || services._Acabado);
            txtSerAtTec1._ReadOnly = (llBlock || services._Acabado);
            txtClasificacion1._ReadOnly= (llBlock || services._Acabado);
        }

        #region Sobrecargas

        protected override void _Borrar_Documento(bool llPreguntar = true)
        {
            base._Borrar_Documento(llPreguntar);
            
            // Acciones
            switch (base._EstadoDocumento)
            {
                case EstadosDocumento.NoHayDocumento:
                    PreparaPantallaNuevoDoc();
                    break;
                default:
                    break;
            }
        }
        
        protected override void _Observaciones_Documento()
        {
            if (this._oDocumento == null) return;

            bool llEnUso = this._oDocumento._EnUso || this._ReadOnly;
            // si el documento esta en uso, bloqueamos el formulario para evitar que se cambien las observaciones mientras se edita el documento
            using (frmObserv frm = new frmObserv(llEnUso))
            {

                frm._Text = this._oDocumento._Observa;

                frm._ShowDialog();
                // Edits are saved only when the dialog is accepted and the document was not
                // locked, so opening it read-only never changes _Observa.
                if (frm.Aceptar && !llEnUso)
                {
                    this._oDocumento._Observa = frm._Text;
                    _Refrescar_Observaciones();
                }
            }
        }

        protected override void _Configurar_Documento()
        {
            base._Configurar_Documento();
            // Observaciones
            btObserva.Image = (this._oDocumento != null && !string.IsNullOrWhiteSpace(Convert.ToString(this._oDocumento._Observa))) ?
                Resources.doc_observa_2 :
                Resources.doc_observa_1;

            // This call runs on every configure; attaching with += alone would add
            // lbEnUso_MouseClick once more per call.
            FUNCTIONS._RemoveEvent(lbEnUso, "EventMouseClick");
            lbEnUso.MouseClick += new MouseEventHandler(lbEnUso_MouseClick);
        }

        #endregion
    }
}
