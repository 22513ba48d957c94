/*
 * Sets up a lookup box over the FAMILIAS table of the GESTION database, including image, colour,
 * font and visibility columns. It hides the base _Tactil with a version that also picks the
 * browser's default sort field. When touch mode is switched on, it counts families with a nonzero
 * orden and sorts by ORDEN if there are any, otherwise by NOMBRE. Because the property is hidden
 * with new, a caller holding a base-class reference gets the base _Tactil and skips this choice.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.txtbox;
using System;
using System.Data;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtFamilia : ewtxtcodlabel
    {
        #region PROPIEDADES
        /// <summary>
        /// Tactil. Indica se el control es tactil
        /// </summary>
        public new bool _Tactil
        {
            get { return base._Tactil; }
            set
            {
                base._Tactil = value;
                // Each time touch mode is turned on, the database is queried again.
                if (value)
                {
                    DataTable oDatosOrden = new DataTable();
                    string sqlOrden = "SELECT COUNT(*) AS total FROM " + DB.SQLDatabase("GESTION", "FAMILIAS") + " WHERE orden <> 0";
                    DB.SQLExec(sqlOrden, ref oDatosOrden);
                    // A null table, no rows or a zero count falls back to NOMBRE. For example,
                    // families with orden 5, 0 and 2 give a total of 2, so ORDEN is used.
                    if (oDatosOrden != null && oDatosOrden.Rows.Count > 0 && Convert.ToInt32(oDatosOrden.Rows[0]["total"]) > 0)
                    {
                        _Browser_Campo_Predet = "ORDEN";
                    }
                    else
                    {
                        _Browser_Campo_Predet = "NOMBRE";
                    }
                    // Releases the table once the count has been read, on both branches.
                    brinoria.functions.FUNCTIONS._DisposeDatatable(oDatosOrden);
                }
                else
                {
                    _Browser_Campo_Predet = "NOMBRE";
                }
            }
        }
        #endregion PROPIEDADES

        /// <summary>
        /// Initializes a new instance of the <see cref="txtFamilia"/> class.
        /// </summary>
        public txtFamilia()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            // This runs this class's own setter, which sets NOMBRE without querying.
            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            // The code width comes from the global field-length dictionary, so padding with '0'
            // follows the configured length.
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(@global.Diccionarios.KeyDiccionarioLenCampos.wn_familia));
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "FAMILIAS";
            _Nombre = "NOMBRE";
            _Mante = "FAMILIAS";
            _Imagen = "FOTO";
            _CampoBackColor = "BACKCOLOR";
            _CampoForeColor = "FORECOLOR";
            _CampoFont = "FONTTPV";
            _CampoVisible = "VERTPV";

            _Mensaje_No_Existe = "El código de la familia no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";

            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "FAMILIAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de familias";

            _TooltipBrowser = "Consultar familias";
            _TooltipMante = "Mantenimiento de familias";
        }
    }
}
