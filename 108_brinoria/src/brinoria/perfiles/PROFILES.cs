// Written from its callers (the profile designer frmGestionPerfil and its property sheets and
// dialogs): the state of the profile being designed that they share, held in static fields.
using System.Collections.Generic;
using System.Data;

namespace brinoria.perfiles
{
    /// <summary>
    /// State of the profile open in the designer, shared by the designer, its property sheets and
    /// its dialogs.
    /// </summary>
    public static class PROFILES
    {
        public static int _Tipodoc = 0;
        public static int _Tipodoc_Perfil = 0;
        public static int _Codigo = 0;
        public static int _Codigo_Perfil = 0;
        public static string _Documento_Habitual = string.Empty;

        public static List<string> listTipo_Documentos = new List<string>();
        public static List<string> listDefecto = new List<string>();
        public static List<string> listResoluciones = new List<string>();
        public static List<string> listListados = new List<string>();
        public static List<string> listMantes = new List<string>();
        public static Dictionary<string, string> dictListados = new Dictionary<string, string>();
        public static Dictionary<string, string> dictMantes = new Dictionary<string, string>();

        public static DataTable dtTitulos = new DataTable();
        public static DataTable dtOrdenacion = new DataTable();
        public static DataTable dtColumnas = new DataTable();
        public static DataTable dtDefecto = new DataTable();
        public static DataTable dtUsuarios = new DataTable();
        public static DataTable dtTeclasRapidasUsadas = new DataTable();
    }
}
