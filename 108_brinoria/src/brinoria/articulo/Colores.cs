using brinoria.@global;
using brinoria.ewbase;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Clases;
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.db;

namespace brinoria.articulo
{
    /// <summary>
    /// Ventana de mantenimiento de los colores de articulo.
    /// </summary>
    public class Colores : ewMante
    {
        #region Atributos Privados
        private readonly IColorDA _colorDA;
        #endregion

        #region Atributos Publicos
        /// <summary>
        /// Ruta que contiene la imagen
        /// </summary>
        public string _Ruta
        {
            get
            {
                // Returns an empty string when the field list has no IMAGEN entry, so callers
                // never get a key lookup failure before the fields are loaded.
                if (!this._lisCampos.ContainsKey("IMAGEN"))
                    return string.Empty;

                return Convert.ToString(this._lisCampos["IMAGEN"]._NewVal);
            }
            set
            {
                // Without an IMAGEN field the assignment is silently dropped; nothing is stored
                // and no null export runs.
                if (this._lisCampos.ContainsKey("IMAGEN"))
                {
                    this._lisCampos["IMAGEN"]._NewVal = value;
                    // Runs after the new value is written so that the null handling sees the
                    // updated path.
                    this._Exportar_Null();
                }
            }
        }

        #endregion

        /// <summary>
        /// Constructor de Colores
        /// </summary>
        public Colores()
            : this(null, new ColorDA())
        {

        }

        /// <summary>
        /// Constructor de Colores
        /// </summary>
        /// <param name="tcCodigo"></param>
        public Colores(string tcCodigo)
            : this(tcCodigo, new ColorDA())
        {

        }

        /// <summary>
        /// Constructor de Colores indicando el DataAccess
        /// </summary>
        /// <param name="colorDA"></param>
        public Colores(IColorDA colorDA)
            : this(null, colorDA)
        {

        }

        /// <summary>
        /// Constructor de Colores indicando el DataAccess y el Codigo
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <param name="colorDA"></param>
        public Colores(string tcCodigo, IColorDA colorDA)
            : base(false, colorDA)
        {
            // A null data access object passed in is replaced with a default ColorDA, so _Delete
            // can always run the usage check. The base class still receives the original argument.
            _colorDA = colorDA ?? new ColorDA();

            // Properties are configured before the code is assigned, so the key, table and
            // database are already set when _Codigo is stored.
            this._CargaPropiedades();

            // A null or empty code leaves the record unpositioned instead of assigning an empty
            // key.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                this._Codigo = tcCodigo;
            }
        }

        #region Constructor
        /// <summary>
        /// Configura las propiedades necesarias para el mantenimiento.
        /// </summary>
        private void _CargaPropiedades()
        {
            this._lTodos = true;
            this._Clave = "CODIGO";
            this._DataBase = "COMUNES";
            this._Tabla = "COLORES";
            _TituloMantenimiento = "Mantenimiento de colores";
            _TituloCabecera = "Colores";
            _TituloMenu = "Color";
            _Pantalla = "COLORES";
            this._FormManteBaseType = typeof(brinoria.articulo.Forms.frmColores);
        }
        #endregion

        #region Metodos Sobreescritos
        /// <summary>
        /// Realiza el borrado del elemento, verificando si es posible
        /// </summary>
        public override bool _Delete()
        {
            bool lResidual = true;

            // A colour that any item still uses is never deleted. The check happens before the
            // base delete, and the message explains the refusal to the user.
            if (this._colorDA.EstaAsignadoAArticulos(this._Codigo))
            {
                lResidual = false;
                this._Error_Message = "Este código de color está asignada a artículos. No se puede borrar el color.";
            }

            // The result of base._Delete is returned, so true here means the colour was
            // deleted.
            if (lResidual)
                lResidual = base._Delete();

            return lResidual;
        }
        #endregion
    }
}
