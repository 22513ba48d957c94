using System.Collections.Generic;
using System.Linq;
using brinoria.functions;
using brinoria.interficies;

namespace CallaBex.S50.Addons
{
	public abstract partial class Command : ICommand
	{
		protected AddonsManager oAddons { get; }
		
		/// <summary>
		/// Evita que se aplique el prefijo "T" a los nombres de los addons.
		/// </summary>
		private bool _NotApplyTPrefix;

		/// <summary>
		/// Comando pasado a Execute(Command, ...): va solo al addon de su nombre.
		/// </summary>
		private bool _PorNombre;
		
		protected Command(IAddonsManager addons)
		{
			// A manager that is not an AddonsManager leaves oAddons null, and Condition then
			// blocks execution.
			oAddons = addons as AddonsManager;
		}
		/// <summary>
		/// Written from its caller (Condition): the command runs while it is enabled. Every command
		/// starts enabled.
		/// </summary>
		protected bool Enable { get; set; } = true;

		/// <summary>
		/// Written from its caller (Condition): the program's configuration has reached the add-ons
		/// manager, that is the dependencies the start hands to AddonsManager._CargarAddOns.
		/// </summary>
		protected bool _CalleVanonfig_IsPresent()
		{
			return oAddons != null && oAddons.oFunctions != null;
		}

		/// <summary>
		/// Written from its caller (Condition): the add-ons' place of configuration exists, the
		/// libraries folder from which AddonsManager loads each add-on with its files. Without it no
		/// add-on can be loaded, so there is nothing to run.
		/// </summary>
		protected bool CheckAddonsConfigFileExists()
		{
			string lcPath = oAddons?.oFunctions?.GetSage50PathLibrerias?.Invoke();
			return !string.IsNullOrWhiteSpace(lcPath) && System.IO.Directory.Exists(lcPath);
		}

		protected virtual List<KeyValuePair<string, object>> Addons {
			get
			{
				return this.oAddons.GetAddons().Where((key) => this.Condition(key)).ToList();
			}
		}

		/// <summary>
		/// Ejecuta el comando pasado como parámetro.
		/// <para>Este parámetro es necesario para que podamos lanzar eventos de forma correcta</para>
		/// </summary>
		/// <param name="command">ICommand</param>
		/// <param name="parameters">Parámetros para el comando</param>
		/// <remarks>Es importante tener en cuenta que el ICommand que recibe este método por parámetro es el procedente de la clase
		/// AddonsManager y no el de. La razón que la extensión en realidad se carga de forma dinámica y por tanto aquí son dos instancias distintas del comando</remarks>
		/// <example>
		/// CallaBex.S50.Addons.CargarExtensionesMarcarPendientesFacturacionCommand command = (CallaBex.S50.Addons.CargarExtensionesMarcarPendientesFacturacionCommand)this.Addons.GetCommand("CargarExtensionesMarcarPendientesFacturacion");
		/// </example>
		public object Execute(Command command, params object[] parameters)
		{
			// Renames the passed command, not this one, so a name like "CargarExtensiones" becomes
			// "TCargarExtensiones". An existing "T" is kept, so repeated calls don't stack
			// prefixes.
			if (!_NotApplyTPrefix && !command.Name.StartsWith("T"))
				command.Name = "T" + command.Name;
			command._PorNombre = true;
			// The start and end events of the passed command are forwarded to this instance, since
			// the two are separate instances.
			if (Condition(parameters)) {
				command.OnCommandStart += (object sender, System.EventArgs e) => this.CommandStart(parameters);
				command.OnCommandEnd += (object sender, System.EventArgs e) => this.CommandEnd(parameters);
				return command.Execute(parameters);
			} else {
				// When the guard fails the caller still gets a value, by default null.
				return Return(parameters);
			}
		}	
	}
}
