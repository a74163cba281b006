// Stand-in for the company's API host: serves /{api}/... (mobileapi, account, payment, messaging, connector) on 127.0.0.1 only.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using ApiServer;

var builder = WebApplication.CreateBuilder(args);

// Only the port of --urls is taken (default 5080); the host is always 127.0.0.1.
var urls = builder.Configuration["urls"];
var port = string.IsNullOrEmpty(urls) ? 5080 : new Uri(urls.Split(';').First().Replace("*", "localhost").Replace("+", "localhost")).Port;
builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);

var seedPath = builder.Configuration["seed"] ?? Path.Combine(AppContext.BaseDirectory, "seed.json");
builder.Services.AddSingleton(ApiState.Load(seedPath));

var app = builder.Build();

// One line per request, so a test run shows what the app asked for.
app.Use(async (context, next) =>
{
    await next();
    Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
});
app.Use(ControlApi.MaintenanceGate);

AccountApi.Map(app.MapGroup("/account"));
MobileApi.Map(app.MapGroup("/mobileapi"));
ControlApi.Map(app);

// The modules' APIs, each with its own state seeded from its seed.<module>.json:

HomeApi.Map(app.MapGroup("/mobileapi"));

FinanceApi.Map(app);

// Site finances
SiteFinanceApi.Map(app.MapGroup("/mobileapi"), Path.Combine(AppContext.BaseDirectory, "seed.sitefinance.json"));

TicketApi.Map(app);

SpecialOffersApi.Map(app.MapGroup("/mobileapi"));

// Surveys
SurveyApi.Map(app.MapGroup("/mobileapi"), SurveyState.Load(Path.Combine(AppContext.BaseDirectory, "seed.survey.json")));

ParcelsApi.Map(app.MapGroup("/mobileapi"), Path.Combine(AppContext.BaseDirectory, "seed.parcels.json"));

ReservationApi.Map(app);

SiteBoardApi.Map(app.MapGroup("/mobileapi"), Path.Combine(AppContext.BaseDirectory, "seed.siteboard.json"));

RideSharingApi.Map(app.MapGroup("/mobileapi"), SiteBoardApi.Board, Path.Combine(AppContext.BaseDirectory, "seed.ridesharing.json"));

MessagingApi.Map(app, Path.Combine(AppContext.BaseDirectory, "seed.messaging.json"));

AccountModuleApi.Map(app);

SitePagesApi.Map(app.MapGroup("/mobileapi"), Path.Combine(AppContext.BaseDirectory, "seed.sitepages.json"));

// Platform
PlatformApi.Map(app);

app.Run();
