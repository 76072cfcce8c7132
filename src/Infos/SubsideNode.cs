/*
 * Node entity with an integer Code, its repository contract, and an empty service interface.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Iot.Subside.Infos;

public class SubsideNode : Entity<Guid>
{
    /// <summary>
    /// A plain Guid with no navigation, so EF sets up no relationship and a node can name a client
    /// never stored.
    /// </summary>
    public Guid ClientId { get; set; }

    public string Name { get; set; }

    public int Code { get; set; }
}

public interface ISubsideNodeRepository : IRepository<SubsideNode, Guid>
{
}

public interface ISubsideNodeAppService
{
}
