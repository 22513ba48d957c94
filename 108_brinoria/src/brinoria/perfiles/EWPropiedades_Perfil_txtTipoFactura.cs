namespace brinoria.perfiles
{
    /// <summary>
    /// Esta clase nos permite poder gestionar las propiedades del objeto seleccionado
    /// </summary>
    public class EWPropiedades_Perfil_txtTipoFactura : EWPropiedades_Perfil_ewtxtSelTipoDoc
    {
        #region Variables internas
        #endregion Variables internas
    }
}
