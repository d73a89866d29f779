/*
 * Binds the inherited HTTP CRUD calls to the jasmin BusinessObject model, so each request path
 * continues with sw/local/jasmin/businessobject after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion BusinessObject for jasmin.local communacion
    /// </summary>
    public class BusinessObject : BaseProxy<com.galnotia.sw.model.local.jasmin.BusinessObject>
    {
        public BusinessObject(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
