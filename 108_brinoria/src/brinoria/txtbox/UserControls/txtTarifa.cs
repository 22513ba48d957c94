// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Price list lookup on GESTION.TARIFAS.
    /// </summary>
    public class txtTarifa : ewtxtcodlabel, IObjetoDocumento
    {
        private object _oDocumento;
        /// <summary>
        /// The document whose header _Tarifa the code is bound to, as txtAlmacen does.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                if (_oDocumento == null)
                    return;

                this.DataBindings.Clear();
                this.DataBindings.Add("_Codigo", ((dynamic)_oDocumento)._Cabecera, "_Tarifa");
            }
        }

        public txtTarifa()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_tarifas));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "TARIFAS";
            _Nombre = "NOMBRE";
            _Mante = "TARIFAS1";
            _Mensaje_No_Existe = "El código de la tarifa no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "TARIFAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de tarifas";

            _TooltipBrowser = "Consultar tarifas";
            _TooltipMante = "Mantenimiento de tarifas";
        }
    }
}
