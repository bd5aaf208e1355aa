// Stands in for the lesson servers the app calls: the legacy lesson API (/api/), the web API
// (/web/api/), the quiz script host (/quiz/), the audio, image and video files (/media/), the
// video player's config and page (/vimeo/) and the translator (/translate/).
// Everything is answered from the files in data/; "{server}" in them becomes this server's address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Quaterio.LessonServer;

// Serves the app's lesson endpoints from JSON arrays that are read from data/ once at start, so
// edits to those files need a restart. Every JSON answer goes through Answer, which gives 404 for
// null and puts the request's scheme and host in place of {server}.
var builder = WebApplication.CreateBuilder(args);
if (builder.Configuration["urls"] == null)
{
    builder.WebHost.UseUrls("http://127.0.0.1:5080");
}
var app = builder.Build();

var dataFolder = Path.Combine(AppContext.BaseDirectory, "data");
var jsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
var reportFile = Path.Combine(Path.GetTempPath(), "quaterio-problemreports.txt");
var ignoreCase = StringComparison.OrdinalIgnoreCase;

JsonArray Load(string name)
{
    var text = File.ReadAllText(Path.Combine(dataFolder, name + ".json"));
    return JsonNode.Parse(text, documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }).AsArray();
}

var viewGroups = Load("viewgroups");
var dialogues = Load("dialogues");
var fullDialogues = Load("fulldialogues");
var vocabularies = Load("vocabularies");
var phrasalVerbs = Load("phrasalverbs");
var videoGroups = Load("videogroups");
var videos = Load("videos");
var highlights = Load("highlights");
var glossary = JsonNode.Parse(File.ReadAllText(Path.Combine(dataFolder, "translations.json")),
    documentOptions: new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip });

string Text(JsonNode node, string name) => (string)node[name] ?? string.Empty;
int Number(JsonNode node, string name) => (int)node[name];
bool Has(JsonNode node, string name, string query) => Text(node, name).Contains(query ?? string.Empty, ignoreCase);
// Lesson URLs read http://quaterio.example/{groupKey}/dialogue-{ordinal}.
int GroupOf(JsonNode node) => int.Parse(Text(node, "Url").Split('/')[3]);
JsonNode ByOrdinal(JsonArray items, int ordinal) => items.FirstOrDefault(x => Number(x, "Ordinal") == ordinal);

IEnumerable<string> PickRandom(IEnumerable<string> names) => names.OrderBy(x => Random.Shared.Next()).Take(8);

// "!" stands for every name that does not start with a letter; pages count from 0.
IEnumerable<string> Page(IEnumerable<string> names, string startChar, int page, int pageSize) => names
    .Where(x => startChar == "!" ? !char.IsLetter(x[0]) : x.StartsWith(startChar, ignoreCase))
    .OrderBy(x => x, StringComparer.OrdinalIgnoreCase)
    .Skip(page * pageSize)
    .Take(pageSize);

IResult Answer(HttpRequest request, object value) => value == null
    ? Results.NotFound()
    : Results.Text(JsonSerializer.Serialize(value, jsonOptions).Replace("{server}", $"{request.Scheme}://{request.Host}"), "application/json");

var expressions = vocabularies.Select(x => Text(x, "Expression")).Distinct();
var verbs = phrasalVerbs.Select(x => Text(x, "Verb"));

var api = app.MapGroup("/api");
api.MapGet("/viewgroup", (HttpRequest r) => Answer(r, viewGroups));
api.MapGet("/videogroup", (HttpRequest r) => Answer(r, videoGroups));
api.MapGet("/videos/{group:int}", (HttpRequest r, int group) => Answer(r, videos.Where(x => GroupOf(x) == group)));
api.MapGet("/video/{ordinal:int}", (HttpRequest r, int ordinal) => Answer(r, ByOrdinal(videos, ordinal)));
api.MapGet("/highlight/{week:int?}", (HttpRequest r, int? week) =>
    Answer(r, highlights[(week ?? ISOWeek.GetWeekOfYear(DateTime.Now)) % highlights.Count]));
api.MapGet("/dialogue/{group:int}", (HttpRequest r, int group) => Answer(r, dialogues.Where(x => GroupOf(x) == group)));
api.MapGet("/dialoguebyordinal/{ordinal:int}", (HttpRequest r, int ordinal) => Answer(r, ByOrdinal(dialogues, ordinal)));
api.MapGet("/fulldialogue/{ordinal:int}", (HttpRequest r, int ordinal) =>
{
    var details = ByOrdinal(fullDialogues, ordinal)?.DeepClone();
    if (details != null)
    {
        details["Vocabularies"] = new JsonArray(vocabularies.Where(x => Number(x, "Ordinal") == ordinal).Select(x => x.DeepClone()).ToArray());
    }
    return Answer(r, details);
});
api.MapGet("/searchdialogue", (HttpRequest r, string query) =>
    Answer(r, dialogues.Where(x => Has(x, "Title", query) || Has(x, "Description", query))));
api.MapGet("/tags", (HttpRequest r, string query) => Answer(r, dialogues
    .SelectMany(x => Text(x, "Title").ToLowerInvariant().Split(' '))
    .Where(x => x.Length > 2 && x.Contains(query ?? string.Empty, ignoreCase))
    .Distinct()));
// A list of ordinals ("11,12") or a word of the titles.
api.MapGet("/dialogueforhighlights", (HttpRequest r, string query) =>
    Answer(r, dialogues.Where(x => (query ?? string.Empty).Split(',').Contains(Number(x, "Ordinal").ToString()) || Has(x, "Title", query))));
api.MapGet("/vocabulary", (HttpRequest r) => Answer(r, PickRandom(expressions)));
// A number is a lesson ordinal, anything else an expression.
api.MapGet("/vocabulary/{expression}", (HttpRequest r, string expression) => Answer(r, vocabularies.Where(x =>
    int.TryParse(expression, out var ordinal) ? Number(x, "Ordinal") == ordinal : Text(x, "Expression").Equals(expression, ignoreCase))));
api.MapGet("/vocabulary/{startChar}/{page:int}/{pageSize:int=20}", (HttpRequest r, string startChar, int page, int pageSize) =>
    Answer(r, Page(expressions, startChar, page, pageSize)));
api.MapGet("/searchvocabulary", (HttpRequest r, string query) =>
    Answer(r, vocabularies.Where(x => Has(x, "Expression", query) || Has(x, "Explanation", query))));
api.MapGet("/phrasalverb", (HttpRequest r) => Answer(r, PickRandom(verbs)));
// "give up" finds that verb, "give" every verb made with it.
api.MapGet("/phrasalverb/{verb}", (HttpRequest r, string verb) => Answer(r, phrasalVerbs.Where(x =>
    Text(x, "Verb").Equals(verb, ignoreCase) || Text(x, "Verb").StartsWith(verb + " ", ignoreCase))));
api.MapGet("/phrasalverb/{startChar}/{page:int}/{pageSize:int=20}", (HttpRequest r, string startChar, int page, int pageSize) =>
    Answer(r, Page(verbs, startChar, page, pageSize)));
api.MapGet("/searchphrasalverb", (HttpRequest r, string query) =>
    Answer(r, phrasalVerbs.Where(x => Has(x, "Verb", query) || Has(x, "Explanation", query))));

// The web API's lesson groups are the dialogue groups; a lesson detail is a dialogue with its audio.
var web = app.MapGroup("/web/api");
web.MapGet("/LessonGroups", (HttpRequest r) => Answer(r, viewGroups));
web.MapGet("/Lessons/group/{group:int}", (HttpRequest r, int group) => Answer(r, dialogues.Where(x => GroupOf(x) == group).Select(x =>
{
    var lesson = x.DeepClone();
    lesson["AudioUrl"] = ByOrdinal(fullDialogues, Number(x, "Ordinal"))?["AudioUrl"]?.DeepClone();
    return lesson;
})));
// A date (yyyy-MM-dd) gets the newest highlight published on or before it.
web.MapGet("/Highlights/bydate", (HttpRequest r, DateTime date) =>
    Answer(r, highlights.Where(x => (DateTime)x["Date"] <= date).MaxBy(x => (DateTime)x["Date"])));
web.MapGet("/Setup", (HttpRequest r) => Answer(r, new JsonObject()));
web.MapPost("/Feedback/problemreport", async (HttpRequest r) =>
{
    var report = await new StreamReader(r.Body).ReadToEndAsync();
    File.AppendAllText(reportFile, report + Environment.NewLine);
    return Answer(r, new JsonObject { ["Success"] = true });
});

// Quiz scripts: /quiz/comprehensionquiz/{key}/{name}.js and /quiz/videoquiz/{key}/V{id}.js.
app.MapGet("/quiz/{kind}/{key}/{name}", (string kind, string key, string name) =>
{
    var file = Path.Combine(dataFolder, "quiz", kind, key, name);
    return File.Exists(file) ? Results.Text(File.ReadAllText(file), "text/javascript") : Results.NotFound();
});

// A video's player config lists its streams (smallest first) and thumbnail; /vimeo/{id} is its player page.
var vimeoIds = fullDialogues.Concat(videos).Select(x => (string)x["VimeoUrl"]).Where(x => x != null).Select(x => x.Split('/')[^1]).ToList();
// Unlike a real video host, the config lists 360p, 540p and 720p streams for any known id, with
// widths of h*16/9 (540 gives 960). But /media/ has no case for .mp4, so those stream URLs answer
// 404.
app.MapGet("/vimeo/{id}/config", (HttpRequest r, string id) => Answer(r, !vimeoIds.Contains(id) ? null : new
{
    request = new { files = new { progressive = new[] { 360, 540, 720 }.Select(h => new { quality = h + "p", width = h * 16 / 9, url = $"{{server}}/media/video-{id}-{h}p.mp4" }) } },
    video = new { thumbs = new { @base = $"{{server}}/media/video-{id}.png" } }
}));
app.MapGet("/vimeo/{id}", (string id) => !vimeoIds.Contains(id) ? Results.NotFound() :
    Results.Content($"<video controls src=\"/media/video-{id}-360p.mp4\"></video>", "text/html"));

// Translator: /translate/get?q=TEXT&langpair=FROM|TO replaces each word it knows in the target language.
app.MapGet("/translate/get", (HttpRequest r, string q, string langpair) =>
{
    // Unlike a real translator, this only swaps whole words that are found, lowercased, under the
    // target language of langpair (the part after the last '|') in translations.json. Unknown
    // words, the word order and an unknown language are left as they are.
    var words = glossary[langpair.Split('|')[^1]];
    var text = Regex.Replace(q, @"\w+", m => (string)words?[m.Value.ToLowerInvariant()] ?? m.Value);
    return Answer(r, new { responseData = new { translatedText = text } });
});

app.MapGet("/media/{file}", (string file) => Path.GetExtension(file).ToLowerInvariant() switch
{
    ".wav" => Results.File(BlankMedia.SilentWav, "audio/wav"),
    ".png" => Results.File(BlankMedia.BlankPng(file), "image/png"),
    _ => Results.NotFound()
});

app.Run();
