/*
 * Internal IBaseDA extension with two lookups: a DataTable for a codigoGrupo and an Int32 total
 * for a nombreBaseDatos.
 */
using brinoria.interficies;
using System;






using System.Data;


namespace CallaBex.S50.SageNetwork.DataAccess

{
    internal interface ISageNetworkCollectorDA : IBaseDA
    {
        DataTable ObtenerConexionEjercicioPredeterminado(string codigoGrupo);

        Int32 ObtenerTotalEmpresasSageNetwork(string nombreBaseDatos);
    }

}
