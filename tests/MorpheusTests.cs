/*
 * Checks the morpheus directory and file proxies against the stub of the "stub" collection:
 * listing children by parent, recursive deletion that takes the files in the tree with it, upload
 * by breadcrumb with optional name and index records, paged listing, reading and deleting files.
 * The session id is a random Guid, since these stub routes do not check it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using Directory = com.galnotia.sw.model.local.morpheus.Directory;
using Index = com.galnotia.sw.model.local.morpheus.Index;

namespace com.galnotia.sw.client.proxy.dotnet.tests
{
    [Collection("stub")]
    public class MorpheusTests
    {
        private readonly Guid sessionId = Guid.NewGuid();
        private readonly local.morpheus.Directory directories;
        private readonly local.morpheus.Dox doxes;
        private readonly local.morpheus.Index indexes;

        public MorpheusTests(StubServer stub)
        {
            directories = new local.morpheus.Directory(stub.ConnectionString);
            doxes = new local.morpheus.Dox(stub.ConnectionString);
            indexes = new local.morpheus.Index(stub.ConnectionString);
        }

        private static async Task<string> Read(Task<Stream> stream) =>
            await new StreamReader(await stream).ReadToEndAsync();

        [Fact]
        public async Task TreeListsNodesAndDeletesRecursively()
        {
            var root = new Directory { Id = Guid.NewGuid(), Name = "tree" };
            var child = new Directory { Id = Guid.NewGuid(), DirectoryIdParent = root.Id, Name = "child" };
            Assert.True(await directories.AddRangeAsync(sessionId, new[] { root, child }));
            // Contains rather than Single, because other tests add roots to the same stub.
            Assert.Contains(await directories.GetNodes(sessionId, Guid.Empty), d => d.Id == root.Id);
            Assert.Equal(child.Id, Assert.Single(await directories.GetNodes(sessionId, root.Id)).Id);
            // The breadcrumb resolves name by name from the roots, so the file lands in child,
            // inside the tree deleted below.
            var dox = await doxes.UploadFile(sessionId, "tree/child", new byte[] { 1 }, "one.bin");

            // The stub gathers the whole subtree and removes each directory and every file filed
            // in it, with its bytes.
            Assert.True(await directories.DeleteRecursively(sessionId, root.Id));
            Assert.DoesNotContain(await directories.GetNodes(sessionId, Guid.Empty), d => d.Id == root.Id);
            Assert.Null(await directories.GetByIdAsync(sessionId, child.Id));
            Assert.Null(await doxes.GetFile(sessionId, dox.Id));
            // An unknown id gets a 404 from the stub, expected here as false.
            Assert.False(await directories.DeleteRecursively(sessionId, Guid.NewGuid()));
        }

        [Fact]
        public async Task FilesAreUploadedByBreadCrumbListedReadAndDeleted()
        {
            var a = new Directory { Id = Guid.NewGuid(), Name = "A" };
            var b = new Directory { Id = Guid.NewGuid(), DirectoryIdParent = a.Id, Name = "B" };
            Assert.True(await directories.AddRangeAsync(sessionId, new[] { a, b }));
            var indexList = new List<Index> { new Index { Id = Guid.NewGuid() }, new Index { Id = Guid.NewGuid() } };

            var named = await doxes.UploadFile(sessionId, "A/B", Encoding.UTF8.GetBytes("hello"), "hello.txt", "Greeting", indexList);
            // With no name given, the stub uses the file name as Name.
            var plain = await doxes.UploadFile(sessionId, "A/B", new byte[] { 2 }, "plain.bin");
            Assert.Equal((b.Id, "Greeting", "hello.txt"), (named.DirectoryId, named.Name, named.FileName));
            Assert.Equal((b.Id, "plain.bin", "plain.bin"), (plain.DirectoryId, plain.Name, plain.FileName));
            // Insert order, which the stub's store keeps.
            Assert.Equal(new[] { named.Id, plain.Id }, (await doxes.GetFilesForDirectory(sessionId, b.Id)).Select(d => d.Id));
            // Page 1 of size 1 skips one and takes one: plain, the second upload.
            Assert.Equal(plain.Id, Assert.Single(await doxes.GetFilesForDirectory(sessionId, b.Id, 1, 1)).Id);
            Assert.Equal("hello", await Read(doxes.GetFile(sessionId, named.Id)));
            Assert.Equal("hello", await Read(doxes.GetFileOriginal(sessionId, named.Id)));
            foreach (var index in indexList)
                Assert.NotNull(await indexes.GetByIdAsync(sessionId, index.Id));

            Assert.True(await doxes.DeleteFile(sessionId, named.Id));
            Assert.Null(await doxes.GetFile(sessionId, named.Id));
            // B has no child named missing, so the stub answers 404 and the upload gives null.
            Assert.Null(await doxes.UploadFile(sessionId, "A/missing", new byte[] { 3 }, "lost.bin"));
        }
    }
}
