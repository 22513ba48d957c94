namespace Sage.Data.Exchange.Sdi.Properties
{
	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		private static System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("Sage.Data.Exchange.Sdi.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Globalization.CultureInfo Culture
		{
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static string AdapterDescription => ResourceManager.GetString("AdapterDescription", resourceCulture);

		internal static string AdapterName => ResourceManager.GetString("AdapterName", resourceCulture);

		internal static string ErrorFileContentNotArray => ResourceManager.GetString("ErrorFileContentNotArray", resourceCulture);

		internal static string ErrorFileNotValidJson => ResourceManager.GetString("ErrorFileNotValidJson", resourceCulture);

		internal static string ErrorInvalidFileFromSdi => ResourceManager.GetString("ErrorInvalidFileFromSdi", resourceCulture);
	}
}
