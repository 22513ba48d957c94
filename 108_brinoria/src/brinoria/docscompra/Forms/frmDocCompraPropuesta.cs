using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// Implementa el form de Documentos de Compra de tipo Propuestas.
    /// </summary>
    public class frmDocCompraPropuesta : frmDocCompra
    {
        #region Variables Privadas

        /// <summary>
        /// Indica si la inicializacion del form ha ido bien o no. Se iguala al resultado de frm_Perfil_Load
        /// </summary>
        private bool _lOk;

        #endregion

        /// <summary>
        /// Constructor de la clase de propuestas de compra
        /// </summary>
        public frmDocCompraPropuesta() : base()
        {
            frmDocCompraPropuesta_Constructor();
        }

        /// <summary>
        /// Constructor de la clase de propuestas de compra
        /// </summary>
        /// <param name="tcPantalla"></param>
        public frmDocCompraPropuesta(string tcPantalla) { 
            // This overload ignores tcPantalla; its only difference from the default constructor
            // is turning off _Mantener_Ejecucion before the shared setup.
            _Mantener_Ejecucion = false;
            frmDocCompraPropuesta_Constructor();
        }

        /// <summary>
        /// Constructor de la clase de propuestas de compra
        /// </summary>
        /// <param name="tnCodigo"></param>
        public frmDocCompraPropuesta(int tnCodigo) { 
            // The code is passed to frm_Perfil_Load, and no document number is positioned here.
            frmDocCompraPropuesta_Constructor(tnCodigo);                      
        }

        /// <summary>
        /// Constructor de la clase de propuestas de compra
        /// </summary>
        /// <param name="toewDocCompraPROPUESTA"></param>
        public frmDocCompraPropuesta(ewDocCompraPROPUESTA toewDocCompraPROPUESTA)
        {
            _Documento = toewDocCompraPROPUESTA;
            frmDocCompraPropuesta_Constructor();
        }

        /// <summary>
        /// Constructor comun a todos los constructores de la clase de propuestas de compra
        /// </summary>
        /// <param name="tnCodigo"></param>
        private void frmDocCompraPropuesta_Constructor(int tnCodigo = 0)
        {
            InitializeComponent();
            // Only the constructor that receives an existing document arrives here with _Documento
            // already set; every other path creates an empty proposal bound to this form.
            if (_Documento == null)
            {
                _Documento = new ewDocCompraPROPUESTA(this);
            }

            // Navigation orders and locates records by company then number; the dictionary built
            // below for _GoTo uses these same two keys.
            _Documento._Navegacion._Clave = "C.EMPRESA,C.NUMERO";

            // The company code is read from the global session and any single quote is doubled
            // before it is placed in the SQL literal, so a code such as O'X becomes 'O''X' and
            // only the current company's proposals are browsed.
            _Documento._Navegacion._Condicion = "C.EMPRESA='" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).Replace("'", "''") + "'";
            _Documento._Navegacion._DataBase = "";

            _Documento._Navegacion._Tabla = DB.SQLDatabase("GESTION", "C_PRECOM") + " C ";
            // The inner join with the line table means navigation only reaches proposal headers
            // that have at least one line; a header with no lines is not visited.
            _Documento._Navegacion._Tabla += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_PRECOM") + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO ";
            
            // Si el documento trae numero, se situa en ese registro
            if (!String.IsNullOrWhiteSpace(_Documento._Numero))
            {
                Dictionary<string, object> loNaveDic = new Dictionary<string, object>();
                loNaveDic.Add("C.EMPRESA", _Documento._Empresa);
                loNaveDic.Add("C.NUMERO", _Documento._Numero);
                _Documento._Navegacion._GoTo(loNaveDic, true);
            }

            // These values must be set before frm_Perfil_Load runs, since the profile load is
            // called right after with the same form state.
            _lGestion = false;
            _Pantalla = "precom";
            _Modulo = "2";
            // The result is kept so later code can tell whether initialization failed.
            _lOk = frm_Perfil_Load(tnCodigo);
        }

        #region NV_ACCESO_DATOS_0

        /// <summary>
        /// Realiza la carga de los controles que son siempre datos iniciales
        /// </summary>
        protected override void _Cargar_Pantallas_Inicio()
        {
            // Proposals have no initial screen data to load, so the base behaviour is replaced by
            // nothing.
            return;
        }

        #endregion

        #region NV_ACCESO_DATOS_1

        /// <summary>
        /// Suscribe a eventos del formulario
        /// </summary>
        protected override void Suscripcion_Eventos()
        {
            // Removing the handlers first keeps repeated calls from attaching each handler twice
            // and firing it twice per change.
            CancelarSuscripcion_Eventos();
            // The cast fails unless _Documento is an ewDocCompraPROPUESTA, which every constructor
            // of this form ensures.
            ewDocCompraPROPUESTA loewDocCompraPROPUESTA = (ewDocCompraPROPUESTA)_Documento;
            loewDocCompraPROPUESTA._Event_Camps_Cab_Change += new ewDocCompraPROPUESTA._Event_Camps_Cab_Change_Handler(_Events_DocVen__Event_Camps_Cab_Change);
            loewDocCompraPROPUESTA._Event_Camps_Lin_Change += new ewDocCompraPROPUESTA._Event_Camps_Lin_Change_Handler(_Events_DocVen__Event_Camps_Lin_Change);
            loewDocCompraPROPUESTA._Event_Camps_Pie_Change += new ewDocCompraPROPUESTA._Event_Camps_Pie_Change_Handler(_Events_DocVen__Event_Camps_Pie_Change);
            loewDocCompraPROPUESTA._Event_Camps_Lin_Focus_Change += new ewDocCompraPROPUESTA._Event_Camps_Lin_Focus_Change_Handler(_Events_DocVen__Event_Camps_Lin_Focus_Change);
            loewDocCompraPROPUESTA._Event_Refrescar_Form += new ewDocCompraPROPUESTA._Event_Refrescar_Form_Handler(_Events_DocVen__Event_Refrescar_Form);
            return;
        }

        /// <summary>
        /// Cancela la suscripcion a eventos de _Documento que se activan desde los submodulos
        /// </summary>
        protected override void CancelarSuscripcion_Eventos()
        {
            // Removing a handler that was never added leaves the event unchanged, so this is safe
            // to call before any subscription.
            ewDocCompraPROPUESTA loewDocCompraPROPUESTA = (ewDocCompraPROPUESTA)_Documento;
            loewDocCompraPROPUESTA._Event_Camps_Cab_Change -= new ewDocCompraPROPUESTA._Event_Camps_Cab_Change_Handler(_Events_DocVen__Event_Camps_Cab_Change);
            loewDocCompraPROPUESTA._Event_Camps_Lin_Change -= new ewDocCompraPROPUESTA._Event_Camps_Lin_Change_Handler(_Events_DocVen__Event_Camps_Lin_Change);
            loewDocCompraPROPUESTA._Event_Camps_Pie_Change -= new ewDocCompraPROPUESTA._Event_Camps_Pie_Change_Handler(_Events_DocVen__Event_Camps_Pie_Change);
            loewDocCompraPROPUESTA._Event_Camps_Lin_Focus_Change -= new ewDocCompraPROPUESTA._Event_Camps_Lin_Focus_Change_Handler(_Events_DocVen__Event_Camps_Lin_Focus_Change);
            loewDocCompraPROPUESTA._Event_Refrescar_Form -= new ewDocCompraPROPUESTA._Event_Refrescar_Form_Handler(_Events_DocVen__Event_Refrescar_Form);
            return;
        }

        private void _Events_DocVen__Event_Camps_Cab_Change(CampsDocCompraCab teCampo, ewCampo toewCampo)
        {
            return;
        }
        private void _Events_DocVen__Event_Camps_Lin_Change(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo)
        {
            return;
        }
        private void _Events_DocVen__Event_Camps_Pie_Change(CampsDocCompraPie teCampo, ewCampo toewCampo)
        {
            return;
        }
        private void _Events_DocVen__Event_Camps_Lin_Focus_Change(CampsDocCompraLin teColumna, object toLinia, int tnNumLinAnterior, int tnNumLinActual, bool tlSituar)
        {
            return;
        }
        #endregion

        /// <summary>
        /// Libera los recursos utilizados
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Codigo generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmDocCompraPropuesta";
            this.Name = "frmDocCompraPropuesta";
        }
        #endregion
    }
}
