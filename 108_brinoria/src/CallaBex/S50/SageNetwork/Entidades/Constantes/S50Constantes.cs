// Written from its callers: SageNetworkEmpresaDA (using static) reads the services, the
// disconnection types and the log operations from here. The numbers are the ones its comments give
// (services: 0 signos, 2 cloud; disconnection types: 0 network ... 4 subscription, the default of
// the offboarding) and the communications listing's TIPOSINC texts (4 "Desconexión de Automatizar
// cobros", 26 "Desconexión de servicio por cambio de licencia").
namespace CallaBex.S50.SageNetwork.Entidades.Constantes
{
    public static class S50Constantes
    {
        /// <summary>Servicio de SN_EMPRESA.</summary>
        public enum EnumTipoServicio
        {
            SIGNOS = 0,
            CLOUD = 2
        }

        /// <summary>Tipo de desconexión de la empresa.</summary>
        public enum enumTipoDesconexion
        {
            Suscripcion = 4
        }

        /// <summary>Operación registrada en SN_SINCLOG (TIPOSINC).</summary>
        public enum enumSN_LogOperacionTipo
        {
            Desconexion = 4,
            DesconexionBaja = 26
        }
    }
}
