// Stand-in for the hosts that the program's SMS.cs, Form1.cs and FrmGroup.cs call, which can't be had here:
// the SMS gateways (smscgateway.com, india.msg91.com, 203.0.113.20) and the group/contact API (203.0.113.10).
// The program reaches it as its HTTP proxy (http_proxy), so each request names its host and path in full.
// Accounts come from accounts.csv (user, password, sender id, balance) and live in memory while it runs.
// A refusal answers with its code from the list that Form1's "Error Code Info" shows.
using System.Globalization;

// Answers every request under one lock by its path alone and returns plain text: an id, a balance,
// a group or contact list, or a refusal string, with 404 for any unknown path. Every handler runs
// Login first and passes its refusal back as the answer. Send checks its arguments in a fixed
// order and charges one unit per number before taking an id. Messages, groups and contacts all
// draw ids from the one nextId counter, and each accepted action prints one line to standard
// output.
var accounts = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "accounts.csv")).Skip(1)
    .Select(line => line.Split(','))
    .ToDictionary(f => f[0], f => new Account { Password = f[1], Sender = f[2], Balance = long.Parse(f[3]) });
var gate = new object();
long nextId = 1;

var builder = WebApplication.CreateBuilder(args);
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();
app.Run(async context =>
{
    var query = context.Request.Query;
    string Arg(string name) => query.ContainsKey(name) ? (string)query[name] : null;
    string answer;
    lock (gate)
    {
        answer = context.Request.Path.Value switch
        {
            "/messageapi.asp" => Send(Arg("Username"), Arg("Password"), Arg("sender"), Arg("mobile"), Arg("message"), null),
            "/sendhttp.php" => Send(Arg("user"), Arg("password"), Arg("sender"), Arg("mobiles"), Arg("message"), Arg("schtime")),
            "/SendSMS/sendmsg.php" => Send(Arg("uname"), Arg("pass"), Arg("send"), Arg("dest"), Arg("msg"), Arg("schtm")),
            "/balanceapi.asp" or "/api/balance.php" => Login(Arg("user"), Arg("password"), out var a) ?? a.Balance.ToString(),
            "/balalert/main.php" => Login(Arg("uname"), Arg("pass"), out var a) ?? a.Balance.ToString(),
            "/api/add_group.php" => AddGroup(Arg("user"), Arg("password"), Arg("group_name")),
            "/api/edit_group.php" => EditGroup(Arg("user"), Arg("password"), Arg("group_name"), Arg("group_id")),
            "/api/list_group.php" => Login(Arg("user"), Arg("password"), out var a)
                ?? string.Concat(a.Groups.Select(g => g.Key + "|" + g.Value + "<br>")),
            "/api/list_contact.php" => Login(Arg("user"), Arg("password"), out var a)
                ?? string.Concat(a.Contacts.Select(c => string.Join("|", c.Id, c.Name, c.Mobile, a.Groups[c.Group], c.City, c.Occupation, c.Email) + "<br>")),
            "/api/add_contact.php" => AddContact(Arg("user"), Arg("password"), Arg("group"), Arg("name"), Arg("mob_no"), Arg("city"), Arg("occup"), Arg("email")),
            _ => null,
        };
    }
    if (answer == null)
        context.Response.StatusCode = 404;
    else
        await context.Response.WriteAsync(answer);
});
app.Run();

string Login(string user, string password, out Account account)
{
    account = null;
    if (string.IsNullOrEmpty(user))
        return "code: 104 Missing User Name.";
    if (string.IsNullOrEmpty(password))
        return "code: 105 Missing Password";
    if (!accounts.TryGetValue(user, out account) || account.Password != password)
        return "code: 201 Invalid User Name Or Password";
    return null;
}

string Send(string user, string password, string sender, string mobiles, string message, string schedule)
{
    string refusal = Login(user, password, out var account);
    if (refusal != null)
        return refusal;
    if (string.IsNullOrEmpty(sender))
        return "code: 103 Missing SenderID.";
    if (sender != account.Sender)
        return "code: 203 Invalid SenderID";
    if (string.IsNullOrEmpty(mobiles))
        return "code: 101 Missing Mobile Number.";
    if (message == null)
        return "code: 102 Missing Message.";
    if (message.Trim() == "")
        return "code: 204 Empty Message";
    string[] numbers = mobiles.Split(',', StringSplitOptions.TrimEntries);
    if (numbers.Any(n => n.Length != 10 || !n.All(char.IsAsciiDigit)))
        return "code: 202 Invalid Mobile Number";
    if (schedule != null && !DateTime.TryParseExact(schedule, new[] { "yyyy-MM-dd HH:mm:ss", "dd-MM-yyyy HH:mm" },
            CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
        return "code: 307 Schedule Time Is Incorrect.";
    if (account.Balance < numbers.Length)
        return "code: 301 Not Have Sufficient Balance To Send Sms.";
    account.Balance -= numbers.Length;
    long id = nextId++;
    Console.WriteLine($"sent {id} user={user} sender={sender} to={string.Join(",", numbers)} schedule={schedule ?? "now"} balance={account.Balance} text={message}");
    return id.ToString();
}

string AddGroup(string user, string password, string name)
{
    string refusal = Login(user, password, out var account);
    if (refusal != null)
        return refusal;
    long id = nextId++;
    account.Groups[id.ToString()] = name;
    Console.WriteLine($"group {id} user={user} name={name}");
    return id.ToString();
}

string EditGroup(string user, string password, string name, string id)
{
    string refusal = Login(user, password, out var account);
    if (refusal != null)
        return refusal;
    if (id == null || !account.Groups.ContainsKey(id))
        return "No such group";
    account.Groups[id] = name;
    Console.WriteLine($"group {id} user={user} renamed={name}");
    return id;
}

string AddContact(string user, string password, string group, string name, string mobile, string city, string occupation, string email)
{
    string refusal = Login(user, password, out var account);
    if (refusal != null)
        return refusal;
    if (group == null || !account.Groups.ContainsKey(group))
        return "No such group";
    if (mobile == null || mobile.Length != 10 || !mobile.All(char.IsAsciiDigit))
        return "code: 202 Invalid Mobile Number";
    long id = nextId++;
    account.Contacts.Add(new Contact { Id = id, Group = group, Name = name, Mobile = mobile, City = city, Occupation = occupation, Email = email });
    Console.WriteLine($"contact {id} user={user} group={group} name={name} mobile={mobile}");
    return id.ToString();
}

class Account
{
    public string Password, Sender;
    public long Balance;
    public Dictionary<string, string> Groups = new();
    public List<Contact> Contacts = new();
}

class Contact
{
    public long Id;
    public string Group, Name, Mobile, City, Occupation, Email;
}
