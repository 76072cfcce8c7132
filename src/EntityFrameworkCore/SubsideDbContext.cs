/*
 * EF Core context with tables for clients, nodes and records, plus one repository per entity that
 * binds the generic EF Core repository to this context and a Guid key and exposes it through the
 * domain repository interface. Each repository works on the context instance it is given, so any
 * save writes every change tracked on that context.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Iot.Subside.Infos;
using Zalvotia.Iot.Subside.Records;

namespace Zalvotia.Iot.Subside.EntityFrameworkCore;

public class SubsideDbContext : DbContext
{
    public DbSet<SubsideClient> SubsideClients { get; set; }

    public DbSet<SubsideNode> SubsideNodes { get; set; }

    public DbSet<SubsideRecord> SubsideRecords { get; set; }

    /// <summary>
    /// AddDbContext in Program passes the SQLite options in through this constructor.
    /// </summary>
    public SubsideDbContext(DbContextOptions<SubsideDbContext> options)
        : base(options)
    {
    }
}

public class SubsideClientRepository : EfCoreRepository<SubsideDbContext, SubsideClient, Guid>, ISubsideClientRepository
{
    public SubsideClientRepository(SubsideDbContext dbContext)
        : base(dbContext)
    {
    }
}

public class SubsideNodeRepository : EfCoreRepository<SubsideDbContext, SubsideNode, Guid>, ISubsideNodeRepository
{
    public SubsideNodeRepository(SubsideDbContext dbContext)
        : base(dbContext)
    {
    }
}

public class SubsideRecordRepository : EfCoreRepository<SubsideDbContext, SubsideRecord, Guid>, ISubsideRecordRepository
{
    public SubsideRecordRepository(SubsideDbContext dbContext)
        : base(dbContext)
    {
    }
}
