/*
 * Sets up the control to pick ledger accounts from CUENTAS in GESTION, with an optional CIF column
 * in the browser. _EstablecerColumnas builds the browser column and title lists from _MostrarCif.
 * It runs when properties load and again whenever the _MostrarCif setter changes the flag, so the
 * browser always follows the current flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.txtbox.UserControls
{
    public class txtCuenta: ewtxtcodlabel
    {
        /// <summary>
        /// Guid para distinguir entre User Controls hijos
        /// </summary>
        [Browsable(false)]
        public override string _Guid { get { return "c1c4c6eb-e2a2-4b62-bbdb-573c92974103"; } }

        /// <summary>
        /// Backing field for _MostrarCif, false by default, so the CIF column is left out until the
        /// property is set.
        /// </summary>
        private bool _bMostrarCif;
        public txtCuenta()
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
            _Len = Convert.ToInt32( EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _Expandir = true;
            _Database = "GESTION";
            _Tabla = "CUENTAS";
            _Nombre = "NOMBRE";
            _Mante = "CUENTAS";
            _Mensaje_No_Existe = "El código de cuenta no existe";

            _btBrowser._GuardarBrowserExtPos_Alternativo = true;

            // Builds the column lists here because the browser block below no longer assigns
            // _Browser_Campos or _Browser_Titulos_Campos.
            _EstablecerColumnas();

            //Propiedades del Browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "CUENTAS";
            _Browser_Titulo = "Listado de cuentas";

            _TooltipBrowser = "Consultar cuentas";
            _TooltipMante = "Mantenimiento de cuentas";
        }

        public bool _MostrarCif
        {
            get { return _bMostrarCif; }
            // Rebuilds the columns at once, so a change takes effect without reloading the
            // properties.
            set
            {
                _bMostrarCif = value;
                _EstablecerColumnas();
            }
        }

        private void _EstablecerColumnas()
        {
            // Example: when the flag is false the list is "CODIGO, NOMBRE ", and when it is true
            // it is "CODIGO, NOMBRE , CIF". The matching title for the CIF column is shown as
            // "NIF".
            _Browser_Campos = string.Format("CODIGO, NOMBRE {0}" , _MostrarCif ? ", CIF" : "");
            _Browser_Titulos_Campos = string.Format("Código, Nombre {0}", _MostrarCif ? ", NIF" : "");

        }

    }
}
