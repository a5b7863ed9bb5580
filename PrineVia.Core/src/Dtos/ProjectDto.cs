/*
 * Pairs a project's code with its name.
 */
namespace PrineVia.Core.Dtos;

public class ProjectDto
{
    public string Code { get; set; }

    public string Name { get; set; }
}
