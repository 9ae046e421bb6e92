// Stand-in for the project service of the Zalvotia project-management module (not served here).
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.ProjectManagement.Projects.Dtos;

namespace Zalvotia.Ics.ProjectManagement.Projects;

public interface IProjectInfoAppService
{
    Task<ListResultDto<ProjectInfoDto>> GetAllListAsync(string module);
}
