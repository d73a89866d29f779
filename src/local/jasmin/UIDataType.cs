/*
 * Binds the inherited HTTP CRUD calls to the jasmin UIDataType model, so each request path
 * continues with sw/local/jasmin/uidatatype after the server and session segments.
 */
using System.Net.Http;
using Newtonsoft.Json;

namespace com.galnotia.sw.client.proxy.dotnet.local.jasmin
{
    /// <summary>
    /// Implementaion UIDataType for jasmin.local communacion
    /// </summary>
    public class UIDataType : BaseProxy<com.galnotia.sw.model.local.jasmin.UIDataType>
    {
        public UIDataType(string ConnectionString) : base(ConnectionString)
        {
        }

        public override string AppUrl => "sw/local/jasmin";
    }
}
