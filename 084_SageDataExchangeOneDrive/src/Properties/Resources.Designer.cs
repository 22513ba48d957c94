namespace Sage.Data.Exchange.OneDrive.Properties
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

		/// <summary>
		/// Returns the cached ResourceManager instance used by this class.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new System.Resources.ResourceManager("Sage.Data.Exchange.OneDrive.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		/// Overrides the current thread's CurrentUICulture property for all
		/// resource lookups using this strongly typed resource class.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		/// Looks up the localized adapter description.
		/// </summary>
		internal static string AdapterDescription
		{
			get
			{
				return ResourceManager.GetString("AdapterDescription", resourceCulture);
			}
		}

		/// <summary>
		/// Looks up the localized adapter name.
		/// </summary>
		internal static string AdapterName
		{
			get
			{
				return ResourceManager.GetString("AdapterName", resourceCulture);
			}
		}
	}
}
