using System;
using System.Runtime.InteropServices;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;


namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
	/// <summary>
	/// Estructura principal del mensaje de consulta de datos del SIF a la Agencia.
	/// </summary>
    [ComVisible(true), Guid("16B47F44-3D0D-469C-82EA-C9D4610E9BCD"), ProgId("CallaBex_Verifactu_V1_0.ConsultaFactuSistemaFacturacionCom"), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IConsultaFactuSistemaFacturacionCom))]
	public class ConsultaFactuSistemaFacturacionCom : IConsultaFactuSistemaFacturacionCom 
	{
		
		/// <summary>
		/// <para xml:lang="es">Cabecera minima para los mensajes de consulta a la Agencia</para>
		/// </summary>
		public ICabeceraConsultaSfCom Cabecera { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Criterios de filtrado de la consulta a la Agencia</para>
		/// </summary>
		public ILRFiltroRegFacturacionCom FiltroConsulta { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Campos opcionales para gestionar la paginación de los resultados</para>
		/// </summary>
		public IDatosAdicionalesRespuestaCom DatosAdicionalesRespuesta { get; set; }
	}
}
