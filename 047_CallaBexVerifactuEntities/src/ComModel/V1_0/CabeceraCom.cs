using System;
using System.Runtime.InteropServices;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;


namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
	/// <summary>
	/// Cabecera de los mensajes.
	/// </summary>
    [ComVisible(true), Guid("2733B85C-A069-41EC-B33F-30BA1AE87C36"), ProgId("CallaBex_Verifactu_V1_0.CabeceraCom"), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraCom))]
	public class CabeceraCom : ICabeceraCom 
	{
		
		/// <summary>
		/// <para xml:lang="es">Obligato a emitir las facturas</para>
		/// </summary>
		public IPersonaFisicaJuridicaESCom ObligadoEmision { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Obligado a emitir o Presentador (en caso de que no lo conozca el Obligado a emitir)</para>
		/// </summary>
		public IPersonaFisicaJuridicaESCom Representante { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Datos que se informarán de forma voluntaria</para>
		/// </summary>
		public ICabeceraRemisionVoluntariaCom RemisionVoluntaria { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Si la AEAT ha solicitado la información de los registros de facturación y el software realiza la remisión como consecuencia del requerimiento, será necesario indicar dicha circunstancia en esta sección y adjuntar la referencia del requerimiento a la remisión de los registros de facturación</para>
		/// </summary>
		public ICabeceraRemisionRequerimientoCom RemisionRequerimiento { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Libera las propiedades que referencian objetos.</para>
		/// </summary>
		public void Dispose() 
		{
			// Only drops the references; the referenced objects are not disposed themselves.
			if(ObligadoEmision != null)
			{
				ObligadoEmision = null;
			}
			if(Representante != null)
			{
				Representante = null;
			}
			if(RemisionVoluntaria != null)
			{
				RemisionVoluntaria = null;
			}
			if(RemisionRequerimiento != null)
			{
				RemisionRequerimiento = null;
			}

		}
	}
}
