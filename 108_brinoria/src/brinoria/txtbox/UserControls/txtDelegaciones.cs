using brinoria.@global;
using brinoria.db;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtDelegaciones : ewtxtcodlabel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="txtDelegaciones"/> class.
        /// </summary>
        public txtDelegaciones()
        {
            // Hooked in the constructor so every maintenance click passes the current company with
            // the code.
            _Mante_Click_Before += txtDelegaciones__Mante_Click_Before;
        }

        /// <summary>
        /// The maintenance screen receives "company|code", e.g. "01|0000000005", so it opens the
        /// branch of the active company.
        /// </summary>
        private void txtDelegaciones__Mante_Click_Before(ref bool tlOk)
        {
            // wc_empresa is read at click time, so a company change after loading is reflected
            // here.
            string sqlEntorno = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            _btMante._Codigo = sqlEntorno + "|" + _Codigo;
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;

            _Codigo = "";
            _Relleno = '0';
            _Len = 10;
            _Clave = "CODIGO";
            _Expandir = false;
            _Database = "TPV";
            _Tabla = "DELEGACION";
            _Nombre = "NOMBRE";
            _Mante = "DELEGACIONES";
            _Mostrar_Mante = true;
            _Imagen = "";
            _Mensaje_No_Existe = "El código de la delegación no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "TPV";

            _Browser_Campo_Predet = "NOMBRE";

            _Browser_Campos = "CODIGO,NOMBRE";

            // Only branches of the company active when the properties are loaded are listed; this
            // condition is not refreshed later.
            _Browser_Condicion = "empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));

            _Browser_Tabla = "DELEGACION";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de delegaciones";

            _TooltipBrowser = "Consultar delegaciones";
            _TooltipMante = "Mantenimiento de delegaciones";
        }
    }
}
