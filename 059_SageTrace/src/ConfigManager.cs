/*
 * Opens either the running program's own config or a config file at a given path, and exposes its
 * appSettings entries for reading, adding, changing and saving. The Keys collection is fetched
 * once and cached, so GetKey, SetKey and Save all work on the same in-memory settings.
 */
using System;
using System.Configuration;
using System.Diagnostics;

namespace Sage.Trace
{
	/// <summary>
	/// Manages a config file (app config or user config).
	/// </summary>
	public class ConfigManager
	{
		public ConfigManager()
		{
			// ConfigurationUserLevel.None selects the application-level file, not a per-user one.
			_config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
		}

		public ConfigManager(string fileName)
		{
			ExeConfigurationFileMap map = new ExeConfigurationFileMap();
			map.ExeConfigFilename = fileName;

			_config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
		}

		public bool HasFile
		{
			get
			{
				if (_config == null) return false;
				return _config.HasFile;
			}
		}

		public string FileName
		{
			get
			{
				if (_config == null) return "";
				return _config.FilePath;
			}
		}

		public KeyValueConfigurationCollection Keys
		{
			get
			{
				if (_config == null) throw new ArgumentNullException("_config");
				// Cached on first use, so entries added by SetKey are seen by later GetKey calls.
				if (_keys == null) _keys = _config.AppSettings.Settings;
				return _keys;
			}
		}

		public object GetKey( string name, object defaultValue )
		{
			try
			{
				// An unknown name makes the indexer return null, so reading Value throws and the
				// catch returns defaultValue.
				object _res = Keys[ name ].Value;
				if ( _res != null ) return _res;
			}
				// ReSharper disable EmptyGeneralCatchClause
			catch {}
			// ReSharper restore EmptyGeneralCatchClause
			return defaultValue;
		}

		/// <summary>
		/// Set an application setting.
		/// </summary>
		/// <param name="name">The setting name.</param>
		/// <param name="value">The new setting value.</param>
		public void SetKey( string name, object value )
		{
			// A null element means the name is new, so it is added instead of updated.
			KeyValueConfigurationElement key = Keys[ name ];

			if ( key == null )
			{
				Keys.Add( name, value.ToString() );
			}
			else
			{
				key.Value = value.ToString();
			}
		}

		public void Save()
		{
			if ( _config == null ) throw new ArgumentNullException("_config");
			// Changes made through SetKey stay in memory until this call.
			_config.Save();
		}

		#region Private Declarations
		private Configuration _config;
		private KeyValueConfigurationCollection _keys;
		#endregion
	}
}
