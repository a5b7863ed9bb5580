/*
 * Import modes numbered from 1, so 0 matches no named member.
 */
namespace PrineVia.Core;

public enum ImportType
{
    Update = 1,
    Insert = 2,
    Arbeitsvorrat = 3 //Arbeitsvorrat
}
