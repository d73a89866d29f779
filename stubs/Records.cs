// The back end's replacement for running the library here: the in-memory record stores and the
// query expressions that the record routes in Program.cs read. Not the real back end.
using System.Text;
using System.Text.Json.Nodes;

/// <summary>
/// One store per (app, entity), each record's JSON as posted, keyed by its Id, in insert order.
/// </summary>
public class Records
{
    private readonly Dictionary<string, OrderedDictionary<Guid, JsonObject>> stores = new();

    public OrderedDictionary<Guid, JsonObject> Store(string app, string entity)
    {
        var key = $"{app}/{entity}";
        if (!stores.TryGetValue(key, out var store))
            stores[key] = store = new OrderedDictionary<Guid, JsonObject>();
        return store;
    }

    /// <summary>
    /// A property's stored JSON value as text: a string as it is, anything else as its JSON.
    /// </summary>
    public static string Text(JsonNode node) =>
        node is JsonValue value && value.TryGetValue(out string text) ? text : node?.ToJsonString();

    public static IEnumerable<T> Page<T>(IEnumerable<T> items, int page, int pageSize) =>
        pageSize == 0 ? items : items.Skip(page * pageSize).Take(pageSize);

    public static IResult Json(IEnumerable<JsonObject> records) =>
        Results.Content($"[{string.Join(",", records.Select(r => r.ToJsonString()))}]", "application/json");

    /// <summary>
    /// Parses "Property=[value]&amp;Property=[value]...", URI-unescaped first; inside the brackets
    /// a backslash takes the next character as it is. Null when the expression does not parse.
    /// </summary>
    public static List<(string Property, string Value)> Parse(string expression)
    {
        var text = Uri.UnescapeDataString(expression);
        var terms = new List<(string, string)>();
        var i = 0;
        while (true)
        {
            var open = text.IndexOf("=[", i, StringComparison.Ordinal);
            if (open <= i)
                return null;
            var property = text[i..open];
            var value = new StringBuilder();
            for (i = open + 2; i < text.Length && text[i] != ']'; i++)
            {
                if (text[i] == '\\' && ++i == text.Length)
                    return null;
                value.Append(text[i]);
            }
            if (i == text.Length)
                return null;
            terms.Add((property, value.ToString()));
            if (++i == text.Length)
                return terms;
            if (text[i++] != '&')
                return null;
        }
    }

    /// <summary>
    /// The records of a store that match the expression, or null when it does not parse.
    /// </summary>
    public IEnumerable<JsonObject> Find(string app, string entity, string expression)
    {
        var terms = Parse(expression);
        return terms?.Aggregate(Store(app, entity).Values.AsEnumerable(),
            (found, term) => found.Where(r => Text(r[term.Property]) == term.Value));
    }
}
