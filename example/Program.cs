/*
 * Walks through the client proxies in order against a running back end: log in, register and list
 * a mandate, build a two-level directory tree, upload a file into it by breadcrumb, list and read
 * it back, find a directory by an escaped query, then delete the tree and log out. Every later
 * call passes the session id from the log-in.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using com.galnotia.sw.client.proxy.dotnet.core.system;
using com.galnotia.sw.model.license.system;

namespace com.galnotia.sw.client.proxy.dotnet.example
{
    /// <summary>
    /// Walks through the library against a running back end:
    /// dotnet run --project example -- "server=http://127.0.0.1:5080"
    /// </summary>
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            // Without an argument this throws IndexOutOfRangeException; the string is passed
            // unchanged to all three proxies.
            var connectionString = args[0];
            var session = new Session(connectionString);
            var directories = new local.morpheus.Directory(connectionString);
            var doxes = new local.morpheus.Dox(connectionString);

            var sessionId = await session.CredentialLoginAsync(new Credential { UserName = "demo", Password = "demo" });
            Console.WriteLine($"Logged in: session {sessionId}");

            var mandateId = Guid.NewGuid();
            Console.WriteLine($"Mandate {mandateId} registered: {await session.MandateRegisterAsync(sessionId, mandateId)}");
            var mandates = await session.MandateGetByCredentialAsync(sessionId);
            Console.WriteLine($"Mandates: {string.Join(", ", mandates.Select(m => m.MandateId))}");

            var root = new model.local.morpheus.Directory { Id = Guid.NewGuid(), Name = "Documents" };
            // root keeps Guid.Empty as parent and so is a root; letters hangs under it.
            var letters = new model.local.morpheus.Directory { Id = Guid.NewGuid(), DirectoryIdParent = root.Id, Name = "Letters (2026)" };
            Console.WriteLine($"Directories added: {await directories.AddRangeAsync(sessionId, new[] { root, letters })}");

            // The breadcrumb is the path of directory Names from the root down and must match the
            // names added above exactly, parentheses and space included.
            var dox = await doxes.UploadFile(sessionId, "Documents/Letters (2026)", Encoding.UTF8.GetBytes("Dear reader,"), "letter.txt", "First letter");
            Console.WriteLine($"Uploaded: {dox.Name} ({dox.FileName}) into directory {dox.DirectoryId}");

            var roots = await directories.GetNodes(sessionId, Guid.Empty);
            Console.WriteLine($"Roots: {string.Join(", ", roots.Select(d => d.Name))}");
            var children = await directories.GetNodes(sessionId, root.Id);
            Console.WriteLine($"Under {root.Name}: {string.Join(", ", children.Select(d => d.Name))}");
            var files = await doxes.GetFilesForDirectory(sessionId, letters.Id);
            Console.WriteLine($"Files in {letters.Name}: {string.Join(", ", files.Select(d => d.Name))}");

            using (var reader = new StreamReader(await doxes.GetFile(sessionId, dox.Id)))
                Console.WriteLine($"Content of {dox.FileName}: {await reader.ReadToEndAsync()}");

            // The name holds parentheses, so it is escaped before going between the brackets of
            // Name=[...]; found can be null, hence the ?. accesses.
            var found = await directories.GetOneAsync(sessionId, $"Name=[{directories.Escapify(letters.Name)}]");
            Console.WriteLine($"Found by name: {found?.Name} ({found?.Id})");

            Console.WriteLine($"Tree deleted: {await directories.DeleteRecursively(sessionId, root.Id)}");
            // The file was filed under letters, which went with the tree, so null, printed as
            // gone, is expected.
            Console.WriteLine($"File after delete: {(await doxes.GetFile(sessionId, dox.Id) == null ? "gone" : "still there")}");
            Console.WriteLine($"Logged out: {await session.CredentialLogoutAsync(sessionId)}");
        }
    }
}
