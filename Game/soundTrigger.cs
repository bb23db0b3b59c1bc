using UnityEngine;
using System.Collections;

/// <summary>
/// Plays its AudioSource once each time the static play flag of T is raised, as Deck16Lead does:
/// the flag is polled once a frame and lowered after starting. Each class below has its own flag.
/// </summary>
[System.Serializable]
public class soundTrigger<T> : MonoBehaviour
{
	static public bool play;
	public IEnumerator Start()
	{
		while (true)
		{
			if (play)
			{
				audio.Play();
				play = false;
			}
			yield return null;
		}
	}
}

// The decks that metronome32 raises.
public class Deck4 : soundTrigger<Deck4> { }
public class Deck16ArpFilter : soundTrigger<Deck16ArpFilter> { }
public class Deck16Bass : soundTrigger<Deck16Bass> { }

// The game's sound effects.
public class FXenemyExplode : soundTrigger<FXenemyExplode> { }
public class FXplayerExplosion : soundTrigger<FXplayerExplosion> { }
public class FXgameOver : soundTrigger<FXgameOver> { }
public class FXplayerKilled : soundTrigger<FXplayerKilled> { }
public class FXenemyUpgrade : soundTrigger<FXenemyUpgrade> { }
