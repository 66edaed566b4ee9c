/*
 * Builds the host around HelmetSignalRModule, initializes its modules, then serves requests.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.Helmet;

var builder = WebApplication.CreateBuilder(args);
var applicationBuilder = builder.Services.AddObjectAccessor<IApplicationBuilder>();
var application = await builder.Services.AddApplicationAsync<HelmetSignalRModule>();
var app = builder.Build();
app.UseRouting();
// This must come before InitializeAsync, because GetApplicationBuilder reads this accessor during
// module initialization.
applicationBuilder.Value = app;
await application.InitializeAsync(app.Services);
await app.RunAsync();
