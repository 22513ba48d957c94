/*
 * Declares form-level enumerations: form kinds, access levels for menus and screens, read-only
 * reasons, document states, shortcut and function keys, backup targets and message box buttons.
 * Each of the nine starts at 0 in declaration order, so its first member is what an unset field
 * holds. _TiposAccesosPantalla also adds names that share values with its members.
 */
using brinoria.db;
using brinoria.empresa;
using brinoria.enumerations;

namespace brinoria.formul
{
    #region Variables Enumerabless

    public enum _TiposFormulario { Normal, Tactil,
        // Written from their callers in 024 (Visual/Forms/frmDocVentaTpvFactuCert.cs)
        Nuevo };
    public enum _TiposAccesosMenu { Denegado, Completo };
    /// <summary>
    /// Acceso, Acceso_Ninguno and Ninguno equal Denegado (0) and Modificar equals Completo (2), so
    /// ToString on 0 or 2 may return any name of that value and a switch cannot label two of them.
    /// </summary>
    public enum _TiposAccesosPantalla { Denegado, SoloLectura, Completo, BajaSuscripcion,
        // Names of another version that callers use (obveVanFRA, frmGestionPerfil, Usuario): no
        // access and modify access.
        Acceso = Denegado, Acceso_Ninguno = Denegado, Ninguno = Denegado, Modificar = Completo };
    public enum eMotivoSoloLectura { Indeterminado, Normal, VersionDemo }

    public enum EstadosDocumento { NoHayDocumento, HayDocumento, EntrandoNuevo, DocumentoBloqueado };

    /// <summary>
    /// Control_W is absent, so from Control_X on a member is one less than the letter's place in
    /// the alphabet: X is 23, not 24.
    /// </summary>
    public enum TeclasRapidas
    {
        ninguna,
        Control_A,
        Control_B,
        Control_C,
        Control_D,
        Control_E,
        Control_F,
        Control_G,
        Control_H,
        Control_I,
        Control_J,
        Control_K,
        Control_L,
        Control_M,
        Control_N,
        Control_O,
        Control_P,
        Control_Q,
        Control_R,
        Control_S,
        Control_T,
        Control_U,
        Control_V,
        Control_X,
        Control_Y,
        Control_Z
    }

    /// <summary>
    /// Each modifier group covers F1 to F9 only: F1 is 1, Shift_F1 10, Control_F1 19, Alt_F1 28 and
    /// Escape 37.
    /// </summary>
    public enum TeclasFuncion
    {
        ninguna,
        F1,
        F2,
        F3,
        F4,
        F5,
        F6,
        F7,
        F8,
        F9,
        Shift_F1,
        Shift_F2,
        Shift_F3,
        Shift_F4,
        Shift_F5,
        Shift_F6,
        Shift_F7,
        Shift_F8,
        Shift_F9,
        Control_F1,
        Control_F2,
        Control_F3,
        Control_F4,
        Control_F5,
        Control_F6,
        Control_F7,
        Control_F8,
        Control_F9,
        Alt_F1,
        Alt_F2,
        Alt_F3,
        Alt_F4,
        Alt_F5,
        Alt_F6,
        Alt_F7,
        Alt_F8,
        Alt_F9,
        Escape
    }

    #endregion

    public enum eTipoCopiaSeguridad { Local = 0, Cloud = 1 }

    /// <summary>
    /// Enumeración con valores de tipo de botones para las mensajes.
    /// </summary>
    public enum eBotonesMessagebox
    {
        Ok = 0,
        Yes = 1,
        No = 2,
        Cancel = 3,
        Abort = 4,
        Retry = 5,
        Ignore = 6
    }
}
