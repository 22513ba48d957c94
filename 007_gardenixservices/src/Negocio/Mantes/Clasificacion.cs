/*
 * Defines the classification record, stored in table clasificacion of the SERVICES database and
 * keyed by Codigo. Every constructor funnels into the two-argument one. That constructor sets the
 * table metadata, applies the optional code and then loads the record, so an instance built with a
 * code arrives already loaded.
 */
using System;
using System.ComponentModel.DataAnnotations;

using brinoria.ewbase;
using brinoria.ewbase.Attributes;
using gardenix.services.DataAccess.Interfaz;
using gardenix.services.DataAccess.Clases;

namespace gardenix.services.Negocio.Mantes
{
    public class Clasificacion : brinoria.ewbase.ewMante
    {
        private readonly IClasificacionDA _clasificacionDA;
        // variable para controlar si existen registros de la clasificación
        public bool _EnUso = false;

        /// <summary>
        /// Código de la clasificacion
        /// </summary>
        public override string _Codigo
        {
            get { return base._Codigo; }
            // Codes are left-padded with zeros to two characters: "5" becomes "05", while "123"
            // stays as it is. Null and empty values pass through unchanged.
            set { base._Codigo = !String.IsNullOrEmpty(value) ? value.ToString().PadLeft(2, '0') : value; }
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public Clasificacion() : this(null, new ClasificacionDA())
        {
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public Clasificacion(string tcCodigo) : this(tcCodigo, new ClasificacionDA())
        {
        }

        public Clasificacion(IClasificacionDA clasificacionDA) : this(null, clasificacionDA)
        {
        }

        public Clasificacion(string tcCodigo, IClasificacionDA clasificacionDA) : base(false, clasificacionDA)
        {
            // The base receives the injected data access exactly as given, even null; only this
            // field falls back to a new ClasificacionDA.
            _clasificacionDA = clasificacionDA ?? new ClasificacionDA();
            Inicializar();
            // Inicializar has just cleared _Codigo, so without a code the record loads with an
            // empty code.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }

            _Load();
        }

        private void Inicializar()
        {

            base._Clave = "Codigo";
            this._DataBase = "SERVICES";
            this._Tabla = "clasificacion";
            base._TituloMantenimiento = "Mantenimiento de Clasificación";
      
            base._Pantalla = "clasificacion";
         
            this._FormManteBaseType = typeof(gardenix.services.Visual.Forms.frmClasificacion);

          

            this._Codigo = string.Empty;
        }
    }
}
