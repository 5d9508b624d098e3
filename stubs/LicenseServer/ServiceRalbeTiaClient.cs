// Stand-in for the licence server's client (own code, written from the callers in LicenseManager).
// No licence server is reached: every request is refused.
namespace DALSALIO.MellaVex
{
    public partial class ServiceRalbeTiaClient : IServiceRalbeTia
    {
        public ServiceRalbeTiaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress)
        {
        }

        public string LicenseRequest(string client, string xmlString, string appName, string userName)
        {
            throw new System.ServiceModel.EndpointNotFoundException("licence server stand-in: request refused");
        }

        public void Close()
        {
        }
    }
}
