/*
 * Empty type, which the contracts module registers as a localization resource.
 */
namespace Zalvotia.Ics.Helmet.Localization;

public class HelmetResource
{
}
