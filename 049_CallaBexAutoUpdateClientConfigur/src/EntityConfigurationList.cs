/*
 * Keeps a list of entity configurations and adds two things to it: a copy that clones each
 * element, and a lookup by entity id and key file.
 */
using System;
using System.Collections.Generic;


namespace CallaBex.AutoUpdateClient.Configuration
{
    public class EntityConfigurationList : List<EntityConfiguration>, ICloneable
    {

        #region Miembros de ICloneable

        public object Clone()
        {
            EntityConfigurationList newfec = new EntityConfigurationList();
            for (int i = 0; i < this.Count; i++)
            {
                // Each element is copied through EntityConfiguration.Clone, so the new list holds
                // new instances, although each one still shares its VersionsAvailable list with
                // its source.
                newfec.Add((this[i].Clone() as EntityConfiguration));
            }

            return newfec;
        }

        #endregion

        #region Buscar una entidad en la configuración

        /// <summary>
        /// Busca una entidad en la configuración.
        /// </summary>
        /// <param name="ec"></param>
        /// <returns></returns>
        public EntityConfiguration MyFind(EntityConfiguration ec)
        {
            EntityConfiguration ecFound = null;

            // A null ec, or one whose EntityId is null or empty, returns null without searching.
            if (ec != null && !string.IsNullOrEmpty(ec.EntityId))
            {
                // EntityId and KeyFile must both match, ignoring case, and List.Find returns the
                // first match, or null if there is none. An element with a null EntityId or
                // KeyFile makes the comparison throw.
                ecFound = this.Find(ec2 => ec2.EntityId.Equals(ec.EntityId, StringComparison.InvariantCultureIgnoreCase) &&
                                            ec2.KeyFile.Equals(ec.KeyFile, StringComparison.InvariantCultureIgnoreCase));
            }

            return ecFound;
        }
        #endregion
    }
}
