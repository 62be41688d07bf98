// Stand-in for the iTween path-editor asset: a component holding a named path's nodes, looked up
// by name while it is enabled.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> ms_paths = new Dictionary<string, iTweenPath>();
	public string pathName = "";
	public Vector3[] nodes = new Vector3[0];

	void OnEnable() { ms_paths[pathName.ToLower()] = this; }
	void OnDisable() { ms_paths.Remove(pathName.ToLower()); }

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path;
		return ms_paths.TryGetValue(requestedName.ToLower(), out path) ? (Vector3[])path.nodes.Clone() : null;
	}
}
