/*
 * Marker type naming this module's localization resource in ABP.
 */
namespace Zalvotia.Ics.Production.Localization;

public class ProductionResource
{
}
