/*
 * Binds the inherited HTTP CRUD calls to the jasmin BusinessObjectProperty model, so each request
 * path continues with sw/local/jasmin/businessobjectproperty after the server and session
 * segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion BusinessObjectProperty for jasmin.local communacion
    /// </summary>
    public class BusinessObjectProperty : BaseProxy<com.galnotia.sw.model.local.jasmin.BusinessObjectProperty>
    {
        public BusinessObjectProperty(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }

}
