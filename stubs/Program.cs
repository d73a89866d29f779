// The back end's replacement for running the library here, not the real back end: a small
// in-memory app serving exactly the routes that src/ calls. Its sign-in part is a plain stand-in
// that takes any non-empty user name and password. Start it with
//   dotnet run --project stubs -- --urls http://127.0.0.1:5080
using System.Text.Json.Nodes;

var server = WebApplication.CreateBuilder(args).Build();
var sessions = new Dictionary<Guid, string>();
var mandates = new Dictionary<string, List<Guid>>();
var records = new Records();

// State lives in plain collections, so requests are served one at a time.
var gate = new SemaphoreSlim(1);
server.Use(async (context, next) =>
{
    await gate.WaitAsync();
    try { await next(); }
    finally { gate.Release(); }
});

// Sign-in stand-in (caller: src/core/system/Session.cs).
const string sessionRoute = "/sw/core/system/session";
server.MapPost($"{sessionRoute}/credentiallogin", (Credential credential) =>
{
    if (string.IsNullOrEmpty(credential?.UserName) || string.IsNullOrEmpty(credential.Password))
        return Results.Unauthorized();
    var id = Guid.NewGuid();
    sessions[id] = credential.UserName;
    return Results.Json(id);
});
server.MapPost($"{sessionRoute}/credentiallogout/{{sessionId:guid}}", (Guid sessionId) =>
    sessions.Remove(sessionId) ? Results.Ok() : Results.NotFound());
server.MapPost($"{sessionRoute}/mandateregister/{{sessionId:guid}}/{{mandateId:guid}}", (Guid sessionId, Guid mandateId) =>
{
    if (!sessions.TryGetValue(sessionId, out var user))
        return Results.NotFound();
    if (!mandates.TryGetValue(user, out var list))
        mandates[user] = list = new List<Guid>();
    list.Add(mandateId);
    return Results.Ok();
});
server.MapGet($"{sessionRoute}/mandategetbycredential/{{sessionId:guid}}", (Guid sessionId) =>
    sessions.TryGetValue(sessionId, out var user)
        ? Results.Json(mandates.GetValueOrDefault(user, new List<Guid>()).Select(m => new { MandateId = m }))
        : Results.NotFound("Unknown session."));

// Records of every app and type (caller: src/BaseProxy.cs). The session id is not checked.
var apps = new Dictionary<string, string>
{
    ["hannibal"] = "repaction|report",
    ["jasmin"] = "application|businessobject|businessobjectconnector|businessobjectdatatype|businessobjectproperty"
        + "|datatypedefinitionapplication|datatypedefinitiondatabase|datatypeproperty|programminglanguage|uidatatype"
        + "|usecase|usecasebusinessobject",
    ["morpheus"] = "directory|dox|doxqueued|index",
};
foreach (var (app, entities) in apps)
{
    var route = server.MapGroup($"/{{sessionId}}/sw/local/{app}/{{entity:regex(^({entities})$)}}");
    route.MapPost("", (string entity, JsonObject record) =>
    {
        records.Store(app, entity)[record["Id"].GetValue<Guid>()] = record;
        return Results.Ok();
    });
    route.MapGet("", (string entity) => Records.Json(records.Store(app, entity).Values));
    route.MapGet("{id:guid}", (string entity, Guid id) =>
        records.Store(app, entity).TryGetValue(id, out var record) ? Results.Json(record) : Results.NotFound());
    route.MapPost("{id:guid}/update", (string entity, Guid id, JsonObject record) =>
    {
        var store = records.Store(app, entity);
        if (!store.ContainsKey(id))
            return Results.NotFound();
        store[id] = record;
        return Results.Ok();
    });
    route.MapPost("{id:guid}/delete", (string entity, Guid id) =>
        records.Store(app, entity).Remove(id) ? Results.Ok() : Results.NotFound());
    route.MapGet("query/{expression}", (string entity, string expression) =>
        records.Find(app, entity, expression) is { } found ? Records.Json(found) : Results.BadRequest());
    route.MapGet("query/{expression}/{page:int}/{pageSize:int}", (string entity, string expression, int page, int pageSize) =>
        records.Find(app, entity, expression) is { } found
            ? Records.Json(Records.Page(found, page, pageSize))
            : Results.BadRequest());
}

Morpheus.Map(server, records);

server.Run();

/// <summary>
/// The body of a log-in.
/// </summary>
record Credential(string UserName, string Password);
