using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.services.Visual.UserControls {
	/// <summary>
	/// Control para seleccion y validacion Codigos de montajes
	/// </summary>
	public class txtMontajes : ewtxtcodlabel {

		/// <summary>
		/// Assembly codes live in the COMUNES database, table MODELO, not in SERVICES.
		/// </summary>
		protected override void _Cargar_Propiedades() {
			base._Cargar_Propiedades();

			_Tactil = false;
			_Codigo = "";

			_Clave = "CODIGO";
			_Len = 15;
			_Expandir = false;
			_Database = "COMUNES";
			_Tabla = "MODELO";
			_Nombre = "DEFINICION";
			// No maintenance screen is set, so only the browser is available here.
			_Mante = "";
			_Concepto = "DEFINICION";
			_Browser_Clave = "CODIGO";
			_Browser_Database = "COMUNES";
			_Browser_Campo_Predet = "DEFINICION";
			_Browser_Campos = "CODIGO, DEFINICION";
			_Browser_Condicion = "";
			_Browser_Tabla = "MODELO";
			_Browser_Titulos_Campos = "Código, Nombre";

			_Browser_Titulo = "Listado de mantenimiento de montajes";

			_TooltipBrowser = "Consultar montajes";
			_TooltipMante = "Mantenimiento de montajes";
		}

        /// <summary>
        /// The browser condition is cleared during the existence check and put back afterwards.
        /// </summary>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false) {
            // {24/12/2020} Guardamos el valor de la condición e impedimos que tenga algún valor, porque es incompatible
            string lcCondicon = _Browser_Condicion;
            // Emptied so the base lookup runs without the browser condition.
            _Browser_Condicion = "";

            bool lbRet = base._Existe_Codigo(ref tcCodigo, tlValidar);

            // {24/12/2020} Mantenemos el valor de la condición
            _Browser_Condicion = lcCondicon;
            return lbRet;
        }

    }
}
