using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, with the scripts' shared state as a new run has it.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        FrameLoop.Clear();
        foreach (var type in typeof(GameInit).Assembly.GetTypes())
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        GameInit.Health = 100;
        Application.loadedLevelName = string.Empty;
        Screen.height = 640;
    }

    protected static void Run(int frames)
    {
        for (var frame = 0; frame < frames; frame++)
            FrameLoop.Step(0.02f);
    }

    /// <summary>A contact with the other object at its position, as the engine delivers it.</summary>
    protected static Collision Contact(GameObject other, float speed = 0) => new Collision
    {
        gameObject = other,
        rigidbody = other.rigidbody,
        relativeVelocity = new Vector3(0, 0, speed),
        contacts = new[] { new ContactPoint { point = other.transform.position, normal = Vector3.up } }
    };

    protected static T Private<T>(object script, string name) =>
        (T)script.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);

    protected static void Near(float expected, float actual) => Assert.Equal(expected, actual, 0.01f);
}
