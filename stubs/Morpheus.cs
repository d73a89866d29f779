// The back end's replacement for running the library here, not the real back end: the morpheus
// directory tree and stored files (callers: src/local/morpheus/Directory.cs and Dox.cs), kept on
// the same in-memory stores as the record routes.
using System.Text.Json;
using System.Text.Json.Nodes;

public static class Morpheus
{
    /// <summary>
    /// A Guid property of a stored record, Guid.Empty when it has none.
    /// </summary>
    private static Guid IdOf(JsonObject record, string property) =>
        Guid.TryParse(Records.Text(record[property]), out var id) ? id : Guid.Empty;

    public static void Map(WebApplication server, Records records)
    {
        var directories = records.Store("morpheus", "directory");
        var doxes = records.Store("morpheus", "dox");
        var indexes = records.Store("morpheus", "index");
        var files = new Dictionary<Guid, byte[]>();
        const string route = "/{sessionId}/sw/local/morpheus";

        IEnumerable<JsonObject> Children(Guid parent) =>
            directories.Values.Where(d => IdOf(d, "DirectoryIdParent") == parent);

        server.MapGet($"{route}/directory/{{parent:guid}}/nodes", (Guid parent) => Records.Json(Children(parent)));
        server.MapPost($"{route}/directory/{{id:guid}}/delete/recursively", (Guid id) =>
        {
            if (!directories.ContainsKey(id))
                return Results.NotFound();
            var tree = new List<Guid> { id };
            for (var i = 0; i < tree.Count; i++)
                tree.AddRange(Children(tree[i]).Select(d => IdOf(d, "Id")));
            foreach (var directory in tree)
            {
                foreach (var dox in doxes.Values.Where(d => IdOf(d, "DirectoryId") == directory).ToList())
                {
                    doxes.Remove(IdOf(dox, "Id"));
                    files.Remove(IdOf(dox, "Id"));
                }
                directories.Remove(directory);
            }
            return Results.Text("true");
        });

        server.MapPost($"{route}/dox/upload", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            var directoryId = Guid.Empty;
            foreach (var name in form["breadcrumb"].ToString().Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                var directory = Children(directoryId).FirstOrDefault(d => Records.Text(d["Name"]) == name);
                if (directory == null)
                    return Results.NotFound();
                directoryId = IdOf(directory, "Id");
            }

            var file = form.Files["data"];
            var id = Guid.NewGuid();
            var dox = new JsonObject
            {
                ["Id"] = id.ToString(),
                ["DirectoryId"] = directoryId.ToString(),
                ["Name"] = string.IsNullOrEmpty(form["name"]) ? file.FileName : form["name"].ToString(),
                ["FileName"] = file.FileName,
            };
            using (var bytes = new MemoryStream())
            {
                await file.CopyToAsync(bytes);
                files[id] = bytes.ToArray();
            }
            doxes[id] = dox;
            if (!string.IsNullOrEmpty(form["indexes"]))
                foreach (var index in JsonSerializer.Deserialize<List<JsonObject>>(form["indexes"].ToString()))
                    indexes[IdOf(index, "Id")] = index;
            return Results.Json(dox);
        });
        server.MapGet($"{route}/dox/{{directoryId:guid}}/files/{{page:int}}/{{pageSize:int}}",
            (Guid directoryId, int page, int pageSize) =>
                Records.Json(Records.Page(doxes.Values.Where(d => IdOf(d, "DirectoryId") == directoryId), page, pageSize)));
        // The replacement converts nothing, so the file and the original are the bytes uploaded.
        foreach (var kind in new[] { "file", "fileOriginal" })
            server.MapGet($"{route}/dox/{{id:guid}}/{kind}", (Guid id) =>
                files.TryGetValue(id, out var bytes) ? Results.Bytes(bytes) : Results.NotFound());
        server.MapPost($"{route}/dox/{{id:guid}}/file/delete", (Guid id) =>
        {
            if (!doxes.Remove(id))
                return Results.NotFound();
            files.Remove(id);
            return Results.Ok();
        });
    }
}
