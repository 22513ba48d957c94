/*
 * Maintains entry concepts in the DES_ASI table of GESTION, keyed by CODIGO, with codes normalised
 * to at least three characters.
 */
using brinoria.ewbase;

namespace brinoria.contabilidad
{
    public class ConceptoAsiento : ewMante
    {
        public ConceptoAsiento()
        {
            _CargaPropiedades();
        }

        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // Short codes are left-padded with zeros, so "7" becomes "007" and "12" becomes
                // "012"; empty, null and codes of three or more characters pass unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length < 3)
                    value = value.PadLeft(3, '0');
                base._Codigo = value;
            }
        }

        /// <summary>
        /// Sets the code after configuring the table; unlike ConceptoComun, no _Load call follows.
        /// </summary>
        public ConceptoAsiento(string tcCodigo)
        {
            _CargaPropiedades();
            _Codigo = tcCodigo;
        }

        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "DES_ASI";
            _TituloMantenimiento = "Mantenimiento de conceptos de asientos";
            _TituloCabecera = "Conceptos de asientos";
            _TituloMenu = "Concepto de asientos";
            _Pantalla = "CONCEPTO";
        }
    }
}
