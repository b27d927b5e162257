using UnityEngine;
using System.Collections;

public class NewBehaviourScript : MonoBehaviour {

	public GameObject parent;
	Vector3[] ttt;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Converts the mesh's vertices to world space, then go moves parent through them one every 0.5
	/// s, looping back to the first. A mesh with no vertices makes ttt[0] throw.
	/// </summary>
	void tmp()
	{
		ttt = GetComponent<MeshFilter>().mesh.vertices;
		for (int i = 0; i < ttt.Length; i++)
		{
			print(transform.TransformPoint(ttt[i]));
			ttt[i] = transform.TransformPoint(ttt[i]);
		}

		print(GetComponent<MeshFilter>().mesh.vertexCount);

		StartCoroutine(go());
	}

	IEnumerator go()
	{
		int num = 0;
		while (true)
		{
			LeanTween.moveLocal(parent, ttt[num], 0.5f);
			num += 1;
			yield return new WaitForSeconds(0.5f);

			if (num >= ttt.Length)
			{
				num = 0;
			}
		}
	}
}
