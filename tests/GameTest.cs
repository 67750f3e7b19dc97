using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in static fields: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the example does, from a fresh start (the game's static fields as a
/// new process has them) and an empty saved-values file, and drives it with the example's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameScene scene;
    protected Player player;
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs.txt");
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Console.SetOut(output);
        Launch();
    }

    /// <summary>The game's static fields as a new process has them, read before any test runs.</summary>
    static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

    static GameTest()
    {
        foreach (Type type in typeof(AllButtonController).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!type.ContainsGenericParameters && !field.IsLiteral && !field.IsInitOnly)
                {
                    firstValues[field] = field.GetValue(null);
                }
            }
        }
    }

    /// <summary>
    /// Starts the game again on the same saved values, as a new process would: plain values go back
    /// to their first ones, and collections and other objects are made anew.
    /// </summary>
    protected void Launch()
    {
        foreach (var first in firstValues)
        {
            object value = first.Value;
            bool plain = value == null || value is ValueType || value is string || value is Delegate;
            first.Key.SetValue(null, plain ? value : Activator.CreateInstance(value.GetType()));
        }
        scene = GameScene.Launch(prefs);
        player = new Player(scene);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>Runs the commands and gives back the screen line after the last.</summary>
    protected string Do(params string[] commands)
    {
        string shown = null;
        foreach (string command in commands)
        {
            shown = player.Do(command);
        }
        return shown;
    }

    /// <summary>What the game printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected string Saved { get { return File.ReadAllText(prefs); } }
    protected Vector3 View { get { return scene.uiCamera.transform.position; } }
    protected GameScene.Court Court1 { get { return scene.courts[0]; } }

    protected string StartCourt1()
    {
        return Do("tap ButtonPlay", "wait 1", "tap LevelScreen01", "wait 1");
    }

    /// <summary>The ball rests at that spot (its height is the ground's).</summary>
    protected static void AssertAt(Rigidbody ball, float x, float z)
    {
        Assert.Equal(x, ball.transform.position.x, 2);
        Assert.Equal(z, ball.transform.position.z, 2);
    }

    /// <summary>A straight swipe of each ball, and time for them to land.</summary>
    protected string ThrowAll()
    {
        return Do("swipe Ball01 0 150", "swipe Ball02 0 150", "swipe Ball03 0 150", "wait 2.2");
    }
}
