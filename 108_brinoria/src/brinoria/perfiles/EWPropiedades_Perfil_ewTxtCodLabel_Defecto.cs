/*
 * Gives EWPropiedades_Perfil_ewTxtCodLabel an editable _Defecto value offered through a custom
 * type converter; each assignment stores the text and then recomputes the matching
 * _Codigo_Defecto.
 */
using System.ComponentModel;

namespace brinoria.perfiles
{
    /// <summary>
    /// Esta clase nos permite poder gestionar las propiedades del objeto seleccionado
    /// </summary>
    public class EWPropiedades_Perfil_ewTxtCodLabel_Defecto : EWPropiedades_Perfil_ewTxtCodLabel
    {
        #region Variables internas
        private string _cLista_Defecto = string.Empty;
        #endregion Variables internas

        #region Gestion propiedades generales        

        #region Comportamiento
        [Category("Valor por defecto")]
        [DisplayName("Valor por defecto")]
        [Description("El valor que tendrá por defecto el elemento.")]
        [TypeConverter(typeof(brinoria.perfiles.EWPropiedades_Perfil_Ampliado.cmbDefecto_Perfiles))]
        [Browsable(true)]
        public override string _Defecto
        {
            get
            {
                return _cLista_Defecto;
            }
            set
            {
                // Outside a load, the new text and the current one pass through Valores_Prefijados
                // and its result is stored; during a load the text is kept as given.
                if (!(this._Cargando))
                {
                    //Comprobar si se ha asignado alguno de los valores especiales
                    _cLista_Defecto = Valores_Prefijados(value, _cLista_Defecto);
                }
                else
                {
                    _cLista_Defecto = value;
                }

                // Runs in both cases, so _Codigo_Defecto follows every assignment, loads included.
                _Codigo_Defecto = Devolver_Nombre_Valor_Defecto("Nombre", "Codigo", _cLista_Defecto);
            }
        }
        #endregion Comportamiento

        #endregion Gestion propiedades generales       
    }
}
