using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("educationSchool"), KeyAttribute("id")]
    public class EducationSchool : EducationOrganization
	{
		#region Factory Method
		
		/// <summary>
		/// Create an instance of EducationSchool
		/// </summary>
		/// <param name="ID">Initial value of Id.</param>
		/// <param name="displayName">Initial value of DisplayName.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public static EducationSchool CreateEducationSchool(global::System.String ID, global::System.String displayName)
		{
			EducationSchool educationSchool = new EducationSchool();
			educationSchool.Id = ID;
			educationSchool.DisplayName = displayName;
			return educationSchool;
		}

		#endregion
		#region Properties
		/// <summary>
		/// There are no comments for principalEmail in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("principalEmail")]
        public string PrincipalEmail
		{
			get
			{
				return this._PrincipalEmail;
			}
			set
			{
				this._PrincipalEmail = value;
				this.OnPropertyChanged("principalEmail");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _PrincipalEmail;
		
		/// <summary>
		/// There are no comments for principalName in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("principalName")]
        public string PrincipalName
		{
			get
			{
				return this._PrincipalName;
			}
			set
			{
				this._PrincipalName = value;
				this.OnPropertyChanged("principalName");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _PrincipalName;
		
		/// <summary>
		/// There are no comments for externalPrincipalId in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("externalPrincipalId")]
        public string ExternalPrincipalId
		{
			get
			{
				return this._ExternalPrincipalId;
			}
			set
			{
				this._ExternalPrincipalId = value;
				this.OnPropertyChanged("externalPrincipalId");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _ExternalPrincipalId;
		
		/// <summary>
		/// There are no comments for lowestGrade in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("lowestGrade")]
        public string LowestGrade
		{
			get
			{
				return this._LowestGrade;
			}
			set
			{
				this._LowestGrade = value;
				this.OnPropertyChanged("lowestGrade");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _LowestGrade;
		
		/// <summary>
		/// There are no comments for highestGrade in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("highestGrade")]
        public string HighestGrade
		{
			get
			{
				return this._HighestGrade;
			}
			set
			{
				this._HighestGrade = value;
				this.OnPropertyChanged("highestGrade");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _HighestGrade;
		
		/// <summary>
		/// There are no comments for schoolNumber in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("schoolNumber")]
        public string SchoolNumber
		{
			get
			{
				return this._SchoolNumber;
			}
			set
			{
				this._SchoolNumber = value;
				this.OnPropertyChanged("schoolNumber");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _SchoolNumber;
		
		/// <summary>
		/// There are no comments for externalId in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("externalId")]
        public string ExternalId
		{
			get
			{
				return this._ExternalId;
			}
			set
			{
				this._ExternalId = value;
				this.OnPropertyChanged("externalId");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _ExternalId;
		
		/// <summary>
		/// There are no comments for phone in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("phone")]
        public string Phone
		{
			get
			{
				return this._Phone;
			}
			set
			{
				this._Phone = value;
				this.OnPropertyChanged("phone");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Phone;
		
		/// <summary>
		/// There are no comments for fax in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("fax")]
        public string Fax
		{
			get
			{
				return this._Fax;
			}
			set
			{
				this._Fax = value;
				this.OnPropertyChanged("fax");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Fax;
		
		/// <summary>
		/// There are no comments for createdBy in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("createdBy")]
        public IdentitySet CreatedBy
		{
			get
			{
				return this._CreatedBy;
			}
			set
			{
				this._CreatedBy = value;
				this.OnPropertyChanged("createdBy");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private IdentitySet _CreatedBy;
		
		/// <summary>
		/// There are no comments for address in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("address")]
        public PhysicalAddress Address
		{
			get
			{
				return this._Address;
			}
			set
			{
				this._Address = value;
				this.OnPropertyChanged("address");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private PhysicalAddress _Address;
		
		/// <summary>
		/// There are no comments for classes in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("classes")]
        public DataServiceCollection<EducationClass> Classes
		{
			get
			{
				return this._Classes;
			}
			set
			{
				this._Classes = value;
				this.OnPropertyChanged("classes");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private DataServiceCollection<EducationClass> _Classes = new DataServiceCollection<EducationClass>(null, TrackingMode.None);
		
		/// <summary>
		/// There are no comments for users in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("users")]
        public DataServiceCollection<EducationUser> Users
		{
			get
			{
				return this._Users;
			}
			set
			{
				this._Users = value;
				this.OnPropertyChanged("users");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private DataServiceCollection<EducationUser> _Users = new DataServiceCollection<EducationUser>(null, TrackingMode.None);
		#endregion
	}
}
