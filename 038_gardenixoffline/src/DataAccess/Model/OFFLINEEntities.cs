/*
 * Entity Framework 6 context for the offline database, with one virtual DbSet per mapped table.
 * OnModelCreating throws, so the model must come from mapping metadata supplied through the
 * connection rather than from code-first conventions. The context can be built from a named
 * configuration entry, a connection string or name, or an existing DbConnection with an ownership
 * flag. During disposal it first detaches pending Added, Modified and Deleted entries, then
 * disposes the base context, then disposes the captured connection if the context owns it.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace gardenix.offline.DataAccess.Model
{
    public class OFFLINEEntities : DbContext
    {
        /// <summary>
        /// Defaults to true, so both string-based constructors treat the connection as the
        /// context's own. Only the DbConnection constructor can set it to false.
        /// </summary>
        private readonly bool ownsConnection = true;

        /// <summary>
        /// DbContext accepts either a full connection string or a "name=" reference to a
        /// configuration entry here.
        /// </summary>
        public OFFLINEEntities(string connectionString) : base(connectionString)
        {
        }

        /// <summary>
        /// Wraps a connection supplied by the caller. When contextOwnsConnection is false, the
        /// caller remains responsible for closing and disposing that connection.
        /// </summary>
        public OFFLINEEntities(System.Data.Common.DbConnection connection, bool contextOwnsConnection = true) 
            : base(connection, contextOwnsConnection)
        {
            // Recorded so that Dispose can decide whether to dispose the connection itself once
            // the base context is gone.
            this.ownsConnection = contextOwnsConnection;
        }


        /// <summary>
        /// Order matters here. The connection reference is captured, and entries are detached,
        /// while the base context is still undisposed. The connection is released last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // Captured at this point so it can still be disposed after base.Dispose has
                // released the context's own state.
                var connection = this.Database?.Connection;
                // Desconectar todas las entidades primero
                DetachAllEntities();

                // Llamar al Dispose base
                base.Dispose(disposing);

                // Cerrar la conexión
                if (ownsConnection)
                    connection?.Dispose();
            }
            catch (Exception)
            {
                // Any exception in the steps above leads to another base.Dispose call, which may
                // be its second. The owned connection is not disposed on this path, and an
                // exception thrown here escapes to the caller.
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Stops tracking every entry that SaveChanges would still write. Unchanged entries stay
        /// tracked, and nothing is sent to the database.
        /// </summary>
        private void DetachAllEntities()
        {
            // ToList takes a snapshot first, because changing entry states while enumerating the
            // tracker would alter the sequence being read.
            var entries = this.ChangeTracker.Entries()
                .Where(e => e.State == System.Data.Entity.EntityState.Added ||
                           e.State == System.Data.Entity.EntityState.Modified ||
                           e.State == System.Data.Entity.EntityState.Deleted)
                .ToList();

            foreach (var entry in entries)
            {
                // Detaching an Added entry forgets it. On a Modified or Deleted entry, detaching
                // discards the pending change.
                this.Entry(entry.Entity).State = System.Data.Entity.EntityState.Detached;
            }

            entries.Clear();
        }

        /// <summary>
        /// Reads its connection from the configuration entry named OFFLINEEntities.
        /// </summary>
        public OFFLINEEntities() : base("name=OFFLINEEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // With a plain connection string that lacks mapping metadata, this throws as soon as
            // the model is first needed.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// The sets are virtual, so a derived context can replace any of them.
        /// </summary>
        public virtual DbSet<barra> barras { get; set; }
        public virtual DbSet<bindevent> bindevents { get; set; }
        public virtual DbSet<cabezera> cabezeras { get; set; }
        public virtual DbSet<cfgoffline> cfgofflines { get; set; }
        public virtual DbSet<config> configs { get; set; }
        public virtual DbSet<contador> contadors { get; set; }
        public virtual DbSet<deletenet> deletenets { get; set; }
        public virtual DbSet<delete> deletes { get; set; }
        public virtual DbSet<empexclu> empexclus { get; set; }
        public virtual DbSet<equiv_filt> equiv_filt { get; set; }
        public virtual DbSet<filtro> filtros { get; set; }
        public virtual DbSet<formul> formuls { get; set; }
        public virtual DbSet<grupos> grupos { get; set; }
        public virtual DbSet<imagene> imagenes { get; set; }
        public virtual DbSet<listado> listados { get; set; }
        public virtual DbSet<manteext> manteexts { get; set; }
        public virtual DbSet<mante> mantes { get; set; }
        public virtual DbSet<menu50> menu50 { get; set; }
        public virtual DbSet<multconf> multconfs { get; set; }
        public virtual DbSet<prioridad> prioridads { get; set; }
        public virtual DbSet<riesgo> riesgoes { get; set; }
        public virtual DbSet<sucuralm> sucuralms { get; set; }
        public virtual DbSet<sucurart> sucurarts { get; set; }
        public virtual DbSet<sucurconf> sucurconfs { get; set; }
        public virtual DbSet<sucurlet> sucurlets { get; set; }
        public virtual DbSet<sucursale> sucursales { get; set; }
        public virtual DbSet<sysconfig> sysconfigs { get; set; }
        public virtual DbSet<tabnetfec> tabnetfecs { get; set; }
        public virtual DbSet<tabrel> tabrels { get; set; }
        public virtual DbSet<tabrelconf> tabrelconfs { get; set; }
        public virtual DbSet<tabrelnet> tabrelnets { get; set; }
        public virtual DbSet<tabsy> tabsys { get; set; }
        public virtual DbSet<termind> terminds { get; set; }
        public virtual DbSet<tpdato_log> tpdato_log { get; set; }
        public virtual DbSet<userconf> userconfs { get; set; }
        public virtual DbSet<variable> variables { get; set; }
        public virtual DbSet<borrarhist> borrarhists { get; set; }
        public virtual DbSet<borrartab> borrartabs { get; set; }
        public virtual DbSet<dbf_ms> dbf_ms { get; set; }
        public virtual DbSet<informe> informes { get; set; }
        public virtual DbSet<modulo> modulos { get; set; }
        public virtual DbSet<tabnetconf> tabnetconfs { get; set; }
        public virtual DbSet<log_comoff> log_comoff { get; set; }
        public virtual DbSet<formsnet> formsnet { get; set; }
        public virtual DbSet<sucurcaja> sucurcaja { get; set; }
    }
}
