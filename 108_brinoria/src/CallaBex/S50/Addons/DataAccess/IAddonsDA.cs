namespace CallaBex.S50.Addons.DataAccess
{
    using System;
    using System.Data;

    /// <summary>
    /// Database access for the add-ons table, error logging and module checksums.
    /// </summary>
    public interface IAddonsDA
    {
        void Registrar_Error(Exception toEx);

        /// <summary>
        /// on informaut debe aparecer el mismo listado de addon's que en la tabla WAADDONS
        /// </summary>
        /// <param name="asesorContable"></param>
        /// <returns>Todos los addons instalados</returns>
        DataTable GetAddons(int asesorContable);

        /// <summary>
        /// on informaut debe aparecer el mismo listado de addon's que en la tabla WAADDONS
        /// </summary>
        /// <param name="asesorContable"></param>
        /// <returns>Addons desinstalados que se hayan instalado alguna vez</returns>
        DataTable GetAddonsDisabled(int asesorContable);

        /// <summary>
        /// Add-on options for the given company.
        /// </summary>
        DataTable GetINFORAUT_OPCEMP(string lcEmpresa);

        /// <summary>
        /// DesmarcaInstall clears the install mark for every add-on; DesmarcaInstallModulo clears
        /// it for one module.
        /// </summary>
        bool DesmarcaInstall();

        bool DesmarcaInstallModulo(string lcMoculo);

        DataTable GetAddonsVirtuales();

        /// <summary>
        /// Stores the checksum later compared by ComprobarChecksum.
        /// </summary>
        bool UpdateChecksumModulos(string checksum, string modulo);
    }
}
