/*
 * Client entity with a Guid Id and a string Code, its repository contract, and an application
 * service interface with no members.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Iot.Subside.Infos;

public class SubsideClient : Entity<Guid>
{
    public string Name { get; set; }

    public string Code { get; set; }
}

public interface ISubsideClientRepository : IRepository<SubsideClient, Guid>
{
}

public interface ISubsideClientAppService
{
}
