/*
 * Extends IMante with what a record sent to a recipient list needs: maintenance state, recipient
 * and parent types, and import settings. It also exposes one read-only recipient collection per
 * source, such as customers, suppliers or an external file.
 */
using brinoria.ewbase;
using CallaBex.S50.Comunicados.Negocio.Clases;

namespace brinoria.interficies
{
    public interface IEntidadConDestinatarios : IMante
    {
        ewMante._EstadosMantenimiento _Estado { get; set; }

        TipoDestinatarios _TipoDestinatarios { get; set; }

        /// <summary>
        /// Import settings held as strings: the file, its column titles, the key field title, and
        /// the email and address fields.
        /// </summary>
        string _Imp_Fichero { get; set; }
        string _Imp_TitulosColumnas { get; set; }
        string _Imp_TituloCampoClave { get; set; }
        string _Imp_CamposEmailDireccion { get; set; }
        string _Error_Message_LineaDestinatario { get; set; }
        bool _DesactivarEvento_Error_Message_LineaDestinatario_After { get; set; }

        TipoParentDestinatarios _TipoParentDestinatarios { get; set; }
        IManteTRelDestinatarios _ManteTRelDestinatarios { get; set; }
        DestinatariosClientes _DestinatariosClientes { get; }
        DestinatariosProveedores _DestinatariosProveedores { get; }
        DestinatariosClientesPotenciales _DestinatariosClientesPotenciales { get; }
        DestinatariosVendedores _DestinatariosVendedores { get; }
        DestinatariosCuentas _DestinatariosCuentas { get; }
        DestinatariosUsuarios _DestinatariosUsuarios { get; }
        DestinatariosFicheroExterno _DestinatariosFicheroExterno { get; }
    }
}
