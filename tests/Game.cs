using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a new run of the program: every static of the engine stand-in and of both
/// parts back to its first value (emptied, where it holds a collection), and a new host whose
/// output is kept.
/// </summary>
public abstract class Game
{
    static List<KeyValuePair<FieldInfo, object>> first = new[] { typeof(Engine), typeof(arrow), typeof(PlayerCa) }
        .SelectMany(t => t.Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();

    protected Host host;
    protected StringWriter log = new StringWriter();

    protected Game()
    {
        foreach (KeyValuePair<FieldInfo, object> field in first)
        {
            field.Key.SetValue(null, field.Value);
            MethodInfo clear = field.Value == null ? null : field.Value.GetType().GetMethod("Clear", Type.EmptyTypes);
            if (clear != null)
                clear.Invoke(field.Value, null);
        }
        Console.SetOut(log);
        host = new Host();
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
            host.Run(line);
    }

    protected static GameObject Object(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    protected static T Part<T>(string name) where T : Component
    {
        return Object(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Part<GUIText>(name).text;
    }

    protected static string Picture(string name)
    {
        return Part<GUITexture>(name).texture.name;
    }

    protected static bool Active(string name)
    {
        return Object(name).active;
    }
}
