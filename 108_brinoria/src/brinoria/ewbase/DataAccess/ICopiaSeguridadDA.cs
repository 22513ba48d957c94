/*
 * Declares backup-related data access keyed by group or company code. GetConfigBackup writes the
 * backup configuration into its ref argument. Lookups of group, company and admin data return
 * ISerializable, and void methods reset, configure, unconfigure or delete the stored records.
 */
using System.Runtime.Serialization;

namespace brinoria.ewbase.DataAccess
{
  public  interface ICopiaSeguridadDA
    {

       void GetConfigBackup(ref string tcConfigBackup);

            ISerializable ObtenerDatosGrupoEmp(string grupo);
        
            ISerializable ObtenerDatosSnEmpresa();

      void ResetSxpLoginGruposemp(string  grupo);

      ISerializable ObtenerUsuarioSxpAdmin();

       ISerializable ObtenerSxpAdminOtrosGrupos(string grupoExcluir, string grupoPrincipal);

        ISerializable ObtenerSxpAdminGrupoActual(string grupo);

        void DesconfigurarSxpAdmin(string grupoPrincipal);
      
        void ConfigurarSxpAdmin(string grupoPrincipal,string  codigo);
        
        ISerializable ObtenerNombreEmpresa(string codigoEmpresa);

        void EliminarDatosSnEmpresa();

    }
}
