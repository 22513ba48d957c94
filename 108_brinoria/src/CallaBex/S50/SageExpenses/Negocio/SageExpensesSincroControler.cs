/*
 * Keeps one sync controller for the current common database and company, and replaces it when
 * either changes. The Instance getter compares BaseDA.DbComunes and the wc_empresa global with the
 * static comunes and empresa fields. The constructor builds the sync configuration from empresa
 * and hands it to the method manager.
 */
using System;
using System.Collections.Concurrent;
using brinoria.usuario;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;
using CallaBex.S50.SageExpenses.Negocio.Clases;

namespace CallaBex.S50.SageExpenses.Negocio
{
	public sealed class SageExpensesSincroControler
	{

		/// <summary>
		/// Static, so each new instance overwrites the configuration used by the one before.
		/// </summary>
		private static SageExpensesDatosConfigSincro ConfigSincro { get; set; }

		private static Lazy<SageExpensesSincroControler> lazy =
			 new Lazy<SageExpensesSincroControler>(() => new SageExpensesSincroControler());

		public static SageExpensesSincroControler Instance
		{
			get
			{
				if (string.IsNullOrWhiteSpace(comunes))
				{
					comunes = BaseDA.DbComunes;
				}
				string empresaActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")).TrimEnd();
				// The stored company is saved untrimmed and both values are compared after
				// TrimEnd, so trailing spaces do not force a rebuild on every access.
				if (!comunes.Equals(BaseDA.DbComunes) || !empresa.TrimEnd().Equals(empresaActual))
				{
					// empresa is updated before lazy.Value runs, so the new constructor reads the
					// new company. On first access, the empty empresa triggers this rebuild
					// whenever a company is set.
					lazy = new Lazy<SageExpensesSincroControler>(() => new SageExpensesSincroControler());
					comunes = BaseDA.DbComunes;
					empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
				}
				return lazy.Value;
			}
		}

		public SageExpensesSincroMethodManager Methods { get; }


		private static string comunes = string.Empty;
		private static string empresa = string.Empty;

		private SageExpensesSincroControler()
		{
			ConfigSincro = new SageExpensesDatosConfigSincro(empresa);
			Methods = new SageExpensesSincroMethodManager(ConfigSincro);
		}

	}
}
