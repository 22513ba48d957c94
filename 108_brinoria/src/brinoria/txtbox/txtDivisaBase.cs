/*
 * Abstract base for currency pickers that look up codes in the MONEDA table of the GESTION
 * database and show them as a combo with an empty entry labelled Todas. _Cargar_Propiedades sets
 * the lookup and browser settings. InicializarControl applies an optional visibility flag, turns
 * on the empty entry and defaults the code to the global wc_moneda. Changing _Valor_Vacio or the
 * browser condition reloads the list through recargarDatos, and RecargarDatosForzado reloads while
 * keeping the current code.
 */
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.db;
using brinoria.ewbase;
using brinoria.reports;
using brinoria.@global;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtDivisaBase
    /// Descripción: Control para la entrada de divisa
    /// </summary>
    public abstract class txtDivisaBase : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        /// <summary>
        /// Name of a global variable that decides visibility; when it is empty, the control is
        /// always treated as active.
        /// </summary>
        internal string _cOpcflagVisibilidad = "";
        /// <summary>
        /// True only while RecargarDatosForzado runs, so that InicializarControl does not overwrite
        /// the code being preserved.
        /// </summary>
        private bool comprobandoRegistros = false;

        public bool OpcflagActivo { get; private set; }

        public override bool _Valor_Vacio
        {
            get
            {
                return base._Valor_Vacio;
            }
            set
            {
                // The list reloads only when the value actually changes, so assigning the same
                // value again does not refresh it.
                bool lEsDiferente = (base._Valor_Vacio != value);
                base._Valor_Vacio = value;
                if (lEsDiferente)
                    recargarDatos();
            }
        }

        protected txtDivisaBase()
            : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Clave = "CODIGO";
            // Currency codes are limited to three characters.
            _Len = 3;
            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "MONEDA";
            _Nombre = "NOMBRE";
            _Mante = "MONMANTE";
            _Mensaje_No_Existe = "El código de la divisa no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "MONEDA";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de divisas ";

            _TooltipBrowser = "Consultar divisas ";
            _TooltipMante = "Mantenimiento de divisas";

            // The empty entry is shown as Todas at position 0.
            LiteralValorVacio = "Todas";
            IndiceValorVacio = 0;
        }
        
        //OnVisibleChanged
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                // Each time the control becomes visible, _Mostrar_Mante is flipped and then
                // restored, so its setter runs again and ends on the original value.
                bool lMostrarMante = _Mostrar_Mante;
                _Mostrar_Mante = !lMostrarMante;
                _Mostrar_Mante = lMostrarMante;
            }
        }

        internal void InicializarControl()
        {
            controlarVisibilidad();
            _Tipo_Visual = _Tipos_Visuales.Combo;
            // Setting this to true reloads the list if it was previously false.
            _Valor_Vacio = true;
            _Mostrar_Mante = true;
            if (!comprobandoRegistros)
                _Codigo = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        }

        internal override void OnBrowserCondicionChanged()
        {
            recargarDatos();
        }

        private void recargarDatos()
        {
            _PrimeraVez = true;
            _Refresh();
        }

        private bool controlarVisibilidad()
        {
            if (!String.IsNullOrWhiteSpace(_cOpcflagVisibilidad))
            {
                // Profile editing (_EdicionPerfiles) keeps the control active whatever the flag
                // variable holds.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable(_cOpcflagVisibilidad, false)) || EW_GLOBAL._EdicionPerfiles)
                    OpcflagActivo = true;
                else
                    OpcflagActivo = false;

                this.Visible = OpcflagActivo;
            }
            else
                OpcflagActivo = true;

            // When there is no flag name, Visible is left untouched and simply returned.
            return this.Visible;
        }

        public void RecargarDatosForzado()
        {
            comprobandoRegistros = true;
            // The code is saved before the reload and written back after it, with
            // comprobandoRegistros raised in between.
            string cCodigoMoneda = _Codigo;
            recargarDatos();
            _Codigo = cCodigoMoneda;
            comprobandoRegistros = false;
        }
    }
}
