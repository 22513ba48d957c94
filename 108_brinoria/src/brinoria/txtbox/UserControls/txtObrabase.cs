/*
 * A lookup text box for an obra code, built on the code-and-label base control. Assigning a
 * document binds its code to the "_Obra" property of that document's _Cabecera and then refreshes
 * the control. Global variables decide whether the control is visible and whether browser and
 * code-change handlers are attached when the control is created. Lookup, browser and maintenance
 * settings point at the OBRA table of the COMUNES database.
 */
using brinoria.botones;
using brinoria.interficies;
using System;

namespace brinoria.txtbox.UserControls
{
    public class txtObraBase : ewtxtcodlabel, IObjetoDocumento
    {
        /// <summary>
        /// Typed dynamic so that any document exposing a _Cabecera with an _Obra member can be
        /// assigned without a shared interface.
        /// </summary>
        protected dynamic _oDocumento;
        [System.ComponentModel.Browsable(false)]
        public override string _Guid
        {
            get { return "f17b1a87-61d1-430b-b57d-dbaf969e23ac"; }
        }

        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                // On null, the bindings from an earlier document stay in place and no refresh
                // happens.
                if ((dynamic)_oDocumento == null) return;

                // Binding de Codigo con la obra de la cabecera del documento
                DataBindings.Clear();
                // Clearing first matters: WinForms throws if "_Codigo" is bound twice, which would
                // happen when a second document is assigned.
                DataBindings.Add("_Codigo", ((dynamic)_oDocumento)._Cabecera, "_Obra");

                _Refresh();
            }
        }

        protected string _cObraOld = string.Empty;
        /// <summary>
        /// Read once per instance, before the constructor body runs. If wc_desobra is "Obras", the
        /// browser title becomes "Listado de Obras".
        /// </summary>
        private string _cObras = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_desobra")).Trim();

        public txtObraBase()
        {
            // The control shows when wl_obra is true or profiles are being edited; otherwise it
            // stays hidden.
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra")) || brinoria.global.EW_GLOBAL._EdicionPerfiles)
            {
                Visible = true;
                return;
            }
            Visible = false;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Subscribing here, after the base creation step, attaches the handlers when the
            // control is created.
            _SubscripcionEventos();
        }

        protected internal void _SubscripcionEventos()
        {
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_nocliobra")))
            {
                _btBrowser._Click_Before += btBrowser__Click_Before;
                _btBrowser._Click_After += btBrowser__Click_After;

                _Codigo_Cambiado += txtObra__Codigo_Cambiado;
                _Codigo_Cambiado_Before += txtObra__Codigo_Cambiado_Before;
            }
        }

        protected internal void _CancelarSubscripcionEventos()
        {
            // Must see the same wl_nocliobra value as the subscription did, or the handlers stay
            // attached.
            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_nocliobra")))
            {
                _btBrowser._Click_Before -= btBrowser__Click_Before;
                _btBrowser._Click_After -= btBrowser__Click_After;

                _Codigo_Cambiado -= txtObra__Codigo_Cambiado;
                _Codigo_Cambiado_Before -= txtObra__Codigo_Cambiado_Before;
            }
        }

        protected virtual void btBrowser__Click_Before(ref bool tlOk) { }

        protected virtual void btBrowser__Click_After(bool tlAceptar) { }

        protected virtual void txtObra__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(this._Codigo))
            {
                _cObraOld = "";
                return;
            }

            // Stores the trimmed code as it was before the change, so overriding handlers can
            // compare it with the new one.
            _cObraOld = _Codigo.ToString().Trim();
        }

        protected virtual void txtObra__Codigo_Cambiado() { }

        protected override void _Cargar_Propiedades()
        {
            // Both flags are read before the base call and used only to choose the padding
            // character.
            bool cero = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_no0obra"));
            bool obra_taller = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_obra_taller"));

            base._Cargar_Propiedades();
            _Valor_Vacio = true;
            _Tactil = false;
            this._Codigo = "";
            _Relleno = '0';

            // Padding is '0' unless either flag is set; then it is a space.
            if (cero || obra_taller)
                _Relleno = ' ';

            _Clave = "CODIGO";
            _Len = Convert.ToInt32(brinoria.global.EW_GLOBAL
                ._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_obra));
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "OBRA";
            _Nombre = "NOMBRE";
            _Mante = "OBRA";
            _Mensaje_No_Existe = "El código de obra no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "OBRA";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de " + _cObras;

            _TooltipBrowser = "Consultar " + _cObras;
            _TooltipMante = "Mantenimiento de " + _cObras;
        }
    }
}
