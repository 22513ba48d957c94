using brinoria.docventatpv;
using brinoria.tpv;
using brinoria.tpv.Clases;
using System.Collections.Generic;

namespace brinoria.interficies
{
    /// <summary>
    /// Integration with an external cash drawer or card terminal at the point of sale.
    /// </summary>
    public interface ICash
    {
        #region Propiedades

        /// <summary>
        /// Forma de cobro que esta trabajando actualmente el TPV
        /// </summary>
        string _CodigoFormaCobro { get; set; }
        /// <summary>
        /// _Entrega is the amount handed over and _Cambio the change returned; the change is the
        /// amount handed over minus the amount due.
        /// </summary>
        decimal _Entrega { get; set; }

        decimal _Cambio { get; set; }

        /// <summary>
        /// True si esta activo el terminal externo
        /// </summary>
        bool _Activo { get; set; }
        /// <summary>
        /// Allows tendering less than the full amount due.
        /// </summary>
        bool _PermitirEntregasParciales { get; set; }

        /// <summary>
        /// Puerto en el que salta o que tiene el datafono
        /// </summary>
        string _Terminal { get; set; }

        /// <summary>
        /// Mensaje de error
        /// </summary>
        string _Error_Message { get; set; }

        /// <summary>
        /// Mensaje de aviso al withdraw o cobro
        /// </summary>
        string _Warning_Message { get; set; }

        /// <summary>
        /// Mensaje de se muestra al usuario mientras espera a que el servicio del terminal se inicialize, por ejemplo, y muestre el formulario.
        /// </summary>
        string _Wait_Conection_Message { get; set; }

        /// <summary>
        /// Lista de propiedades
        /// </summary>
        Dictionary<string, object> _Propiedades { get; set; }

        /// <summary>
        /// gets or sets the print order
        /// </summary>
        eCash_OrdenImpresion _ImprimirDocumento { get; set; }

        /// <summary>
        /// _Visible_ flags show each operation; the matching _Permitir_ flags allow it to run.
        /// </summary>
        bool _Visible_CobrosCaja { get; set; }
        bool _Visible_CobrosVarios { get; set; }
        bool _Visible_CobrosFacturas { get; set; }
        bool _Visible_PagosVarios { get; set; }
        bool _Visible_Reposiciones { get; set; }
        bool _Visible_Retiros { get; set; }
        bool _Visible_Arqueos { get; set; }

        bool _Permitir_CobrosCaja { get; set; }
        bool _Permitir_CobrosFacturas { get; set; }
        bool _Permitir_CobrosVarios { get; set; }
        bool _Permitir_PagosVarios { get; set; }
        bool _Permitir_Reposiciones { get; set; }
        bool _Permitir_Retiros { get; set; }
        bool _Permitir_Arqueos { get; set; }
        #endregion

        #region Metodos
        /// <summary>
        /// Customises a charge by type, payment method and amount before it is processed.
        /// </summary>
        bool _Personalizar(brinoria.tpv.Clases.MovCaja.TipoCobro tcTipoCobro, string tcFormaCobro, decimal tnImporte);
        bool _PersonalizarMultiples(CobrosCaja toCobrosCaja, decimal tnImporte, decimal tnEntrega);
        /// <summary>
        /// Each operation takes its own document and amount and returns false on failure, with the
        /// reason in _Error_Message.
        /// </summary>
        bool _Cobrar(obveVanTPV toDocVenta, decimal tnImporte);
        bool _CobroVarios(CobrosVarios toCobroVarios, decimal tnImporte);
        bool _CobroFactura(CobrosPrevision toCobroFactura, decimal tnImporte);
        bool _PagoVarios(PagosVarios toPagosVarios, decimal tnImporte);
        bool _Reposicion(Reposicion toReposicion, decimal tnImporte);
        bool _Retiro(Retiros toRetiro, decimal tnImporte);
        /// <summary>
        /// Takes the same Retiros document as _Retiro, but as a refund.
        /// </summary>
        bool _Abono(Retiros toRetiro, decimal tnImporte);
        bool _Arqueo(ArqueoTpv toArqueo, decimal tnImporte);
        void _Show();
        bool _Probar();
        bool _BackOffice();
        /// <summary>
        /// _Save and _Load persist the settings kept in _Propiedades.
        /// </summary>
        bool _Save();
        bool _Load();
        bool _Desconectar();
        #endregion

        #region Events
        /// <summary>
        /// Raised to show messages to the user while the terminal is working.
        /// </summary>
        event UserNotifyerEvent _NotificarUsuario;
        #endregion
    }
}
