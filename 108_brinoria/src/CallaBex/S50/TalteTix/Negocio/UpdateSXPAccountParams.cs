/*
 * Holds the values that an SXP account update needs: emails, user code, added and removed role
 * names, the user records table, group, company, database names, service number and access type;
 * nothing is validated, so unset values stay null or 0.
 */
namespace CallaBex.S50.TalteTix.Negocio
{
    public class UpdateSXPAccountParams
    {
        public string sageIdEmail { get; set; } 
        public string cuentaSage { get; set; }
        public string adminEmail { get; set; } 
        public string CodigoUsuario { get; set; }
        public string RoleNameAdded { get; set; }
        public string RoleNameRemoved { get; set; }
        public System.Data.DataTable RegistrosUsuarios { get; set; }
        public string GrupoEmpresa { get; set; }
        public string Empresa { get; set; }
        public string BdComunes { get; set; }
        public string BdGestion { get; set; }
        public int Servicio { get; set; }
        public brinoria.formul._TiposAccesosPantalla TipoAcceso { get; set; }
    }
}
