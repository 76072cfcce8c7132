/*
 * Measurement row for one node at one time, holding four decimal values, with its repository
 * contract and an empty application service interface.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Iot.Subside.Records;

public class SubsideRecord : Entity<Guid>
{
    /// <summary>
    /// A plain Guid with no navigation property, so no relationship to a node is enforced.
    /// </summary>
    public Guid NodeId { get; set; }

    public DateTime RecordTime { get; set; }

    public decimal BaseDefaultValue { get; set; }

    public decimal BaseValue { get; set; }

    public decimal DefaultValue { get; set; }

    public decimal Value { get; set; }
}

public interface ISubsideRecordRepository : IRepository<SubsideRecord, Guid>
{
}

public interface ISubsideRecordAppService
{
}
