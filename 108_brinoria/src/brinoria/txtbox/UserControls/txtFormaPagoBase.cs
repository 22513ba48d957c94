// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Payment method lookup on GESTION.FPAG; the sales and purchase boxes derive from it.
    /// </summary>
    public class txtFormaPagoBase : ewtxtcodlabel, IObjetoDocumento
    {
        private object _oDocumento;
        /// <summary>
        /// The document whose header _FormaPago the code is bound to, as txtAlmacen does.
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
                this.DataBindings.Add("_Codigo", ((dynamic)_oDocumento)._Cabecera, "_FormaPago");
            }
        }

        public txtFormaPagoBase()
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
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_fpag));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "FPAG";
            _Nombre = "NOMBRE";
            _Mante = "FPAGO";
            _Mensaje_No_Existe = "El código de la forma de pago no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "FPAG";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de formas de pago";

            _TooltipBrowser = "Consultar formas de pago";
            _TooltipMante = "Mantenimiento de formas de pago";
        }
    }
}
