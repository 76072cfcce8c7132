/*
 * Empty class with no members, usable only as a type marker.
 */
namespace Zalvotia.Iot.Subside.Localization;

public class SubsideResource
{
}
