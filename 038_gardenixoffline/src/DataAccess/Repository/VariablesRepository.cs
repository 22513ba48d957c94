/*
 * Reads and writes rows of the variable entity, each found by the name of an EnumVariables member
 * plus an IDCONF number, and keeps their trimmed values in a dictionary cache that lives as long
 * as the repository instance. Reads go through InternalGetValorVariable, which queries on the
 * first lookup and answers from memory after that; the typed helpers then compare the string or
 * turn it into a flag. InsertOrUpdateVariable writes the row and then refreshes the cache entry.
 * InicializaVariables removes and blanks rows, empties the cache and resets the counter that
 * NextId uses to hand out ids for inserts.
 */
using gardenix.offline.DataAccess.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace gardenix.offline.DataAccess.Repository
{
    public class VariablesRepository : CallaBex.S50.DataAccess.Repository.Repository<variable>, IVariablesRepository
    {
        /// <summary>
        /// Cache key. As a struct made of two value-type fields, it gets field-wise equality from
        /// ValueType, so two keys with the same Variable and IdConfig reach the same dictionary
        /// entry.
        /// </summary>
        struct CacheData
        {
            public EnumVariables Variable { get; set; }
            public int IdConfig { get; set; }
        }
        /// <summary>
        /// Last id handed out by NextId in this instance; -1 means none has been issued yet, and
        /// InicializaVariables sets it back to -1.
        /// </summary>
        private int maxUsedNewId = -1;

        /// <summary>
        /// Maps a variable and config id to its value. A missing row is cached as an empty string,
        /// so it is not queried again until InsertOrUpdateVariable overwrites the entry or
        /// InicializaVariables clears the cache.
        /// </summary>
        private Dictionary<CacheData, string> _cache = new Dictionary<CacheData, string>();

        public VariablesRepository(DbContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns the cached or stored value for this variable and config id; a missing row and a
        /// failed query both come back as an empty string.
        /// </summary>
        public string GetValorVariable(EnumVariables variable, int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = variable };
            return InternalGetValorVariable(cacheData);
        }

        /// <summary>
        /// Changes VALOR only on a row that already exists and reports whether one was found; when
        /// no row matches it inserts nothing and returns false.
        /// </summary>
        public bool Update(EnumVariables eVariable, string valor, int idConf = 0)
        {
            var resp = false;
            var variable = GetVariable(eVariable, idConf);
            if (variable != null)
            {
                variable.VALOR = valor;
                this.Update(variable);
                resp = true;
            }
            return resp;
        }

        /// <summary>
        /// Updates VALOR when the row exists, or otherwise inserts a new row with an id from
        /// NextId, and tipo is used only for that insert. The cache then gets valor exactly as
        /// passed, untrimmed, whereas a value loaded from the database is cached with trailing
        /// spaces removed.
        /// </summary>
        public void InsertOrUpdateVariable(EnumVariables eVariable, string valor, string tipo, int idconf = 0)
        {
            var cacheData = new CacheData { IdConfig = idconf, Variable = eVariable };
            // Enum.GetName gives the member's name: EnumVariables.TIPOOFFLINE becomes
            // "TIPOOFFLINE", which is the string compared with VARIABLE1.
            var nomVariable = Enum.GetName(typeof(EnumVariables), eVariable);
            var v = GetVariable(eVariable, idconf);
            if (v != null)
            {
                v.VALOR = valor;
                this.Update(v);
            }
            else
            {
                v = new variable
                {
                    IDCONF = idconf,
                    TIPO = tipo,
                    VARIABLE1 = nomVariable,
                    VALOR = valor,
                    ID = NextId()
                };
                this.Insert(v);
            }
            // The cache is refreshed after the write so that later reads in this instance see
            // valor without running another query.
            if (_cache.ContainsKey(cacheData))
            {
                _cache[cacheData] = valor;
            }
            else
            {
                _cache.Add(cacheData, valor);
            }
        }

        public void InicializaVariables()
        {
            // Change detection is switched on first so that SaveChanges runs DetectChanges and can
            // pick up the VALOR edits made to the loaded entities below; it is switched off again
            // once they are saved.
            _context.Configuration.AutoDetectChangesEnabled = true;

            //elimina las que no son valores básicos, sino de ejecución y de configuración:
            this.Delete(v => v.IDCONF != 0); 

            //Blanquea valor de las variables control (comunicaciones)
            this.Get(v => !v.VARIABLE1.TrimEnd().Equals("COMUNICAOFFLINE")).ToList().ForEach(v => { v.VALOR = ""; });

            // Clearing drops every entry, including those for the removed non-zero IDCONF rows, so
            // the next reads go back to the database.
            _cache.Clear();
            _context.SaveChanges();

            _context.Configuration.AutoDetectChangesEnabled = false;
            // With -1, the next NextId call bases its id on the table's maximum ID alone.
            this.maxUsedNewId = -1;
        }

        /// <summary>
        /// True only when the trimmed TIPOOFFLINE value equals "SUCURSAL" exactly and with the same
        /// case; a missing row gives "" and so false.
        /// </summary>
        public bool EsSucursal(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.TIPOOFFLINE };
            return GetVariableCompared(cacheData, "SUCURSAL");
        }

        /// <summary>
        /// Same test as EsSucursal but against "CENTRAL"; both return false when the value is
        /// neither string.
        /// </summary>
        public bool EsCentral(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.TIPOOFFLINE };
            return GetVariableCompared(cacheData, "CENTRAL");
        }

        /// <summary>
        /// Returns the CODIGOSUCURSAL value for the config id, or an empty string when no row
        /// exists.
        /// </summary>
        public string GetCodigoSucursal(int idConf = 0)
        {
            var cacheData = new CacheData { Variable = EnumVariables.CODIGOSUCURSAL, IdConfig = idConf };
            var codigoSucursal = InternalGetValorVariable(cacheData);
            if (codigoSucursal == null)
            {
                return string.Empty;
            }

            return Convert.ToString(codigoSucursal);
        }

        /// <summary>
        /// Compares COMUNICAOFFLINE with "NET"; this is the variable whose value
        /// InicializaVariables does not blank.
        /// </summary>
        public bool EsComunicaOflineNet(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.COMUNICAOFFLINE };
            return GetVariableCompared(cacheData, "NET");
        }

        public string GetSerieCentral(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.SERIECENTRAL };
            var serieCentral = InternalGetValorVariable(cacheData);
            if (serieCentral == null)
            {
                return string.Empty;
            }

            return Convert.ToString(serieCentral);
        }


        /// <summary>
        /// Reads ENVIOARTICULOS as a flag: only the exact string ".T." counts as true, so "T",
        /// ".t." or an empty value all give false.
        /// </summary>
        public bool GetEnvioArticulos(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.ENVIOARTICULOS };
            var envioArticulos = InternalGetValorVariable(cacheData);
            if (envioArticulos == null)
            {
                return false;
            }

            return envioArticulos.ToBoolean();
        }

        /// <summary>
        /// Same flag rule as GetEnvioArticulos, applied to DELETE_CEN_MANT.
        /// </summary>
        public bool GetDeleteCenMant(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.DELETE_CEN_MANT };
            var deleteCensoMant = InternalGetValorVariable(cacheData);
            if (deleteCensoMant == null)
            {
                return false;
            }

            return deleteCensoMant.ToBoolean();
        }

        /// <summary>
        /// Same flag rule as GetEnvioArticulos, applied to DELETE_CEN_DOC.
        /// </summary>
        public bool GetDeleteCenDoc(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.DELETE_CEN_DOC };
            var deleteCensoDoc = InternalGetValorVariable(cacheData);
            if (deleteCensoDoc == null)
            {
                return false;
            }

            return deleteCensoDoc.ToBoolean();
        }

        /// <summary>
        /// A missing row gives an empty string here, not null, because InternalGetValorVariable
        /// caches "" for it.
        /// </summary>
        public string GetBackupRecep(int idConf = 0)
        {
            var cacheData = new CacheData { IdConfig = idConf, Variable = EnumVariables.BACKUP_RECEP };
            var backuprecep = InternalGetValorVariable(cacheData);
            if (backuprecep == null)
            {
                return null;
            }

            return Convert.ToString(backuprecep);
        }

        /// <summary>
        /// Looks in the cache first; on a miss InternalGetValorVariable loads and caches the value.
        /// The comparison is exact and case-sensitive.
        /// </summary>
        private bool GetVariableCompared(CacheData cacheData, string valor)
        {
            if (_cache.ContainsKey(cacheData))
            {
                return _cache[cacheData].ToString() == valor;
            }
            else
            {
                var value = InternalGetValorVariable(cacheData);
                return value != null && value.ToString() == valor;
            }
        }

        /// <summary>
        /// On a miss it finds the first row whose trimmed VARIABLE1 equals the enum name and whose
        /// IDCONF matches, trims the trailing spaces off VALOR, caches the result and returns it
        /// from the cache. For example, a stored "CENTRAL   " is cached and returned as "CENTRAL".
        /// </summary>
        private string InternalGetValorVariable(CacheData cacheData)
        {
            if (_cache.ContainsKey(cacheData))
            {
                return _cache[cacheData];
            }
            else
            {
                try
                {
                    var variable = Enum.GetName(typeof(EnumVariables), cacheData.Variable);
                    
                    var ret = this.Get(v => v.VARIABLE1.TrimEnd().Equals(variable) && v.IDCONF == cacheData.IdConfig).Select(v => new {v.VALOR}).FirstOrDefault();

                    // The ?. yields null when no row matched. A matched row whose VALOR is null
                    // throws here instead, and the catch below handles it.
                    var sRet = ret?.VALOR.TrimEnd();

                    if (sRet == null)
                    {
                        sRet = string.Empty;
                    }
                    _cache.Add(cacheData, sRet);
                }
                catch (Exception)
                {
                    // A failure returns an empty string without caching it, so the next call runs
                    // the query again.
                    return string.Empty;
                }
            }
            return _cache[cacheData];
        }

        /// <summary>
        /// Returns the matching row object, or null, so that callers can set VALOR on it and pass
        /// it to Update.
        /// </summary>
        private variable GetVariable(EnumVariables eVariable, int idConf)
        {
            var nomVariable = Enum.GetName(typeof(EnumVariables), eVariable);
            return this.Get(V => V.VARIABLE1.TrimEnd().Equals(nomVariable) && V.IDCONF == idConf).FirstOrDefault();
        }

        /// <summary>
        /// Takes the larger of the table's highest ID and the last id issued here, then adds 10.
        /// For example, with a maximum of 35 the first call gives 45; a second insert before saving
        /// still finds 35 in the table but 45 in maxUsedNewId, so it gets 55.
        /// </summary>
        private int NextId()
        {
            int ASigueIds = 10;
            int maxId = 0;
            // The cast to int? makes Max return null on an empty table instead of throwing, and ??
            // turns that null into 0.
            maxId = _dbSet.Max(x => (int?)x.ID) ?? 0;
            maxId = Math.Max(maxId, this.maxUsedNewId);
            this.maxUsedNewId = maxId + ASigueIds;
            return this.maxUsedNewId;
        }
    }
    /// <summary>
    /// Holds the flag conversion used by the getters; data must not be null, because ToString is
    /// called on it.
    /// </summary>
    static class ObjectExtension
    {
        internal static bool ToBoolean(this object data)
        {
            return (data.ToString() == ".T.") ? true : false;
        }
    }
}
