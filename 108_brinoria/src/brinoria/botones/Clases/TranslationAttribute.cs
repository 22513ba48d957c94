// Written from its caller (btGraficas.Generated.cs marks its click handler with the text the
// button shows and its translations): no file held these attributes.
using System;

namespace brinoria.botones.Clases
{
    /// <summary>
    /// Texto de la acción en el idioma de origen.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public class TranslatedTextAttribute : Attribute
    {
        public TranslatedTextAttribute(string tcTexto)
        {
            _Texto = tcTexto;
        }

        public string _Texto { get; }
    }

    /// <summary>
    /// Traducción del texto a un idioma: el identificador del idioma, el texto y si está revisada.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class TranslationAttribute : Attribute
    {
        public TranslationAttribute(string tcIdioma, string tcTexto, string tcRevisada)
        {
            _Idioma = tcIdioma;
            _Texto = tcTexto;
            _Revisada = Convert.ToBoolean(tcRevisada);
        }

        public string _Idioma { get; }

        public string _Texto { get; }

        public bool _Revisada { get; }
    }
}
