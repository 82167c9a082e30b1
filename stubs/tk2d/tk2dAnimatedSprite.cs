// Stand-in for the 2D Toolkit add-on's animated sprite: headless, a clip is a name and a length in
// seconds of game time; a clip plays once, and when it ends animationCompleteDelegate is called.
using UnityEngine;

public class tk2dAnimatedSprite : tk2dSprite
{
	[System.Serializable]
	public class Clip
	{
		public string name;
		public float length;

		public Clip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);

	public Clip[] clips = new Clip[0];
	public bool playAutomatically;
	public AnimationCompleteDelegate animationCompleteDelegate;

	int clipId;
	bool playing;
	float clipTime;

	// Each time the sprite is shown: the HUD's charging bar hides itself when its clip ends and is
	// shown again for the next charge.
	void OnEnable()
	{
		if (playAutomatically)
			Play(0);
	}

	void Update()
	{
		if (!playing)
			return;
		clipTime += Time.deltaTime;
		if (clipTime >= clips[clipId].length - 0.0001f)
		{
			playing = false;
			if (animationCompleteDelegate != null)
				animationCompleteDelegate(this, clipId);
		}
	}

	// Plays the clip playing or played last, clip 0 at first.
	public void Play()
	{
		Play(clipId);
	}

	public void Play(string name)
	{
		for (int i = 0; i < clips.Length; i++)
		{
			if (clips[i] != null && clips[i].name == name)
			{
				Play(i);
				return;
			}
		}
		Debug.Log("tk2dAnimatedSprite " + this.name + ": no clip named " + name);
	}

	// Starts the clip from its beginning.
	public void Play(int id)
	{
		if (id < 0 || id >= clips.Length || clips[id] == null)
		{
			Debug.Log("tk2dAnimatedSprite " + this.name + ": no clip " + id);
			return;
		}
		clipId = id;
		clipTime = 0;
		playing = true;
	}

	public void Stop()
	{
		playing = false;
	}

	// Frames are not drawn.
	public void SetFrame(int frame)
	{
	}

	public bool isPlaying()
	{
		return playing;
	}
}
