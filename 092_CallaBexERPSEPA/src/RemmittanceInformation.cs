/*
 * Holds the remittance texts of a transfer as five COM-visible string properties, each kept in its
 * own field and passed through Common.EncodeString when set.
 */
using System;
using System.Runtime.InteropServices;

namespace CallaBex.ERP.SEPA
{
	/// <summary>
	/// Summary description for RemmittanceInformation.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("fc5dc620-d873-4fb5-9a08-c111bfb6a898")]
	[ProgId("CallaBex_ERP_SEPA.RemmittanceInformation")]
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(IRemmittanceInformation))]
	public class RemmittanceInformation:IRemmittanceInformation
	{	
		#region Atributos INTERFAZ
        /// <summary>
        /// Each field stays null until a non-empty value is assigned to its property.
        /// </summary>
        private string _RemittanceInformation;
        private string _RemittanceInformationUnstructured;
        private string _RemittanceInfStructuredCode;
        private string _RemittanceInfStructuredIssuer;
        private string _RemittanceInfStructuredReference;
		#endregion INTERFAZ

		#region Propiedades INTERFAZ
		public string RemittanceInformation 
		{
			get
			{ 
				// Returns the value as Common.EncodeString produced it, not necessarily the text
				// that was assigned.
				return _RemittanceInformation ; 
			}
			set 
			{ 
				// A null or empty value is ignored and keeps the earlier value, so once set the
				// property cannot be cleared; for example, assigning "" after "ABC" still returns
				// the encoded "ABC". The other setters follow the same rule.
				if (!string.IsNullOrEmpty(value))
					_RemittanceInformation = Common.EncodeString(value);
			}
		}

		public string RemittanceInformationUnstructured 
		{
			get
			{ 
				return _RemittanceInformationUnstructured ; 
			}
			set 
			{ 
				if (!string.IsNullOrEmpty(value))
					_RemittanceInformationUnstructured = Common.EncodeString(value);
			}
		}

		public string RemittanceInfStructuredCode 
		{
			get
			{ 
				return _RemittanceInfStructuredCode ; 
			}
			set 
			{ 
				if (!string.IsNullOrEmpty(value))
					_RemittanceInfStructuredCode = Common.EncodeString(value);
			}
		}

		public string RemittanceInfStructuredIssuer 
		{
			get
			{ 
				return _RemittanceInfStructuredIssuer ; 
			}
			set 
			{ 
				if (!string.IsNullOrEmpty(value))
					_RemittanceInfStructuredIssuer = Common.EncodeString(value);
			}
		}

		public string RemittanceInfStructuredReference 
		{
			get
			{ 
				return _RemittanceInfStructuredReference ; 
			}
			set 
			{ 
				if (!string.IsNullOrEmpty(value))
					_RemittanceInfStructuredReference = Common.EncodeString(value);
			}
		}

		#endregion
	}
}
