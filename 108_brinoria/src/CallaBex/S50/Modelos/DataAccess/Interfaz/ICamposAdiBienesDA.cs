/// <summary>
/// Interfaz de la clase CamposAdiBienesDA
/// </summary>

namespace CallaBex.S50.Modelos.DataAccess.Interfaz
{
    /// <summary>
    /// Interfaz de la clase <see cref="CamposAdiBienesDA"/>.
    /// </summary>
    public interface ICamposAdiBienesDA : brinoria.interficies.IBaseDA
    {
		/// <summary>
		/// Método público que obtiene los datos de la factura.
		/// </summary>
        /// <param name="tcEmpresa">Empresa a consultar.</param>
        /// <param name="tcCuenta">Cuenta del proveedor o cliente.</param>
        /// <param name="tcReferencia">Referencia del proveedor o cliente.</param>
        /// <returns></returns>
        System.Data.DataTable _Load(
            string tcEmpresa,
            string tcCuenta,
            string tcReferencia);

        /// <summary>
        /// Método público que guarda los datos del terero.
        /// </summary>
        /// <param name="tcEmpresa">Empresa a de los datos.</param>
        /// <param name="tcCuenta">Cuenta del proveedor o cliente.</param>
        /// <param name="tcReferencia">Referencia del proveedor o cliente.</param>
        /// <param name="tcSiiNifSuc">Nif de la sucursal.</param>
        /// <param name="tcSiiRazSuc">Razón de la sucursal.</param>
        /// <returns></returns>
        bool _Save(
            string tcEmpresa,
            string tcCuenta,
            string tcReferencia, 
            string tcSiiNifSuc,
            string tcSiiRazSuc);
    }
}
