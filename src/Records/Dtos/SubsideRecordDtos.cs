/*
 * Transfer shapes for records: the output mirrors every entity field, the create and update inputs
 * declare no properties, and the list input repeats each field as nullable, so a query string can
 * leave any of them out and it binds to null.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Iot.Subside.Records.Dtos;

public class SubsideRecordDto : EntityDto<Guid>
{
    public Guid NodeId { get; set; }

    public DateTime RecordTime { get; set; }

    public decimal BaseDefaultValue { get; set; }

    public decimal BaseValue { get; set; }

    public decimal DefaultValue { get; set; }

    public decimal Value { get; set; }
}

public class CreateSubsideRecordDto
{
}

public class UpdateSubsideRecordDto
{
}

/// <summary>
/// Only NodeId and the four decimal values are nullable filters here; paging still defaults to ten
/// rows.
/// </summary>
public class SubsideRecordGetListInput : PagedResultRequestDto
{
    public Guid? NodeId { get; set; }

    public DateTime? RecordTime { get; set; }

    public decimal? BaseDefaultValue { get; set; }

    public decimal? BaseValue { get; set; }

    public decimal? DefaultValue { get; set; }

    public decimal? Value { get; set; }
}
