/*
 * Checks two helpers without the stub: reading a key from a connection string, and what Escapify
 * gives for brackets, backslash and space.
 */
using System;
using com.galnotia.sw.client.proxy.dotnet.data;
using com.galnotia.sw.client.proxy.dotnet.local.jasmin;
using Xunit;

namespace com.galnotia.sw.client.proxy.dotnet.tests
{
    public class ParsingTests
    {
        [Fact]
        public void ConnectionStringParserReadsServerAndRejectsMissingOrBlank()
        {
            Assert.Equal("http://127.0.0.1:5080",
                ConnectionStringParser.GetValue("server=http://127.0.0.1:5080;timeout=5", "server"));
            Assert.Throws<ArgumentException>(() => ConnectionStringParser.GetValue(" ", "server"));
            Assert.Throws<ArgumentException>(() => ConnectionStringParser.GetValue("timeout=5", "server"));
        }

        [Fact]
        public void EscapifyEscapesBracketsAndBackslashThenUri()
        {
            var proxy = new UseCase("server=http://127.0.0.1:5080");
            // Each of ( ) [ ] and \ is expected to get a backslash in front, and the result is
            // URI-escaped with ( ) [ ] left as they are, so a backslash becomes %5C and the space
            // %20.
            Assert.Equal(@"a%5C(b%5C)%5C[c%5C]%5C%5Cd%20e", proxy.Escapify(@"a(b)[c]\d e"));
        }
    }
}
