/*
 * Two views of an installable feature. IFeatureData is a fully settable storage shape with id,
 * name, nullable install date, day count, version, user and enabled flag. IFeature exposes the
 * runtime side: install and uninstall checks and actions, a rollout call, and a nullable final
 * date.
 */
namespace brinoria.interficies
{
    using System;
    using brinoria.enumerations;
    using System.Security.Cryptography;

    public interface IFeatureData
    {
        string _Id { get; set; }
        string _Name { get; set; }

        DateTime? _InstallDate { get; set; }
        int _LackDays { get; set; }

        string _Version { get; set; }
        string _User { get; set; }
        bool _Enabled { get; set; }
    }

    public interface IFeature
    {
        #region Propiedades
        string _Id { get; }
        string _Name { get; }

        string _Version { get; }

        string _NotificacionId { get; }

        string _ErrorMessage { get; }

        /// <summary>
        /// Only _Enabled, _ActivatedDate and _LackDays are settable on IFeature; the rest are
        /// read-only.
        /// </summary>
        bool _Enabled { get; set; }
        bool _CanNuevaInstalacion { get; }
        bool _CanBeUninstalled { get; }
        DateTime? _ActivatedDate { get; set; }
        int _LackDays { get; set; }

        DateTime? _FinalDate { get; }

        bool _CanBeManuallyInstalled { get; }
        #endregion Propiedades
        #region Métodos
        bool _CanInstall();
        bool _CanUninstall();
        bool _Install();
        bool _UnInstall();
        /// <summary>
        /// _Rollout returns its screen name and a bool flag through ref parameters, in addition to
        /// its result.
        /// </summary>
        bool _Rollout(ref string tcPantalla, ref bool tbNet);
        #endregion Métodos
    }
}
