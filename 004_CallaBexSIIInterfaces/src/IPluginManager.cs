namespace CallaBex.SII.Interfaces
{
	using Enum;

	/// <summary>
	/// Interface que describe un Manager, que tendra los plugins necesarios. 
	/// </summary>
	public interface IPluginManager
	{
		string  XmlNsPath {get;}
		/// <summary>
		/// Web references, entities and controllers come from three separate IPlugin instances.
		/// </summary>
		IPlugin WebReferencesPlugin{get;}
		IPlugin EntitiesPlugin{get;}
		IPlugin ControllersPlugin {get;}		
		VersionSiiLocatorType VersionLocatorSii {get;}		
	}
}
