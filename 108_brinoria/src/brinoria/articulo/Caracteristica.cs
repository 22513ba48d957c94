/*
 * Maintains characteristic definitions in the CARAC table of the GESTION database through the
 * ewMante base, keyed by CODIGO. Codes are padded to at least two characters when assigned.
 * Deletion is refused while articles still use the definition. The data-access object is released
 * on dispose.
 */
using brinoria.ewbase;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Clases;

namespace brinoria.articulo
{
    public class Caracteristica : ewMante
    {
        private ICaracteristicaDA _caracteristicaDA;

        public Caracteristica() : this(null, new CaracteristicaDA()) { }

        public Caracteristica(string tcCodigo) : this(tcCodigo, new CaracteristicaDA()) { }

        public Caracteristica(ICaracteristicaDA caracteristicaDA) : this(null, caracteristicaDA) { }

        public Caracteristica(string tcCodigo, ICaracteristicaDA CaracteristicaDA)
			: base(false, CaracteristicaDA)
        {
            this._caracteristicaDA = CaracteristicaDA ?? new CaracteristicaDA();
            // Properties are set before the code, so the base knows the table and key when the
            // code is assigned.
            this._CargaPropiedades();

            if (!string.IsNullOrEmpty(tcCodigo))                
                this._Codigo = tcCodigo;
        }

        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // A single-character code is left-padded with '0', so "5" becomes "05". Null,
                // empty and longer codes pass through unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length < 2)
                {
                    value = value.PadLeft(2, '0');
                }
                base._Codigo = value;
            }
        }

        private void _CargaPropiedades()
        {
            this._lTodos = true;
            this._Clave = "CODIGO";
            this._DataBase = "GESTION";
            this._Tabla = "CARAC";
            this._TituloMantenimiento = "Mantenimiento de características";
            this._TituloMenu = "Característica";
            this._TituloCabecera = "Características";
            this._Pantalla = "CARAC";
        }

        public override bool _Delete()
        {
            bool blResultado = false;

            // The usage check runs first, and base._Delete is only reached when no article uses
            // this code.
            if (!this._caracteristicaDA.ExistenArticulosConCaracteristica(this._Codigo))
            {
                // Once the usage check passes, the result is whatever base._Delete returns.
                blResultado = base._Delete();
            }
            else
            {
                blResultado = false;
                // On refusal the reason is left in _Error_Message for the caller, and false is
                // returned.
                this._Error_Message = "Esta definición de características está asignado a artículos. No se puede borrar la característica.";
            }
            return blResultado;
        }

        // Implementación de Dispose para liberar recursos
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_caracteristicaDA != null)
                {
                    _caracteristicaDA.Dispose();
                    // Clearing the reference keeps a second Dispose call from disposing the
                    // data-access object again.
                    _caracteristicaDA = null;
                }
            }

            // Llamar al Dispose de la clase base
            base.Dispose(disposing);
        }
    }
}
