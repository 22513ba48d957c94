/*
 * Base for an installable feature: subclasses supply id, name, version, notification id, uninstall
 * permission and the check, install and uninstall methods, while the base keeps activation date,
 * lack days, error text and enabled flag and derives the end date from them. _CanNuevaInstalacion,
 * _CanBeManuallyInstalled and _Rollout return true unless overridden. FeatureServer just holds an
 * id, an integer active flag and a day count.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.Features
{
    public abstract class Feature : IFeature
    {
        public abstract string _Id { get; }
        public abstract string _Name { get; }
        public abstract string _Version { get; }
        public virtual DateTime? _ActivatedDate { get; set; }
        public abstract bool _CanBeUninstalled { get; }

        public virtual int _LackDays { get; set; }
        public abstract string _NotificacionId { get; }
        public string _ErrorMessage { get; internal set; }
        public bool _Enabled { get; set; }

        public virtual bool _CanNuevaInstalacion { get { return true; } }

        protected bool _WebRequestDone { get; set; }

        #region "Propiedades con lógica propia"

        /// <summary>
        /// Fecha de fin de carencia. Se devuelve con el valor del cálculo a partir del valor de 
        /// _ActivatedDate y _LackDays.
        /// </summary>
        public virtual DateTime? _FinalDate
        {
            get
            {
                // Adds _LackDays to the activation date, e.g. 1 March plus 30 gives 31 March; with
                // no activation date the result is null whatever the day count.
                if (_ActivatedDate.HasValue)
                    return _ActivatedDate.Value.AddDays(_LackDays);
                return null;
            }
        }

        public virtual bool _CanBeManuallyInstalled { get { return true; } }

        #endregion
        #region "Funciones: Proceso"
        public abstract bool _CanInstall();
        public abstract bool _CanUninstall();
        public abstract bool _Install();
        public abstract bool _UnInstall();

        public virtual bool _Rollout(ref string tcPantalla, ref bool tbNet)
        {
            return true;
        }

        #endregion
    }

    public class FeatureServer : IFeatureServer
    {
        public string IdCarac { get; set; }
        public int Activo { get; set; }
        public int Carencia { get; set; }
    }
}
