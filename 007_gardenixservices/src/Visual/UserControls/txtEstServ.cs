/*
 * Sets up a code-and-name input for service states from the estserv table of the SERVICES
 * database. Its existence checks run with the browser condition temporarily cleared.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using brinoria.interficies;
using brinoria.ewbase.UserControls;
using brinoria.txtbox.UserControls;

namespace gardenix.services.Visual.UserControls {
    public class txtEstServ : ewtxtcodlabel {

        protected override void _Cargar_Propiedades() {
            // Called before the assignments below, so each value here overrides the base default.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';

            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            _Database = "SERVICES";
            _Tabla = "estserv";
            _Nombre = "nombre";
            _Mante = "estserv";
			_Mensaje_No_Existe = "El código del estado no existe";
			_Browser_Clave = "codigo";
            _Browser_Database = "SERVICES";
            _Browser_Campo_Predet = "nombre";
            // Paired by position with _Browser_Titulos_Campos: codigo shows as Código and nombre
            // as Nombre.
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "estserv";
            _Browser_Titulos_Campos = "Código,Nombre";

            _Browser_Titulo = "Listado de mantenimiento de estado del servicio";

			_TooltipBrowser = "Consultar estados del servicio";
			_TooltipMante = "Mantenimiento de estados del servicio";
		}

        /// <summary>
        /// Saves _Browser_Condicion, blanks it while the base checks the code, and restores it
        /// afterwards. A condition set by a caller still applies to the browser but not to this
        /// lookup.
        /// </summary>
        public override bool _Existe_Codigo(ref string tcCodigo, bool tlValidar = false) {
            // {02/03/2021} Guardamos el valor de la condición e impedimos que tenga algún valor, porque es incompatible
            string lcCondicon = _Browser_Condicion;
            _Browser_Condicion = "";

            bool lbRet = base._Existe_Codigo(ref tcCodigo, tlValidar);

            // {02/03/2021} Mantenemos el valor de la condición
            _Browser_Condicion = lcCondicon;
            // Passes the base result through unchanged; any change the base makes to tcCodigo
            // through ref also reaches the caller.
            return lbRet;
        }
    }
}
