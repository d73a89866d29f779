/*
 * Binds the inherited HTTP CRUD calls to the jasmin BusinessObjectConnector model, so each request
 * path continues with sw/local/jasmin/businessobjectconnector after the server and session
 * segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion BusinessObjectConnector for jasmin.local communacion
    /// </summary>
    public class BusinessObjectConnector : BaseProxy<com.galnotia.sw.model.local.jasmin.BusinessObjectConnector>
    {
        public BusinessObjectConnector(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
