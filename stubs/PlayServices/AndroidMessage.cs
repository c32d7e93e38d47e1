// Stand-in for the Android native plug-in's message pop-up: records the messages it was asked to show.
using System.Collections.Generic;

public class AndroidMessage
{
	/// <summary>Every message created, in order.</summary>
	public static readonly List<AndroidMessage> Messages = new List<AndroidMessage>();

	public readonly string title;
	public readonly string message;

	private AndroidMessage(string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public static AndroidMessage Create(string title, string message)
	{
		var m = new AndroidMessage(title, message);
		Messages.Add(m);
		return m;
	}

	internal static void Reset()
	{
		Messages.Clear();
	}
}
