/*
 * Binds the inherited HTTP CRUD calls to the jasmin DataTypeProperty model, so each request path
 * continues with sw/local/jasmin/datatypeproperty after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion DataTypeProperty for jasmin.local communacion
    /// </summary>
    public class DataTypeProperty : BaseProxy<com.galnotia.sw.model.local.jasmin.DataTypeProperty>
    {
        public DataTypeProperty(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
