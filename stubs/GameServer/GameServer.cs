// Stand-in for the game's server: answers requests from a data folder's files, computing nothing.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

/// <summary>
/// Listens on a loopback port. A request with code C is answered by the file data/C.json,
/// {"body": message, "errCode": n} (both optional), or by errCode 1 when there is no such file.
/// A packet is a 4-byte big-endian length of the rest, the code, the error code, then the JSON.
/// </summary>
public class GameServer : IDisposable
{
    public readonly int port;
    public readonly string data;
    /// <summary>Called (on a server thread) with the code and message of each request.</summary>
    public Action<int, string> onRequest;
    private readonly TcpListener _listener;
    private readonly List<Socket> _clients = new List<Socket>();

    /// <summary>Port 0 takes any free port.</summary>
    public GameServer(string data, int port = 0)
    {
        this.data = data;
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        this.port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        new Thread(_Accept) { IsBackground = true }.Start();
    }

    /// <summary>
    /// Usage: GameServer [port [data folder]]. Each line of standard input pushes a message to
    /// every client: "C" the one of data/C.json, "C json" the given one.
    /// </summary>
    public static void Main(string[] args)
    {
        GameServer server = new GameServer(args.Length > 1 ? args[1] : "data", args.Length > 0 ? int.Parse(args[0]) : 7301);
        server.onRequest = (code, json) => Console.WriteLine("< " + code + " " + json);
        Console.WriteLine("listening on 127.0.0.1:" + server.port);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (int.TryParse(words[0], out int code))
            {
                server.Push(code, words.Length > 1 ? words[1] : null);
            }
        }
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Sends a message to every client; a null json sends the one of data/C.json.</summary>
    public void Push(int code, string json = null, int errCode = 0)
    {
        if (json == null)
        {
            (errCode, json) = _Reply(code);
        }
        lock (_clients)
        {
            foreach (Socket client in _clients)
            {
                _Send(client, code, errCode, json);
            }
        }
    }

    public void Dispose()
    {
        _listener.Stop();
        lock (_clients)
        {
            _clients.ForEach(c => c.Close());
        }
    }

    private void _Accept()
    {
        try
        {
            while (true)
            {
                Socket client = _listener.AcceptSocket();
                lock (_clients)
                {
                    _clients.Add(client);
                }
                new Thread(() => _Serve(client)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
        }
    }

    private void _Serve(Socket client)
    {
        byte[] head = new byte[4];
        try
        {
            while (_Read(client, head))
            {
                byte[] packet = new byte[BinaryPrimitives.ReadInt32BigEndian(head)];
                if (!_Read(client, packet))
                {
                    break;
                }
                int code = BinaryPrimitives.ReadInt32BigEndian(packet);
                onRequest?.Invoke(code, Encoding.UTF8.GetString(packet, 8, packet.Length - 8));
                (int errCode, string json) = _Reply(code);
                lock (_clients)
                {
                    _Send(client, code, errCode, json);
                }
            }
        }
        catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
        {
        }
        lock (_clients)
        {
            _clients.Remove(client);
        }
        client.Close();
    }

    private (int, string) _Reply(int code)
    {
        string file = Path.Combine(data, code + ".json");
        if (!File.Exists(file))
        {
            return (1, "");
        }
        JsonElement reply = JsonDocument.Parse(File.ReadAllText(file)).RootElement;
        return (reply.TryGetProperty("errCode", out JsonElement errCode) ? errCode.GetInt32() : 0,
            reply.TryGetProperty("body", out JsonElement body) ? body.GetRawText() : "");
    }

    private static void _Send(Socket client, int code, int errCode, string json)
    {
        byte[] body = Encoding.UTF8.GetBytes(json);
        byte[] packet = new byte[12 + body.Length];
        BinaryPrimitives.WriteInt32BigEndian(packet, 8 + body.Length);
        BinaryPrimitives.WriteInt32BigEndian(packet.AsSpan(4), code);
        BinaryPrimitives.WriteInt32BigEndian(packet.AsSpan(8), errCode);
        body.CopyTo(packet, 12);
        try
        {
            client.Send(packet);
        }
        catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
        {
        }
    }

    private static bool _Read(Socket client, byte[] buffer)
    {
        for (int n = 0, read; n < buffer.Length; n += read)
        {
            if ((read = client.Receive(buffer, n, buffer.Length - n, SocketFlags.None)) == 0)
            {
                return false;
            }
        }
        return true;
    }
}
