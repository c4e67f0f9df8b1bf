using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ExitGames.Client.Photon;
using Hope.Common.Code;
using Stubs;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the start does for each test: objects on the player loop, NetworkFactory connected to a new game
/// server stand-in, the console captured; the objects are destroyed at the end.
/// </summary>
public abstract class Scene : IDisposable
{
    private readonly GameServer _server = new GameServer("test");
    private readonly List<GameObject> _objects = new List<GameObject>();
    private readonly StringWriter _log = new StringWriter();
    private readonly TextWriter _console = Console.Out;

    protected Scene()
    {
        NetworkFactory.Connect("test");
        Console.SetOut(_log);
    }

    protected string Log => _log.ToString();

    /// <summary>The operations the server received, as "code(arg, arg)".</summary>
    protected List<string> Operations => _server.Operations.Select(o =>
        $"{(OperationEventCode)(short)o[(byte)ParameterCode.SubCode]}({string.Join(", ", o.Where(p => p.Key != (byte)ParameterCode.SubCode).Select(p => p.Value))})").ToList();

    public void Dispose()
    {
        _objects.ForEach(UnityEngine.Object.Destroy);
        Console.SetOut(_console);
    }

    protected GameObject Object(string name, params Type[] components)
    {
        var gameObject = new GameObject(name, components);
        _objects.Add(gameObject);
        return gameObject;
    }

    /// <summary>A view on its own object, started.</summary>
    protected T View<T>() where T : MonoBehaviour
    {
        var view = Object(typeof(T).Name, typeof(T)).GetComponent<T>();
        PlayerLoop.Frame();
        return view;
    }

    protected void Send(EventCode code, object subCode, Dictionary<byte, object> parameters)
    {
        parameters[(byte)ParameterCode.SubCode] = subCode;
        _server.SendEvent(new EventData { Code = (byte)code, Parameters = parameters });
    }
}
