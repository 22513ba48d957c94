using brinoria.empresa;
using brinoria.interficies;
using System;
using System.Data;

namespace brinoria.ewbase.DataAccess.Interfaz
{
    /// <summary>
    /// Define las operaciones para los datos Visores.
    /// </summary>
    public interface IVisoresDA : IBaseDA
    {
        #region Operaciones

        /// <summary>
        /// Devuelve los datos de los visores.
        /// </summary>
        /// <param name="tcComunes">Indica la base de datos a utilizar.</param>
        /// <returns>DataTable con los registros.</returns>
        DataTable CargarVisoresTabla(string tcComunes);

        /// <summary>
        /// Actualiza los datos en el registro visor especificado mediante las entidades Visorid.
        /// </summary>
        /// <param name="tcComunes">Indica la base de datos común a utilizar.</param>
        /// <param name="toVisorActua">Entidad de visor.</param>
        /// <param name="tcVersionFtp">Versión del visor.</param>
        /// <param name="tdFechaActualizacion">Fecha de actualización del visor.</param>
        /// <param name="tcMsgError">Devuelve el mensaje de error.</param>
        bool ActualizarInformacionVisor(string tcComunes, VisorId toVisorActua, string tcVersionFtp, DateTime tdFechaActualizacion, ref string tcMsgError);
       
        /// <summary>
        /// Método específico para el tratamiento de los errores que se han producido en el proceso de descarga.
        /// </summary>
        /// <param name="loEx">Excepción.</param>
        void RegistrarErrorVisor(Exception loEx);
      
        #endregion
    }
}
