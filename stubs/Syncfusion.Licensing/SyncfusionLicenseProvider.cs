// Stand-in for the Syncfusion.Licensing assembly (not served by any registry).
// Nothing here validates a key: no licence server is reachable, so every key stays unregistered.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
            // The licence server always refuses: the key is not kept.
        }
    }
}
