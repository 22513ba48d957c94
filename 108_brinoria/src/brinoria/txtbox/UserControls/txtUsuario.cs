using brinoria.db;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// User picker over comunes.usuarios. When _SoloSupervisor is set, the results are narrowed to
    /// the SUPERVISOR user.
    /// </summary>
    public class txtUsuario : ewtxtcodlabel
    {
        private IContainer components;

        #region PROPIEDADES
        public override bool _Valor_Vacio
        {
            get => base._Valor_Vacio;
            set
            {
                // Reload only on a real change. Setting the same value again does not refresh the
                // data.
                bool changed = base._Valor_Vacio != value;
                base._Valor_Vacio = value;
                if (changed)
                    recargarDatos();
            }
        }
        private bool _lSoloSupervisor;
        /// <summary>
        /// The setter only stores the flag. It takes effect the next time _Resultados_Datatable
        /// runs and does not refresh the list by itself.
        /// </summary>
        public bool _SoloSupervisor
        {
            get => _lSoloSupervisor;
            set
            {
                _lSoloSupervisor = value;
            }
        }

        private bool _bNewBrand;
        public bool _NewBrand
        {
            get => _bNewBrand;
            set
            {
                // Styles are touched only when the value changes. Turning it off resets every
                // style property of the combo, not just the four set here.
                if (value != _bNewBrand)
                {
                    _bNewBrand = value;
                    if (_bNewBrand)
                    {
                        ewcombobox._PropiedadesDeEstilos._ColorBorde = ColorTranslator.FromHtml("#668494");
                        ewcombobox._PropiedadesDeEstilos._ColorDisabled = Color.White;
                        ewcombobox._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
                        ewcombobox._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
                    }
                    else
                    {
                        ewcombobox._PropiedadesDeEstilos._ResetAllProperties();
                    }
                }
            }
        }
        #endregion

        #region METODES
        //constructor
        public txtUsuario() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";
            _Clave = "codigo";
            _Len = 15;
            _Expandir = false;                                  // El texto puede expandirse con más de una linea ?
            _Database = "comunes";                              // Database de la tabla Principal
            _Tabla = "usuarios";                                // Tabla Principal
            _Nombre = "nombre";                                 // Nombre de la Tabla principal para visualizarlo
            _Mante = "USUARIOS";                                // Para poder consultar los datos del usuario
            _Mensaje_No_Existe = "El usuario no existe";
            _TooltipBrowser = "Consultar usuarios";             //Mensaje que aparece cuando apuntas al control con el ratón
            _TooltipMante = "Mantenimiento de usuarios";

            //ewBrowseForm
            _Browser_Clave = "codigo";
            _Browser_Database = "comunes";                      // Database de la tabla 
            _Browser_Campo_Predet = "nombre";                   // A que Clave voy a pasar en campo
            _Browser_Campos = "codigo, nombre, Nombremail";           // Campos a mostrar separados por "," en el browse
            // The browse lists only users whose visible field is true, using the literal that
            // DB.SQLTrue gives for the database.
            _Browser_Condicion = "visible   = " + DB.SQLTrue() + ""; 	// Condición ha aplicar en el select
            _Browser_Tabla = "usuarios";                        // Tabla 
            _Browser_Titulos_Campos = "Código, Nombre, Nombremail ";  // Titulos de Columna separados por "," en el browse
            _Browser_Titulo = "Listado de usuarios ";

            LiteralValorVacio = "Todos";
            IndiceValorVacio = 0;
        }
        /// <summary>
        /// With _SoloSupervisor on, the table is replaced by a copy holding only the rows whose
        /// codigo is SUPERVISOR.
        /// </summary>
        public override void _Resultados_Datatable(ref DataTable loResultados)
        {
            if (_lSoloSupervisor)
            {
                // CopyToDataTable throws when it has no rows to copy, so an empty selection gives
                // an empty table with the same columns.
                DataRow[] loFilas = loResultados.Select("codigo = 'SUPERVISOR'");
                loResultados = loFilas.Length > 0 ? loFilas.CopyToDataTable() : loResultados.Clone();
            }
        }

        private void recargarDatos()
        {
            // Marks the control as on its first load before _Refresh, so the data is loaded again
            // rather than kept.
            _PrimeraVez = true;
            _Refresh();
        }

        #region Dispose Cleanup
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        #endregion
        #endregion
    }
}
