using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz del servicio que gestiona la apertura de enlaces de la red social
    /// </summary>
    public interface ISocial365UrlManager
    {
        /// <summary>
        /// Opens the link that matches a menu option name.
        /// </summary>
        bool Execute(string tcNombreOpcion);
        /// <summary>
        /// Opens the link for a numeric type. It matches ISocial365Url._Tipo.
        /// </summary>
        bool Execute(int tnTipo);
        IOperacion GetOperacionByTipo(int tnTipo);
        IEnumerable<IOperacion> GetAllOperations();
        IEnumerable<ToolStripMenuItem> GetAllMenuItems();
        /// <summary>
        /// Registers a link and returns the object created. The company, user and password default
        /// to empty strings.
        /// </summary>
        ISocial365Url AddUrl(string tcUrl, string tcOpcionMnu, string tcEmpresa = "", string tcUsr = "", string tcPwd = "");

    }
}
