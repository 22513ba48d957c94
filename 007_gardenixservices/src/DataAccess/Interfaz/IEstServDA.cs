/*
 * Contract for finding which services, service types or companies still use a status code.
 */
using brinoria.interficies;
using System.Collections.Generic;
using System.Data;


namespace gardenix.services.DataAccess.Interfaz
{
    public interface IEstServDA : IBaseDA
    {
        List<DataRow> Lista_AsignadaServiciosTiposServiciosOEmpresas(string _Codigo);
    }
}
