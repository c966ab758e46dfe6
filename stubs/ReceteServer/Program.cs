// Stand-in for the prescription web service that src/Program.cs calls; it is not that service.
// It answers the token and list requests from a JSON data file: --data FILE, else the
// recete-data.json that ships beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

string dosya = app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "recete-data.json");
var veri = JsonSerializer.Deserialize<Veri>(File.ReadAllText(dosya));

// The token body holds the same four fields as a user, and records compare by value.
app.MapPost("/api/receteapi/tokenolustur", (HttpContext context, Kullanici token) =>
{
    if (!veri.Kullanicilar.Contains(token))
        return Results.Unauthorized();
    context.Response.Headers["Token"] = Guid.NewGuid().ToString("N");
    return Results.Ok();
});

app.MapGet("/api/receteapi/recetelistegetir", (HttpRequest request) =>
{
    var q = request.Query;
    string tesisKodu = q["tesisKodu"];
    if (!veri.Kullanicilar.Any(k => k.KullaniciAdi == q["kullaniciAdi"] && k.Sifre == q["sifre"] && k.TesisKodu == tesisKodu))
        return Results.Unauthorized();
    if (!DateTime.TryParseExact(q["baslangic"], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime baslangic)
        || !DateTime.TryParseExact(q["bitis"], "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime bitis))
        return Results.BadRequest();
    var receteListe = veri.Receteler.Where(r => r.TesisKodu == tesisKodu && r.Tarih.Date >= baslangic && r.Tarih.Date <= bitis);
    return Results.Ok(new { receteListe });
});

app.Run();

record Veri(List<Kullanici> Kullanicilar, List<Recete> Receteler);
record Kullanici(string KullaniciAdi, string Sifre, string TesisKodu, string DoktorTc);
record Recete(string TesisKodu, string Id, string Kod, string MedulaKod, DateTime Tarih, string DoktorTc, string HastaTc,
    string ReceteXml, bool Silindi, DateTime? SilinmeTarih);
