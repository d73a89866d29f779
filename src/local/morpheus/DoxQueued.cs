/*
 * Binds the inherited HTTP CRUD calls to the morpheus DoxQueued model, under
 * sw/local/morpheus/doxqueued after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.morpheus
{
    public class DoxQueued : BaseProxy<com.galnotia.sw.model.local.morpheus.DoxQueued>
    {
        public DoxQueued(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/morpheus";
    }
}
