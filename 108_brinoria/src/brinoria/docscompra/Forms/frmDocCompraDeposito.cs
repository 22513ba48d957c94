/*
 * A purchase-document form for deposit documents, built on frmDocCompra. Every constructor funnels
 * into one setup routine. It builds the controls, keeps a supplied document or creates one bound
 * to this form, and points navigation at the C_DEPCOM header table joined to its D_DEPCOM lines,
 * filtered by the current company. It then sets the screen and module codes and calls
 * frm_Perfil_Load. Event hookup first detaches and then attaches the same five document handlers,
 * so repeated calls never register a handler twice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    public class frmDocCompraDeposito : frmDocCompra
    {
        #region "Variables"
        /// <summary>
        /// Holds what frm_Perfil_Load returned at the end of setup.
        /// </summary>
        private bool _lOk;
        private System.ComponentModel.IContainer components;
        #endregion
        #region "Constructores"
        public frmDocCompraDeposito()
        {
            frmDocCompraDeposito_Constructor();
        }
        /// <summary>
        /// Only differs from the parameterless constructor by clearing _Mantener_Ejecucion before
        /// setup; tcPantalla is not read.
        /// </summary>
        public frmDocCompraDeposito(string tcPantalla)
        {
            _Mantener_Ejecucion = false;
            frmDocCompraDeposito_Constructor();
        }
        public frmDocCompraDeposito(int tnCodigo)
        {
            frmDocCompraDeposito_Constructor(tnCodigo);
        }
        /// <summary>
        /// The document is assigned before setup, so the null check there keeps it instead of
        /// creating a new one.
        /// </summary>
        public frmDocCompraDeposito(ewDocCompraDEPOSITO toewDocCompraDEPOSITO)
        {
            _Documento = toewDocCompraDEPOSITO;
            frmDocCompraDeposito_Constructor();
        }
        /// <summary>
        /// tnCodigo defaults to 0, which every constructor except the int one passes on to
        /// frm_Perfil_Load.
        /// </summary>
        private void frmDocCompraDeposito_Constructor(int tnCodigo = 0)
        {
            InitializeComponent();
            if (_Documento == null)
                _Documento = new ewDocCompraDEPOSITO(this);
            // Especificos
            _Documento._Navegacion._Clave = "C.EMPRESA,C.NUMERO";
            // Navigation only sees rows whose EMPRESA equals the wc_empresa global, converted to a
            // string and wrapped in quotes.
            _Documento._Navegacion._Condicion = "C.EMPRESA='" + Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa")) + "'";
            _Documento._Navegacion._DataBase = "";
            // Alias C is the header; the join adds alias D lines matched on EMPRESA and NUMERO,
            // which is also the navigation key.
            _Documento._Navegacion._Tabla = brinoria.db.DB.SQLDatabase("GESTION", "C_DEPCOM") + " C ";
            _Documento._Navegacion._Tabla += " INNER JOIN " + brinoria.db.DB.SQLDatabase("GESTION", "D_DEPCOM")
                + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO ";
            _lGestion = false;      // Por defecto
            _Pantalla = "depocom";  // Codigo de pantalla en tabla de pantallas
            _Modulo = "2";      // Codigo de Modulo de la pantalla
            // Runs last so the profile load sees the navigation, screen and module values set
            // above.
            _lOk = frm_Perfil_Load(tnCodigo);
        }
        #endregion
        protected override void _Cargar_Pantallas_Inicio()
        {

        }

        #region "Eventos y Recursos"
        #region "Definicion de eventos"
        protected override void Suscripcion_Eventos()
        {
            // Cancelamos la posibilidad que los eventos esten ya suscritos.
            CancelarSuscripcion_Eventos();
            // The cast throws InvalidCastException if _Documento is not an ewDocCompraDEPOSITO.
            ewDocCompraDEPOSITO loDocumento = (ewDocCompraDEPOSITO)_Documento;
            loDocumento._Event_Camps_Cab_Change += _Events_DocVen__Event_Camps_Cab_Change;
            loDocumento._Event_Camps_Lin_Change += _Events_DocVen__Event_Camps_Lin_Change;
            loDocumento._Event_Camps_Pie_Change += _Events_DocVen__Event_Camps_Pie_Change;
            loDocumento._Event_Camps_Lin_Focus_Change += _Events_DocVen__Event_Camps_Lin_Focus_Change;
            loDocumento._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
        }
        #region "Cancelar Suscripcion eventos"
        /// <summary>
        /// Removing a delegate that was never added has no effect in C#, so this also works before
        /// the first subscription.
        /// </summary>
        protected override void CancelarSuscripcion_Eventos()
        {
            ewDocCompraDEPOSITO loDocumento = (ewDocCompraDEPOSITO)_Documento;
            loDocumento._Event_Camps_Cab_Change -= _Events_DocVen__Event_Camps_Cab_Change;
            loDocumento._Event_Camps_Lin_Change -= _Events_DocVen__Event_Camps_Lin_Change;
            loDocumento._Event_Camps_Pie_Change -= _Events_DocVen__Event_Camps_Pie_Change;
            loDocumento._Event_Camps_Lin_Focus_Change -= _Events_DocVen__Event_Camps_Lin_Focus_Change;
            loDocumento._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
        }
        #endregion
        #region "Eventos de la liberia de clases"
        /// <summary>
        /// This handler and the three below have empty bodies, so document changes raise these
        /// events with no effect on the form.
        /// </summary>
        private void _Events_DocVen__Event_Camps_Cab_Change(CampsDocCompraCab teCampo, brinoria.ewbase.ewCampo toewCampo)
        {
        }
        private void _Events_DocVen__Event_Camps_Lin_Change(CampsDocCompraLin teCampo, object toLinia, brinoria.ewbase.ewCampo toewCampo)
        {
        }
        private void _Events_DocVen__Event_Camps_Pie_Change(CampsDocCompraPie teCampo, brinoria.ewbase.ewCampo toewCampo)
        {
        }
        private void _Events_DocVen__Event_Camps_Lin_Focus_Change(CampsDocCompraLin teColumna, object toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar)
        {
        }
        #endregion
        #endregion
        #endregion

        #region "Dispose"
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent and released only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows Form Designer generated code"

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "frmDocCompraDeposito";
            Name = "frmDocCompraDeposito";
        }
        #endregion
    }
}
