/*
 * Transfer shapes for clients: an output with Id, a create input, and an update input that
 * inherits create unchanged, so any field added to create also becomes updatable.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Iot.Subside.Infos.Dtos;

public class SubsideClientDto : EntityDto<Guid>
{
    public string Name { get; set; }

    public string Code { get; set; }
}

public class CreateSubsideClientDto
{
    public string Name { get; set; }

    public string Code { get; set; }
}

public class UpdateSubsideClientDto : CreateSubsideClientDto
{
}

/// <summary>
/// Name, Code and Filter come from the query string and are added to the skip and page-size paging
/// fields.
/// </summary>
public class SubsideClientGetListInput : PagedResultRequestDto
{
    public string Name { get; set; }

    public string Code { get; set; }

    public string Filter { get; set; }
}
