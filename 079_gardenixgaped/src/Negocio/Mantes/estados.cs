/*
 * Maps the estados table of the GAPED database to a maintenance object built on ewMante. It
 * exposes the EMPRESA, LIBRERIA and CLASE fields through the base field dictionary and binds the
 * record to the frmestados form. Both constructors run Inicializar first, so the table metadata is
 * set before any load.
 */
using brinoria.ewbase;
using System;

namespace gardenix.gaped.Negocio.Mantes
{
    /// <summary>Representa la tabla estados en la base de datos.</summary>
    public class estados : ewMante
    {
        /// <summary>Valor en caché del campo EMPRESA.</summary>
        public string _Empresa { get { return _lisCampos.ContainsKey("EMPRESA") ? Convert.ToString(_lisCampos["EMPRESA"]._NewVal) : string.Empty; } set { if (_lisCampos.ContainsKey("EMPRESA")) _lisCampos["EMPRESA"]._NewVal = value; } }
        /// <summary>Valor en caché del campo LIBRERIA.</summary>
        public string _Libreria { get { return _lisCampos.ContainsKey("LIBRERIA") ? Convert.ToString(_lisCampos["LIBRERIA"]._NewVal) : string.Empty; } set { if (_lisCampos.ContainsKey("LIBRERIA")) _lisCampos["LIBRERIA"]._NewVal = value; } }
        /// <summary>Valor en caché del campo CLASE.</summary>
        public string _Clase { get { return _lisCampos.ContainsKey("CLASE") ? Convert.ToString(_lisCampos["CLASE"]._NewVal) : string.Empty; } set { if (_lisCampos.ContainsKey("CLASE")) _lisCampos["CLASE"]._NewVal = value; } }
        public bool _EnUso;

        public estados() : base() { Inicializar(); }
        /// <summary>
        /// Inicializar must run before the code is assigned, because it resets _Codigo to empty and
        /// sets the table and database that _Load reads from.
        /// </summary>
        public estados(string tcCodigo) : base() { Inicializar(); _Codigo = tcCodigo; this._Load(); }

        private void Inicializar()
        {
            _Clave = "Codigo";
            _DataBase = @"GAPED";
            _Tabla = @"estados";
            _TituloMantenimiento = "Mantenimiento de estados";
            _Pantalla = @"estados";
            _FormManteBaseType = typeof(gardenix.gaped.Visual.Forms.frmestados);
            _Codigo = string.Empty;
        }
    }
}
