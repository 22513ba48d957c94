using System;
using System.Runtime.InteropServices;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;


namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
	/// <summary>
	/// Cabecera de los remisiones voluntarias de registros.
	/// </summary>
    [ComVisible(true), Guid("AE3FF1B6-03AA-4740-ACAE-8F488F919B9D"), ProgId("CallaBex_Verifactu_V1_0.CabeceraRemisionVoluntariaCom"), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraRemisionVoluntariaCom))]
	public class CabeceraRemisionVoluntariaCom : ICabeceraRemisionVoluntariaCom 
	{
		
		/// <summary>
		/// <para xml:lang="es">Fecha maxima de fin de veriFactu en formato &quot;dd-mm-yyyy&quot;</para>
		/// </summary>
		public string FechaFinVeriFactu { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Si informa que en el proceso de grabacion de registros se solvenció alguna incidencia relacionada con los datos del SIF</para>
		/// </summary>
		public IncidenciaEnum Incidencia { get; set; }
	

		/// <summary>
		/// <para xml:lang="es"> Indicates whether the value of the field Incidencia is specified (optional field). </para>
		/// </summary>
		public Boolean IncidenciaSpecified { get; set; }
	}
}
