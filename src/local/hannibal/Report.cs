/*
 * Binds the inherited HTTP CRUD calls to the hannibal Report model, so each request path continues
 * with sw/local/hannibal/report after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.hannibal
{
    /// <summary>
    /// Implementaion Report for hannibal.local communacion
    /// </summary>
    public class Report : BaseProxy<com.galnotia.sw.model.local.hannibal.Report>
    {
        public Report(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/hannibal";
    }
}
