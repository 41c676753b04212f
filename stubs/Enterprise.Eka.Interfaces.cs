// Stand-in for the maker's Enterprise.Eka.Interfaces: the licensing codes that the dashboard reports.
namespace Enterprise.Eka.Interfaces.Licensing
{
    public enum LicenseOperationStatusCode
    {
        Ok,
        Failed
    }

    public enum InvalidityReason
    {
        None,
        NoLicense,
        ExpiredLicense,
        InvalidLicense
    }
}
