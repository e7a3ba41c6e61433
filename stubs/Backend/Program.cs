// The backend stand-in: the app's web API over the tables of data.json, kept in memory.
using System.Text.Json.Nodes;

namespace Backend;

public static class BackendApp
{
    public static void Main(string[] args) => Create(args).Run();

    /// <summary>Builds the service; the tables are read from data.json beside the program.</summary>
    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.ClearProviders();
        var app = builder.Build();
        var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")))!.AsObject();
        JsonArray Table(string name) => data[name] as JsonArray ?? new JsonArray();
        int Int(JsonNode? node) => node is null ? 0 : int.Parse(node.ToString());
        JsonObject? User(int id) => Table("users").OfType<JsonObject>().FirstOrDefault(u => Int(u["id"]) == id);
        // A member as the app's product card: its photo is the card's picture.
        JsonNode MemberCard(JsonObject m) => new JsonObject
        {
            ["ID"] = Int(m["id"]),
            ["Name"] = (string?)m["name"],
            ["PreviewImage"] = (string?)m["image_url"],
            ["PreviewImages"] = new JsonArray(new JsonObject { ["Image"] = (string?)m["image_url"] }),
            ["Closet"] = "yes",
        };

        app.MapPost("/Zenrevan/Login", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (data)
            {
                var user = Table("users").OfType<JsonObject>().FirstOrDefault(u => (string?)u["email"] == form["username"] && (string?)u["password"] == form["password"]);
                return Results.Text(new JsonObject { ["Records"] = new JsonArray(user is null ? [] : [user.DeepClone()]) }.ToJsonString(), "application/json");
            }
        });

        app.MapGet("/api/Member", (int user) =>
        {
            lock (data)
            {
                var members = Table("members").OfType<JsonObject>().Where(m => Int(m["user_id"]) == user).Select(MemberCard);
                return Results.Text(new JsonArray(members.ToArray()).ToJsonString(), "application/json");
            }
        });

        // The live catalog: the products on offer and the banners.
        app.MapGet("/products/offer", () =>
        {
            lock (data)
                return Results.Text(Table("products").ToJsonString(), "application/json");
        });
        app.MapGet("/products/banner", () =>
        {
            lock (data)
                return Results.Text(Table("banners").ToJsonString(), "application/json");
        });

        // The club's recent photo posts, as the photo-sharing API answers them.
        app.MapGet("/v1/users/self/media/recent/", (string access_token, int count) =>
        {
            lock (data)
                return Results.Text(new JsonObject { ["data"] = new JsonArray(Table("media").Take(count).Select(m => m!.DeepClone()).ToArray()), ["meta"] = new JsonObject { ["code"] = 200 } }.ToJsonString(), "application/json");
        });

        // The member cards, as products (the mock catalog's api/Product).
        app.MapGet("/api/Product", () =>
        {
            lock (data)
                return Results.Text(new JsonArray(Table("members").OfType<JsonObject>().Select(MemberCard).ToArray()).ToJsonString(), "application/json");
        });

        foreach (var prefix in new[] { "/Splash", "/SQL" })
            app.MapGet(prefix + "/GetTableJSON", (string table) =>
            {
                lock (data)
                    return Results.Text(new JsonObject { ["Records"] = Table(table).DeepClone() }.ToJsonString(), "application/json");
            });

        app.MapDelete("/Splash/UpdatePassword", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (data)
            {
                var user = int.TryParse(form["id"], out int id) ? User(id) : null;
                if (user is null)
                    return Results.NotFound("No such user");
                user["password"] = (string?)form["pwd"];
                return Results.Ok("Password updated");
            }
        });

        // Accounts: the wizard's and the sign-up page's registration, and the flat user object of the older login.
        JsonObject Flat(JsonObject? user) => user?.DeepClone().AsObject() ?? new JsonObject { ["id"] = -1 };
        app.MapPost("/api/SQL/Login", async (HttpRequest request) =>
        {
            var form = await request.ReadFormAsync();
            lock (data)
                return Results.Text(Flat(Table("users").OfType<JsonObject>().FirstOrDefault(u => (string?)u["email"] == form["email"] && (string?)u["password"] == form["password"])).ToJsonString(), "application/json");
        });
        app.MapGet("/api/SQL/GetUser", (int id) =>
        {
            lock (data)
                return Results.Text(Flat(User(id)).ToJsonString(), "application/json");
        });
        app.MapPost("/Splash/AddUser", (JsonObject posted) =>
        {
            lock (data)
            {
                var users = Table("users");
                string? email = ((string?)posted["Email"])?.ToLowerInvariant();
                var user = users.OfType<JsonObject>().FirstOrDefault(u => (string?)u["email"] == email);
                if (user is null)
                {
                    user = new JsonObject { ["id"] = users.Select(u => Int(u?["id"])).DefaultIfEmpty(0).Max() + 1 };
                    users.Add(user);
                }
                user["full_name"] = (string?)posted["FullName"];
                user["email"] = email;
                user["phone"] = (string?)posted["Phone"];
                user["address_1"] = (string?)posted["Address1"];
                user["address_2"] = (string?)posted["Address2"];
                user["city"] = (string?)posted["City"];
                user["state"] = (string?)posted["State"];
                user["zipcode"] = (string?)posted["Zipcode"];
                user["username"] = (string?)posted["Username"];
                user["password"] = (string?)posted["Password"];
                return Results.Ok(Int(user["id"]));
            }
        });

        // A member's photo: the backend keeps the uploaded files and names the record's image after one.
        const string imagePrefix = "https://photos-api.example/UserImages/pool1/";
        var uploads = new Dictionary<string, byte[]>();
        app.MapPost("/api/Upload/user/PostUserImage", async (HttpRequest request) =>
        {
            var file = (await request.ReadFormAsync()).Files["file"];
            if (file is null)
                return Results.BadRequest("No file");
            using var bytes = new MemoryStream();
            await file.CopyToAsync(bytes);
            lock (data)
                uploads[Path.GetFileName(file.FileName)] = bytes.ToArray();
            return Results.Ok(file.FileName);
        });
        app.MapGet("/UserImages/{name}", (string name) =>
        {
            lock (data)
                return uploads.TryGetValue(name, out var bytes) ? Results.File(bytes, "application/octet-stream") : Results.NotFound();
        });

        app.MapPost("/Splash/UpdatePhoto", (JsonObject product) =>
        {
            lock (data)
            {
                var member = Table("members").OfType<JsonObject>().FirstOrDefault(m => Int(m["id"]) == Int(product["Id"]));
                if (member is null)
                    return Results.NotFound("No such member");
                member["image_url"] = imagePrefix + (string?)product["Image"];
                return Results.Ok("Photo updated");
            }
        });

        app.MapPost("/Splash/AddMember", (JsonObject product) =>
        {
            lock (data)
            {
                var members = Table("members");
                int id = members.Select(m => Int(m?["id"])).DefaultIfEmpty(0).Max() + 1;
                members.Add(new JsonObject { ["id"] = id, ["user_id"] = Int(product["UserId"]), ["name"] = (string?)product["Title"], ["image_url"] = imagePrefix + (string?)product["Image"] });
                return Results.Ok(id);
            }
        });

        return app;
    }
}
