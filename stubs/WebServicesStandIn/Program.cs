// Stands in for the outside web services the program calls: sign-in (LoginRepositorio.LoginApi),
// access metrics (RegistrarLogin/RegistrarLogoff), update and template downloads
// (AtualizacaoHandler, UctDadosConexaoBehavior.urlPlanilha), Moni ERP and integration (MoniReadings),
// Remoty (RemotyReadings), Sigma Cloud (SigmaCloudReadings) and the GlobalSearch SOAP services
// (GlobalSearchSoap.cs). Every answer is computed from the JSON store (--store) and the request.
// Start: dotnet run --project stubs/WebServicesStandIn -c Release -- --urls http://127.0.0.1:5080
//        --store stubs/data/store.json --files stubs/data/files
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WebServicesStandIn;

var builder = WebApplication.CreateBuilder(args);
var storePath = builder.Configuration["store"] ?? "stubs/data/store.json";
var filesDir = builder.Configuration["files"] ?? "stubs/data/files";
var urls = builder.Configuration["urls"] ?? "http://127.0.0.1:5080";
foreach (var u in urls.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
{
    // Loopback only: anything else is refused before the server starts.
    if (!Uri.TryCreate(u, UriKind.Absolute, out var uri) || !(uri.IsLoopback && uri.Host is "127.0.0.1" or "localhost" or "[::1]"))
        throw new ArgumentException($"Endereço recusado (somente loopback): {u}");
}
builder.WebHost.UseUrls(urls);
builder.Logging.SetMinimumLevel(LogLevel.Warning);

var store = JObject.Parse(File.ReadAllText(storePath, Encoding.UTF8));
var app = builder.Build();

// ---------- shared helpers ----------
static IResult Json(JToken body, int status = 200) =>
    Results.Text(body.ToString(Formatting.None), "application/json; charset=utf-8", Encoding.UTF8, status);
static async Task<string> ReadBody(HttpRequest r)
{
    using var sr = new StreamReader(r.Body, Encoding.UTF8);
    return await sr.ReadToEndAsync();
}
static JObject? ParseObject(string text)
{
    try { return JToken.Parse(text) as JObject; } catch (JsonException) { return null; }
}
static int? IntOf(JToken? t) => t != null && int.TryParse(t.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : null;
static bool Same(JToken? a, object b) => a != null && string.Equals(a.ToString(), b.ToString(), StringComparison.Ordinal);

// ResultadoPadrao envelope (RestAPIClient): 200 {"sucess":true,"data":…}; on 400 the program reads
// "message" as a string holding a JSON array of {key, message} (ObterMensagemErro), so it goes there;
// the same notices also go in "error".
static IResult Falha(params (string key, string message)[] erros)
{
    var notices = new JArray(erros.Select(e => new JObject { ["key"] = e.key, ["message"] = e.message }));
    return Json(new JObject { ["sucess"] = false, ["data"] = null, ["message"] = notices.ToString(Formatting.None), ["error"] = notices }, 400);
}
static IResult Sucesso(JToken data) => Json(new JObject { ["sucess"] = true, ["data"] = data, ["message"] = null });
static string B64Url(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');

// ---------- sign-in: POST api/v1/autenticacao/autenticar (form fields) ----------
var login = (JObject)store["login"]!;
app.MapPost("/api/v1/autenticacao/autenticar", async (HttpRequest req) =>
{
    var form = req.HasFormContentType ? await req.ReadFormAsync() : null;
    string email = form?["email"].ToString() ?? "", senha = form?["senha"].ToString() ?? "", appId = form?["identificadorAplicacao"].ToString() ?? "";
    var erros = new List<(string, string)>();
    if (email.Trim() == "") erros.Add(("email", "O e-mail é obrigatório."));
    if (senha == "") erros.Add(("senha", "A senha é obrigatória."));
    if (!login["aplicacoes"]!.Any(a => Same(a, appId))) erros.Add(("identificadorAplicacao", "Aplicação não autorizada."));
    var user = login["usuarios"]!.FirstOrDefault(u => string.Equals((string?)u["email"], email.Trim(), StringComparison.OrdinalIgnoreCase) && Same(u["senha"], senha));
    if (erros.Count == 0 && user == null) erros.Add(("email", "Usuário ou senha inválidos."));
    if (erros.Count > 0) return Falha(erros.ToArray());

    var expira = (int?)login["expiraEmSegundos"] ?? 3600;
    var agora = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    var header = B64Url(Encoding.UTF8.GetBytes("{\"alg\":\"HS256\",\"typ\":\"JWT\"}"));
    var payload = B64Url(Encoding.UTF8.GetBytes(new JObject
    {
        ["sub"] = (string?)user!["email"], ["name"] = (string?)user["nome"], ["app"] = appId, ["iat"] = agora, ["exp"] = agora + expira
    }.ToString(Formatting.None)));
    using var hmac = new HMACSHA256(Encoding.UTF8.GetBytes((string?)login["segredoToken"] ?? ""));
    var assinatura = B64Url(hmac.ComputeHash(Encoding.ASCII.GetBytes(header + "." + payload)));
    return Sucesso(new JObject { ["token"] = $"{header}.{payload}.{assinatura}", ["expireIn"] = expira });
});

// ---------- metrics: POST v2/acessos/logInOut (JSON record, kept in memory and echoed to stdout) ----------
var acessos = new List<JObject>();
app.MapPost("/v2/acessos/logInOut", async (HttpRequest req) =>
{
    var body = ParseObject(await ReadBody(req));
    if (body == null) return Falha(("body", "Corpo JSON inválido."));
    var erros = new List<(string, string)>();
    var indicador = (string?)body["IndicadorLogin"];
    if (indicador is not ("Login" or "Logout")) erros.Add(("IndicadorLogin", "Informe Login ou Logout."));
    if (!DateTime.TryParse((string?)body["Data"], CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) erros.Add(("Data", "Data inválida."));
    if (string.IsNullOrWhiteSpace((string?)body["UserName"]) && string.IsNullOrWhiteSpace((string?)body["Email"])) erros.Add(("UserName", "Informe o usuário ou o e-mail."));
    if (string.IsNullOrWhiteSpace((string?)body["NomeAplicacao"])) erros.Add(("NomeAplicacao", "Informe a aplicação."));
    if (erros.Count > 0) return Falha(erros.ToArray());
    int id;
    lock (acessos) { body["Id"] = id = acessos.Count + 1; acessos.Add(body); }
    Console.WriteLine("acesso registrado: " + body.ToString(Formatting.None));
    return Sucesso(new JObject { ["id"] = id, ["indicadorLogin"] = indicador, ["registros"] = id });
});

// ---------- updates and template download: GET instaladores/conversor-padrao/latest/<file> ----------
app.MapGet("/instaladores/conversor-padrao/latest/{nome}", (string nome) =>
{
    var path = Path.Combine(filesDir, Path.GetFileName(nome));
    if (Path.GetFileName(nome) != nome || !File.Exists(path)) return Results.NotFound();
    var tipo = Path.GetExtension(nome).ToLowerInvariant() switch
    {
        ".txt" => "text/plain; charset=utf-8",
        ".xlsx" => "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
        _ => "application/octet-stream"
    };
    return Results.File(File.ReadAllBytes(path), tipo, nome);
});

// ---------- Moni: ERP at <base>/moni, integration at <base>/moni-integracao; Basic user:password ----------
var moni = (JObject)store["moni"]!;
bool MoniAutorizado(HttpRequest r)
{
    var h = r.Headers.Authorization.ToString();
    if (!h.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
    string par;
    try { par = Encoding.UTF8.GetString(Convert.FromBase64String(h[6..].Trim())); } catch (FormatException) { return false; }
    var i = par.IndexOf(':');
    return i > 0 && moni["usuarios"]!.Any(u => Same(u["usuario"], par[..i]) && Same(u["senha"], par[(i + 1)..]));
}
IResult MoniNegado(HttpContext ctx)
{
    ctx.Response.Headers.WWWAuthenticate = "Basic realm=\"Moni\"";
    return Json(new JObject { ["Erro"] = "Usuário ou senha inválidos." }, 401);
}
// ListarEmpresas: the company list ApiController.VerificaApiMoni reads (EmpresaMoni), on both bases.
foreach (var prefixo in new[] { "/moni", "/moni-integracao" })
    app.MapPost(prefixo + "/ListarEmpresas", (HttpContext ctx) => !MoniAutorizado(ctx.Request) ? MoniNegado(ctx)
        : Json(new JArray(moni["empresas"]!.Select(e => new JObject { ["CodigoEmpresa"] = e["CodigoEmpresa"], ["RazaoSocial"] = e["RazaoSocial"] }))));

app.MapPost("/moni/ListarClientes", async (HttpContext ctx) =>
{
    if (!MoniAutorizado(ctx.Request)) return MoniNegado(ctx);
    var empresa = IntOf(ParseObject(await ReadBody(ctx.Request))?["CodigoEmpresa"]);
    if (empresa == null) return Json(new JObject { ["Erro"] = "CodigoEmpresa não informado." }, 400);
    if (!moni["empresas"]!.Any(e => IntOf(e["CodigoEmpresa"]) == empresa)) return Json(new JObject { ["Erro"] = $"Empresa {empresa} não encontrada." }, 404);
    return Json(new JArray(moni["clientes"]!.Where(c => IntOf(c["Empresa"]) == empresa)
        .OrderBy(c => IntOf(c["CodigoCliente"])).Select(c => new JObject { ["CodigoCliente"] = c["CodigoCliente"] })));
});

app.MapPost("/moni/ConsultarCliente", async (HttpContext ctx) =>
{
    if (!MoniAutorizado(ctx.Request)) return MoniNegado(ctx);
    var codigo = IntOf(ParseObject(await ReadBody(ctx.Request))?["CodigoCliente"]);
    if (codigo == null) return Json(new JObject { ["Erro"] = "CodigoCliente não informado." }, 400);
    var cli = moni["clientes"]!.FirstOrDefault(c => IntOf(c["CodigoCliente"]) == codigo);
    if (cli == null) return Json(new JObject { ["Erro"] = $"Cliente {codigo} não encontrado." }, 404);
    var r = (JObject)cli.DeepClone();
    foreach (var campo in new[] { "DDDTelefone1", "Telefone1", "DDDTelefone2", "Telefone2" })   // phones as digits
        r[campo] = new string(((string?)r[campo] ?? "").Where(char.IsDigit).ToArray());
    return Json(r);
});

// LerDados runs the SELECT as written on SQLite, over the tables of moni.tabelas loaded in memory.
var sqlite = new SqliteConnection("Data Source=:memory:");
sqlite.Open();
foreach (var tabela in ((JObject)moni["tabelas"]!).Properties())
{
    var linhas = ((JArray)tabela.Value).Cast<JObject>().ToList();
    var colunas = linhas.SelectMany(l => l.Properties().Select(p => p.Name)).Distinct().ToList();
    string Tipo(string c)
    {
        var v = linhas.Select(l => l[c]).Where(x => x != null && x.Type != JTokenType.Null).ToList();
        return v.Count > 0 && v.All(x => x!.Type == JTokenType.Integer) ? "INTEGER" : v.Count > 0 && v.All(x => x!.Type is JTokenType.Integer or JTokenType.Float) ? "REAL" : "TEXT";
    }
    using (var cmd = sqlite.CreateCommand())
    {
        cmd.CommandText = $"CREATE TABLE \"{tabela.Name}\" ({string.Join(", ", colunas.Select(c => $"\"{c}\" {Tipo(c)}"))})";
        cmd.ExecuteNonQuery();
    }
    foreach (var l in linhas)
    {
        using var cmd = sqlite.CreateCommand();
        cmd.CommandText = $"INSERT INTO \"{tabela.Name}\" VALUES ({string.Join(", ", colunas.Select((_, i) => "$p" + i))})";
        for (var i = 0; i < colunas.Count; i++)
            cmd.Parameters.AddWithValue("$p" + i, l[colunas[i]] is JValue { Value: not null } jv ? jv.Value : DBNull.Value);
        cmd.ExecuteNonQuery();
    }
}
using (var cmd = sqlite.CreateCommand()) { cmd.CommandText = "PRAGMA query_only = 1"; cmd.ExecuteNonQuery(); }

app.MapPost("/moni-integracao/LerDados", async (HttpContext ctx) =>
{
    if (!MoniAutorizado(ctx.Request)) return MoniNegado(ctx);
    // The program writes the SQL's line breaks raw into the JSON string; Json.NET's reader accepts them.
    var comando = ((string?)ParseObject(await ReadBody(ctx.Request))?["Comando"])?.Trim();
    if (string.IsNullOrEmpty(comando)) return Json(new JObject { ["Erro"] = "Comando não informado." });
    if (!comando.StartsWith("select", StringComparison.OrdinalIgnoreCase) && !comando.StartsWith("with", StringComparison.OrdinalIgnoreCase))
        return Json(new JObject { ["Erro"] = "Somente comandos SELECT são aceitos." });
    var linhas = new JArray();
    try
    {
        lock (sqlite)
        {
            using var cmd = sqlite.CreateCommand();
            cmd.CommandText = comando;
            using var rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                var o = new JObject();
                for (var i = 0; i < rd.FieldCount; i++)
                    o[rd.GetName(i)] = rd.IsDBNull(i) ? JValue.CreateNull() : new JValue(rd.GetValue(i));
                linhas.Add(o);
            }
        }
    }
    catch (SqliteException e) { return Json(new JObject { ["Erro"] = e.Message }); }
    // No rows: exactly this text, with the escaped space, as the program compares it.
    return linhas.Count == 0
        ? Results.Text("[{\"Resultado\":\"Sem\\u0020registros\"}]", "application/json; charset=utf-8", Encoding.UTF8)
        : Json(linhas);
});

// ---------- Remoty: <base>/remoty; header Authorization: <token> (a "Bearer " prefix is accepted) ----------
JToken? RemotyConta(HttpRequest r)
{
    var t = r.Headers.Authorization.ToString().Trim();
    if (t.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)) t = t[7..].Trim();
    return t == "" ? null : store["remoty"]!["contas"]!.FirstOrDefault(c => Same(c["token"], t));
}
IResult RemotyNegado(HttpRequest r) => Json(new JObject
{
    ["idResult"] = 0,
    ["result"] = r.Headers.Authorization.ToString().Trim() == "" ? "Token não informado." : "Token inválido ou expirado."
}, 401);
app.MapGet("/remoty/v1/user", (HttpRequest r) => RemotyConta(r) is not { } conta ? RemotyNegado(r)
    : Json(new JObject { ["idResult"] = 1, ["result"] = "Sucesso", ["users"] = conta["users"]!.DeepClone() }));
app.MapGet("/remoty/v1/equipment", (HttpRequest r) => RemotyConta(r) is not { } conta ? RemotyNegado(r)
    : Json(new JObject { ["idResult"] = 1, ["result"] = "Sucesso", ["equipments"] = conta["equipments"]!.DeepClone() }));

// ---------- Sigma Cloud: <base>/sigma; header Authorization: Bearer <token> ----------
var sigma = (JObject)store["sigmaCloud"]!;
JToken? SigmaToken(HttpRequest r)
{
    var h = r.Headers.Authorization.ToString().Trim();
    return h.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? sigma["tokens"]!.FirstOrDefault(t => Same(t["token"], h[7..].Trim())) : null;
}
IResult SigmaNegado() => Json(new JObject { ["status"] = 401, ["message"] = "Token inválido ou ausente." }, 401);
// Companies the token may read: what ApiController.VerifyApiSigmaCloud lists (CompaniesSigma).
app.MapGet("/sigma/v4/companies", (HttpRequest r) => SigmaToken(r) is not { } tok ? SigmaNegado()
    : Json(new JArray(sigma["companies"]!.Where(c => tok["companies"]!.Any(id => Same(id, c["id"]!))).Select(c => c.DeepClone()))));
app.MapGet("/sigma/v4/accounts/search", (HttpRequest r) =>
{
    if (SigmaToken(r) is not { } tok) return SigmaNegado();
    var companyId = IntOf(r.Query["companyId"].ToString());
    if (companyId == null) return Json(new JObject { ["status"] = 400, ["message"] = "companyId é obrigatório." }, 400);
    if (!tok["companies"]!.Any(id => IntOf(id) == companyId))
        return Json(new JObject { ["status"] = 403, ["message"] = $"Sem acesso à empresa {companyId}." }, 403);
    var page = r.Query["page"].Count == 0 ? 1 : IntOf(r.Query["page"].ToString()) ?? 0;
    if (page < 1) return Json(new JObject { ["status"] = 400, ["message"] = "page deve ser 1 ou mais." }, 400);
    var size = Math.Max(1, (int?)sigma["tamanhoPagina"] ?? 50);
    var contas = sigma["accounts"]!.Where(a => IntOf(a["companyId"]) == companyId).OrderBy(a => IntOf(a["id"])).ToList();
    var totalPages = (contas.Count + size - 1) / size;
    var last = page >= totalPages;
    var content = new JArray(contas.Skip((page - 1) * size).Take(size).Select(a => { var o = (JObject)a.DeepClone(); o["last"] = last; return o; }));
    return Json(new JObject
    {
        ["content"] = content, ["page"] = page, ["size"] = size, ["totalElements"] = contas.Count, ["totalPages"] = totalPages, ["last"] = last
    });
});

// ---------- GlobalSearch SOAP 1.1: <base>/globalsearch/WSCliente.asmx, WSVeiculo.asmx, WSRastreador.asmx ----------
app.MapPost("/globalsearch/{servico}.asmx", (HttpContext ctx, string servico) => GlobalSearchSoap.Handle(ctx, servico, (JObject)store["globalSearch"]!));

Console.WriteLine($"WebServicesStandIn: {urls} (store {Path.GetFileName(storePath)})");
app.Run();
