using System;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("educationUser"), KeyAttribute("id")]
    public class EducationUser : Entity
	{
		#region Factory Method
		
		/// <summary>
		/// Create an instance of EducationUser
		/// </summary>
		/// <param name="ID">Initial value of Id.</param>
		/// <param name="primaryRole">Initial value of PrimaryRole.</param>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		public static EducationUser CreateEducationUser(global::System.String ID, global::Sage.O365Management.Classes.OData.EducationUserRole primaryRole)
		{
			EducationUser educationUser = new EducationUser();
			educationUser.Id = ID;
			educationUser.PrimaryRole = primaryRole;
			return educationUser;
		}
		#endregion
		#region Properties
		
		/// <summary>
		/// There are no comments for primaryRole in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("primaryRole")]
        public EducationUserRole PrimaryRole
		{
			get
			{
				return this._PrimaryRole;
			}
			set
			{
				this._PrimaryRole = value;
				this.OnPropertyChanged("primaryRole");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private global::Sage.O365Management.Classes.OData.EducationUserRole _PrimaryRole;
		
		/// <summary>
		/// There are no comments for middleName in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("middleName")]
        public string MiddleName
		{
			get
			{
				return this._MiddleName;
			}
			set
			{
				this._MiddleName = value;
				this.OnPropertyChanged("middleName");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _MiddleName;
		
		/// <summary>
		/// There are no comments for externalSource in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("externalSource")]
        public Nullable<EducationExternalSource> ExternalSource
		{
			get
			{
				return this._ExternalSource;
			}
			set
			{
				this._ExternalSource = value;
				this.OnPropertyChanged("externalSource");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<EducationExternalSource> _ExternalSource;
		
		/// <summary>
		/// There are no comments for residenceAddress in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("residenceAddress")]
        public PhysicalAddress ResidenceAddress
		{
			get
			{
				return this._ResidenceAddress;
			}
			set
			{
				this._ResidenceAddress = value;
				this.OnPropertyChanged("residenceAddress");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private PhysicalAddress _ResidenceAddress;
		
		/// <summary>
		/// There are no comments for mailingAddress in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("mailingAddress")]
        public PhysicalAddress MailingAddress
		{
			get
			{
				return this._MailingAddress;
			}
			set
			{
				this._MailingAddress = value;
				this.OnPropertyChanged("mailingAddress");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private PhysicalAddress _MailingAddress;
		
		/// <summary>
		/// There are no comments for student in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("student")]
        public EducationStudent Student
		{
			get
			{
				return this._Student;
			}
			set
			{
				this._Student = value;
				this.OnPropertyChanged("student");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private EducationStudent _Student;
		
		/// <summary>
		/// There are no comments for teacher in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("teacher")]
        public EducationTeacher Teacher
		{
			get
			{
				return this._Teacher;
			}
			set
			{
				this._Teacher = value;
				this.OnPropertyChanged("teacher");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private EducationTeacher _Teacher;
		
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
		/// There are no comments for accountEnabled in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("accountEnabled")]
        public Nullable<bool> AccountEnabled
		{
			get
			{
				return this._AccountEnabled;
			}
			set
			{
				this._AccountEnabled = value;
				this.OnPropertyChanged("accountEnabled");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<bool> _AccountEnabled;
		
		/// <summary>
		/// There are no comments for assignedLicenses in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("assignedLicenses")]
        public ObservableCollection<AssignedLicense> AssignedLicenses
		{
			get
			{
				return this._AssignedLicenses;
			}
			set
			{
				this._AssignedLicenses = value;
				this.OnPropertyChanged("assignedLicenses");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private System.Collections.ObjectModel.ObservableCollection<AssignedLicense> _AssignedLicenses = new System.Collections.ObjectModel.ObservableCollection<AssignedLicense>();
		
		/// <summary>
		/// There are no comments for assignedPlans in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("assignedPlans")]
        public ObservableCollection<AssignedPlan> AssignedPlans
		{
			get
			{
				return this._AssignedPlans;
			}
			set
			{
				this._AssignedPlans = value;
				this.OnPropertyChanged("assignedPlans");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private System.Collections.ObjectModel.ObservableCollection<AssignedPlan> _AssignedPlans = new System.Collections.ObjectModel.ObservableCollection<AssignedPlan>();
		
		/// <summary>
		/// There are no comments for businessPhones in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("businessPhones")]
        public ObservableCollection<string> BusinessPhones
		{
			get
			{
				return this._BusinessPhones;
			}
			set
			{
				this._BusinessPhones = value;
				this.OnPropertyChanged("businessPhones");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private System.Collections.ObjectModel.ObservableCollection<string> _BusinessPhones = new System.Collections.ObjectModel.ObservableCollection<string>();
		
		/// <summary>
		/// There are no comments for department in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("department")]
        public string Department
		{
			get
			{
				return this._Department;
			}
			set
			{
				this._Department = value;
				this.OnPropertyChanged("department");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Department;
		
		/// <summary>
		/// There are no comments for displayName in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("displayName")]
        public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				this._DisplayName = value;
				this.OnPropertyChanged("displayName");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _DisplayName;
		
		/// <summary>
		/// There are no comments for givenName in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("givenName")]
        public string GivenName
		{
			get
			{
				return this._GivenName;
			}
			set
			{
				this._GivenName = value;
				this.OnPropertyChanged("givenName");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _GivenName;
		
		/// <summary>
		/// There are no comments for mail in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("mail")]
        public string Mail
		{
			get
			{
				return this._Mail;
			}
			set
			{
				this._Mail = value;
				this.OnPropertyChanged("mail");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Mail;
		
		/// <summary>
		/// There are no comments for mailNickname in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("mailNickname")]
        public string MailNickname
		{
			get
			{
				return this._MailNickname;
			}
			set
			{
				this._MailNickname = value;
				this.OnPropertyChanged("mailNickname");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _MailNickname;
		
		/// <summary>
		/// There are no comments for mobilePhone in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("mobilePhone")]
        public string MobilePhone
		{
			get
			{
				return this._MobilePhone;
			}
			set
			{
				this._MobilePhone = value;
				this.OnPropertyChanged("mobilePhone");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _MobilePhone;
		
		/// <summary>
		/// There are no comments for passwordPolicies in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("passwordPolicies")]
        public string PasswordPolicies
		{
			get
			{
				return this._PasswordPolicies;
			}
			set
			{
				this._PasswordPolicies = value;
				this.OnPropertyChanged("passwordPolicies");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _PasswordPolicies;
		
		/// <summary>
		/// There are no comments for passwordProfile in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("passwordProfile")]
        public PasswordProfile PasswordProfile
		{
			get
			{
				return this._PasswordProfile;
			}
			set
			{
				this._PasswordProfile = value;
				this.OnPropertyChanged("passwordProfile");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private PasswordProfile _PasswordProfile;
		
		/// <summary>
		/// There are no comments for officeLocation in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("officeLocation")]
        public string OfficeLocation
		{
			get
			{
				return this._OfficeLocation;
			}
			set
			{
				this._OfficeLocation = value;
				this.OnPropertyChanged("officeLocation");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _OfficeLocation;
		
		/// <summary>
		/// There are no comments for preferredLanguage in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("preferredLanguage")]
        public string PreferredLanguage
		{
			get
			{
				return this._PreferredLanguage;
			}
			set
			{
				this._PreferredLanguage = value;
				this.OnPropertyChanged("preferredLanguage");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _PreferredLanguage;
		
		/// <summary>
		/// There are no comments for provisionedPlans in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("provisionedPlans")]
        public ObservableCollection<ProvisionedPlan> ProvisionedPlans
		{
			get
			{
				return this._ProvisionedPlans;
			}
			set
			{
				this._ProvisionedPlans = value;
				this.OnPropertyChanged("provisionedPlans");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private System.Collections.ObjectModel.ObservableCollection<ProvisionedPlan> _ProvisionedPlans = new System.Collections.ObjectModel.ObservableCollection<ProvisionedPlan>();
		
		/// <summary>
		/// There are no comments for refreshTokensValidFromDateTime in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("refreshTokensValidFromDateTime")]
        public Nullable<DateTimeOffset> RefreshTokensValidFromDateTime
		{
			get
			{
				return this._RefreshTokensValidFromDateTime;
			}
			set
			{
				this._RefreshTokensValidFromDateTime = value;
				this.OnPropertyChanged("refreshTokensValidFromDateTime");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<System.DateTimeOffset> _RefreshTokensValidFromDateTime;
		
		/// <summary>
		/// There are no comments for showInAddressList in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("showInAddressList")]
        public Nullable<bool> ShowInAddressList
		{
			get
			{
				return this._ShowInAddressList;
			}
			set
			{
				this._ShowInAddressList = value;
				this.OnPropertyChanged("showInAddressList");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private Nullable<bool> _ShowInAddressList;
		
		/// <summary>
		/// There are no comments for surname in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("surname")]
        public string Surname
		{
			get
			{
				return this._Surname;
			}
			set
			{
				this._Surname = value;
				this.OnPropertyChanged("surname");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _Surname;
		
		/// <summary>
		/// There are no comments for usageLocation in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("usageLocation")]
        public string UsageLocation
		{
			get
			{
				return this._UsageLocation;
			}
			set
			{
				this._UsageLocation = value;
				this.OnPropertyChanged("usageLocation");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _UsageLocation;
		
		/// <summary>
		/// There are no comments for userPrincipalName in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("userPrincipalName")]
        public string UserPrincipalName
		{
			get
			{
				return this._UserPrincipalName;
			}
			set
			{
				this._UserPrincipalName = value;
				this.OnPropertyChanged("userPrincipalName");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _UserPrincipalName;
		
		/// <summary>
		/// There are no comments for userType in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("userType")]
        public string UserType
		{
			get
			{
				return this._UserType;
			}
			set
			{
				this._UserType = value;
				this.OnPropertyChanged("userType");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private string _UserType;
		
		/// <summary>
		/// There are no comments for schools in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("schools")]
        public DataServiceCollection<EducationSchool> Schools
		{
			get
			{
				return this._Schools;
			}
			set
			{
				this._Schools = value;
				this.OnPropertyChanged("schools");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private DataServiceCollection<EducationSchool> _Schools = new DataServiceCollection<EducationSchool>(null, TrackingMode.None);
		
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
		/// There are no comments for user in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("user")]
        public User User
		{
			get
			{
				return this._User;
			}
			set
			{
				this._User = value;
				this.OnPropertyChanged("user");
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private User _User;
        #endregion
	}
}
