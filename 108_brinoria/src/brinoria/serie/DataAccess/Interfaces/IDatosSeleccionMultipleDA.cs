/*
 * Declares one data access query, extending IBaseDA, that returns a DataTable from a preselection
 * flag and two filter strings.
 */
using System;
using System.Data;
using System.Linq.Expressions;
using brinoria.interficies;
using brinoria.db;
using brinoria.formul;
using brinoria.objetos.DataAccess;
using brinoria.objetos.DataAccess.Interfaz;
using brinoria.serie;

namespace brinoria.serie.DataAccess.Interfaces
{
    public interface IDatosSeleccionMultipleDA : IBaseDA
    {
		DataTable ObtenerDatos(Boolean existePreseleccion, String filtroDatos, String filtroDatosPreseleccionados);
    }
}
