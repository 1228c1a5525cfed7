/*
 * EF6 context over eleven tables, one DbSet for each entity class of this namespace. Its
 * connection string comes from the configuration entry named DCDBEntities. The static constructor
 * runs once per process, before any instance exists, so no context ever runs a database
 * initializer.
 */
using System.Data.Entity;

namespace EntityDB
{
    /// <summary>
    /// The database is given (database first): the context maps onto its tables and never
    /// creates or checks them.
    /// </summary>
    public class DCDBEntities : DbContext
    {
        static DCDBEntities()
        {
            Database.SetInitializer<DCDBEntities>(null);
        }

        /// <summary>
        /// With the "name=" form, EF throws when the configuration has no connection string of that
        /// name, instead of choosing a database by convention.
        /// </summary>
        public DCDBEntities()
            : base("name=DCDBEntities")
        {
        }

        public virtual DbSet<LangPara> LangParas { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<Huyet> Huyets { get; set; }
        public virtual DbSet<GroupHuyet> GroupHuyets { get; set; }
        public virtual DbSet<HuyetBoHuyet> HuyetBoHuyets { get; set; }
        public virtual DbSet<GroupHuyetLink> GroupHuyetLinks { get; set; }
        public virtual DbSet<SubBody> SubBodies { get; set; }
        public virtual DbSet<SubBodyItem> SubBodyItems { get; set; }
        public virtual DbSet<Body> Bodies { get; set; }
        public virtual DbSet<BodyItem> BodyItems { get; set; }
        public virtual DbSet<SysPara> SysParas { get; set; }
    }
}
