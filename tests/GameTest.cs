using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh as the host does, and types commands into it as a user would.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        GameManager.Instance.maskIsActive = false;
        Host.Start();
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    protected string Type(string commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string line in commands.Split('\n')) Host.Do(line.Trim());
        return output.ToString().Substring(start);
    }

    protected static GameObject Find(string name) => Host.Named(name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static string Position(string name) => Find(name).transform.position.ToString();

    protected static void InOrder(string printed, params string[] lines)
    {
        int at = 0;
        foreach (string line in lines)
        {
            at = printed.IndexOf(line, at, StringComparison.Ordinal);
            Assert.True(at >= 0, "missing, or out of order: " + line);
        }
    }
}
