using System;
using System.CodeDom.Compiler;
using Microsoft.OData.Client;

namespace Sage.O365Management.Classes.OData
{
    [OriginalName("educationUserSingle")]
    public class EducationUserSingle : DataServiceQuerySingle<EducationUser>
	{
		/// <summary>
		/// Initialize a new EducationUserSingle object.
		/// </summary>
        public EducationUserSingle(DataServiceContext context, string path) : base(context, path) 
        { 
        }

		/// <summary>
		/// Initialize a new EducationUserSingle object.
		/// </summary>
        public EducationUserSingle(DataServiceContext context, string path, bool isComposable) : base(context, path, isComposable) 
        { 
        }

		/// <summary>
		/// Initialize a new EducationUserSingle object.
		/// </summary>
        public EducationUserSingle(DataServiceQuerySingle<EducationUser> query) : base(query)
        {
        }

		#region Query Methods
		
		/// <summary>
		/// There are no comments for schools in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("schools")]
        public DataServiceQuery<EducationSchool> Schools
		{
			get
			{
				if (!this.IsComposable)
				{
					throw new System.NotSupportedException("The previous function is not composable.");
				}
				if ((this._Schools == null))
				{
					this._Schools = this.Context.CreateQuery<EducationSchool>(GetPath("schools"));
				}
				return this._Schools;
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private DataServiceQuery<EducationSchool> _Schools;
		
		/// <summary>
		/// There are no comments for classes in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("classes")]
        public DataServiceQuery<EducationClass> Classes
		{
			get
			{
				if (!this.IsComposable)
				{
					throw new System.NotSupportedException("The previous function is not composable.");
				}
				if ((this._Classes == null))
				{
					this._Classes = this.Context.CreateQuery<EducationClass>(GetPath("classes"));
				}
				return this._Classes;
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private DataServiceQuery<EducationClass> _Classes;
		
		/// <summary>
		/// There are no comments for user in the schema.
		/// </summary>
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		[OriginalName("user")]
        public UserSingle User
		{
			get
			{
				if (!this.IsComposable)
				{
					throw new System.NotSupportedException("The previous function is not composable.");
				}
				if ((this._User == null))
				{
					this._User = new UserSingle(this.Context, GetPath("user"));
				}
				return this._User;
			}
		}
        [GeneratedCode("Microsoft.OData.Client.Design.T4", "2.4.0")]
		private UserSingle _User;
        #endregion
	}
}
