/*
 * Carries one user's unification data as bare auto-properties, so the strings and the _Grupos
 * table start as null, the int at 0 and the flags at false.
 */
using System.Data;


namespace brinoria.usuario.Clases
{
    public class DatosUsuarioUnificacion
    {
        public string _Usuario { get; set; }
        public string _Pass { get; set; }
        public bool _Unico { get; set; }
        public DataTable _Grupos { get; set; }

        public string _Pregunta { get; set; }
        public string _Respuesta { get; set; }
        public int _ValidezPass { get; set; }
        public bool _DefinirPass { get; set; }
    }
}
