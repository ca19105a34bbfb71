// Stand-in for SQL Server: a TDS server on 127.0.0.1 that keeps its database in a SQLite file.
// Usage: SqlServer [port] [database file] [db folder]
// A new database file is built from <db folder>/schema.sql and then <db folder>/seed.sql, whose
// batches are separated by lines holding only GO.
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using SqlServerStandIn;

int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
string file = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine("run", "selrazo.db"));
string dbFolder = args.Length > 2 ? args[2] : "db";
Directory.CreateDirectory(Path.GetDirectoryName(file)!);
if (!File.Exists(file) && !Create(file, dbFolder)) return 1;

// Only loopback clients can connect, and every connection works on the same SQLite file, whereas
// SQL Server can listen on other addresses and host more than one database.
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, database {file}");
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() => new TdsConnection(client, file).Run()) { IsBackground = true }.Start();
}

static bool Create(string file, string folder)
{
    string work = file + ".new";
    foreach (var f in new[] { work, work + "-wal", work + "-shm" }) File.Delete(f);
    if (!Fill(work, folder))
    {
        foreach (var f in new[] { work, work + "-wal", work + "-shm" }) File.Delete(f);
        return false;
    }
    File.Move(work, file);
    Console.WriteLine($"SQL Server stand-in: created {file} from {folder}");
    return true;
}

static bool Fill(string work, string folder)
{
    using (var s = new Session(work))
    {
        s.Begin();
        foreach (var name in new[] { "schema.sql", "seed.sql" })
        {
            string path = Path.Combine(folder, name);
            if (!File.Exists(path)) { Console.WriteLine($"SQL Server stand-in: no {path}, left out"); continue; }
            var lines = File.ReadAllLines(path);
            int start = 0;
            for (int i = 0; i <= lines.Length; i++)
            {
                if (i < lines.Length && !Regex.IsMatch(lines[i], @"^\s*GO\s*$", RegexOptions.IgnoreCase)) continue;
                string batch = string.Join("\n", lines[start..i]);
                try
                {
                    if (batch.Trim() != "") s.RunBatch(batch);
                }
                catch (TsqlError e)
                {
                    int line = start + (e.Data["line"] is int l ? l : 1);
                    Console.Error.WriteLine($"SQL Server stand-in: {path}, batch from line {start + 1} (near line {line}): {e.Message}");
                    s.Rollback();
                    return false;
                }
                s.Outputs.Clear();
                start = i + 1;
            }
        }
        s.Commit();
    }
    return true;
}
