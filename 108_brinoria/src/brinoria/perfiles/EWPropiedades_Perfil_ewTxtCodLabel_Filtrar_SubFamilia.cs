/*
 * Adds one browsable yes/no _Filtrar option to EWPropiedades_Perfil_ewTxtCodLabel, stored in its
 * own field that starts at No.
 */
using System.ComponentModel;

namespace brinoria.perfiles
{
    /// <summary>
    /// Esta clase nos permite poder gestionar las propiedades del objeto seleccionado
    /// </summary>
    public class EWPropiedades_Perfil_ewTxtCodLabel_Filtrar_SubFamilia : EWPropiedades_Perfil_ewTxtCodLabel
    {
        #region Variables internas
        private _Tipos_Si_No _cTipos_Si_No = _Tipos_Si_No.No;
        #endregion Variables internas

        #region Gestion propiedades generales        

        #region Comportamiento
        /// <summary>
        /// Neither virtual nor an override, so it exists only on this type and classes derived from
        /// it.
        /// </summary>
        [Category("Filtrar")]
        [DisplayName("Filtrar")]
        [Description("Filtrar selección de famílias.")]
        [Browsable(true)]
        public _Tipos_Si_No _Filtrar
        {
            get
            {
                return _cTipos_Si_No;
            }
            set
            {
                _cTipos_Si_No = value;
            }
        }
        #endregion Comportamiento

        #endregion Gestion propiedades generales       
    }
}
