/*
 * Adapts an IS50ParameterProvider to the hub's IParameterProvider by forwarding each property to
 * its underscore-prefixed counterpart. Services is rebuilt from the service list on every read,
 * and GetService looks up a service by key.
 */
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using Sage.ConnectedServicesHub.Control.Common;
using CallaBex.S50.ServConnected.Clases;

namespace CallaBex.S50.ServConnected.Clases
{
	public class ParameterProvider : IParameterProvider
	{
		private IS50ParameterProvider _oParameter;

		public ParameterProvider(IS50ParameterProvider oParameter)
		{
			_oParameter = oParameter;
		}

		#region IParameterProvider Members

		public int ServerConfig
		{
			get { return _oParameter._ServerConfig; }
		}

		public string ProductLine
		{
			get { return _oParameter._ProductLine; }
		}

		public string Version
		{
			get { return _oParameter._Version; }
		}

		public string Edition
		{
			get { return _oParameter._Edition; }
		}

		public string Language
		{
			get { return _oParameter._Language; }
		}

		public string CustomerID
		{
			get { return _oParameter._CustomerID; }
		}

		public string VisitorID
		{
			get { return _oParameter._VisitorID; }
		}

		public bool ShowBannerSection
		{
			get { return _oParameter._ShowBannerSection; }
		}

		public Dictionary<string, string> Services
		{
			get
			{
				// Maps each service's ServiceName to its State as text. Two services with the same
				// name make ToDictionary throw ArgumentException, and the setter discards any
				// value assigned.
				var lDuplas = _oParameter._Services.Select(loService => new { Name = loService.ServiceName, State = Convert.ToString(loService.State) }).ToList();
				return lDuplas.ToDictionary(a =>
				{
					return a.Name;
				}, a =>
				{
					return a.State;
				});
			}
			set { }
		}

		public IS50ConnectedService GetService(string tcServiceKey)
		{
			// Returns the first service with the given key, or null when none matches.
			return _oParameter._Services.Where(loService => loService.Key == tcServiceKey).FirstOrDefault();
		}

		public Dictionary<string, string> AdditionalParameters
		{
			get
			{
				return _oParameter._AdditionalParameters;
			}
			// Writes pass straight to the wrapped provider, so both refer to the same dictionary.
			set { _oParameter._AdditionalParameters = value; }
		}
		#endregion
	}
}
