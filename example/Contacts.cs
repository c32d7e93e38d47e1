using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The physics engine's part in the runner level: when one of the runner's colliders starts to
/// overlap a trigger, both objects get OnTriggerEnter2D, as the engine would send it.
/// </summary>
public class Contacts
{
	private readonly GameObject runner;
	private readonly HashSet<Collider2D> touching = new HashSet<Collider2D>();

	public Contacts(GameObject runner)
	{
		this.runner = runner;
	}

	private static bool Live(Collider2D c)
	{
		return c != null && c.enabled && c.gameObject.activeInHierarchy;
	}

	/// <summary>Sends the messages for the contacts that began since the last call; returns the tags touched.</summary>
	public List<string> Check()
	{
		var began = new List<string>();
		var own = runner.GetComponentsInChildren<BoxCollider2D>().Where(Live).ToArray();
		var others = Object.FindObjectsOfType<BoxCollider2D>().Where(c => Live(c) && c.isTrigger && c.transform.root.gameObject != runner).ToArray();
		foreach (var other in others)
		{
			var mine = own.FirstOrDefault(c => c.IsTouching(other));
			if (mine == null)
			{
				touching.Remove(other);
				continue;
			}
			if (!touching.Add(other)) continue;
			began.Add(other.tag);
			runner.SendMessage("OnTriggerEnter2D", other, SendMessageOptions.DontRequireReceiver);
			if (Live(other) && Live(mine)) other.SendMessage("OnTriggerEnter2D", mine, SendMessageOptions.DontRequireReceiver);
		}
		touching.RemoveWhere(c => !Live(c));
		return began;
	}
}
