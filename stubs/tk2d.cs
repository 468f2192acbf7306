// Stand-in for 2D Toolkit (tk2d), the sprite renderer: a plain replacement with only the members that
// the scripts call. It draws nothing; it keeps each sprite's name, colour and order, runs each
// animator's clip over the engine's frames, and sends a button's message when it is pressed.
using System;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;

    /// <summary>The name of the sprite shown now.</summary>
    public string spriteName;

    public void SetSprite(string name) => spriteName = name;
}

public class tk2dSpriteAnimationClip
{
    public string name;
    public float length;
    public bool loop;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    bool playing, paused;
    float time;

    public tk2dSpriteAnimationClip DefaultClip;

    /// <summary>Called when a clip that does not loop ends.</summary>
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

    public void Play()
    {
        playing = true;
        paused = false;
        time = 0;
    }

    public void Pause() => paused = true;
    public void Resume() => paused = false;
    public void Stop() => playing = paused = false;

    /// <summary>True while that clip plays or is paused.</summary>
    public bool IsPlaying(string name) => playing && DefaultClip.name == name;

    void Update()
    {
        if (!playing || paused) return;
        time += Time.deltaTime;
        if (DefaultClip.loop || time < DefaultClip.length) return;
        playing = false;
        AnimationCompleted?.Invoke(this, DefaultClip);
    }
}

/// <summary>A press on it sends its ActionDown message to its target object; nothing when ActionDown is empty.</summary>
public class tk2dButton : MonoBehaviour
{
    public GameObject targetObject;
    public string ActionDown;

    void OnMouseDown()
    {
        if (!string.IsNullOrEmpty(ActionDown)) targetObject.SendMessage(ActionDown);
    }
}
