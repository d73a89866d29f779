/*
 * Binds the inherited HTTP CRUD calls to the morpheus Index model, so each request path continues
 * with sw/local/morpheus/index after the server and session segments.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.morpheus
{
    /// <summary>
    /// Implementaion Index for morpheus.local communacion
    /// </summary>
    public class Index : BaseProxy<com.galnotia.sw.model.local.morpheus.Index>
    {
        public Index(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/morpheus";
    }
}
