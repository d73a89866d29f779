/*
 * Binds the inherited HTTP CRUD calls to the jasmin BusinessObjectDataType model, so each request
 * path continues with sw/local/jasmin/businessobjectdatatype after the server and session
 * segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion BusinessObjectDataType for jasmin.local communacion
    /// </summary>
    public class BusinessObjectDataType : BaseProxy<com.galnotia.sw.model.local.jasmin.BusinessObjectDataType>
    {
        public BusinessObjectDataType(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
