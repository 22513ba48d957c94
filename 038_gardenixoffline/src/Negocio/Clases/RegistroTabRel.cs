/*
 * Holds one table-relation record as public mutable fields: principal and secondary database and
 * table, company, relation, priority, type and flags, plus control-table settings.
 */
namespace gardenix.offline.Negocio.Clases
{
    /// <summary>
    /// As a struct it is copied on assignment and when passed by value. A default value has every
    /// string null, every int 0 and every bool false.
    /// </summary>
    public struct RegistroTabRel
    {
        public int _ID;
        public int _IdGrupo;
        public string _Clave;
        public string _Nombre;
        public string _DBPrincipal;
        public string _TablaPrincipal;
        public string _DBSecundaria;
        public string _TablaSecundaria;
        public string _Empresa;
        public string _EmpresaSecundaria;
        public string _Relacion;
        public int _Prioridad;
        public int _TipoTabla;
        public bool _Visible;
        public bool _Actualizado;
        public bool _Sobreescribir;
        public string _Sufijo;
        public string _CondEnv;
        public string _CondSecun;
        public string _Titulo;
        public string _Asientos;
        public string _Otrasien;
        public string _Eos;
        public string _Iva_exen;
        public string _Ivasopor;
        public string _Ivareper;
        public string _Retsopor;
        public string _Retreper;
        public string _Compras;
        public string _CondCtrl;
        public string _NombreTablaCtrl;
        public string _DBCondCtrl;
        public string _TablaCondCtrl;
        public string _RelaCtrl;
    }
}
