/*
 * Builds a two-vector UnityScript Array, copies it into a Vector3 array and wraps that in newarr;
 * Main appends two vectors to array and prints newarr.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NewBehaviourScript : MonoBehaviour
{
	public UnityScript.Lang.Array array;
	public Vector3[] builtinArray;
	public UnityScript.Lang.Array newarr;
	public NewBehaviourScript()
	{
		array = new UnityScript.Lang.Array(new object[] { new Vector3(0, 0, 0), new Vector3(0, 0, 1) });
		builtinArray = array.ToBuiltin( typeof( Vector3 ) ) as Vector3[];
		newarr = new UnityScript.Lang.Array((IEnumerable) builtinArray);
	}
	
	public virtual  void Main()
	{
		array.Push( new Vector3( 0, 0, 2 ) );
		array.Push( new Vector3( 0, 0, 3 ) );
		print( newarr );
	}
}
