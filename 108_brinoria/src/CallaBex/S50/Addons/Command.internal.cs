using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using brinoria.functions;

namespace CallaBex.S50.Addons
{
	/// <summary>
	/// Clase base para el patrón Command.<para/>
	/// Esta clase da soporte a la ejecución de comandos.
	/// </summary>
	public abstract partial class Command : ICommand
	{
		/// <summary>
		/// Devuelve un listado con los parámetros que espera el comando.
		/// </summary>
		/// <returns>Devuelve una lista con los parámetros que espera el comando.</returns>
		protected abstract ExpectedParameters GetExpectedParameters();

		/// <summary>
		/// Comando que se ejecuta por modulo.
		/// </summary>
		/// <param name="modulo">Modulo que pasará por el comando.</param>
		/// <param name="parameters">Parámetros del comando.</param>
		protected abstract void CommandModulo(IModulo modulo, params object[] parameters);

		/// <summary>
		/// Verifica si nombre del addon es igual al nombre del comando (Ya que no tienen el T delante)
		/// </summary>
		protected virtual bool Condition(KeyValuePair<string, object> addon)
		{
			// A general command (Execute(params), run by CommandManager and MethodManager) goes to
			// every module; only a command handed to Execute(Command, ...) keeps the add-on whose
			// key equals its name, after any "T" prefix has been applied there.
			if (_PorNombre && Name != addon.Key) return false;
			return true;
		}
		
		/// <summary>
		/// Execution guard: the command runs only if it is enabled, the program configuration is
		/// present, the addons config file exists and the manager was cast to AddonsManager.
		/// </summary>
		protected virtual bool Condition(params object[] parameters)
		{
			if (!Enable) return false;
			if (!_CalleVanonfig_IsPresent()) return false;
			if (!this.CheckAddonsConfigFileExists()) return false;
			if (oAddons == null) return false;
			return true;
		}

		/// <summary>
		/// Lista de addons filtrados por el Command.Condition
		/// </summary>
		protected virtual List<KeyValuePair<string, object>> GetAddons()
		{
			// The filter runs on every call, so changes in the manager's addon list are picked up.
			return oAddons.GetAddons().Where((key) => this.Condition(key)).ToList();
		}

		/// <summary>
		/// No aplicar el prefijo "T" a los addons.
		/// <para>Este método no tiene efecto cuando sobreescribimos GetAddons.</para>
		/// </summary>
		protected virtual void NotApplyTPrefix()
		{
			_NotApplyTPrefix = true;
		}

		public event EventHandler OnCommandStart;
		public event EventHandler OnCommandEnd;
		public event EventHandler OnCommandStep;

		/// <summary>
		/// Lanza el evento OnCommandStart.
		/// </summary>
		protected void CommandStart(params object[] parameters)
		{
			if (OnCommandStart != null) OnCommandStart(this, null);
		}

		/// <summary>
		/// Lanza el evento OnCommandEnd y borra los manejadores.
		/// </summary>
		protected void CommandEnd(params object[] parameters)
		{
			if (OnCommandEnd != null) OnCommandEnd(this, null);
			OnCommandStart = null;
			OnCommandEnd = null;
			OnCommandStep = null;
		}
	}
}
