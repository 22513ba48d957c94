using brinoria.@global;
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
    public class txtSubFamilia : ewtxtcodlabel
    {
        #region PROPIEDADES
        /// <summary>
        /// _Familia
        /// Propiedad que define la familia desde la que se depende para recoger las subfamilias asociadas
        /// </summary>
        public string _Familia
        {
            get { return _cFamilia; }
            set { _cFamilia = value; }
        }
        string _cFamilia = "";
        #endregion PROPIEDADES

        /// <summary>
        /// Initializes a new instance of the <see cref="txtSubFamilia"/> class.
        /// </summary>
        public txtSubFamilia()
        {
        }

        /// <summary>
        /// Code length comes from the configured wn_subfamilia length; codes are padded with '0'.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "SUBFAM";
            _Nombre = "NOMBRE";
            // The maintenance key SUBFAMI differs from the table name SUBFAM.
            _Mante = "SUBFAMI";
            _Imagen = "FOTO";
            _CampoBackColor = "BACKCOLOR";
            _CampoForeColor = "FORECOLOR";
            _CampoFont = "FONTTPV";
            _CampoVisible = "VERTPV";

            _Mensaje_No_Existe = "El código de la subfamilia no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "SUBFAM";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de subfamilias";
            // When wl_torbetro is on the browser adds DISTINCT so repeated rows are shown once; read
            // once when properties load.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                _Browser_Distinct = " DISTINCT ";
            }
            else
            {
                _Browser_Distinct = "";
            }

            _TooltipBrowser = "Consultar subfamilias";
            _TooltipMante = "Mantenimiento de subfamilias";
        }
    }
}
