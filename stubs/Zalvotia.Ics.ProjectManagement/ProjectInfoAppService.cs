// Stand-in for the project service of the Zalvotia project-management module (not served here):
// the projects come from the setting ProjectManagement:Projects (Id, Name, Module).
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.ProjectManagement.Projects.Dtos;

namespace Zalvotia.Ics.ProjectManagement.Projects;

public class ProjectInfoAppService : IProjectInfoAppService, ITransientDependency
{
    private readonly IConfiguration _configuration;

    public ProjectInfoAppService(IConfiguration configuration)
    {
        _configuration = configuration;
    }

    public Task<ListResultDto<ProjectInfoDto>> GetAllListAsync(string module)
    {
        var projects = _configuration.GetSection("ProjectManagement:Projects").GetChildren()
            .Where(p => p["Module"] == module)
            .Select(p => p.Get<ProjectInfoDto>())
            .ToList();
        return Task.FromResult(new ListResultDto<ProjectInfoDto>(projects));
    }
}
