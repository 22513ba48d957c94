using System;
using System.Runtime.InteropServices;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;


namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
	/// <summary>
	/// Cabecera de la informacion de requerimiento de Agencia.
	/// </summary>
    [ComVisible(true), Guid("3B58C122-BD14-4BA3-B290-40A686611E96"), ProgId("CallaBex_Verifactu_V1_0.CabeceraRemisionRequerimientoCom"), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraRemisionRequerimientoCom))]
	public class CabeceraRemisionRequerimientoCom : ICabeceraRemisionRequerimientoCom 
	{
		
		/// <summary>
		/// <para xml:lang="es">Referencia del requerimiento a la consulta de la remisión de los registros de facturación por la AEAT</para>
		/// </summary>
		public string RefRequerimiento { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Puede tomar los valores: N=remisión individual en la que no es la última respuesta
		/// S = remisión individual y es la última respuesta
		/// X = request id que indica que se han remitido todas las respuestas</para>
		/// </summary>
		public FinRequerimientoEnum FinRequerimiento { get; set; }
	

		/// <summary>
		/// <para xml:lang="es"> Indicates whether the value of the field FinRequerimiento is specified (optional field). </para>
		/// </summary>
		public Boolean FinRequerimientoSpecified { get; set; }
	}
}
