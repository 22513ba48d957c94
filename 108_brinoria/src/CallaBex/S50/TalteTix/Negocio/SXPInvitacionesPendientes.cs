/*
 * Collects SXP invitations waiting to be sent while a user is being created, in one process-wide
 * instance reached through Instancia. Entries are keyed by user, company and group, compared
 * without regard to case; Agregar adds or replaces, Eliminar drops one, and ObtenerYLimpiar hands
 * back every pending entry and empties the store so the batch is sent once.
 */
using System;
using System.Collections.Generic;
using brinoria.formul;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.usuario.interficies;

namespace CallaBex.S50.TalteTix.Negocio
{
    public readonly struct SXPInvitacionKey : IEquatable<SXPInvitacionKey>
    {
        public string CodigoUsuario { get; }
        public string CodigoEmpresa { get; }
        public string CodigoGrupo { get; }

        public SXPInvitacionKey(string codigoUsuario, string codigoEmpresa, string codigoGrupo)
        {
            // Null codes become empty strings, so Equals and GetHashCode never meet null and a
            // null code matches an empty one.
            CodigoUsuario = codigoUsuario ?? string.Empty;
            CodigoEmpresa = codigoEmpresa ?? string.Empty;
            CodigoGrupo = codigoGrupo ?? string.Empty;
        }

        /// <summary>
        /// Ordinal, case-insensitive: keys ("U1","E1","G1") and ("u1","e1","g1") are the same
        /// invitation.
        /// </summary>
        public bool Equals(SXPInvitacionKey other) 
            => string.Equals(CodigoUsuario, other.CodigoUsuario, StringComparison.OrdinalIgnoreCase)
            && string.Equals(CodigoEmpresa, other.CodigoEmpresa, StringComparison.OrdinalIgnoreCase)
            && string.Equals(CodigoGrupo, other.CodigoGrupo, StringComparison.OrdinalIgnoreCase);

        public override bool Equals(object obj) => obj is SXPInvitacionKey other && Equals(other);

        /// <summary>
        /// Uses the same case-insensitive comparer as Equals, so keys that compare equal also hash
        /// equal, which the dictionary needs; unchecked lets the multiply-and-add wrap on overflow
        /// instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(CodigoUsuario);
                hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(CodigoEmpresa);
                hash = hash * 31 + StringComparer.OrdinalIgnoreCase.GetHashCode(CodigoGrupo);
                return hash;
            }
        }
    }

    /// <summary>
    /// Singleton para almacenar invitaciones SXP pendientes de enviar durante la creación de usuario.
    /// Las invitaciones se acumulan y se envían en batch al finalizar la creación del usuario.
    /// </summary>
    public sealed class SXPInvitacionesPendientes
    {
        /// <summary>
        /// The instance is built on first access to Instancia; Lazy with its default mode creates
        /// it only once even if several threads ask at the same time.
        /// </summary>
        private static readonly Lazy<SXPInvitacionesPendientes> _instancia = new Lazy<SXPInvitacionesPendientes>(() => new SXPInvitacionesPendientes());

        private readonly Dictionary<SXPInvitacionKey, IAccesoMultigrupo> _invitaciones = new Dictionary<SXPInvitacionKey, IAccesoMultigrupo>();

        public static SXPInvitacionesPendientes Instancia => _instancia.Value;

        private SXPInvitacionesPendientes()
        {
        }

        /// <summary>
        /// Agrega una invitación pendiente de enviar.
        /// </summary>
        public void Agregar(string codigoUsuario, IAccesoMultigrupo datosAcceso)
        {
            // Company and group come from datosAcceso, so a null datosAcceso throws
            // NullReferenceException here.
            var key = new SXPInvitacionKey(
                codigoUsuario,
                datosAcceso.CodigoEmpresa,
                datosAcceso.CodigoGrupo);

            // Si ya existe una invitación para este usuario/empresa/grupo, se reemplaza
            _invitaciones[key] = datosAcceso;
        }

        /// <summary>
        /// Obtiene todas las invitaciones pendientes y limpia la lista.
        /// </summary>
        public Dictionary<SXPInvitacionKey, IAccesoMultigrupo> ObtenerYLimpiar()
        {
            // Copies before clearing so the caller gets a dictionary that later Agregar or
            // Eliminar calls don't change.
            var invitacionesActuales = new Dictionary<SXPInvitacionKey, IAccesoMultigrupo>(_invitaciones);
            _invitaciones.Clear();
            return invitacionesActuales;
        }

        public bool TieneInvitaciones => _invitaciones.Count > 0;
        public void Eliminar(string codigoUsuario, IAccesoMultigrupo datosAcceso)
        {
            var key = new SXPInvitacionKey(
                codigoUsuario,
                datosAcceso.CodigoEmpresa,
                datosAcceso.CodigoGrupo);
            // A key that isn't present is ignored.
            _invitaciones.Remove(key);
        }
    }
}
