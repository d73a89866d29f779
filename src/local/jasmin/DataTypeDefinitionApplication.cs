/*
 * Binds the inherited HTTP CRUD calls to the jasmin DataTypeDefinitionApplication model, so each
 * request path continues with sw/local/jasmin/datatypedefinitionapplication after the server and
 * session segments, lowercased.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion DataTypeDefinitionApplication for jasmin.local communacion
    /// </summary>
    public class DataTypeDefinitionApplication : BaseProxy<com.galnotia.sw.model.local.jasmin.DataTypeDefinitionApplication>
    {
        public DataTypeDefinitionApplication(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
