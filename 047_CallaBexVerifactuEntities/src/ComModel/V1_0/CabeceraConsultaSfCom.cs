using System;
using System.Runtime.InteropServices;
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;


namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
	/// <summary>
	/// Cabecera de los mensajes.
	/// </summary>
    [ComVisible(true), Guid("4DD7FFB2-219F-42EB-9DFD-C035266F3A93"), ProgId("CallaBex_Verifactu_V1_0.CabeceraConsultaSfCom"), ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICabeceraConsultaSfCom))]
	public class CabeceraConsultaSfCom : ICabeceraConsultaSfCom 
	{
		/// <summary>
		/// Shared storage for the three Item properties, so setting one replaces what the other two
		/// return.
		/// </summary>
		private object _itemField;
		
		/// <summary>
		/// <para xml:lang="es">Gets or sets the value [IDVersion] in the current object instance.</para>
		/// </summary>
		public VersionEnum IDVersion { get; set; }
	

		/// <summary>
		/// <para xml:lang="es">Gets or sets the value [Item] in the current object instance.</para>
		/// </summary>
		public object Item { 
			get {return _itemField;}
			set {_itemField = value;}
		}
	

		/// <summary>
		/// <para xml:lang="es">Gets or sets the value [Item_PersonaFisicaJuridicaES] in the current object instance.</para>
		/// </summary>
		public IPersonaFisicaJuridicaESCom Item_PersonaFisicaJuridicaES { 
			// The cast throws InvalidCastException if the stored item is an
			// IObligadoEmisionConsultaCom or another type.
			get {return (IPersonaFisicaJuridicaESCom)_itemField;}
			set {_itemField = value;}
		}
	

		/// <summary>
		/// <para xml:lang="es">Gets or sets the value [Item_ObligadoEmisionConsulta] in the current object instance.</para>
		/// </summary>
		public IObligadoEmisionConsultaCom Item_ObligadoEmisionConsulta { 
			// Throws if the stored item was set through Item_PersonaFisicaJuridicaES with an
			// object that does not implement this interface.
			get {return (IObligadoEmisionConsultaCom)_itemField;}
			set {_itemField = value;}
		}
	

		/// <summary>
		/// <para xml:lang="es">Indica el papel de quien presenta esta consulta: 1=Obligado a emitir; 2=Representante</para>
		/// </summary>
		public IndicadorRepresentanteEnum IndicadorRepresentante { get; set; }
	

		/// <summary>
		/// <para xml:lang="es"> Indicates whether the value of the field IndicadorRepresentante is specified (optional field). </para>
		/// </summary>
		public Boolean IndicadorRepresentanteSpecified { get; set; }
	}
}
