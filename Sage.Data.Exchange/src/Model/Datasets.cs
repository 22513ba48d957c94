using System.Collections.Generic;

namespace Sage.Data.Exchange.Model
{
	/// <summary>A set of data an app service syncs or backs up, e.g. one company.</summary>
	public interface IDataset
	{
		string Identifier { get; }
		string Name { get; }
		string Description { get; }
	}

	/// <summary>A dataset kept in a database.</summary>
	public interface IDbDataset : IDataset
	{
		string ConnectionString { get; }
	}

	public class Dataset : IDataset
	{
		public Dataset(string identifier = "", string name = "", string description = "")
		{
			Identifier = identifier;
			Name = name;
			Description = description;
		}

		public Dataset(string identifier, string name, string description, string installLocation, string globalIdentifier, bool isRoleEnabled)
			: this(identifier, name, description)
		{
			InstallLocation = installLocation;
			GlobalIdentifier = globalIdentifier;
			IsRoleEnabled = isRoleEnabled;
		}

		public string Identifier { get; private set; }
		public string Name { get; private set; }
		public string Description { get; private set; }
		public string InstallLocation { get; private set; }
		public string GlobalIdentifier { get; private set; }
		public bool IsRoleEnabled { get; private set; }

		public string GetLicenseProvider()
		{
			return OnGetLicenseProvider();
		}

		public string GetLicenseProduct()
		{
			return OnGetLicenseProduct();
		}

		public IEnumerable<KeyValuePair<string, string>> GetLicensingAttributes()
		{
			return OnGetLicensingAttributes();
		}

		public string GetOwnerEmailAddress()
		{
			return OnGetOwnerEmailAddress();
		}

		protected virtual string OnGetLicenseProvider()
		{
			return null;
		}

		protected virtual string OnGetLicenseProduct()
		{
			return null;
		}

		protected virtual IEnumerable<KeyValuePair<string, string>> OnGetLicensingAttributes()
		{
			return null;
		}

		protected virtual string OnGetOwnerEmailAddress()
		{
			return null;
		}
	}
}
