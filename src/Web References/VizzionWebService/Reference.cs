/*
 * Calls the GetCamerasInBox SOAP operation. SoapHttpClientProtocol.Invoke serializes the box
 * bounds, options and password into the request and deserializes the reply into a DataSet.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace CamerasBoxOptimizer.VizzionWebService
{
    /// <summary>
    /// Client of the TrafficCams .asmx web service (SOAP 1.1, document/literal); the caller sets Url.
    /// </summary>
    [WebServiceBinding(Name = "TrafficCamsSoap", Namespace = "http://tempuri.org/")]
    public class TrafficCamsService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The request elements are qualified with this namespace, so a server must look up the
        /// bounds there.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCamerasInBox", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/")]
        public System.Data.DataSet GetCamerasInBox(double dblMinLongitude, double dblMaxLongitude, double dblMinLatitude, double dblMaxLatitude, int intOptions, string strPassword)
        {
            // Invoke pairs these values with the method's parameters by position, so their order
            // must match the signature.
            object[] results = this.Invoke("GetCamerasInBox", new object[] { dblMinLongitude, dblMaxLongitude, dblMinLatitude, dblMaxLatitude, intOptions, strPassword });
            // The reply carries a single return value, the GetCamerasInBoxResult element, so it is
            // at index 0.
            return (System.Data.DataSet)results[0];
        }
    }
}
