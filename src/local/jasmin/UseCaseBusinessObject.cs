/*
 * Binds the inherited HTTP CRUD calls to the jasmin UseCaseBusinessObject model, so each request
 * path continues with sw/local/jasmin/usecasebusinessobject after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion UseCaseBusinessObject for jasmin.local communacion
    /// </summary>
    public class UseCaseBusinessObject : BaseProxy<com.galnotia.sw.model.local.jasmin.UseCaseBusinessObject>
    {
        public UseCaseBusinessObject(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
