using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml;
using brinoria.@global;
using brinoria.functions;
using System.Drawing;


namespace brinoria.objetos
{
    /// <summary>
    /// Clase empleada para los estilos de grupo, filas (normal, seleccionada y puntero) y cabecera
    /// </summary>
    public class ewEstiloLineaVenta
    {
        #region Propiedades públicas

        private string _cNombre;
        /// <summary>
        /// Obtiene o establece el nombre del estilo
        /// </summary>
        public string _Nombre
        {
            get
            {
                return _cNombre;
            }
            set
            {
                _cNombre = value;
            }
        }

        private string _cDescripcion;
        /// <summary>
        /// Obtiene o establece la descripción del estilo
        /// </summary>
        public string _Descripcion
        {
            get
            {
                return _cDescripcion;
            }
            set
            {
                _cDescripcion = value;
            }
        }

        private Color _oColorFondo = SystemColors.Window;
        /// <summary>
        /// Obtiene o establece el color de fondo del estilo
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "Window")]
        [Description("Obtiene o establece el color de fondo de la línea.")]
        [Localizable(false)]
        [DisplayName("Color del fondo")]
        public Color _ColorFondo
        {
            get
            {
                return _oColorFondo;
            }
            set
            {
                _oColorFondo = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el color de primer plano del estilo
        /// </summary>
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(Color), "ControlText")]
        [Description("Obtiene o establece el color de la fuente de la línea.")]
        [Localizable(false)]
        [DisplayName("Color de la fuente")]
        public Color _ColorFuente
        {
            get
            {
                return _oColorFuente;
            }
            set
            {
                _oColorFuente = value;
            }
        }

        #endregion



        /// <summary>
        /// Propiedades internas
        /// </summary>
        private Color _oColorFuente = SystemColors.ControlText;
        /// <summary>
        /// These hold the colours passed to the constructor, so a reset goes back to them and not
        /// to the appearance-file colours loaded afterwards.
        /// </summary>
        private Color _oColorPredetFuente = SystemColors.ControlText;
        private Color _oColorPredetFondo = SystemColors.Window;

        public ewEstiloLineaVenta(string tcNombre, Color toColorFondo,  Color toColorFuente, string tcDescripcion = "")
        {
            _Nombre = tcNombre;
            _ColorFondo = toColorFondo;
            _ColorFuente = toColorFuente;
            _Descripcion = tcDescripcion;

            // Defaults are saved before the appearance settings are loaded, so the constructor
            // arguments, not the user's settings, become the reset target.
            _GuardarColoresPredeterminados();
            _CargarEstiloLinea();
        }

        /// <summary>
        /// Calling this later makes the current colours the new reset target, including any colours
        /// loaded from the appearance settings.
        /// </summary>
        public void _GuardarColoresPredeterminados()
        {
            _oColorPredetFuente = _ColorFuente;
            _oColorPredetFondo = _ColorFondo;
        }

        /// <summary>
        /// Restablece el color fondo y de fuente al color predeterminado
        /// </summary>
        /// /// <param name="tcNombreColor">Nombre del color a restaurar "_ColorFondo" o "_ColorFuente"</param>
        /// <returns>Color predeterminado</returns>
        public Color _RestablecerColoresPredeterminados(string tcNombreColor = "")
        {
            //Restablecer todos los colores a los predeterminados
            if (String.IsNullOrWhiteSpace(tcNombreColor))
            {
                _ColorFondo = _oColorPredetFondo;
                _ColorFuente = _oColorPredetFuente;
            }


            // With an empty name both colours were already reset above; no case matches, so the
            // method returns the default Color. An unknown name changes nothing and also returns
            // the default Color.
            switch (tcNombreColor)
            {
                case "_ColorFondo":
                    _ColorFondo = _oColorPredetFondo;
                    return _oColorPredetFondo;
                case "_ColorFuente":
                    _ColorFuente = _oColorPredetFuente;
                    return _oColorPredetFuente;
            }

            // Callers get Color.Empty here, which holds no colour, so this result must not be
            // applied as a colour.
            return default(Color);
        }


        public void _CargarEstiloLinea()
        {
            //Vamos a ver si existe el archivo de estilos
            XmlNode lxvTemp;
            Color lxcTemp;
            // The node holds every line style, each child element named "<style name>_<property>",
            // for example "Seleccionada_ColorFondo".
            lxvTemp = FUNCIONESESTILOS._Get_Aparence_Config(typeof(ewEstiloLineaVenta), "brinoria.objetos.ewEstiloLineaVenta");

            

            // Settings are only applied when running as the executable, and only if the appearance
            // node exists.
            if (EW_GLOBAL._EsEjecutable && lxvTemp != null)
            {
                int lnAux;

                foreach (XmlElement Estilo in lxvTemp)
                {
                    // An element name with no underscore gives -1 here, and Substring(0, -1) then
                    // throws.
                    lnAux = Estilo.Name.IndexOf('_');
                    // Only the part before the first underscore is compared, so a style name that
                    // itself contains an underscore never matches.
                    if (Estilo.Name.Substring(0, lnAux) == this._Nombre)
                    {
                        // The suffix keeps its leading underscore, which is why the cases read
                        // "_ColorFuente" and "_ColorFondo".
                        switch (Estilo.Name.Substring(lnAux))
                        {
                            case "_ColorFuente":
                                lxcTemp = (Color)FUNCTIONS.Name_To_Color(Estilo.InnerText);
                                this._ColorFuente = lxcTemp;
                                break;
                            case "_ColorFondo":
                                lxcTemp = (Color)FUNCTIONS.Name_To_Color(Estilo.InnerText);
                                this._ColorFondo = lxcTemp;
                                break;
                        }
                    }
                }
            }
        }
    }
}
