/*
 * Works out, once per process, which expenses environment and client ID the application uses. It
 * reads the [SAGENETWORK_ENV] entry from config.ini in the folder held by the wc_pathinicio
 * global. The private constructor runs only through the Lazy field, so the file is read on the
 * first access to Instance. After that, ClientId and CurrentEnv are fixed, while
 * ComponentCurrentEnv can still be set.
 */
using brinoria.@global;
using System;
using System.Security.Cryptography.X509Certificates;
using static Sage.DorneNo.Connector.OnPremise.BizRules.SageSXSLogic;

namespace CallaBex.S50.SageExpenses.Negocio
{
	internal class SageExpensesEnvironment
	{
		public static SageExpensesEnvironment Instance => lazy.Value;

		public SageSXSEnvironment ComponentCurrentEnv { get; set; }

		public enum SageExpensesEnv
		{
			Sandbox_internal,
			Production
		}

		private const string clientId_sandbox_internal = "SANDBOX_INTERNAL_CLIENT_ID_PLACEHOLDER";
		private const string clientId_pro = "PRODUCTION_CLIENT_ID_PLACEHOLDER";

		public string ClientId { get; private set; } = clientId_pro;

		public SageExpensesEnv CurrentEnv { get; private set; } = SageExpensesEnv.Production;

		/// <summary>
		/// All three properties come from one config read, and this overwrites the production
		/// values the property initializers set.
		/// </summary>
		private SageExpensesEnvironment()
		{
			ClientId = getClientIdSageExpenses(out SageExpensesEnv currentEnv);
			CurrentEnv = currentEnv;
			ComponentCurrentEnv = getComponentCurrentEnv(currentEnv);
		}

		/// <summary>
		/// Sandbox_internal maps to Sandbox and Production maps to Production; any value outside
		/// these two cases keeps the Sandbox initial value.
		/// </summary>
		private static SageSXSEnvironment getComponentCurrentEnv(SageExpensesEnv currentEnv)
		{
			SageSXSEnvironment environment = SageSXSEnvironment.Sandbox;

			switch (currentEnv)
			{
				case SageExpensesEnv.Sandbox_internal:
					environment = SageSXSEnvironment.Sandbox;
					break;
				case SageExpensesEnv.Production:
					environment = SageSXSEnvironment.Production;
					break;
			}

			return environment;
		}

		/// <summary>
		/// Every path sets the out value before it returns. Only a value equal to SANDBOX_INTERNAL
		/// after ToUpper selects the sandbox; for example "sandbox_internal" matches. Every other
		/// value gives production: "PROD", an unknown text, or " prod " with spaces, which is not
		/// trimmed.
		/// </summary>
		private static string getClientIdSageExpenses(out SageExpensesEnv currentEnv)
		{

			string pathIni = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
			string defaultClient = clientId_pro;
			// With no start path, no file is read and production is used.
			if (!string.IsNullOrWhiteSpace(pathIni))
			{
				string confEnv = brinoria.functions.FUNCTIONS.LeerConfigIni("[SAGENETWORK_ENV]", pathIni, "config.ini");
				if (string.IsNullOrWhiteSpace(confEnv))
				{
					currentEnv = SageExpensesEnv.Production;
					return defaultClient;
				}
				else
				{
					if (confEnv.ToUpper() == "SANDBOX_INTERNAL")
					{
						currentEnv = SageExpensesEnv.Sandbox_internal;
						return clientId_sandbox_internal;
					}
					else if (confEnv.ToUpper() == "PROD")
					{
						currentEnv = SageExpensesEnv.Production;
						return clientId_pro;
					}
					else
					{ 
						currentEnv = SageExpensesEnv.Production;
						return defaultClient;
					}
				}
			}
			currentEnv = SageExpensesEnv.Production;
			return defaultClient;
		}

		/// <summary>
		/// The Lazy(Func) constructor uses ExecutionAndPublication mode, so concurrent first
		/// accesses build only one instance.
		/// </summary>
		private static Lazy<SageExpensesEnvironment> lazy =
				 new Lazy<SageExpensesEnvironment>(() => new SageExpensesEnvironment());

	}
}
