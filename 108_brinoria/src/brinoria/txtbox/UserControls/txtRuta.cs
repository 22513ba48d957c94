using brinoria.@global;
using brinoria.interficies;
using brinoria.txtbox;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtRuta : ewtxtcodlabel, IObjetoDocumento
    {
        #region PROPIEDADES
        /// <summary>
        /// Documento
        /// Propiedad para indicar el documento al que pertence el control impepediendo su actualización si el 
        /// Documento es null
        /// </summary>
        private object _oDocumento;
        /// <summary>
        /// Null only stores the value and keeps any existing binding; a document rebinds _Codigo to
        /// its header's _Ruta.
        /// </summary>
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                if (_oDocumento == null)
                {
                    return;
                }
                // Old bindings are cleared first, since adding a second binding to _Codigo would
                // throw.
                this.DataBindings.Clear();
                // Binding is late-bound through dynamic, so a document without _Cabecera or _Ruta
                // fails only at run time.
                this.DataBindings.Add("_Codigo", ((dynamic)_oDocumento)._Cabecera, "_Ruta");
                // Refresh right away so the label shows the route name of the new document.
                _Refresh();
            }
        }
        #endregion PROPIEDADES

        /// <summary>
        /// Initializes a new instance of the <see cref="txtRuta"/> class.
        /// </summary>
        public txtRuta()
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
            // Route code length follows the configured wn_ruta length, padded with '0'.
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_ruta));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "RUTAS";
            _Nombre = "NOMBRE";
            _Mante = "RUTAS";

            _Mensaje_No_Existe = "El código de la ruta no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";

            _Browser_Campos = "CODIGO,NOMBRE";

            _Browser_Condicion = "";
            _Browser_Tabla = "RUTAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de rutas";

            _TooltipBrowser = "Consultar rutas";
            _TooltipMante = "Mantenimiento de rutas";
        }
    }
}
