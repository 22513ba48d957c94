using brinoria.@global;
using System;
using System.ComponentModel;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Zone picker limited to the zones of one route. It follows a txtRuta through OnNext and
    /// rechecks the current code.
    /// </summary>
    public class txtZonaObra : ewtxtcodlabel
    {
        private IContainer components;

        /// <summary>
        /// Starts empty, so until a route arrives the browse condition is ruta = ''.
        /// </summary>
        private string _cRuta = "";

        #region propiedades
        /// <summary>
        /// obtenemos o seteamos la ruta actual
        /// </summary>
        public string _Ruta
        {
            get
            {
                return _cRuta;
            }
            set
            {
                // The setter only stores the value. The browse condition is rebuilt only in
                // _Cargar_Propiedades and OnNext.
                _cRuta = value;
            }
        }
        #endregion

        public txtZonaObra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The not-found message is formatted once here, with the empty code and the route held at
        /// that moment. It is not rebuilt when the route changes later.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Clave = "ZONA";
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_zona));
            _Expandir = false;                                  // El texto puede expandirse con más de una linea ?
            _Database = "COMUNES";                              // Database de la tabla Principal
            _Tabla = "ZONAS";                                   // Tabla Principal
            _Nombre = "DESCRIPCIO";                             // Nombre de la Tabla principal para visualizarlo
            //No podremos consultar una zona de otra ruta por que ademas hay zonas que estan en varias rutas
            _Mensaje_No_Existe = string.Format("La zona {0} no existe o no pertenece a la ruta {1}.", _Codigo, _cRuta);
            _Mostrar_Mante = false;                             //Muestra Mantenimiento
            _Concepto = "DESCRIPCIO";
            //ewBrowseForm
            _Browser_Titulos_Campos = "Zona, Descripción";      // Titulos de Columna separados por "," en el browse
            _Browser_Clave = "ZONA";                            // Clave a buscar
            _Browser_Campos = "ZONA, DESCRIPCIO";               // Campos a mostrar separados por "," en el browse
            _Browser_Database = "COMUNES";                      // Database de la tabla 
            _Browser_Campo_Predet = "ZONA";                     // A que Clave voy a pasar en campo
            _Browser_Tabla = "ZONAS";                           // Tabla 
            _Browser_Titulo = "Listado de zonas ";
            // Single quotes are doubled for the SQL literal, and null counts as empty. For
            // example, O'NE becomes ruta = 'O''NE'.
            _Browser_Condicion = string.Format("ruta = '{0}'", (_cRuta ?? "").Replace("'", "''"));
            _TooltipBrowser = "Consultar zonas";
        }

        public override void OnNext(TxtCodLabelInfo toObrseved)
        {
            // Only route controls are followed, and an unchanged route value is ignored.
            if (toObrseved != null && toObrseved._Sender is txtRuta && string.Compare(toObrseved._Valor, _cRuta) != 0)
            {
                _Ruta = toObrseved._Valor;
                _Browser_Condicion = string.Format("ruta = '{0}'", (_cRuta ?? "").Replace("'", "''"));
                bool lMostrarMensaje = _Mostrar_Mensaje;
                // Messages are silenced during the check and restored afterwards, so a code
                // missing from the new route is cleared without a warning.
                _Mostrar_Mensaje = false;
                string lcCodigo = _Codigo;
                // _Existe_Codigo may rewrite lcCodigo by ref, so the value put back below can
                // differ from the original code.
                if (!_Existe_Codigo(ref lcCodigo, false))
                {
                    _Codigo = "";
                }
                else
                {
                    // Clearing first means the final assignment always goes from empty to the
                    // code, even when the code is the same as before.
                    _Codigo = "";
                    _Codigo = lcCodigo;
                }
                _Mostrar_Mensaje = lMostrarMensaje;
            }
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
    }
}
