/*
 * Builds the web host: the SQLite context from the Default connection string, controllers, problem
 * details and the ABP module, which is added before Build and initialized with the built services.
 * Tables come from the model at startup, without migrations.
 */
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Iot.Subside;
using Zalvotia.Iot.Subside.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddDbContext<SubsideDbContext>(options => options.UseSqlite(builder.Configuration["ConnectionStrings:Default"]));
builder.Services.AddControllers();
// UseExceptionHandler below sets neither a handler nor a path, so it needs this problem-details
// service to start.
builder.Services.AddProblemDetails();
var abpApplication = await builder.Services.AddApplicationAsync<SubsideApplicationModule>();
var app = builder.Build();
await abpApplication.InitializeAsync(app.Services);
using var scope = app.Services.CreateScope();
scope.ServiceProvider.GetRequiredService<SubsideDbContext>().Database.EnsureCreated();
app.UseExceptionHandler(new ExceptionHandlerOptions
{
    StatusCodeSelector = e => e is UnauthorizedAccessException ? 403 : e is System.Collections.Generic.KeyNotFoundException ? 404 : 500
});
app.MapControllers();
app.Run();
