// Stand-in for the Unity engine (not Unity's code): the legacy network, played out within one scene.
// Engine.Frame sends each owned view's state 15 times a second to the views with its viewID.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct NetworkViewID
	{
		internal int id;

		public override string ToString()
		{
			return "ViewID " + id;
		}
	}

	public struct NetworkMessageInfo
	{
	}

	public class NetworkView : Behaviour
	{
		public bool isMine;
		public NetworkViewID viewID;
	}

	public class BitStream
	{
		internal List<Vector3> values = new List<Vector3>();
		int read;

		public bool isWriting { get; internal set; }

		public void Serialize(ref Vector3 value)
		{
			if (isWriting)
				values.Add(value);
			else
				value = values[read++];
		}
	}

	public static class Network
	{
		static int lastViewID;

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			Object copy = Object.Instantiate(prefab, position, rotation);
			NetworkView view = (copy as GameObject ?? ((Component)copy).gameObject).GetComponent<NetworkView>();
			view.viewID = new NetworkViewID { id = ++lastViewID };
			view.isMine = true;
			return copy;
		}
	}
}
