/*
 * Binds the inherited HTTP CRUD calls to the jasmin ProgrammingLanguage model, so each request
 * path continues with sw/local/jasmin/programminglanguage after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion ProgrammingLanguage for jasmin.local communacion
    /// </summary>
    public class ProgrammingLanguage : BaseProxy<com.galnotia.sw.model.local.jasmin.ProgrammingLanguage>
    {
        public ProgrammingLanguage(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
