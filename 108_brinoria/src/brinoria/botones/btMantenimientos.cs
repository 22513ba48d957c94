using System.Windows.Forms;
using brinoria.objetos;
using brinoria.functions;
using brinoria.formul;
using brinoria.listados.Clases;

namespace brinoria.botones
{
    /// <summary>
    /// Botones del mantenimiento de conceptos.
    /// </summary>
    public class btManteConceptoCuota : btMante
    {
        /// <summary>
        /// Constructor .
        /// </summary>
        public btManteConceptoCuota() : base()
        {
            // The code is empty here, so the button opens the concept maintenance without a
            // preselected record.
            _Codigo = "";
            _Form = "CONCEP";
            _NombreManteNet = "CONCEP";
        }

    }

    /// <summary>
    /// Botones del mantenimiento de clases de conciliación.
    /// </summary>
    public class btManteConceptoConciliacion : btMante
    {
        /// <summary>
        /// Constructor .
        /// </summary>
        public btManteConceptoConciliacion()
            : base()
        {
            _Codigo = "";
            // The trailing space is part of the name; these strings are compared as they stand, so
            // trimming them would change which form is found.
            _Form = "CLASCONCIL ";
            _NombreManteNet = "CLASCONCIL ";
        }

    }

    /// <summary>
    /// Botones del mantenimiento ConceptosComunes.
    /// </summary>
    public class btManteConceptosComunes : btMante
    {
        /// <summary>
        /// Constructor .
        /// </summary>
        public btManteConceptosComunes()
            : base()
        {
            // Only the .NET maintenance name is set; the code and form name keep the values given
            // by btMante.
            _NombreManteNet = "ConceptosComunes";
        }
    }

    /// <summary>
    /// Botones del mantenimiento Reglas.
    /// </summary>
    public class btManteReglas : btMante
    {
        /// <summary>
        /// Constructor .
        /// </summary>
        public btManteReglas()
            : base()
        {
            _NombreManteNet = "Reglas";
        }
    }
}
