// Stand-in for the project DTO of the Zalvotia project-management module (not served here).
using System;

namespace Zalvotia.Ics.ProjectManagement.Projects.Dtos;

public class ProjectInfoDto
{
    public Guid Id { get; set; }

    public string Name { get; set; }
}
