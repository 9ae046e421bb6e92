/*
 * Inspection direction codes 1 and 2; the default value 0 names neither.
 */
namespace Zalvotia.Ics.Production.Enums;

public enum ProductionInspectionType
{
    InStorage = 1,
    OutStorage = 2
}
