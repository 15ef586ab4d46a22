// Stand-in for the licence server. No licence comes with this module, so it grants no feature.
using Brarovo.Common.Licensing;

namespace Stubs
{
    internal static class LicenseSource
    {
        public static bool IsFeatureAllowed(RegionalFeatureId id) => false;
    }
}
