// Stand-in for an input DTO of the Zalvotia project-management module (not served here).
using System;

namespace Zalvotia.Ics.ProjectManagement.Parts.Dtos;

public class GetAllBeamOrderListInputDto
{
    public Guid? PartProjectId { get; set; }

    public string StraddleType { get; set; }
}
