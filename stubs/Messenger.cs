// Stand-in for the small Messenger event hub: named messages, each handed to every listener added
// under its name.
using System;
using System.Collections.Generic;

public static class Messenger {
	static Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

	public static void AddListener<T>(string name, Action<T> handler){
		if(!listeners.ContainsKey(name)) listeners[name] = new List<Delegate>();
		listeners[name].Add(handler);
	}

	/// <summary>
	/// Calls every listener of that name with the value; with none it does nothing.
	/// </summary>
	public static void Broadcast<T>(string name, T value){
		if(!listeners.ContainsKey(name)) return;
		foreach(Action<T> handler in listeners[name].ToArray()) handler(value);
	}

	/// <summary>
	/// Drops every listener, as loading a new level does.
	/// </summary>
	public static void Cleanup(){ listeners.Clear(); }
}
