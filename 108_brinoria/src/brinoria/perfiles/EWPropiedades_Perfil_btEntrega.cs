/*
 * Profile properties for a delivery button that shows one text for a delivered line and another
 * for an undelivered one. Both texts are visible in the grid and start as null. The single _Titulo
 * inherited from EWPropiedades_Perfil_Boton is hidden from the grid, but the base class still
 * stores it through the override.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Newtonsoft.Json;
using brinoria.functions;
using brinoria.db;
using brinoria.formul;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_btEntrega : EWPropiedades_Perfil_Boton
    {

        [Category("Etiqueta")]
        [DisplayName("Texto entregada")]
        [Description("Texto que aparecerá cuando una línea está entregada.")]
        public string _TituloPositivo
        {
            get
            {
                return _cTituloPositivo;
            }
            set
            {
                _cTituloPositivo = value;
            }
        }

        [Category("Etiqueta")]
        [DisplayName("Texto no entregada")]
        [Description("Texto que aparecerá cuando una línea no está entregada.")]
        public string _TituloNegativo
        {
            get
            {
                return _cTituloNegativo;
            }
            set
            {
                _cTituloNegativo = value;
            }
        }

        /// <summary>
        /// The override only changes grid visibility; reads and writes still go to the base class's
        /// _Titulo.
        /// </summary>
        [Browsable(false)]
        public override string _Titulo
        {
            get
            {
                return base._Titulo;
            }
            set
            {
                base._Titulo = value;
            }
        }

        private string _cTituloPositivo;
        private string _cTituloNegativo;
    }
}
