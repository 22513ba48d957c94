using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.docscompra;

namespace brinoria.docscompra.Forms
{
    /// <summary>
    /// ES: Formulario de Pedidos de compra / EN: document form
    /// </summary>
    public class frmDocCompraPedido : frmDocCompra
    {
        #region Código derivado de Datos Originales

        private bool _lOk;

        #endregion

        #region Sub & Functions

        #region public

        /// <summary>
        /// Constructor sin parametros
        /// </summary>
        public frmDocCompraPedido()
        {
            frmDocCompraPedido_Constructor();
        }
        /// <summary>
        /// Constructor del formulario
        /// </summary>   
        /// <param name="tcPantalla">Nombre de la pantalla</param>
        public frmDocCompraPedido(string tcPantalla)
        {
            // Set before initialisation so the shared constructor sees it. The screen name
            // argument itself is not used.
            this._Mantener_Ejecucion = false;
            frmDocCompraPedido_Constructor();
        }
        /// <summary>
        /// Constructor que permite inicializar el frmDocCompraPedido y situarlo en la posición del codigo tnCodigo
        /// </summary>
        /// <param name="tnCodigo">Codigo del documento</param>
        public frmDocCompraPedido(int tnCodigo)
        {
            // The code is passed on to profile loading rather than to the navigation lookup.
            frmDocCompraPedido_Constructor(tnCodigo);
        }
        /// <summary>
        /// Constructor que permite inicializar el frmDocCompraPedido y situarlo en la posición
        /// del documento toewDocCompraPEDIDO
        /// </summary>
        /// <param name="toewDocCompraPEDIDO">Documento</param>
        public frmDocCompraPedido(ewDocCompraPEDIDO toewDocCompraPEDIDO)
        {
            // Must be set before the shared constructor runs, which otherwise creates its own
            // empty order.
            this._Documento = toewDocCompraPEDIDO;
            frmDocCompraPedido_Constructor();
        }

        /// <summary>
        /// Constructor del formulario
        /// </summary>
        private void frmDocCompraPedido_Constructor(int tnCodigo = 0)
        {
            InitializeComponent();


            // Only builds a new order document when no constructor supplied one. The document
            // constructor sets _Documento before calling here, and this check keeps that document.
            if (_Documento == null) { _Documento = new ewDocCompraPEDIDO(this); }
            // Navigation keys on company plus number, so the same order number can exist in each
            // company without clashing.
            _Documento._Navegacion._Clave = "C." + "EMPRESA,C.NUMERO";
            // Restricts browsing to the current company. The value is pasted into the SQL text as
            // a quoted literal, so it must be a plain company code.
            _Documento._Navegacion._Condicion = "C." + "EMPRESA='" + Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) + "'";
            _Documento._Navegacion._DataBase = "";
            // The header table is aliased C and joined to the line table D on both key columns.
            // The clause and key above refer to these aliases, so renaming either alias breaks
            // them.
            _Documento._Navegacion._Tabla = DB.SQLDatabase("GESTION", "C_" + "PEDICO") + " C ";
            _Documento._Navegacion._Tabla += " INNER JOIN " + DB.SQLDatabase("GESTION", "D_" + "PEDICO") + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO ";

            // An order number already set, for example from a document passed to the constructor,
            // makes the navigation jump straight to that order. The key pairs company and number,
            // matching the navigation key.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                Dictionary<string, object> loClave = new Dictionary<string, object>();
                loClave.Add("C.EMPRESA", _Documento._Empresa);
                loClave.Add("C.NUMERO", _Documento._Numero);
                _Documento._Navegacion._GoTo(loClave, true);
            }

            _lGestion = false;

            _Pantalla = "pedicom";
            _Modulo = "2";

            // Profile loading runs last, after navigation, screen name and module are set. Its
            // result is kept in _lOk.
            _lOk = this.frm_Perfil_Load(tnCodigo);
        }
        #endregion
        #region protected

        /// <summary>
        /// Se cargan las pantallas de inicio. En esta función no se deben solicitar datos.
        /// </summary>
        protected override void _Cargar_Pantallas_Inicio()
        {
        }

        /// <summary>
        /// Lanza todas las suscripciones de eventos para este documento (ewEventos)
        /// </summary>
        protected override void Suscripcion_Eventos()
        {
            // Removes any earlier handlers first, so calling this again never attaches a handler
            // twice and never fires it twice.
            CancelarSuscripcion_Eventos();
            // The cast assumes _Documento is an order document. Any other document type throws
            // here.
            ewDocCompraPEDIDO newDocEvent = (ewDocCompraPEDIDO)_Documento;

            // DOCUMENTO EVENT'S
            newDocEvent._Event_Camps_Cab_Change += _Events_DocVen__Event_Camps_Cab_Change;
            newDocEvent._Event_Camps_Lin_Change += _Events_DocVen__Event_Camps_Lin_Change;
            newDocEvent._Event_Camps_Pie_Change += _Events_DocVen__Event_Camps_Pie_Change;
            newDocEvent._Event_Camps_Lin_Focus_Change += _Events_DocVen__Event_Camps_Lin_Focus_Change;
            newDocEvent._Event_Refrescar_Form += _Events_DocVen__Event_Refrescar_Form;
            // DOCUMENTO EVENT'S

        }

        /// <summary>
        /// Elimina todas las suscripciones de eventos para este documento (ewEventos)
        /// </summary>
        protected override void CancelarSuscripcion_Eventos()
        {
            // Runs on the first subscription too. Removing a handler that was never added has no
            // effect on a C# event.
            ewDocCompraPEDIDO newDocEvent = (ewDocCompraPEDIDO)_Documento;

            // DOCUMENTO EVENT'S
            newDocEvent._Event_Camps_Cab_Change -= _Events_DocVen__Event_Camps_Cab_Change;
            newDocEvent._Event_Camps_Lin_Change -= _Events_DocVen__Event_Camps_Lin_Change;
            newDocEvent._Event_Camps_Pie_Change -= _Events_DocVen__Event_Camps_Pie_Change;
            newDocEvent._Event_Camps_Lin_Focus_Change -= _Events_DocVen__Event_Camps_Lin_Focus_Change;
            newDocEvent._Event_Refrescar_Form -= _Events_DocVen__Event_Refrescar_Form;
            // DOCUMENTO EVENT'S
        }
        #endregion
        #region eventos propios del documento
        /// <summary>
        /// Procedimiento que se activa al actualizar un campo de la cabecera del documento
        /// </summary>
        /// <param name="teCampo">Campo actualizado</param>
        /// <param name="toewCampo">Objeto del campo actualizado</param>
        /// <remarks>Evento generado desde la clase ewDocCompra</remarks>
        private void _Events_DocVen__Event_Camps_Cab_Change(CampsDocCompraCab teCampo, ewCampo toewCampo)
        {
        }
        /// <summary>
        /// Procedimiento que se activa al actualizar un campo de una línea del documento
        /// </summary>
        /// <param name="teCampo">Campo actualizado</param>
        /// <param name="toLinia">fila del documento</param>
        /// <param name="toewCampo">Objeto del campo actualizado</param>
        /// <remarks>Evento generado desde la clase ewDocCompra</remarks> 
        private void _Events_DocVen__Event_Camps_Lin_Change(CampsDocCompraLin teCampo, object toLinia, ewCampo toewCampo)
        {
        }

        /// <summary>
        /// Procedimiento que se activa al actualizar un campo del pie del documento
        /// </summary>
        /// <param name="teCampo">Campo actualizado</param>
        /// <param name="toewCampo">Objeto del campo actualizado</param>
        /// <remarks>Evento generado desde la clase ewDocCompra</remarks> 
        private void _Events_DocVen__Event_Camps_Pie_Change(CampsDocCompraPie teCampo, ewCampo toewCampo)
        {
        }

        /// <summary>
        /// Procedimiento que se activa al desplazarse entre 2 líneas de detalle
        /// </summary>
        /// <param name="teColumna">Columna actualizado</param>
        /// <param name="toLinia">fila del documento</param>
        /// <param name="tnNumLinAnterior">Línea origen</param>
        /// <param name="tnNumLinActual">Línea a mostrar</param>
        /// <param name="tlSituar">Situar o no el grid en la nueva línea</param>
        /// <remarks>Evento generado desde la clase ewDocCompra</remarks>
        private void _Events_DocVen__Event_Camps_Lin_Focus_Change(CampsDocCompraLin teColumna, object toLinia,
            int tnNumLinAnterior, int tnNumLinActual, bool tlSituar)
        {
        }



        #endregion


        /// <summary>
        /// Frees the designer container before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        

        #endregion

        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmDocCompraPedido";
            this.Name = "frmDocCompraPedido";
        }

        #endregion
    }
}
