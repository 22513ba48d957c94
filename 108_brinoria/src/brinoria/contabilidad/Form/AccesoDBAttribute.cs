// Written from its caller (frmRemesaBancaria's constructor): marks a screen with the tables it
// touches, their groups and a comment. It only describes the screen; nothing reads it at run time.
using System;

namespace brinoria.contabilidad.Form
{
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false)]
    public class AccesoDBAttribute : Attribute
    {
        public AccesoDBAttribute(string cNumTablas = "", string cGrupos = "", string cComentarios = "")
        {
            _NumTablas = cNumTablas;
            _Grupos = cGrupos;
            _Comentarios = cComentarios;
        }

        public string _NumTablas { get; }
        public string _Grupos { get; }
        public string _Comentarios { get; }
    }
}
