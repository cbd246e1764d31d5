// The console host: plays the engine's part for the game on the engine stand-in. It loads scene 0,
// then reads one command a line (see README.md) and runs the frames it asks for.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Arguments are read before any scene exists, so --demo is already set when the title builder
	/// checks it. An unknown argument, or --data with nothing after it, prints the usage and exits
	/// with 2 without loading a scene.
	/// </summary>
	static int Main(string[] args)
	{
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--demo") WigoGame.isDemo = true;
			else if (args[i] == "--data" && i + 1 < args.Length) Application.persistentDataPath = args[++i];
			else
			{
				Console.Error.WriteLine("usage: player [--demo] [--data DIR]");
				return 2;
			}
		}
		// Scenes must be registered before loading, since Load indexes the registered names and
		// builders; scene 0 is the first one registered.
		Scenes.Register();
		Engine.Load(0);
		string line;
		// Reading stops at end of input or once a frame has asked to quit; blank lines split into
		// no words and are skipped without a reply.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0 && !Command(words)) Console.WriteLine("not understood: " + line.Trim());
		}
		return 0;
	}

	static bool Command(string[] words)
	{
		float seconds = 0f;
		// Only hold uses this: it needs exactly a name and a positive number of seconds, so "hold
		// aU 0" is refused.
		bool timed = words.Length == 3 && float.TryParse(words[2], out seconds) && seconds > 0f;
		switch (words[0])
		{
			case "wait":
				if (words.Length != 2 || !float.TryParse(words[1], out seconds) || seconds < 0f) return false;
				Frames(seconds, () => { });
				return true;
			case "tap":
				return words.Length == 2 && Touch(words[1], 0f);
			case "hold":
				return timed && Touch(words[1], seconds);
			case "press":
				// The button lasts one frame only, because Frame clears the input after Update
				// runs.
				if (words.Length != 2 || !new[] { "Fire1", "Fire2", "Jump" }.Contains(words[1])) return false;
				Input.buttonsDown.Add(words[1]);
				Engine.Frame();
				return true;
			case "key":
				if (words.Length != 2 || !new[] { "escape", "up", "down", "left", "right" }.Contains(words[1])) return false;
				Input.keys.Add(words[1]);
				Engine.Frame();
				return true;
			case "screen":
				if (words.Length != 1) return false;
				foreach (GameObject go in Engine.Objects()) Show(go);
				return true;
		}
		return false;
	}

	static void Frames(float seconds, Action input)
	{
		// The frame count is the seconds over the fixed 0.02 s step, rounded: wait 1 runs 50
		// frames and wait 0 runs none.
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Engine.quit; i++)
		{
			input();
			Engine.Frame();
		}
	}

	/// <summary>A touch on the centre of the GUITexture: Began, held for the seconds, Ended.</summary>
	static bool Touch(string name, float seconds)
	{
		// A missing object, or one without a GUITexture, still counts as understood: the reply is
		// a message instead of "not understood".
		GUITexture target = GameObject.Find(name)?.guiTexture;
		if (target == null)
		{
			Console.WriteLine("no GUITexture " + name);
			return true;
		}
		var touch = new Touch();
		// The touch lands in the middle of the inset, so HitTest on the same texture succeeds; an
		// inset at (20, 60) of 40 by 40 gives (40, 80).
		touch.position = new Vector2(target.pixelInset.x + target.pixelInset.width / 2, target.pixelInset.y + target.pixelInset.height / 2);
		touch.phase = TouchPhase.Began;
		Input.touches.Add(touch);
		Engine.Frame();
		touch.phase = TouchPhase.Stationary;
		// The Began frame already counts as one step. So hold aU 0.5 gives 1 Began frame, 24
		// Stationary frames and 1 Ended frame, while a tap asks for a negative count and runs no
		// Stationary frame.
		Frames(seconds - Time.deltaTime, () => Input.touches.Add(touch));
		touch.phase = TouchPhase.Ended;
		Input.touches.Add(touch);
		// If the game quit during the hold, the Ended frame is not run.
		if (!Engine.quit) Engine.Frame();
		return true;
	}

	/// <summary>What a player would see of the object.</summary>
	static void Show(GameObject go)
	{
		GUIText text = go.guiText;
		// Newlines become " / " so that each object stays on one output line.
		if (text != null && text.enabled) Console.WriteLine("text " + go.name + ": " + text.text.Replace("\n", " / "));
		GUITexture texture = go.guiTexture;
		// The texture name is added only when it differs from the object's name, so a texture
		// swapped by a script shows up.
		if (texture != null && texture.enabled) Console.WriteLine("texture " + go.name + (texture.texture == null || texture.texture.name == go.name ? "" : " " + texture.texture.name));
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null && sprite.enabled)
		{
			string line = "sprite " + go.name + (sprite.sprite.name == go.name ? "" : " " + sprite.sprite.name) + " at " + (Vector2)go.transform.position;
			// A negative x scale is what marks a flipped sprite.
			if (go.transform.localScale.x < 0f) line += " facing west";
			Animator anim = go.GetComponent<Animator>();
			// The current state comes first, then each bool that is true; Trim drops the leading
			// space when no state has been played.
			if (anim != null) line += " " + string.Join(" ", new[] { anim.state }.Concat(anim.bools.Where(b => b.Value).Select(b => b.Key))).Trim();
			if (sprite.color.a < 1f) line += string.Format(" alpha {0:0.00}", sprite.color.a);
			Console.WriteLine(line.TrimEnd());
		}
		Camera camera = go.GetComponent<Camera>();
		if (camera != null && camera.enabled) Console.WriteLine("camera " + go.name + " at " + (Vector2)go.transform.position);
	}
}
