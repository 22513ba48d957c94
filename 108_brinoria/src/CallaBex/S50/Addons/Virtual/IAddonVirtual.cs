/*
 * Describes a virtual addon: its identifying, descriptive and install fields, a method that
 * appends the addon as a row to an addons DataTable, and a check of whether it is active for a
 * list of groups.
 */
namespace CallaBex.S50.Addons.Virtual
{
    using System.Collections.Generic;
    using System.Data;

    public interface IAddonVirtual
    {
        int Id { get; set; }

        string Nombre { get; set; }

        int Revision { get; set; }

        string Nombre2 { get; set; }

        string Descripcion { get; set; }

        string Observaciones { get; set; }

        bool Activo { get; set; }

        string Libreria { get; set; }

        string Clase { get; set; }

        bool Visible { get; set; }

        bool Instalado { get; set; }

        int Tipo { get; set; }

        int Solucion { get; set; }

        int SmallProf { get; set; }

        DataRow AddRow(ref DataTable dataTable);

        bool GetActivoGrupos(List<string> tlstGrupos);

        int ModoInstall { get; set; }
    }
}
