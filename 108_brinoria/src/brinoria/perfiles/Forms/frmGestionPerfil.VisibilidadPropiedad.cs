using System;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlTypes;

using brinoria.formul;


using System.Reflection;




namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {

        /// <summary>
        /// Visibilidad de una propiedad para los controles visuales
        /// de tipo ewTxtCodLabel.
        /// Se usa la funcion Visibilidad_Propiedad
        /// </summary>
        private void Ver_Propiedades_Visibilidad_Tipo_Visual
            (
              string tcTipo
            , string tcPropiedad
            , string tcClase
            )
        {

            Object joy;
            bool tlVisible;

            // ¿Prop. Visibles? 
            // Cuando la clase es "Solo Táctil", ponemos como NO_VISIBLE 
            tlVisible = !Es_Clase_Solo_Tactil(tcClase);

            // The instance only supplies the type; the visibility change applies to the
            // ewTxtCodLabel property type, not to this object.
            joy = new EWPropiedades_Perfil_ewTxtCodLabel();
            Visibilidad_Propiedad(joy, tcPropiedad, tlVisible);
        }

        /// <summary>
        /// tcTipo is the value tested for tabulability, unlike the ewTxtCodLabel method, which
        /// tests the class.
        /// </summary>
        private void Ver_Propiedades_Visibilidad_Tabulacion
            (
            string tcTipo          
            , string tcPropiedad
            )
        {

            Object joy;
            bool tlVisible;

            // ¿Prop. Visibles? 
            // Solo es visible en formularios normales (no táctiles) cuando la clase es tabulable
            tlVisible = _TipoFormulario == brinoria.formul._TiposFormulario.Normal &&
                        Es_Clase_Tabulable(tcTipo);

            joy = new EWPropiedades_Perfil_Boton();
            Visibilidad_Propiedad(joy, tcPropiedad, tlVisible);
        }


        /// <summary>
        /// Flips the private "browsable" field of the BrowsableAttribute the type descriptor holds
        /// for this property, so the change reaches every grid that reads the type's properties,
        /// not just this instance.
        /// </summary>
        private void Visibilidad_Propiedad(Object toControl, string tcPropiedad, bool tlVisible)
        {

            Type tipo = toControl.GetType();
            // An unknown property name gives null here and nothing changes.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(tipo)[tcPropiedad];
            if (prop != null)
            {
                // Obtenemos el atributo BrowsableAttribute
                BrowsableAttribute atributoBrowsable =
                    prop.Attributes[typeof(BrowsableAttribute)] as BrowsableAttribute;

                // A property declared without a BrowsableAttribute is left as it is.
                if (atributoBrowsable != null
                    && !ReferenceEquals(atributoBrowsable, BrowsableAttribute.Yes)
                    && !ReferenceEquals(atributoBrowsable, BrowsableAttribute.No)
                    && !ReferenceEquals(atributoBrowsable, BrowsableAttribute.Default))
                {
                    // Cambiamos el valor de la propiedad 'browsable'
                    atributoBrowsable.GetType().GetField("browsable",
                         BindingFlags.NonPublic | BindingFlags.Instance).SetValue
                         (atributoBrowsable, tlVisible);
                }
            }
        }
    }
}
