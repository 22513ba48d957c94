using System;
using brinoria.enumerations;
using brinoria.contabilidad;
using brinoria.articulo;
using brinoria.objetos;
using brinoria.interficies;

namespace CallaBex.S50.Modelos.Clases
{
    /// <summary>
    /// Clase que generaliza el concepto de TipoOperacionModelo
    /// </summary>
    public class TipoOperacionModelo : ITipoOperacionModelo
    {
        #region atributos

        private Boolean _lUnico;
        private eConfiguracioInformacionModelo _eInformacion;
        private String _cClave = String.Empty, _cModelo = String.Empty, _cDefinicion = String.Empty, _cObservaciones = String.Empty;
        private Boolean _bActivo = true;
        /// <summary>
        /// Left null until a subclass's _Validar runs, so _ErrorMessage can return null for a type
        /// that was never validated or that uses the base _Validar.
        /// </summary>
        protected String _cErrorMessage;

		#endregion

        #region propiedades

        /// <summary>
        /// Propiedad que indica si el tipo de operación está activo
        /// </summary>
        public Boolean _Activo { get { return _bActivo; } set { _bActivo = value; } }

        /// <summary>
        /// Propiedad que informa las observaciones del tipo
        /// </summary>
        public String _Observaciones { get { return _cObservaciones; } set { _cObservaciones = value; } }

        /// <summary>
        /// Propiedad que retorna la definición del tipo
        /// </summary>
        public String _Definicion { get { return _cDefinicion; } set { _cDefinicion = value; } }

        /// <summary>
        /// Propiedad que retorna el modelo del tipo
        /// </summary>
        public String _Modelo { get { return _cModelo; } set { _cModelo = value; } }

        /// <summary>
        /// Propiedad que retona el literal de la clave
        /// </summary>
        public String _Clave { get { return _cClave; } set { _cClave = value; } }

		/// <summary>
		/// Indica si el tipo de operación debe registrarse una única vez.
		/// </summary>
		public Boolean _Unico
		{
			get { return this._lUnico; }
			set { this._lUnico = value; }
		}

        /// <summary>
        /// Indica si el tipo de operación contempla información adicional
        /// </summary>
        public eConfiguracioInformacionModelo _Informacion
        {
            get { return this._eInformacion; }
            set { this._eInformacion = value; }
        }

        public String _ErrorMessage
        {
            get { return this._cErrorMessage; }
        }

        #endregion

		#region métodos
		/// <summary>
		/// Método que se utiliza para realizar las validaciones sobre un tipo de IVA concreto en base al tipo de impuesto
		/// </summary>
		/// <param name="tcTipoImpuesto">Tipo de impuesto</param>
		/// <param name="tcTipoIva">Tipo de IVA</param>
		public virtual bool _Validar(TipoImpuestoModelos toTipoImpuesto, TipoIVA toIva)
        {
            return true;
        }
        #endregion

        #region constructor
        /// <summary>
        /// Constructor de la clase predeterminado
        /// </summary>
        public TipoOperacionModelo()
        { }

		/// <summary>
		/// Constructor de la clase predeterminado
		/// <param name="tcModelo">Modelo en el que es válido el tipo de operación</param>
		/// <param name="tcClave">Clave para el tipo de operación</param>
		/// <param name="tcDefinicion">Literal para el tipo de operación</param>
		/// <param name="tlUnico">Indica si el tipo de operación debe registrarse un máximo de 1 vez.</param>
		/// <param name="teInformacion">Enumerando que indica si el tipo de operación contiene información adicional</param>
		/// </summary>
		public TipoOperacionModelo(String tcModelo, String tcClave, String tcDefinicion, Boolean tlUnico = false, eConfiguracioInformacionModelo teInformacion = eConfiguracioInformacionModelo.SinInformacion)
        {
            // The observations are left empty here; the overload below sets them after this
            // constructor has run.
            this._cClave = tcClave;
            this._cDefinicion = tcDefinicion;
			this._lUnico = tlUnico;
            this._eInformacion = teInformacion;
            this._cModelo = tcModelo;
        }

        /// <summary>
        /// Constructor de la clase predeterminado (Añade observaciones)
		/// <param name="tcModelo">Modelo en el que es válido el tipo de operación</param>
		/// <param name="tcClave">Clave para el tipo de operación</param>
		/// <param name="tcDefinicion">Literal para el tipo de operación</param>
		/// <param name="tcObservaciones">Observaciones complementarias</param>
		/// <param name="tlUnico">Indica si el tipo de operación debe registrarse un máximo de 1 vez.</param>
		/// <param name="teInformacion">Enumerando que indica si el tipo de operación contiene información adicional</param>
		/// </summary>
		public TipoOperacionModelo(String tcModelo, String tcClave, String tcDefinicion, String tcObservaciones, Boolean tlUnico = false, eConfiguracioInformacionModelo teInformacion = eConfiguracioInformacionModelo.SinInformacion) : this(tcModelo, tcClave, tcDefinicion, tlUnico, teInformacion) 
        {
            this._cObservaciones = tcObservaciones; 
        }

        #endregion
    }
}
