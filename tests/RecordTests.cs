/*
 * Drives the generic record operations of the proxies against the stub: add and read back through
 * every record type's proxy, add, update and remove of a batch, and paged queries from escaped
 * expressions. The stub is shared, so each test picks out its own records by fresh Guids, and a
 * random session id is enough because the record routes ignore it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using com.galnotia.sw.model;
using Xunit;
using Directory = com.galnotia.sw.model.local.morpheus.Directory;

namespace com.galnotia.sw.client.proxy.dotnet.tests
{
    [Collection("stub")]
    public class RecordTests
    {
        private readonly string connection;
        private readonly Guid sessionId = Guid.NewGuid();

        public RecordTests(StubServer stub)
        {
            connection = stub.ConnectionString;
        }

        /// <summary>
        /// One helper covers every proxy; a record with just an Id is enough, as the stub stores
        /// whatever JSON is posted.
        /// </summary>
        private async Task AddsAndReads<TEntity>(BaseProxy<TEntity> proxy) where TEntity : BaseClass, new()
        {
            var entity = new TEntity { Id = Guid.NewGuid() };
            Assert.True(await proxy.AddAsync(sessionId, entity));
            // The ?. turns a missing record into a null Id, so the assertion fails instead of
            // throwing.
            Assert.Equal(entity.Id, (await proxy.GetByIdAsync(sessionId, entity.Id))?.Id);
        }

        [Fact]
        public async Task EveryProxyReachesItsRoute()
        {
            await AddsAndReads(new local.hannibal.Repaction(connection));
            await AddsAndReads(new local.hannibal.Report(connection));
            await AddsAndReads(new local.jasmin.Application(connection));
            await AddsAndReads(new local.jasmin.BusinessObject(connection));
            await AddsAndReads(new local.jasmin.BusinessObjectConnector(connection));
            await AddsAndReads(new local.jasmin.BusinessObjectDataType(connection));
            await AddsAndReads(new local.jasmin.BusinessObjectProperty(connection));
            await AddsAndReads(new local.jasmin.DataTypeDefinitionApplication(connection));
            await AddsAndReads(new local.jasmin.DataTypeDefinitionDatabase(connection));
            await AddsAndReads(new local.jasmin.DataTypeProperty(connection));
            await AddsAndReads(new local.jasmin.ProgrammingLanguage(connection));
            await AddsAndReads(new local.jasmin.UIDataType(connection));
            await AddsAndReads(new local.jasmin.UseCase(connection));
            await AddsAndReads(new local.jasmin.UseCaseBusinessObject(connection));
            await AddsAndReads(new local.morpheus.Directory(connection));
            await AddsAndReads(new local.morpheus.Dox(connection));
            await AddsAndReads(new local.morpheus.DoxQueued(connection));
            await AddsAndReads(new local.morpheus.Index(connection));
        }

        [Fact]
        public async Task RecordsAreAddedUpdatedAndRemoved()
        {
            var proxy = new local.morpheus.Directory(connection);
            var directories = Enumerable.Range(0, 3).Select(i => new Directory { Id = Guid.NewGuid(), Name = $"d{i}" }).ToList();
            Assert.True(await proxy.AddRangeAsync(sessionId, directories));
            var all = await proxy.GetAllAsync(sessionId);
            // The stub returns the whole directory store, other tests' records included, hence
            // Contains for each directory.
            Assert.All(directories, d => Assert.Contains(all, a => a.Id == d.Id && a.Name == d.Name));

            directories[0].Name = "renamed";
            Assert.True(await proxy.UpdateAsync(sessionId, directories[0]));
            Assert.Equal("renamed", (await proxy.GetByIdAsync(sessionId, directories[0].Id)).Name);
            // The stub's update route answers 404 for an Id it does not hold, expected here as
            // false rather than an insert.
            Assert.False(await proxy.UpdateAsync(sessionId, new Directory { Id = Guid.NewGuid() }));

            Assert.True(await proxy.RemoveByIdAsync(sessionId, directories[0].Id));
            Assert.True(await proxy.RemoveRangeAsync(sessionId, directories.Skip(1)));
            foreach (var directory in directories)
                Assert.Null(await proxy.GetByIdAsync(sessionId, directory.Id));
        }

        [Fact]
        public async Task RecordsAreFoundByEscapedExpression()
        {
            var proxy = new local.morpheus.Directory(connection);
            var parent = Guid.NewGuid();
            // Space, parenthesis, closing bracket, backslash and slash must all survive Escapify
            // and the stub's parser.
            var odd = @"a (b] c\d/e";
            var directories = new[] { odd, odd, "plain" }
                .Select(name => new Directory { Id = Guid.NewGuid(), DirectoryIdParent = parent, Name = name }).ToList();
            Assert.True(await proxy.AddRangeAsync(sessionId, directories));
            // The DirectoryIdParent term limits matches to this test's fresh parent, so records
            // added elsewhere with the same name cannot match.
            var expression = $"Name=[{proxy.Escapify(odd)}]&DirectoryIdParent=[{parent}]";

            // The two odd-named records match in insert order; plain fails the Name term.
            Assert.Equal(new[] { directories[0].Id, directories[1].Id },
                (await proxy.GetAsync(sessionId, expression)).Select(d => d.Id));
            Assert.Equal(directories[1].Id, Assert.Single(await proxy.GetAsync(sessionId, expression, 1, 1)).Id);
            // Page 0 of size 2 takes the first two of the three children.
            Assert.Equal(2, (await proxy.GetAsync(sessionId, $"DirectoryIdParent=[{parent}]", 0, 2)).Count());
            Assert.Equal(directories[0].Id, (await proxy.GetOneAsync(sessionId, expression)).Id);
            Assert.Equal(2, (await proxy.GetQueryAsync<List<Directory>>(sessionId, expression)).Count);

            // Removes every record matching the expression, leaving only plain under the parent.
            Assert.True(await proxy.RemoveAsync(sessionId, expression));
            Assert.Equal(new[] { directories[2].Id },
                (await proxy.GetAsync(sessionId, $"DirectoryIdParent=[{parent}]")).Select(d => d.Id));
            // An unclosed bracket makes the stub's parser give null and the route answer 400,
            // which the proxy is expected to turn into null.
            Assert.Null(await proxy.GetAsync(sessionId, "Name=[unclosed"));
        }
    }
}
