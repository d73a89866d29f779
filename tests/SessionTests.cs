/*
 * Checks log-in, log-out and the mandate list through the session proxy against the stub, which
 * keeps mandates per user name rather than per session.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using com.galnotia.sw.client.proxy.dotnet.core.system;
using com.galnotia.sw.model.license.system;
using Xunit;

namespace com.galnotia.sw.client.proxy.dotnet.tests
{
    [Collection("stub")]
    public class SessionTests
    {
        private readonly Session session;

        public SessionTests(StubServer stub)
        {
            session = new Session(stub.ConnectionString);
        }

        private Task<Guid> LogIn(string userName, string password) =>
            session.CredentialLoginAsync(new Credential { UserName = userName, Password = password });

        [Fact]
        public async Task LogInGivesSessionThatLogsOutOnce()
        {
            var sessionId = await LogIn("anna", "secret");
            Assert.NotEqual(Guid.Empty, sessionId);
            // An empty password gets 401 from the stub, expected here as Guid.Empty rather than an
            // exception.
            Assert.Equal(Guid.Empty, await LogIn("anna", ""));
            Assert.True(await session.CredentialLogoutAsync(sessionId));
            // The second log-out finds no session and gets 404, expected as false.
            Assert.False(await session.CredentialLogoutAsync(sessionId));
        }

        [Fact]
        public async Task MandatesAreListedThroughAnotherSessionOfTheUser()
        {
            var first = await LogIn("bert", "secret");
            var second = await LogIn("bert", "secret");
            Guid one = Guid.NewGuid(), two = Guid.NewGuid();
            Assert.True(await session.MandateRegisterAsync(first, one));
            Assert.True(await session.MandateRegisterAsync(first, two));
            // The stub files mandates under the user name, so the second session of bert sees
            // both, in registration order.
            Assert.Equal(new[] { one, two }, (await session.MandateGetByCredentialAsync(second)).Select(m => m.MandateId));
            Assert.False(await session.MandateRegisterAsync(Guid.NewGuid(), one));
            // An unknown session gets 404, expected as null.
            Assert.Null(await session.MandateGetByCredentialAsync(Guid.NewGuid()));
        }
    }
}
