/*
 * Binds the inherited HTTP CRUD calls to the jasmin DataTypeDefinitionDatabase model, so each
 * request path continues with sw/local/jasmin/datatypedefinitiondatabase after the server and
 * session segments, lowercased.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion DataTypeDefinitionDatabase for jasmin.local communacion
    /// </summary>
    public class DataTypeDefinitionDatabase : BaseProxy<com.galnotia.sw.model.local.jasmin.DataTypeDefinitionDatabase>
    {
        public DataTypeDefinitionDatabase(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
