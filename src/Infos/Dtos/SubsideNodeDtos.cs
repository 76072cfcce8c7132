/*
 * Transfer shapes for nodes, mirroring the client ones, with an integer Code and the owning
 * ClientId.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Iot.Subside.Infos.Dtos;

public class SubsideNodeDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }

    public string Name { get; set; }

    public int Code { get; set; }
}

public class CreateSubsideNodeDto
{
    /// <summary>
    /// ClientId is not nullable, so a create request that leaves it out stores Guid.Empty.
    /// </summary>
    public Guid ClientId { get; set; }

    public string Name { get; set; }

    public int Code { get; set; }
}

public class UpdateSubsideNodeDto : CreateSubsideNodeDto
{
}

public class SubsideNodeGetListInput : PagedResultRequestDto
{
    /// <summary>
    /// Nullable, so a list query without ClientId binds it to null.
    /// </summary>
    public Guid? ClientId { get; set; }

    public string Name { get; set; }

    public string Filter { get; set; }
}
