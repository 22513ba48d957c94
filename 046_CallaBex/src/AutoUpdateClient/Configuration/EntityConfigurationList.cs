/*
 * Keeps EntityConfiguration items in a list that Clone can deep-copy and MyFind can search. MyFind
 * returns the first item whose EntityId and KeyFile both equal the probe's, ignoring case.
 */
using System;
using CallaBex.AutoUpdateClient.Configuration;
using System.Collections.Generic;


namespace CallaBex.AutoUpdateClient.Configuration
{
    public class EntityConfigurationList : List<EntityConfiguration>, ICloneable
    {
        #region ICloneable Members

        public object Clone()
        {
            EntityConfigurationList ecl = new EntityConfigurationList();
            
            // Clones each item so the copy shares no items with this list; a Clone result that is
            // not an EntityConfiguration is added as null by the as cast.
            for ( int i=0; i < this.Count; i++ )
                ecl.Add ( this[i].Clone() as EntityConfiguration );
                
            return ecl;            
        }

        #endregion


        public EntityConfiguration MyFind(EntityConfiguration ec)
        {
            EntityConfiguration ecResult = null;

            // A null probe or an empty EntityId skips the search, and the method returns null.
            if (( ec != null))

            {
                if (!String.IsNullOrEmpty(ec.EntityId))
                    {


                        ecResult = Find(
                            delegate(EntityConfiguration ec2)
                            {
                                return ec2.EntityId.Equals(ec.EntityId, StringComparison.InvariantCultureIgnoreCase) && ec2.KeyFile.Equals(ec.KeyFile, StringComparison.InvariantCultureIgnoreCase);
                            });
                    }

            
                
            }

            return ecResult;
        }
    }
}
