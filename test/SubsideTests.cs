/*
 * Integration tests that start the web app in memory against a temporary SQLite file and call the
 * service routes over HTTP. The shared client sends a permission header so policy checks pass, and
 * records are seeded through the DbContext rather than the API.
 */
using System;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Iot.Subside.EntityFrameworkCore;
using Zalvotia.Iot.Subside.Records;

namespace Zalvotia.Iot.Subside.Tests;

public class SubsideTests
{
    /// <summary>
    /// xUnit builds a new class instance per test, so each test gets its own empty temporary file
    /// and thus its own database, which EnsureCreated fills with tables at startup.
    /// </summary>
    private readonly WebApplicationFactory<Program> _factory = new WebApplicationFactory<Program>()
        .WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:Default", $"Data Source={System.IO.Path.GetTempFileName()}"));

    private readonly System.Net.Http.HttpClient _http;

    public SubsideTests()
    {
        _http = _factory.CreateClient();
        // CheckPolicyAsync splits this value on commas without trimming, so each name must match
        // exactly, with no spaces around it.
        _http.DefaultRequestHeaders.Add("X-Permissions", "Subside.SubsideClient,Subside.SubsideClient.Create,Subside.SubsideClient.Update,Subside.SubsideClient.Delete,Subside.SubsideNode,Subside.SubsideNode.Create,Subside.SubsideRecord");
    }

    [Fact]
    public async Task Clients()
    {
        var api = "/api/app/SubsideClientAppService/";
        var id = (await (await _http.PostAsJsonAsync(api + "Create", new { Name = "Acme" })).Content.ReadFromJsonAsync<EntityDto<Guid>>()).Id;
        await _http.PostAsJsonAsync(api + "Create", new { Name = "Beta" });
        await _http.PutAsJsonAsync(api + "Update/" + id, new { Name = "Gamma" });
        // After the update the stored names are Gamma and Beta, and only Gamma contains mm, so the
        // expected count of one assumes a Name of a single space does not narrow the list.
        Assert.Contains("totalCount\":1,", await _http.GetStringAsync(api + "GetList?Name=%20&Filter=mm"));
        // This client sends no X-Permissions header, so the split yields one empty name, the
        // policy check throws UnauthorizedAccessException, and the exception handler maps it to
        // 403.
        Assert.Equal(403, (int)(await _factory.CreateClient().GetAsync(api + "GetAllList")).StatusCode);
        await _http.DeleteAsync(api + "Delete/" + id);
        // FindAsync finds nothing after the delete, so GetAsync throws KeyNotFoundException, which
        // maps to 404.
        Assert.Equal(404, (int)(await _http.GetAsync(api + "Get/" + id)).StatusCode);
    }

    [Fact]
    public async Task Nodes()
    {
        var api = "/api/app/SubsideNodeAppService/";
        var clientId = Guid.NewGuid();
        await _http.PostAsJsonAsync(api + "Create", new { ClientId = clientId, Name = "Pump", Code = 12 });
        await _http.PostAsJsonAsync(api + "Create", new { ClientId = clientId, Name = "Gauge", Code = 123 });
        await _http.PostAsJsonAsync(api + "Create", new { Code = 7 });
        // The codes are 12, 123 and 7, so a count of one expects an exact match on 12; a substring
        // match would also take 123.
        Assert.Contains("totalCount\":1,", await _http.GetStringAsync(api + "GetList?Filter=12"));
        // Two nodes share clientId, while the third was stored with Guid.Empty.
        Assert.Contains("totalCount\":2,", await _http.GetStringAsync(api + "GetList?ClientId=" + clientId));
    }

    [Fact]
    public async Task Records()
    {
        var nodeId = Guid.NewGuid();
        var db = _factory.Services.CreateScope().ServiceProvider.GetRequiredService<SubsideDbContext>();
        db.AddRange(new SubsideRecord { NodeId = nodeId, Value = 1 }, new SubsideRecord { NodeId = nodeId, Value = 2 }, new SubsideRecord { Value = 1 });
        db.SaveChanges();
        // Only the first record has both this NodeId and Value 1: the second has Value 2 and the
        // third an empty NodeId.
        Assert.Contains("totalCount\":1,", await _http.GetStringAsync($"/api/app/SubsideRecordAppService/GetList?NodeId={nodeId}&Value=1"));
    }
}
